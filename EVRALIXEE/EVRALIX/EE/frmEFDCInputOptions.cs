/*
 * Lets the user edit a model's restart options and per-constituent transport flags in a grid, then
 * write them back. The constructor fills the row labels, SetControls copies values from the model
 * into the text boxes and grid, and GetControls parses them back, clamping each flag to 0 or 1.
 * The OK button calls GetControls on the model passed to SetControls. A form-level key handler
 * adds Ctrl+U to restore grid values from that model, Ctrl+F to highlight numeric matches and
 * Ctrl+H to replace them.
 */
using System;
using System.Drawing;
using System.Threading.Tasks; //  To enable Async/Await
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using static System.Windows.Forms.AxHost;

namespace EVRALIX.EE
{
    public partial class frmEFDCInputOptions : Form
    {
        /// <summary>
        /// Row labels, one per grid row; their order must match the index order of the model's flag
        /// arrays (index 0 is "Salinity", index 8 is "Vort. Vert. Velocity").
        /// </summary>
        private string[] names;
        /// <summary>
        /// Set by SetControls; it is the model that OK writes into and that Ctrl+U reads from, so
        /// SetControls must run before either is used.
        /// </summary>
        private EVRALIX.EFDC.Model defaultModel;//used for restoring model if changes

        public frmEFDCInputOptions()
        {
            // Filled before InitializeComponent so that names is ready for any later SetControls
            // call.
            names = new string[] {
                "Salinity",
                "Temperature",
                "SED",
                "SND",
                "Toxics",
                "WQ",
                "Source Sink",
                "Hydro Vert. Velocity",
                "Vort. Vert. Velocity"
            };
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so names and the controls exist before
        /// SetControls fills them.
        /// </summary>
        public frmEFDCInputOptions(EVRALIX.EFDC.Model model) : this()
        {
            SetControls(model);
        }

        public void SetControls(EVRALIX.EFDC.Model model)
        {

            defaultModel = model;
            tbxISRESTI.Text = model.Restart.ISRESTI.ToString ();
            tbxISRESTO.Text = model.Restart.ISRESTO.ToString();
           
            // Ten rows are created but only the first nine are filled from the model, so the last
            // row keeps empty cells.
            dgvList.RowCount = 10;
            // The model's arrays are read at indexes 0 to 8, so each must hold at least nine
            // entries.
            for (int i = 0; i < 9; i++)
            {
                this.dgvList.Rows[i].Cells[0].Value = names[i];
                // Cell column indexes 1 to 10 follow the designer's column order: ISTRAN, ISTOPT,
                // ISCDCA, ISADAC, ISFCT, ISPLIT, ISADAH, ISADAV, ISCI, ISCO.
                this.dgvList.Rows[i].Cells[1].Value = model.ISTRAN[i];
                this.dgvList.Rows[i].Cells[2].Value = model.ISTOPT[i];
                this.dgvList.Rows[i].Cells[3].Value = model.ISCDCA[i];
                this.dgvList.Rows[i].Cells[4].Value = model.ISADAC[i];
                this.dgvList.Rows[i].Cells[5].Value = model.ISFCT[i];
                this.dgvList.Rows[i].Cells[6].Value = model.ISPLIT[i];
                this.dgvList.Rows[i].Cells[7].Value = model.ISADAH[i];
                this.dgvList.Rows[i].Cells[8].Value = model.ISADAV[i];
                this.dgvList.Rows[i].Cells[9].Value = model.Restart.ISCI[i];
                this.dgvList.Rows[i].Cells[10].Value = model.Restart.ISCO[i];
            }

        }

        public void GetControls(EVRALIX.EFDC.Model model)
        {
            // The model's current value is passed as the second argument of each ParseInt call.
            model.Restart.ISRESTI =  Utilities.ParseInt(tbxISRESTI.Text, model.Restart.ISRESTI);
            model.Restart.ISRESTO = Utilities.ParseInt(tbxISRESTO.Text, model.Restart.ISRESTO);
            // Only the nine filled rows are read back; the tenth grid row is not.
            for (int i = 0; i < 9; i++)
            {
                // Any value above zero becomes 1 and anything else becomes 0, so "3" is stored as
                // 1 and "-2" as 0.
                model.ISTRAN[i] = Utilities.ParseInt(dgvList.Rows[i].Cells[1].Value.ToString(), model.ISTRAN[i]) <= 0 ? 0 : 1;
                // ISTOPT is the one column not clamped to 1: "3" is stored as 3, while zero or a
                // negative value such as "-1" is stored as 0.
                model.ISTOPT[i] = (Utilities.ParseInt(dgvList.Rows[i].Cells[2].Value.ToString(), model.ISTOPT[i]) <= 0 ? 0 : Utilities.ParseInt(dgvList.Rows[i].Cells[2].Value.ToString(), model.ISTOPT[i]));
                model.ISCDCA[i] = Utilities.ParseInt(dgvList.Rows[i].Cells[3].Value.ToString(), model.ISCDCA[i]) <= 0 ? 0 : 1;
                model.ISADAC[i] = Utilities.ParseInt(dgvList.Rows[i].Cells[4].Value.ToString(), model.ISADAC[i]) <= 0 ? 0 : 1;
                model.ISFCT[i] = Utilities.ParseInt(dgvList.Rows[i].Cells[5].Value.ToString(), model.ISFCT[i]) <= 0 ? 0 : 1;
                model.ISPLIT[i] = Utilities.ParseInt(dgvList.Rows[i].Cells[6].Value.ToString(), model.ISPLIT[i]) <= 0 ? 0 : 1;
                model.ISADAH[i] = Utilities.ParseInt(dgvList.Rows[i].Cells[7].Value.ToString(), model.ISADAH[i]) <= 0 ? 0 : 1;
                model.ISADAV[i] = Utilities.ParseInt(dgvList.Rows[i].Cells[8].Value.ToString(), model.ISADAV[i]) <= 0 ? 0 : 1;
                // The ISCI and ISCO columns go to the model's Restart section rather than the
                // model itself.
                model.Restart.ISCI[i] = Utilities.ParseInt(dgvList.Rows[i].Cells[9].Value.ToString(), model.Restart.ISCI[i]) <= 0 ? 0 : 1;
                model.Restart.ISCO[i] = Utilities.ParseInt(dgvList.Rows[i].Cells[10].Value.ToString(), model.Restart.ISCO[i]) <= 0 ? 0 : 1;
            }
        }


        /// <summary>
        /// All three shortcuts are separate if blocks on the same event, each requiring Ctrl.
        /// </summary>
        private void frmEFDCInputOptions_KeyDown(object sender, KeyEventArgs e)
        {
            //Ctrl+U
            if (e.Control && e.KeyCode == Keys.U)
            {
                if (MessageBox.Show("Restore model's transport variables to defualt input values?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
                {
                    // The loop stops at whichever is smaller, the grid row count (ten) or names
                    // (nine), so only the nine filled rows are rewritten.
                    for (int i = 0; i < dgvList.Rows.Count && i < names.Length; i++)
                    {
                        this.dgvList.Rows[i].Cells[0].Value = names[i];
                        // The values come from defaultModel as it stands now, so any earlier OK
                        // click that wrote into it is reflected here.
                        this.dgvList.Rows[i].Cells[1].Value = defaultModel.ISTRAN[i];
                        this.dgvList.Rows[i].Cells[2].Value = defaultModel.ISTOPT[i];
                        this.dgvList.Rows[i].Cells[3].Value = defaultModel.ISCDCA[i];
                        this.dgvList.Rows[i].Cells[4].Value = defaultModel.ISADAC[i];
                        this.dgvList.Rows[i].Cells[5].Value = defaultModel.ISFCT[i];
                        this.dgvList.Rows[i].Cells[6].Value = defaultModel.ISPLIT[i];
                        this.dgvList.Rows[i].Cells[7].Value = defaultModel.ISADAH[i];
                        this.dgvList.Rows[i].Cells[8].Value = defaultModel.ISADAV[i];
                        this.dgvList.Rows[i].Cells[9].Value = defaultModel.Restart.ISCI[i];
                        this.dgvList.Rows[i].Cells[10].Value = defaultModel.Restart.ISCO[i];
                    }
                }
            }

            //CTRL+F
            if (e.Control && e.KeyCode == Keys.F)
            {
                frmDataSearch f = new frmDataSearch();
                Boolean found = false;

                Utilities.SetControlCenter(this, f);
                // Nothing is searched unless the search dialog closes with OK.
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    double iSearchNumber = 0;
                    // When the search text is not a number, nothing is matched. Cells that do not
                    // parse, such as the Name column, are skipped.
                    bool searchParsed = double.TryParse(f.strFind, out iSearchNumber);

                    // Every row and column is scanned, including the Name column and the empty
                    // tenth row.
                    for (int i = 0; i < dgvList.Rows.Count; i++)
                    {
                        for (int j = 0; j < dgvList.ColumnCount; j++)
                        {
                            // Null cells, such as those in the unfilled tenth row, are skipped
                            // before ToString is called.
                            if (dgvList.Rows[i].Cells[j].Value != null)
                            {
                                double iRowNumber = 0;
                                // A cell that does not parse is skipped.
                                if (searchParsed && double.TryParse(dgvList.Rows[i].Cells[j].Value.ToString(), out iRowNumber) && iRowNumber == iSearchNumber)
                                {
                                    found = true;
                                    // The colours stay on the cell after the search; nothing here
                                    // resets them.
                                    dgvList.Rows[i].Cells[j].Style.BackColor = Color.Black;//for cell[i, j], set backcolor to black
                                    dgvList.Rows[i].Cells[j].Style.ForeColor = Color.White;//for cell[i, j], set forecolor to white
                                    // The break ends only the column loop, so at most one cell per
                                    // row is highlighted and the scan goes on with the next row.
                                    break;//get out of Cells[j] for loop
                                }
                            }
                        }
                    }
                    if (!found)
                    {
                        MessageBox.Show("Value not found.", EE_Config.ApplicationName());
                    }
                }
            }

            //CTRL+H
            if (e.Control && e.KeyCode == Keys.H)
            {
                frmDataSearch f = new frmDataSearch();

                Utilities.SetControlCenter(this, f);
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    double iSearchNumber = 0;
                    // Replacement uses the same numeric matching as Ctrl+F, so text that does not
                    // parse as a number matches nothing.
                    bool searchParsed = double.TryParse(f.strFind, out iSearchNumber);

                    for (int i = 0; i < dgvList.Rows.Count; i++)
                    {
                        for (int j = 0; j < dgvList.ColumnCount; j++)
                        {
                            if (dgvList.Rows[i].Cells[j].Value != null)
                            {
                                double iRowNumber = 0;
                                if (searchParsed && double.TryParse(dgvList.Rows[i].Cells[j].Value.ToString(), out iRowNumber) && iRowNumber == iSearchNumber)
                                {
                                    // The cell now holds the replacement text as a string, and
                                    // GetControls parses it like any other cell value.
                                    dgvList.Rows[i].Cells[j].Value = f.strReplace;
                                    // Without replaceAll, only the first match in each row is
                                    // replaced, but every row is still scanned.
                                    if (!f.replaceAll)
                                    {
                                        break;//get out of Cells[j] for loop
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void cmdRun_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult closes the dialog after this handler runs, so the
            // values are written back before the caller sees OK; Cancel writes nothing.
            GetControls(this.defaultModel);
        }

        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {
            // The grid's KeyDown is handed to the shared DataGrid handler, with the grid and null
            // as its last two arguments.
            DataGrid.dgvData_KeyDown(sender, e, dgvList, null);
        }

    }
}
