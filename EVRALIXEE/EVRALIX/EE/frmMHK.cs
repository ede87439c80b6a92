/*
 * Loads the model's MHK block into a four-tab dialog covering general flags and coefficients,
 * per-device parameters, the MHK cell list and the turbine and support geometry files, and writes
 * edits back into the same model objects. SetupForm fills every control once, after
 * InitializeComponent has built and wired them. The device boxes share one piece of state,
 * currentDevice: each index change first saves the boxes into it, then points it at the chosen
 * device and refills them. The cell tab changes model.MHK.Cells through the count box and
 * btnAdd_Click, which also stamps types onto the grid cells' Veg values.
 */
using EVRALIX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Dialog that edits model.MHK in place: every handler writes straight into the model, and OK
    /// copies the text fields back through btnRefresh_Click.
    /// </summary>
    public class frmMHK : Form
    {
        /// <summary>
        /// The model passed in. SetupForm and every handler read and write its MHK block and grid
        /// directly, so the dialog keeps no separate copy of the settings.
        /// </summary>
        private EVRALIX.EFDC.Model model;
        /// <summary>
        /// The device whose values the device text boxes show. It stays null until SetDeviceView
        /// first succeeds, and until then UpdateDeviceFields saves nothing.
        /// </summary>
        private EVRALIX.EFDC.MHKDevice currentDevice;

        private System.ComponentModel.IContainer components;
        private Panel panelBottom;
        private Panel panelButtons;
        private TabControl tabControl;
        private TabPage tabGeneral;
        private GroupBox grpGeneral;
        private ComboBox cboVelocityDependent;
        private Label lblVelocityDependent;
        private CheckBox chkEnableMHK;
        private TabPage tabDevices;
        private Button btnCancel;
        private Button btnOK;
        private GroupBox grpUpstream;
        private RadioButton rbFlagDownstream;
        private RadioButton rbFlagUpstream;
        private GroupBox grpFlagPower;
        private RadioButton rbFlagConst;
        private RadioButton rbFlagPower;
        private GroupBox grpDevice;
        private TextBox txtBOFFSUP;
        private TextBox txtBOFFMHK;
        private Label lblBOFFSUP;
        private Label lblBOFFMHK;
        private TextBox txtTOFFSUP;
        private TextBox txtTOFFMHK;
        private Label lblTOFFSUP;
        private Label lblTOFFMHK;
        private TextBox txtWIDTHSUP;
        private Label lblWIDTHSUP;
        private TextBox txtVMaxCut;
        private TextBox txtCDSUP;
        private Label lblVMaxCut;
        private Label lblCDSUP;
        private TextBox txtVMinCut;
        private Label lblVMinCut;
        private TextBox txtCTMHK;
        private Label lblCTMHK;
        private TextBox txtWIDTHMHK;
        private Label lblWIDTHMHK;
        private TextBox txtDenMHK;
        private Label lblDenMHK;
        private TextBox txtID;
        private Label lblID;
        /// <summary>
        /// Spinner holding the 1-based index of the shown device. Its handler and the hidden scroll
        /// bar's handler keep the two controls in step.
        /// </summary>
        private NumericUpDown nudDeviceId;
        private HScrollBar hsbDeviceId;
        private TextBox txtNumberOfDevices;
        private Label lblDeviceId;
        private Label lblNumberOfDevices;
        private TabPage tabCells;
        private GroupBox grpCells;
        /// <summary>
        /// SetupForm turns AutoGenerateColumns off, so only the designer's columns are used.
        /// Columns[2] and Columns[3] are formatted by position, so reordering the designer columns
        /// changes which ones get one decimal place.
        /// </summary>
        private DataGridView dgMHKCellSettings;
        private Button btnAdd;
        private TextBox txtNumberOfCells;
        private Label lblNumberOfCells;
        private TabPage tabGeometry;
        private GroupBox grpCoefficients;
        private TextBox txtPBCoef;
        private TextBox txtCE4MHK;
        private TextBox txtBetaP;
        private Label lblPBCoef;
        private Label lblBetaP;
        private Label lblCE4MHK;
        private Label lblBetaD;
        private TextBox txtBetaD;
        private GroupBox grpSupport;
        private Label lblSupportFile;
        private Button btnSupportPreview;
        private Button btnBrowseSupportFile;
        private TextBox txtSupportFile;
        private GroupBox grpTurbine;
        private Label lblTurbineFile;
        private Button btnTurbinePreview;
        private Button btnBrowseTurbine;
        private TextBox txtTurbineFile;
        private DataGridViewTextBoxColumn colCell1;
        private DataGridViewTextBoxColumn colCell2;
        private DataGridViewTextBoxColumn colCell3;
        private DataGridViewTextBoxColumn colCell4;
        private DataGridViewTextBoxColumn colCell5;
        private DataGridViewTextBoxColumn colSpare1;
        private DataGridViewTextBoxColumn colSpare2;
        private DataGridViewTextBoxColumn colSpare3;
        private DataGridViewTextBoxColumn colSpare4;
        private DataGridViewTextBoxColumn colSpare5;
        private CheckBox chkSupportOnOff;
        private CheckBox chkUseDeviceSettings;

        /// <summary>
        /// SetupForm must run after InitializeComponent, because it writes into the controls that
        /// InitializeComponent creates.
        /// </summary>
        public frmMHK(EVRALIX.EFDC.Model model, EventHandler OnRefreshEventHandler)
        {
            InitializeComponent();
            this.model = model;
            SetupForm();
        }

        /// <summary>
        /// Fills every control from model.MHK. With a null model the controls keep their designer
        /// defaults. If FlagPwr is neither 1 nor 2, both power buttons end up unchecked, and saving
        /// then stores 2. An Upstream value other than 0 or 1 likewise leaves both buttons
        /// unchecked, and saving stores 1.
        /// </summary>
        private void SetupForm()
        {
            if (model == null) return;

            dgMHKCellSettings.AutoGenerateColumns = false;

            chkEnableMHK.Checked = model.IsMHKOn;

            rbFlagPower.Checked = (model.MHK.FlagPwr == 1);
            rbFlagConst.Checked = (model.MHK.FlagPwr == 2);
            rbFlagUpstream.Checked = (model.MHK.Upstream == 0);
            rbFlagDownstream.Checked = (model.MHK.Upstream == 1);
            txtNumberOfDevices.Text = model.MHK.Devices.Count.ToString();
            txtNumberOfCells.Text = model.MHK.Cells.Count.ToString();
            txtBetaP.Text = model.MHK.BetaP.ToString();
            txtBetaD.Text = model.MHK.BetaD.ToString();
            txtCE4MHK.Text = model.MHK.CE4MHK.ToString();
            txtPBCoef.Text = model.MHK.PBCoef.ToString();

            // The grid gets the same list object the model keeps. Rows added later by btnAdd_Click
            // or the cell-count box appear only because those handlers reset DataSource.
            dgMHKCellSettings.DataSource = model.MHK.Cells;
            // Columns 2 and 3 show one decimal place.
            dgMHKCellSettings.Columns[2].DefaultCellStyle.Format = "f1";
            dgMHKCellSettings.Columns[3].DefaultCellStyle.Format = "f1";

            txtTurbineFile.Text = model.MHK.Turbine.FileName;
            txtSupportFile.Text = model.MHK.Support.FileName;
            chkSupportOnOff.Checked = model.MHK.Support.IsShow;
            chkUseDeviceSettings.Checked = model.MHK.UseDeviceSettings;

            if (model.MHK.Devices.Count > 0)
            {
                // Setting Value to 1 raises ValueChanged while the scroll bar still has its
                // default range, so numDevices_ValueChanged runs and SetDeviceView(1) loads the
                // first device. With no devices the spinner keeps its designer range and no device
                // is shown.
                nudDeviceId.Value = 1;
                // Maximum and Minimum are set after Value, so the value 1 already lies inside the
                // new range. With 3 devices the spinner ends with range 1 to 3, showing device 1.
                nudDeviceId.Maximum = model.MHK.Devices.Count;
                nudDeviceId.Minimum = 1;
                hsbDeviceId.Maximum = model.MHK.Devices.Count;
                hsbDeviceId.Minimum = 1;
            }

            // SelectedIndex throws when OutputFlag is outside the item range. The combo box is
            // then left as it is.
            try
            {
                cboVelocityDependent.SelectedIndex = model.MHK.OutputFlag;
            }
            catch { }
        }

        /// <summary>
        /// Copies the general-tab and geometry-tab controls into model and model.MHK. The
        /// per-device boxes are saved separately by UpdateDeviceFields.
        /// </summary>
        private void UpdatecurrentDevice()
        {
            if (model == null) return;

            model.IsMHKOn = chkEnableMHK.Checked;
            // Any state other than the power option stores 2, so the two radio buttons map to the
            // values 1 and 2.
            model.MHK.FlagPwr = (rbFlagPower.Checked ? 1 : 2);
            // A checked upstream button stores 0. Anything else, including neither button being
            // checked, stores 1.
            model.MHK.Upstream = (rbFlagUpstream.Checked ? 0 : 1);
            // TryParse sets the field to 0 when the text does not parse, so invalid input is
            // stored as 0 and not as the old value.
            float.TryParse(txtBetaP.Text, out model.MHK.BetaP);
            float.TryParse(txtBetaD.Text, out model.MHK.BetaD);
            float.TryParse(txtCE4MHK.Text, out model.MHK.CE4MHK);
            float.TryParse(txtPBCoef.Text, out model.MHK.PBCoef);

            // The paths are stored as typed or picked, with no check that the files exist.
            model.MHK.Turbine.FileName = txtTurbineFile.Text;
            model.MHK.Support.FileName = txtSupportFile.Text;
            model.MHK.Support.IsShow = chkSupportOnOff.Checked;
            model.MHK.UseDeviceSettings = chkUseDeviceSettings.Checked;
            // SelectedIndex is -1 when nothing is selected, for example after SetupForm could not
            // select OutputFlag. In that case the old OutputFlag is kept and -1 is not stored.
            if (cboVelocityDependent.SelectedIndex >= 0)
                model.MHK.OutputFlag = cboVelocityDependent.SelectedIndex;
        }

        /// <summary>
        /// Writes the device text boxes back into currentDevice: ID as text, the other eleven
        /// through float.TryParse. This runs before every device switch and on OK, so whichever
        /// device was last shown receives the current box contents.
        /// </summary>
        private void UpdateDeviceFields()
        {
            // Nothing is saved until a device has been shown through SetDeviceView.
            if (currentDevice == null) return;

            currentDevice.ID = txtID.Text;
            float.TryParse(txtDenMHK.Text, out currentDevice.DenMHK);
            float.TryParse(txtWIDTHMHK.Text, out currentDevice.WIDTHMHK);
            float.TryParse(txtWIDTHSUP.Text, out currentDevice.WIDTHSUP);
            float.TryParse(txtBOFFMHK.Text, out currentDevice.BOFFMHK);
            float.TryParse(txtBOFFSUP.Text, out currentDevice.BOFFSUP);
            float.TryParse(txtTOFFMHK.Text, out currentDevice.TOFFMHK);
            float.TryParse(txtTOFFSUP.Text, out currentDevice.TOFFSUP);
            float.TryParse(txtCTMHK.Text, out currentDevice.CTMHK);
            float.TryParse(txtCDSUP.Text, out currentDevice.CDSUP);
            float.TryParse(txtVMinCut.Text, out currentDevice.VMinCut);
            float.TryParse(txtVMaxCut.Text, out currentDevice.VMaxCut);
        }

        private void SetDeviceView(int index)
        {
            // Device indexes are 1-based, matching the spinner. Out-of-range values are ignored
            // and currentDevice stays as it was.
            if (index < 1 || index > model.MHK.Devices.Count) return;

            // Index 1 maps to list element 0. currentDevice holds the reference itself, so later
            // saves write into the model's own device object.
            currentDevice = model.MHK.Devices[index - 1];

            txtID.Text = currentDevice.ID;
            txtDenMHK.Text = currentDevice.DenMHK.ToString();
            txtWIDTHMHK.Text = currentDevice.WIDTHMHK.ToString();
            txtWIDTHSUP.Text = currentDevice.WIDTHSUP.ToString();
            txtBOFFMHK.Text = currentDevice.BOFFMHK.ToString();
            txtBOFFSUP.Text = currentDevice.BOFFSUP.ToString();
            txtTOFFMHK.Text = currentDevice.TOFFMHK.ToString();
            txtTOFFSUP.Text = currentDevice.TOFFSUP.ToString();
            txtCTMHK.Text = currentDevice.CTMHK.ToString();
            txtCDSUP.Text = currentDevice.CDSUP.ToString();
            txtVMinCut.Text = currentDevice.VMinCut.ToString();
            txtVMaxCut.Text = currentDevice.VMaxCut.ToString();
        }

        /// <summary>
        /// Opens frmAssignCells to get one type value per grid cell. Each non-NaN value marks the
        /// grid cell's Veg and, when the type matches a device, adds or updates an MHK cell entry.
        /// Afterwards the grid and the cell count are refreshed.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (frmAssignCells frm = new frmAssignCells(model, "Type", "MHK Cell Type:", 0f))

            if (frm.ShowDialog() == DialogResult.OK)
            {
                bool overwrite = frm.IsOverwrite;
                float[] values = frm.Values;
                int count = model.Grid.Cells.Count;
                // Values must hold exactly one entry per grid cell, in grid order. On any other
                // length nothing is changed, but the completion message is still shown.
                if (values != null && values.Length == count)
                {
                    if (overwrite)
                    {
                        // Overwrite starts the MHK cell list from empty, so afterwards it holds
                        // only cells given a valid device type in this run.
                        model.MHK.Cells.Clear();
                    }

                    for (int i = 0; i < count; i++)
                    {
                        EVRALIX.EFDC.Cell cell = model.Grid.Cells[i];
                        if (!float.IsNaN(values[i]))
                        {
                            // The cast truncates toward zero, so a value of 2.7 becomes type 2 and
                            // Veg 92.
                            int iVal = (int)values[i];
                            // The type is stored on the cell as 90 plus the type, so type 2 gives
                            // Veg 92. This happens even when the type has no matching device.
                            cell.Veg = 90 + iVal;
                            // Only types from 1 to the device count get an MHK cell entry. With 3
                            // devices, type 4 sets Veg 94 but adds no entry.
                            if (iVal > 0 && iVal <= model.MHK.Devices.Count)
                            {
                                // Cells are matched by column and row, so assigning a cell again
                                // only updates its type and never adds a duplicate entry.
                                var existing = model.MHK.Cells.Where(c => c.I == cell.Col && c.J == cell.Row).FirstOrDefault();
                                if (existing == null)
                                {
                                    model.MHK.AddCell(cell, iVal);
                                }
                                else
                                {
                                    existing.Type = iVal;
                                }
                            }
                        }
                        else if (overwrite && cell.Veg > 90)
                        {
                            // With overwrite, a cell that got no value but carries Veg above 90 is
                            // reset to 0, which removes marks from earlier runs. Veg 90, the mark
                            // for type 0, is not above 90 and stays. Without overwrite, all old
                            // marks stay.
                            cell.Veg = 0;
                        }
                    }
                    // Clearing DataSource first makes the grid rebind to the same list instance,
                    // so it picks up cells added or changed in place.
                    dgMHKCellSettings.DataSource = null;
                    dgMHKCellSettings.DataSource = model.MHK.Cells;
                    txtNumberOfCells.Text = model.MHK.Cells.Count.ToString();
                }
                // The numbers in the message come from the dialog's Value and Count, not from the
                // entries changed in this loop.
                MessageBox.Show(string.Format("Type {0:f0} has been assigned to {1:f0} cells!", frm.Value, frm.Count), "Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void numDevices_ValueChanged(object sender, EventArgs e)
        {
            // Save the edits shown on screen into the previous device before currentDevice
            // changes. Reversing these steps would load the new device and drop those edits.
            UpdateDeviceFields();
            int newIndex = (int)nudDeviceId.Value;
            // The range test uses the scroll bar's limits. An index outside them leaves the scroll
            // bar and currentDevice unchanged, though the shown edits were already saved. The
            // newIndex > 0 test rejects 0, the value left when there are no devices.
            if (newIndex > 0 && newIndex >= hsbDeviceId.Minimum && newIndex <= hsbDeviceId.Maximum)
            {
                // Detach the scroll bar handler while moving it, so it does not call back into
                // this handler and save and reload the same device a second time.
                hsbDeviceId.ValueChanged -= hsbDevices_ValueChanged;
                hsbDeviceId.Value = newIndex;
                hsbDeviceId.ValueChanged += hsbDevices_ValueChanged;
                SetDeviceView(newIndex);
            }
        }

        private void hsbDevices_ValueChanged(object sender, EventArgs e)
        {
            UpdateDeviceFields();
            // No range test is made here. SetDeviceView still ignores an index that has no device
            // behind it.
            int newIndex = hsbDeviceId.Value;
            // Detach the spinner handler for the same reason: the spinner and the scroll bar
            // mirror each other, and each would otherwise fire the other.
            nudDeviceId.ValueChanged -= numDevices_ValueChanged;
            nudDeviceId.Value = newIndex;
            nudDeviceId.ValueChanged += numDevices_ValueChanged;
            SetDeviceView(newIndex);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Device fields are saved before the general settings. Both only read from the
            // controls, so this is the path that stores the text boxes into the model when OK is
            // pressed.
            UpdateDeviceFields();
            UpdatecurrentDevice();
        }

        private void txtNumberOfDevices_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int numDevices = 0;
                var mhk = model.MHK;
                // Negative, non-numeric or unchanged counts do nothing. Shrinking removes devices
                // from the end, and growing appends default devices.
                if (int.TryParse(txtNumberOfDevices.Text, out numDevices) && numDevices >= 0 && numDevices != mhk.Devices.Count)
                {
                    while (mhk.Devices.Count > numDevices)
                        mhk.Devices.RemoveAt(mhk.Devices.Count - 1);
                    while (mhk.Devices.Count < numDevices)
                        mhk.Devices.Add(new EVRALIX.EFDC.MHKDevice());
                    txtNumberOfDevices.Text = model.MHK.Devices.Count.ToString();
                    // Lowering Maximum below the shown index pulls the spinner value down. Going
                    // from 5 to 3 devices while device 5 is shown sets the value to 3, which
                    // raises ValueChanged and loads device 3 through numDevices_ValueChanged.
                    nudDeviceId.Maximum = model.MHK.Devices.Count;
                    hsbDeviceId.Maximum = model.MHK.Devices.Count;
                    // At zero devices the minimums are left as they were, so the spinner can still
                    // show a value with no device behind it.
                    if (model.MHK.Devices.Count > 0)
                    {
                        nudDeviceId.Minimum = 1;
                        hsbDeviceId.Minimum = 1;
                    }
                }
            }
        }

        private void txtNumberOfCells_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int numCells = 0;
                var mhk = model.MHK;
                // Same resize rule as the device count: trim from the end, append blank cells, and
                // ignore negative or unchanged counts.
                if (int.TryParse(txtNumberOfCells.Text, out numCells) && numCells >= 0 && numCells != mhk.Cells.Count)
                {
                    while (mhk.Cells.Count > numCells)
                        mhk.Cells.RemoveAt(mhk.Cells.Count - 1);
                    while (mhk.Cells.Count < numCells)
                        mhk.Cells.Add(new EVRALIX.EFDC.MHKCell());
                    // The list is wrapped in a new BindingSource so the grid rebuilds its rows
                    // after the list changes size.
                    dgMHKCellSettings.DataSource = new BindingSource(model.MHK.Cells, null);
                    txtNumberOfCells.Text = mhk.Cells.Count.ToString();
                }
            }
        }

        /// <summary>
        /// Hands each row's post-paint event, together with the grid, to
        /// CustomDraw.DataGridViewRowID.
        /// </summary>
        private void dgMHKCellSettings_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            EVRALIX.CustomDraw.DataGridViewRowID(dgMHKCellSettings, e);
        }

        /// <summary>
        /// Lets the user pick a turbine geometry file. Only the text box changes here, and the path
        /// reaches the model when OK runs UpdatecurrentDevice. Cancel leaves the box as it was.
        /// </summary>
        private void btnBrowseTurbine_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Select file with turbine geometry";
            dlg.Filter = "3D object files (*.3DO;*.3DS)|*.3DO;*.3DS";
            dlg.CheckFileExists = true;
            // Start the dialog at the current file's folder and name, when a path is set.
            if (!string.IsNullOrEmpty(txtTurbineFile.Text))
            {
                dlg.FileName = System.IO.Path.GetFileName(txtTurbineFile.Text);
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(txtTurbineFile.Text);
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtTurbineFile.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Works like the turbine browser, but for the support file and txtSupportFile.
        /// </summary>
        private void btnBrowseSupportFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Select file with support geometry";
            dlg.Filter = "3D object files (*.3DO;*.3DS)|*.3DO;*.3DS";
            dlg.CheckFileExists = true;
            if (!string.IsNullOrEmpty(txtSupportFile.Text))
            {
                dlg.FileName = System.IO.Path.GetFileName(txtSupportFile.Text);
                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(txtSupportFile.Text);
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtSupportFile.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Shows Turbine.Settings modally in frmObject3D, centred on this dialog. Nothing is read
        /// from txtTurbineFile, so a newly typed or browsed path does not take part in the preview.
        /// </summary>
        private void btnTurbinePreview_Click(object sender, EventArgs e)
        {
            // The name is set on the object the model holds, so it stays changed after the preview
            // closes.
            EVRALIX.Object3D obj = model.MHK.Turbine.Settings;
            obj.Name = "Turbine geometry";
            using (Form dlg = new EVRALIX.frmObject3D(obj, true))
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Same preview for Support.Settings. It too renames the object the model holds.
        /// </summary>
        private void btnSupportPreview_Click(object sender, EventArgs e)
        {
            EVRALIX.Object3D obj = model.MHK.Support.Settings;
            obj.Name = "Support geometry";
            using (Form dlg = new EVRALIX.frmObject3D(obj, true))
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Passes key presses in the grid to the shared DataGrid.dgvData_KeyDown handler, with the
        /// grid itself and null as the last argument.
        /// </summary>
        private void DGridMHKCellSettings_KeyDown(object sender, KeyEventArgs e)
        {
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, dgMHKCellSettings, null);
        }

        /// <summary>
        /// Logs one tracking code per tab, chosen by tab position. Reordering tabControl's pages
        /// changes which code each tab sends.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabControl.SelectedIndex)
            {
                case 0: EVRALIX.TrackLogs.InsertCode(1270003, ""); break;
                case 1: EVRALIX.TrackLogs.InsertCode(1270004, ""); break;
                case 2: EVRALIX.TrackLogs.InsertCode(1270005, ""); break;
                case 3: EVRALIX.TrackLogs.InsertCode(1270006, ""); break;
            }
        }

        /// <summary>
        /// The title-bar help button and the F1 request both call the same CommonLib.ShowHelp for
        /// this form.
        /// </summary>
        private void frmMHK_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }

        private void frmMHK_HelpRequested(object sender, HelpEventArgs e)
        {
            Control control = (Control)sender;
            EVRALIX.CommonLib.ShowHelp(this);
            // Setting Handled stops the help request from also passing up to parent controls.
            e.Handled = true;
        }

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, places them on the four tabs and wires each handler used above. OK
        /// and Cancel carry DialogResult values, so either one closes the dialog when it is shown
        /// modally, and OK first runs btnRefresh_Click. chkEnableMHK is hidden and both power
        /// buttons are disabled, so the values they hold only come from the model.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMHK));
            this.panelBottom = new Panel();
            this.panelButtons = new Panel();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.tabControl = new TabControl();
            this.tabGeneral = new TabPage();
            this.grpGeneral = new GroupBox();
            this.grpCoefficients = new GroupBox();
            this.txtPBCoef = new TextBox();
            this.txtCE4MHK = new TextBox();
            this.txtBetaP = new TextBox();
            this.lblPBCoef = new Label();
            this.lblBetaP = new Label();
            this.lblCE4MHK = new Label();
            this.lblBetaD = new Label();
            this.txtBetaD = new TextBox();
            this.grpUpstream = new GroupBox();
            this.rbFlagDownstream = new RadioButton();
            this.rbFlagUpstream = new RadioButton();
            this.grpFlagPower = new GroupBox();
            this.rbFlagConst = new RadioButton();
            this.rbFlagPower = new RadioButton();
            this.chkEnableMHK = new CheckBox();
            this.cboVelocityDependent = new ComboBox();
            this.lblVelocityDependent = new Label();
            this.tabDevices = new TabPage();
            this.chkUseDeviceSettings = new CheckBox();
            this.grpDevice = new GroupBox();
            this.txtBOFFSUP = new TextBox();
            this.txtBOFFMHK = new TextBox();
            this.lblBOFFSUP = new Label();
            this.lblBOFFMHK = new Label();
            this.txtTOFFSUP = new TextBox();
            this.txtTOFFMHK = new TextBox();
            this.lblTOFFSUP = new Label();
            this.lblTOFFMHK = new Label();
            this.txtWIDTHSUP = new TextBox();
            this.lblWIDTHSUP = new Label();
            this.txtVMaxCut = new TextBox();
            this.txtCDSUP = new TextBox();
            this.lblVMaxCut = new Label();
            this.lblCDSUP = new Label();
            this.txtVMinCut = new TextBox();
            this.lblVMinCut = new Label();
            this.txtCTMHK = new TextBox();
            this.lblCTMHK = new Label();
            this.txtWIDTHMHK = new TextBox();
            this.lblWIDTHMHK = new Label();
            this.txtDenMHK = new TextBox();
            this.lblDenMHK = new Label();
            this.txtID = new TextBox();
            this.lblID = new Label();
            this.nudDeviceId = new NumericUpDown();
            this.hsbDeviceId = new HScrollBar();
            this.txtNumberOfDevices = new TextBox();
            this.lblDeviceId = new Label();
            this.lblNumberOfDevices = new Label();
            this.tabCells = new TabPage();
            this.grpCells = new GroupBox();
            this.dgMHKCellSettings = new DataGridView();
            this.colCell1 = new DataGridViewTextBoxColumn();
            this.colCell2 = new DataGridViewTextBoxColumn();
            this.colCell3 = new DataGridViewTextBoxColumn();
            this.colCell4 = new DataGridViewTextBoxColumn();
            this.colCell5 = new DataGridViewTextBoxColumn();
            this.btnAdd = new Button();
            this.txtNumberOfCells = new TextBox();
            this.lblNumberOfCells = new Label();
            this.tabGeometry = new TabPage();
            this.grpSupport = new GroupBox();
            this.chkSupportOnOff = new CheckBox();
            this.lblSupportFile = new Label();
            this.btnSupportPreview = new Button();
            this.btnBrowseSupportFile = new Button();
            this.txtSupportFile = new TextBox();
            this.grpTurbine = new GroupBox();
            this.lblTurbineFile = new Label();
            this.btnTurbinePreview = new Button();
            this.btnBrowseTurbine = new Button();
            this.txtTurbineFile = new TextBox();
            this.colSpare1 = new DataGridViewTextBoxColumn();
            this.colSpare2 = new DataGridViewTextBoxColumn();
            this.colSpare3 = new DataGridViewTextBoxColumn();
            this.colSpare4 = new DataGridViewTextBoxColumn();
            this.colSpare5 = new DataGridViewTextBoxColumn();
            this.panelBottom.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.grpGeneral.SuspendLayout();
            this.grpCoefficients.SuspendLayout();
            this.grpUpstream.SuspendLayout();
            this.grpFlagPower.SuspendLayout();
            this.tabDevices.SuspendLayout();
            this.grpDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeviceId)).BeginInit();
            this.tabCells.SuspendLayout();
            this.grpCells.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMHKCellSettings)).BeginInit();
            this.tabGeometry.SuspendLayout();
            this.grpSupport.SuspendLayout();
            this.grpTurbine.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.panelButtons);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 439);
            this.panelBottom.Margin = new Padding(2);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(678, 36);
            this.panelBottom.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Dock = DockStyle.Right;
            this.panelButtons.Location = new System.Drawing.Point(445, 0);
            this.panelButtons.Margin = new Padding(2);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(233, 36);
            this.panelButtons.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(132, 4);
            this.btnCancel.Margin = new Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(53, 4);
            this.btnOK.Margin = new Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabDevices);
            this.tabControl.Controls.Add(this.tabCells);
            this.tabControl.Controls.Add(this.tabGeometry);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new Padding(2);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(678, 439);
            this.tabControl.TabIndex = 1;
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.grpGeneral);
            this.tabGeneral.Controls.Add(this.cboVelocityDependent);
            this.tabGeneral.Controls.Add(this.lblVelocityDependent);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Margin = new Padding(2);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new Padding(2);
            this.tabGeneral.Size = new System.Drawing.Size(670, 413);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // grpGeneral
            // 
            this.grpGeneral.Controls.Add(this.grpCoefficients);
            this.grpGeneral.Controls.Add(this.grpUpstream);
            this.grpGeneral.Controls.Add(this.grpFlagPower);
            this.grpGeneral.Controls.Add(this.chkEnableMHK);
            this.grpGeneral.Location = new System.Drawing.Point(6, 5);
            this.grpGeneral.Margin = new Padding(2);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.Padding = new Padding(2);
            this.grpGeneral.Size = new System.Drawing.Size(657, 344);
            this.grpGeneral.TabIndex = 0;
            this.grpGeneral.TabStop = false;
            // 
            // grpCoefficients
            // 
            this.grpCoefficients.Controls.Add(this.txtPBCoef);
            this.grpCoefficients.Controls.Add(this.txtCE4MHK);
            this.grpCoefficients.Controls.Add(this.txtBetaP);
            this.grpCoefficients.Controls.Add(this.lblPBCoef);
            this.grpCoefficients.Controls.Add(this.lblBetaP);
            this.grpCoefficients.Controls.Add(this.lblCE4MHK);
            this.grpCoefficients.Controls.Add(this.lblBetaD);
            this.grpCoefficients.Controls.Add(this.txtBetaD);
            this.grpCoefficients.Location = new System.Drawing.Point(12, 211);
            this.grpCoefficients.Margin = new Padding(2);
            this.grpCoefficients.Name = "grpCoefficients";
            this.grpCoefficients.Padding = new Padding(2);
            this.grpCoefficients.Size = new System.Drawing.Size(630, 117);
            this.grpCoefficients.TabIndex = 1;
            this.grpCoefficients.TabStop = false;
            // 
            // txtPBCoef
            // 
            this.txtPBCoef.Location = new System.Drawing.Point(479, 86);
            this.txtPBCoef.Margin = new Padding(2);
            this.txtPBCoef.Name = "txtPBCoef";
            this.txtPBCoef.Size = new System.Drawing.Size(76, 20);
            this.txtPBCoef.TabIndex = 6;
            // 
            // txtCE4MHK
            // 
            this.txtCE4MHK.Location = new System.Drawing.Point(479, 63);
            this.txtCE4MHK.Margin = new Padding(2);
            this.txtCE4MHK.Name = "txtCE4MHK";
            this.txtCE4MHK.Size = new System.Drawing.Size(76, 20);
            this.txtCE4MHK.TabIndex = 7;
            // 
            // txtBetaP
            // 
            this.txtBetaP.Location = new System.Drawing.Point(479, 17);
            this.txtBetaP.Margin = new Padding(2);
            this.txtBetaP.Name = "txtBetaP";
            this.txtBetaP.Size = new System.Drawing.Size(76, 20);
            this.txtBetaP.TabIndex = 8;
            // 
            // lblPBCoef
            // 
            this.lblPBCoef.Location = new System.Drawing.Point(176, 86);
            this.lblPBCoef.Margin = new Padding(2, 0, 2, 0);
            this.lblPBCoef.Name = "lblPBCoef";
            this.lblPBCoef.Size = new System.Drawing.Size(300, 20);
            this.lblPBCoef.TabIndex = 2;
            this.lblPBCoef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBetaP
            // 
            this.lblBetaP.Location = new System.Drawing.Point(41, 17);
            this.lblBetaP.Margin = new Padding(2, 0, 2, 0);
            this.lblBetaP.Name = "lblBetaP";
            this.lblBetaP.Size = new System.Drawing.Size(435, 20);
            this.lblBetaP.TabIndex = 3;
            this.lblBetaP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCE4MHK
            // 
            this.lblCE4MHK.Location = new System.Drawing.Point(86, 63);
            this.lblCE4MHK.Margin = new Padding(2, 0, 2, 0);
            this.lblCE4MHK.Name = "lblCE4MHK";
            this.lblCE4MHK.Size = new System.Drawing.Size(390, 20);
            this.lblCE4MHK.TabIndex = 4;
            this.lblCE4MHK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBetaD
            // 
            this.lblBetaD.Location = new System.Drawing.Point(3, 40);
            this.lblBetaD.Margin = new Padding(2, 0, 2, 0);
            this.lblBetaD.Name = "lblBetaD";
            this.lblBetaD.Size = new System.Drawing.Size(473, 20);
            this.lblBetaD.TabIndex = 5;
            this.lblBetaD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBetaD
            // 
            this.txtBetaD.Location = new System.Drawing.Point(479, 40);
            this.txtBetaD.Margin = new Padding(2);
            this.txtBetaD.Name = "txtBetaD";
            this.txtBetaD.Size = new System.Drawing.Size(76, 20);
            this.txtBetaD.TabIndex = 9;
            // 
            // grpUpstream
            // 
            this.grpUpstream.Controls.Add(this.rbFlagDownstream);
            this.grpUpstream.Controls.Add(this.rbFlagUpstream);
            this.grpUpstream.Location = new System.Drawing.Point(12, 130);
            this.grpUpstream.Margin = new Padding(2);
            this.grpUpstream.Name = "grpUpstream";
            this.grpUpstream.Padding = new Padding(2);
            this.grpUpstream.Size = new System.Drawing.Size(630, 76);
            this.grpUpstream.TabIndex = 0;
            this.grpUpstream.TabStop = false;
            // 
            // rbFlagDownstream
            // 
            this.rbFlagDownstream.AutoSize = true;
            this.rbFlagDownstream.Location = new System.Drawing.Point(14, 46);
            this.rbFlagDownstream.Margin = new Padding(2);
            this.rbFlagDownstream.Name = "rbFlagDownstream";
            this.rbFlagDownstream.Size = new System.Drawing.Size(132, 17);
            this.rbFlagDownstream.TabIndex = 0;
            this.rbFlagDownstream.TabStop = true;
            this.rbFlagDownstream.UseVisualStyleBackColor = true;
            // 
            // rbFlagUpstream
            // 
            this.rbFlagUpstream.AutoSize = true;
            this.rbFlagUpstream.Location = new System.Drawing.Point(14, 24);
            this.rbFlagUpstream.Margin = new Padding(2);
            this.rbFlagUpstream.Name = "rbFlagUpstream";
            this.rbFlagUpstream.Size = new System.Drawing.Size(133, 17);
            this.rbFlagUpstream.TabIndex = 0;
            this.rbFlagUpstream.TabStop = true;
            this.rbFlagUpstream.UseVisualStyleBackColor = true;
            // 
            // grpFlagPower
            // 
            this.grpFlagPower.Controls.Add(this.rbFlagConst);
            this.grpFlagPower.Controls.Add(this.rbFlagPower);
            this.grpFlagPower.Location = new System.Drawing.Point(12, 48);
            this.grpFlagPower.Margin = new Padding(2);
            this.grpFlagPower.Name = "grpFlagPower";
            this.grpFlagPower.Padding = new Padding(2);
            this.grpFlagPower.Size = new System.Drawing.Size(630, 77);
            this.grpFlagPower.TabIndex = 0;
            this.grpFlagPower.TabStop = false;
            // 
            // rbFlagConst
            // 
            this.rbFlagConst.AutoSize = true;
            this.rbFlagConst.Enabled = false;
            this.rbFlagConst.Location = new System.Drawing.Point(14, 46);
            this.rbFlagConst.Margin = new Padding(2);
            this.rbFlagConst.Name = "rbFlagConst";
            this.rbFlagConst.Size = new System.Drawing.Size(252, 17);
            this.rbFlagConst.TabIndex = 0;
            this.rbFlagConst.UseVisualStyleBackColor = true;
            // 
            // rbFlagPower
            // 
            this.rbFlagPower.AutoSize = true;
            this.rbFlagPower.Checked = true;
            this.rbFlagPower.Enabled = false;
            this.rbFlagPower.Location = new System.Drawing.Point(14, 24);
            this.rbFlagPower.Margin = new Padding(2);
            this.rbFlagPower.Name = "rbFlagPower";
            this.rbFlagPower.Size = new System.Drawing.Size(361, 17);
            this.rbFlagPower.TabIndex = 0;
            this.rbFlagPower.TabStop = true;
            this.rbFlagPower.UseVisualStyleBackColor = true;
            // 
            // chkEnableMHK
            // 
            this.chkEnableMHK.AutoSize = true;
            this.chkEnableMHK.Location = new System.Drawing.Point(12, 26);
            this.chkEnableMHK.Margin = new Padding(2);
            this.chkEnableMHK.Name = "chkEnableMHK";
            this.chkEnableMHK.Size = new System.Drawing.Size(207, 17);
            this.chkEnableMHK.TabIndex = 0;
            this.chkEnableMHK.UseVisualStyleBackColor = true;
            this.chkEnableMHK.Visible = false;
            // 
            // cboVelocityDependent
            // 
            this.cboVelocityDependent.FormattingEnabled = true;
            this.cboVelocityDependent.Location = new System.Drawing.Point(134, 365);
            this.cboVelocityDependent.Margin = new Padding(2);
            this.cboVelocityDependent.Name = "cboVelocityDependent";
            this.cboVelocityDependent.Size = new System.Drawing.Size(529, 21);
            this.cboVelocityDependent.TabIndex = 2;
            // 
            // lblVelocityDependent
            // 
            this.lblVelocityDependent.Location = new System.Drawing.Point(4, 365);
            this.lblVelocityDependent.Margin = new Padding(2, 0, 2, 0);
            this.lblVelocityDependent.Name = "lblVelocityDependent";
            this.lblVelocityDependent.Size = new System.Drawing.Size(128, 20);
            this.lblVelocityDependent.TabIndex = 1;
            this.lblVelocityDependent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabDevices
            // 
            this.tabDevices.Controls.Add(this.chkUseDeviceSettings);
            this.tabDevices.Controls.Add(this.grpDevice);
            this.tabDevices.Controls.Add(this.nudDeviceId);
            this.tabDevices.Controls.Add(this.hsbDeviceId);
            this.tabDevices.Controls.Add(this.txtNumberOfDevices);
            this.tabDevices.Controls.Add(this.lblDeviceId);
            this.tabDevices.Controls.Add(this.lblNumberOfDevices);
            this.tabDevices.Location = new System.Drawing.Point(4, 22);
            this.tabDevices.Margin = new Padding(2);
            this.tabDevices.Name = "tabDevices";
            this.tabDevices.Padding = new Padding(2);
            this.tabDevices.Size = new System.Drawing.Size(670, 413);
            this.tabDevices.TabIndex = 1;
            this.tabDevices.UseVisualStyleBackColor = true;
            // 
            // chkUseDeviceSettings
            // 
            this.chkUseDeviceSettings.AutoSize = true;
            this.chkUseDeviceSettings.Location = new System.Drawing.Point(260, 11);
            this.chkUseDeviceSettings.Name = "chkUseDeviceSettings";
            this.chkUseDeviceSettings.Size = new System.Drawing.Size(123, 17);
            this.chkUseDeviceSettings.TabIndex = 11;
            this.chkUseDeviceSettings.UseVisualStyleBackColor = true;
            // 
            // grpDevice
            // 
            this.grpDevice.Controls.Add(this.txtBOFFSUP);
            this.grpDevice.Controls.Add(this.txtBOFFMHK);
            this.grpDevice.Controls.Add(this.lblBOFFSUP);
            this.grpDevice.Controls.Add(this.lblBOFFMHK);
            this.grpDevice.Controls.Add(this.txtTOFFSUP);
            this.grpDevice.Controls.Add(this.txtTOFFMHK);
            this.grpDevice.Controls.Add(this.lblTOFFSUP);
            this.grpDevice.Controls.Add(this.lblTOFFMHK);
            this.grpDevice.Controls.Add(this.txtWIDTHSUP);
            this.grpDevice.Controls.Add(this.lblWIDTHSUP);
            this.grpDevice.Controls.Add(this.txtVMaxCut);
            this.grpDevice.Controls.Add(this.txtCDSUP);
            this.grpDevice.Controls.Add(this.lblVMaxCut);
            this.grpDevice.Controls.Add(this.lblCDSUP);
            this.grpDevice.Controls.Add(this.txtVMinCut);
            this.grpDevice.Controls.Add(this.lblVMinCut);
            this.grpDevice.Controls.Add(this.txtCTMHK);
            this.grpDevice.Controls.Add(this.lblCTMHK);
            this.grpDevice.Controls.Add(this.txtWIDTHMHK);
            this.grpDevice.Controls.Add(this.lblWIDTHMHK);
            this.grpDevice.Controls.Add(this.txtDenMHK);
            this.grpDevice.Controls.Add(this.lblDenMHK);
            this.grpDevice.Controls.Add(this.txtID);
            this.grpDevice.Controls.Add(this.lblID);
            this.grpDevice.Location = new System.Drawing.Point(16, 57);
            this.grpDevice.Margin = new Padding(2);
            this.grpDevice.Name = "grpDevice";
            this.grpDevice.Padding = new Padding(2);
            this.grpDevice.Size = new System.Drawing.Size(578, 335);
            this.grpDevice.TabIndex = 4;
            this.grpDevice.TabStop = false;
            // 
            // txtBOFFSUP
            // 
            this.txtBOFFSUP.Location = new System.Drawing.Point(457, 196);
            this.txtBOFFSUP.Margin = new Padding(2);
            this.txtBOFFSUP.Name = "txtBOFFSUP";
            this.txtBOFFSUP.Size = new System.Drawing.Size(76, 20);
            this.txtBOFFSUP.TabIndex = 1;
            // 
            // txtBOFFMHK
            // 
            this.txtBOFFMHK.Location = new System.Drawing.Point(457, 118);
            this.txtBOFFMHK.Margin = new Padding(2);
            this.txtBOFFMHK.Name = "txtBOFFMHK";
            this.txtBOFFMHK.Size = new System.Drawing.Size(76, 20);
            this.txtBOFFMHK.TabIndex = 1;
            // 
            // lblBOFFSUP
            // 
            this.lblBOFFSUP.Location = new System.Drawing.Point(58, 196);
            this.lblBOFFSUP.Margin = new Padding(2, 0, 2, 0);
            this.lblBOFFSUP.Name = "lblBOFFSUP";
            this.lblBOFFSUP.Size = new System.Drawing.Size(395, 20);
            this.lblBOFFSUP.TabIndex = 0;
            this.lblBOFFSUP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBOFFMHK
            // 
            this.lblBOFFMHK.Location = new System.Drawing.Point(58, 118);
            this.lblBOFFMHK.Margin = new Padding(2, 0, 2, 0);
            this.lblBOFFMHK.Name = "lblBOFFMHK";
            this.lblBOFFMHK.Size = new System.Drawing.Size(395, 20);
            this.lblBOFFMHK.TabIndex = 0;
            this.lblBOFFMHK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTOFFSUP
            // 
            this.txtTOFFSUP.Location = new System.Drawing.Point(457, 173);
            this.txtTOFFSUP.Margin = new Padding(2);
            this.txtTOFFSUP.Name = "txtTOFFSUP";
            this.txtTOFFSUP.Size = new System.Drawing.Size(76, 20);
            this.txtTOFFSUP.TabIndex = 1;
            // 
            // txtTOFFMHK
            // 
            this.txtTOFFMHK.Location = new System.Drawing.Point(457, 95);
            this.txtTOFFMHK.Margin = new Padding(2);
            this.txtTOFFMHK.Name = "txtTOFFMHK";
            this.txtTOFFMHK.Size = new System.Drawing.Size(76, 20);
            this.txtTOFFMHK.TabIndex = 1;
            // 
            // lblTOFFSUP
            // 
            this.lblTOFFSUP.Location = new System.Drawing.Point(58, 173);
            this.lblTOFFSUP.Margin = new Padding(2, 0, 2, 0);
            this.lblTOFFSUP.Name = "lblTOFFSUP";
            this.lblTOFFSUP.Size = new System.Drawing.Size(395, 20);
            this.lblTOFFSUP.TabIndex = 0;
            this.lblTOFFSUP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTOFFMHK
            // 
            this.lblTOFFMHK.Location = new System.Drawing.Point(58, 95);
            this.lblTOFFMHK.Margin = new Padding(2, 0, 2, 0);
            this.lblTOFFMHK.Name = "lblTOFFMHK";
            this.lblTOFFMHK.Size = new System.Drawing.Size(395, 20);
            this.lblTOFFMHK.TabIndex = 0;
            this.lblTOFFMHK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWIDTHSUP
            // 
            this.txtWIDTHSUP.Location = new System.Drawing.Point(457, 150);
            this.txtWIDTHSUP.Margin = new Padding(2);
            this.txtWIDTHSUP.Name = "txtWIDTHSUP";
            this.txtWIDTHSUP.Size = new System.Drawing.Size(76, 20);
            this.txtWIDTHSUP.TabIndex = 1;
            // 
            // lblWIDTHSUP
            // 
            this.lblWIDTHSUP.Location = new System.Drawing.Point(58, 150);
            this.lblWIDTHSUP.Margin = new Padding(2, 0, 2, 0);
            this.lblWIDTHSUP.Name = "lblWIDTHSUP";
            this.lblWIDTHSUP.Size = new System.Drawing.Size(395, 20);
            this.lblWIDTHSUP.TabIndex = 0;
            this.lblWIDTHSUP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtVMaxCut
            // 
            this.txtVMaxCut.Location = new System.Drawing.Point(457, 305);
            this.txtVMaxCut.Margin = new Padding(2);
            this.txtVMaxCut.Name = "txtVMaxCut";
            this.txtVMaxCut.Size = new System.Drawing.Size(76, 20);
            this.txtVMaxCut.TabIndex = 1;
            // 
            // txtCDSUP
            // 
            this.txtCDSUP.Location = new System.Drawing.Point(457, 251);
            this.txtCDSUP.Margin = new Padding(2);
            this.txtCDSUP.Name = "txtCDSUP";
            this.txtCDSUP.Size = new System.Drawing.Size(76, 20);
            this.txtCDSUP.TabIndex = 1;
            // 
            // lblVMaxCut
            // 
            this.lblVMaxCut.Location = new System.Drawing.Point(8, 305);
            this.lblVMaxCut.Margin = new Padding(2, 0, 2, 0);
            this.lblVMaxCut.Name = "lblVMaxCut";
            this.lblVMaxCut.Size = new System.Drawing.Size(445, 20);
            this.lblVMaxCut.TabIndex = 0;
            this.lblVMaxCut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCDSUP
            // 
            this.lblCDSUP.Location = new System.Drawing.Point(58, 251);
            this.lblCDSUP.Margin = new Padding(2, 0, 2, 0);
            this.lblCDSUP.Name = "lblCDSUP";
            this.lblCDSUP.Size = new System.Drawing.Size(395, 20);
            this.lblCDSUP.TabIndex = 0;
            this.lblCDSUP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtVMinCut
            // 
            this.txtVMinCut.Location = new System.Drawing.Point(457, 282);
            this.txtVMinCut.Margin = new Padding(2);
            this.txtVMinCut.Name = "txtVMinCut";
            this.txtVMinCut.Size = new System.Drawing.Size(76, 20);
            this.txtVMinCut.TabIndex = 1;
            // 
            // lblVMinCut
            // 
            this.lblVMinCut.Location = new System.Drawing.Point(8, 282);
            this.lblVMinCut.Margin = new Padding(2, 0, 2, 0);
            this.lblVMinCut.Name = "lblVMinCut";
            this.lblVMinCut.Size = new System.Drawing.Size(445, 20);
            this.lblVMinCut.TabIndex = 0;
            this.lblVMinCut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCTMHK
            // 
            this.txtCTMHK.Location = new System.Drawing.Point(457, 228);
            this.txtCTMHK.Margin = new Padding(2);
            this.txtCTMHK.Name = "txtCTMHK";
            this.txtCTMHK.Size = new System.Drawing.Size(76, 20);
            this.txtCTMHK.TabIndex = 1;
            // 
            // lblCTMHK
            // 
            this.lblCTMHK.Location = new System.Drawing.Point(58, 228);
            this.lblCTMHK.Margin = new Padding(2, 0, 2, 0);
            this.lblCTMHK.Name = "lblCTMHK";
            this.lblCTMHK.Size = new System.Drawing.Size(395, 20);
            this.lblCTMHK.TabIndex = 0;
            this.lblCTMHK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWIDTHMHK
            // 
            this.txtWIDTHMHK.Location = new System.Drawing.Point(457, 72);
            this.txtWIDTHMHK.Margin = new Padding(2);
            this.txtWIDTHMHK.Name = "txtWIDTHMHK";
            this.txtWIDTHMHK.Size = new System.Drawing.Size(76, 20);
            this.txtWIDTHMHK.TabIndex = 1;
            // 
            // lblWIDTHMHK
            // 
            this.lblWIDTHMHK.Location = new System.Drawing.Point(58, 72);
            this.lblWIDTHMHK.Margin = new Padding(2, 0, 2, 0);
            this.lblWIDTHMHK.Name = "lblWIDTHMHK";
            this.lblWIDTHMHK.Size = new System.Drawing.Size(395, 20);
            this.lblWIDTHMHK.TabIndex = 0;
            this.lblWIDTHMHK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDenMHK
            // 
            this.txtDenMHK.Location = new System.Drawing.Point(457, 40);
            this.txtDenMHK.Margin = new Padding(2);
            this.txtDenMHK.Name = "txtDenMHK";
            this.txtDenMHK.Size = new System.Drawing.Size(76, 20);
            this.txtDenMHK.TabIndex = 1;
            // 
            // lblDenMHK
            // 
            this.lblDenMHK.Location = new System.Drawing.Point(58, 40);
            this.lblDenMHK.Margin = new Padding(2, 0, 2, 0);
            this.lblDenMHK.Name = "lblDenMHK";
            this.lblDenMHK.Size = new System.Drawing.Size(395, 20);
            this.lblDenMHK.TabIndex = 0;
            this.lblDenMHK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(457, 17);
            this.txtID.Margin = new Padding(2);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(76, 20);
            this.txtID.TabIndex = 1;
            // 
            // lblID
            // 
            this.lblID.Location = new System.Drawing.Point(58, 17);
            this.lblID.Margin = new Padding(2, 0, 2, 0);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(395, 20);
            this.lblID.TabIndex = 0;
            this.lblID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudDeviceId
            // 
            this.nudDeviceId.Location = new System.Drawing.Point(189, 33);
            this.nudDeviceId.Margin = new Padding(2);
            this.nudDeviceId.Name = "nudDeviceId";
            this.nudDeviceId.Size = new System.Drawing.Size(50, 20);
            this.nudDeviceId.TabIndex = 3;
            this.nudDeviceId.ValueChanged += new EventHandler(this.numDevices_ValueChanged);
            // 
            // hsbDeviceId
            // 
            this.hsbDeviceId.Location = new System.Drawing.Point(260, 34);
            this.hsbDeviceId.Name = "hsbDeviceId";
            this.hsbDeviceId.Size = new System.Drawing.Size(233, 22);
            this.hsbDeviceId.TabIndex = 2;
            this.hsbDeviceId.Visible = false;
            this.hsbDeviceId.ValueChanged += new EventHandler(this.hsbDevices_ValueChanged);
            // 
            // txtNumberOfDevices
            // 
            this.txtNumberOfDevices.Location = new System.Drawing.Point(189, 8);
            this.txtNumberOfDevices.Margin = new Padding(2);
            this.txtNumberOfDevices.Name = "txtNumberOfDevices";
            this.txtNumberOfDevices.Size = new System.Drawing.Size(51, 20);
            this.txtNumberOfDevices.TabIndex = 1;
            this.txtNumberOfDevices.KeyDown += new KeyEventHandler(this.txtNumberOfDevices_KeyDown);
            // 
            // lblDeviceId
            // 
            this.lblDeviceId.Location = new System.Drawing.Point(31, 33);
            this.lblDeviceId.Margin = new Padding(2, 0, 2, 0);
            this.lblDeviceId.Name = "lblDeviceId";
            this.lblDeviceId.Size = new System.Drawing.Size(154, 20);
            this.lblDeviceId.TabIndex = 0;
            this.lblDeviceId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNumberOfDevices
            // 
            this.lblNumberOfDevices.Location = new System.Drawing.Point(21, 8);
            this.lblNumberOfDevices.Margin = new Padding(2, 0, 2, 0);
            this.lblNumberOfDevices.Name = "lblNumberOfDevices";
            this.lblNumberOfDevices.Size = new System.Drawing.Size(164, 20);
            this.lblNumberOfDevices.TabIndex = 0;
            this.lblNumberOfDevices.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabCells
            // 
            this.tabCells.Controls.Add(this.grpCells);
            this.tabCells.Controls.Add(this.btnAdd);
            this.tabCells.Controls.Add(this.txtNumberOfCells);
            this.tabCells.Controls.Add(this.lblNumberOfCells);
            this.tabCells.Location = new System.Drawing.Point(4, 22);
            this.tabCells.Margin = new Padding(2);
            this.tabCells.Name = "tabCells";
            this.tabCells.Padding = new Padding(2);
            this.tabCells.Size = new System.Drawing.Size(670, 413);
            this.tabCells.TabIndex = 2;
            this.tabCells.UseVisualStyleBackColor = true;
            // 
            // grpCells
            // 
            this.grpCells.Controls.Add(this.dgMHKCellSettings);
            this.grpCells.Location = new System.Drawing.Point(6, 37);
            this.grpCells.Margin = new Padding(2);
            this.grpCells.Name = "grpCells";
            this.grpCells.Padding = new Padding(2);
            this.grpCells.Size = new System.Drawing.Size(524, 362);
            this.grpCells.TabIndex = 4;
            this.grpCells.TabStop = false;
            // 
            // dgMHKCellSettings
            // 
            this.dgMHKCellSettings.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgMHKCellSettings.Columns.AddRange(new DataGridViewColumn[] {
            this.colCell1,
            this.colCell2,
            this.colCell3,
            this.colCell4,
            this.colCell5});
            // Set once the columns are in (Mono sizes each added column against cells its rows do not have yet).
            this.dgMHKCellSettings.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgMHKCellSettings.Dock = DockStyle.Fill;
            this.dgMHKCellSettings.Location = new System.Drawing.Point(2, 15);
            this.dgMHKCellSettings.Margin = new Padding(2);
            this.dgMHKCellSettings.Name = "dgMHKCellSettings";
            this.dgMHKCellSettings.RowHeadersWidth = 51;
            this.dgMHKCellSettings.RowTemplate.Height = 24;
            this.dgMHKCellSettings.Size = new System.Drawing.Size(520, 345);
            this.dgMHKCellSettings.TabIndex = 0;
            this.dgMHKCellSettings.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dgMHKCellSettings_RowPostPaint);
            this.dgMHKCellSettings.KeyDown += new KeyEventHandler(this.DGridMHKCellSettings_KeyDown);
            // 
            // colCell1
            // 
            this.colCell1.MinimumWidth = 6;
            this.colCell1.Name = "colCell1";
            this.colCell1.Width = 64;
            // 
            // colCell2
            // 
            this.colCell2.MinimumWidth = 6;
            this.colCell2.Name = "colCell2";
            this.colCell2.Width = 66;
            // 
            // colCell3
            // 
            this.colCell3.MinimumWidth = 6;
            this.colCell3.Name = "colCell3";
            this.colCell3.Width = 84;
            // 
            // colCell4
            // 
            this.colCell4.MinimumWidth = 6;
            this.colCell4.Name = "colCell4";
            this.colCell4.Width = 89;
            // 
            // colCell5
            // 
            this.colCell5.MinimumWidth = 6;
            this.colCell5.Name = "colCell5";
            this.colCell5.Width = 93;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(376, 8);
            this.btnAdd.Margin = new Padding(2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(56, 22);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // txtNumberOfCells
            // 
            this.txtNumberOfCells.Location = new System.Drawing.Point(276, 10);
            this.txtNumberOfCells.Margin = new Padding(2);
            this.txtNumberOfCells.Name = "txtNumberOfCells";
            this.txtNumberOfCells.Size = new System.Drawing.Size(61, 20);
            this.txtNumberOfCells.TabIndex = 3;
            this.txtNumberOfCells.KeyDown += new KeyEventHandler(this.txtNumberOfCells_KeyDown);
            // 
            // lblNumberOfCells
            // 
            this.lblNumberOfCells.Location = new System.Drawing.Point(8, 10);
            this.lblNumberOfCells.Margin = new Padding(2, 0, 2, 0);
            this.lblNumberOfCells.Name = "lblNumberOfCells";
            this.lblNumberOfCells.Size = new System.Drawing.Size(264, 20);
            this.lblNumberOfCells.TabIndex = 2;
            this.lblNumberOfCells.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabGeometry
            // 
            this.tabGeometry.Controls.Add(this.grpSupport);
            this.tabGeometry.Controls.Add(this.grpTurbine);
            this.tabGeometry.Location = new System.Drawing.Point(4, 22);
            this.tabGeometry.Margin = new Padding(2);
            this.tabGeometry.Name = "tabGeometry";
            this.tabGeometry.Padding = new Padding(2);
            this.tabGeometry.Size = new System.Drawing.Size(670, 413);
            this.tabGeometry.TabIndex = 3;
            this.tabGeometry.UseVisualStyleBackColor = true;
            // 
            // grpSupport
            // 
            this.grpSupport.Controls.Add(this.chkSupportOnOff);
            this.grpSupport.Controls.Add(this.lblSupportFile);
            this.grpSupport.Controls.Add(this.btnSupportPreview);
            this.grpSupport.Controls.Add(this.btnBrowseSupportFile);
            this.grpSupport.Controls.Add(this.txtSupportFile);
            this.grpSupport.Location = new System.Drawing.Point(13, 138);
            this.grpSupport.Margin = new Padding(2);
            this.grpSupport.Name = "grpSupport";
            this.grpSupport.Padding = new Padding(2);
            this.grpSupport.Size = new System.Drawing.Size(503, 102);
            this.grpSupport.TabIndex = 8;
            this.grpSupport.TabStop = false;
            // 
            // chkSupportOnOff
            // 
            this.chkSupportOnOff.AutoSize = true;
            this.chkSupportOnOff.Location = new System.Drawing.Point(15, 68);
            this.chkSupportOnOff.Name = "chkSupportOnOff";
            this.chkSupportOnOff.Size = new System.Drawing.Size(53, 17);
            this.chkSupportOnOff.TabIndex = 10;
            this.chkSupportOnOff.UseVisualStyleBackColor = true;
            // 
            // lblSupportFile
            // 
            this.lblSupportFile.AutoSize = true;
            this.lblSupportFile.Location = new System.Drawing.Point(13, 21);
            this.lblSupportFile.Margin = new Padding(2, 0, 2, 0);
            this.lblSupportFile.Name = "lblSupportFile";
            this.lblSupportFile.Size = new System.Drawing.Size(128, 13);
            this.lblSupportFile.TabIndex = 9;
            // 
            // btnSupportPreview
            // 
            this.btnSupportPreview.Location = new System.Drawing.Point(326, 68);
            this.btnSupportPreview.Margin = new Padding(2);
            this.btnSupportPreview.Name = "btnSupportPreview";
            this.btnSupportPreview.Size = new System.Drawing.Size(112, 22);
            this.btnSupportPreview.TabIndex = 8;
            this.btnSupportPreview.UseVisualStyleBackColor = true;
            this.btnSupportPreview.Click += new EventHandler(this.btnSupportPreview_Click);
            // 
            // btnBrowseSupportFile
            // 
            this.btnBrowseSupportFile.Location = new System.Drawing.Point(442, 36);
            this.btnBrowseSupportFile.Margin = new Padding(2);
            this.btnBrowseSupportFile.Name = "btnBrowseSupportFile";
            this.btnBrowseSupportFile.Size = new System.Drawing.Size(56, 22);
            this.btnBrowseSupportFile.TabIndex = 8;
            this.btnBrowseSupportFile.UseVisualStyleBackColor = true;
            this.btnBrowseSupportFile.Click += new EventHandler(this.btnBrowseSupportFile_Click);
            // 
            // txtSupportFile
            // 
            this.txtSupportFile.Location = new System.Drawing.Point(15, 37);
            this.txtSupportFile.Margin = new Padding(2);
            this.txtSupportFile.Name = "txtSupportFile";
            this.txtSupportFile.Size = new System.Drawing.Size(424, 20);
            this.txtSupportFile.TabIndex = 5;
            // 
            // grpTurbine
            // 
            this.grpTurbine.Controls.Add(this.lblTurbineFile);
            this.grpTurbine.Controls.Add(this.btnTurbinePreview);
            this.grpTurbine.Controls.Add(this.btnBrowseTurbine);
            this.grpTurbine.Controls.Add(this.txtTurbineFile);
            this.grpTurbine.Location = new System.Drawing.Point(13, 18);
            this.grpTurbine.Margin = new Padding(2);
            this.grpTurbine.Name = "grpTurbine";
            this.grpTurbine.Padding = new Padding(2);
            this.grpTurbine.Size = new System.Drawing.Size(503, 102);
            this.grpTurbine.TabIndex = 8;
            this.grpTurbine.TabStop = false;
            // 
            // lblTurbineFile
            // 
            this.lblTurbineFile.AutoSize = true;
            this.lblTurbineFile.Location = new System.Drawing.Point(13, 21);
            this.lblTurbineFile.Margin = new Padding(2, 0, 2, 0);
            this.lblTurbineFile.Name = "lblTurbineFile";
            this.lblTurbineFile.Size = new System.Drawing.Size(128, 13);
            this.lblTurbineFile.TabIndex = 9;
            // 
            // btnTurbinePreview
            // 
            this.btnTurbinePreview.Location = new System.Drawing.Point(326, 68);
            this.btnTurbinePreview.Margin = new Padding(2);
            this.btnTurbinePreview.Name = "btnTurbinePreview";
            this.btnTurbinePreview.Size = new System.Drawing.Size(112, 22);
            this.btnTurbinePreview.TabIndex = 8;
            this.btnTurbinePreview.UseVisualStyleBackColor = true;
            this.btnTurbinePreview.Click += new EventHandler(this.btnTurbinePreview_Click);
            // 
            // btnBrowseTurbine
            // 
            this.btnBrowseTurbine.Location = new System.Drawing.Point(442, 36);
            this.btnBrowseTurbine.Margin = new Padding(2);
            this.btnBrowseTurbine.Name = "btnBrowseTurbine";
            this.btnBrowseTurbine.Size = new System.Drawing.Size(56, 22);
            this.btnBrowseTurbine.TabIndex = 8;
            this.btnBrowseTurbine.UseVisualStyleBackColor = true;
            this.btnBrowseTurbine.Click += new EventHandler(this.btnBrowseTurbine_Click);
            // 
            // txtTurbineFile
            // 
            this.txtTurbineFile.Location = new System.Drawing.Point(15, 37);
            this.txtTurbineFile.Margin = new Padding(2);
            this.txtTurbineFile.Name = "txtTurbineFile";
            this.txtTurbineFile.Size = new System.Drawing.Size(424, 20);
            this.txtTurbineFile.TabIndex = 5;
            // 
            // colSpare1
            // 
            this.colSpare1.MinimumWidth = 6;
            this.colSpare1.Name = "colSpare1";
            this.colSpare1.Width = 80;
            // 
            // colSpare2
            // 
            this.colSpare2.MinimumWidth = 6;
            this.colSpare2.Name = "colSpare2";
            this.colSpare2.Width = 80;
            // 
            // colSpare3
            // 
            this.colSpare3.MinimumWidth = 6;
            this.colSpare3.Name = "colSpare3";
            this.colSpare3.Width = 120;
            // 
            // colSpare4
            // 
            this.colSpare4.MinimumWidth = 6;
            this.colSpare4.Name = "colSpare4";
            this.colSpare4.Width = 120;
            // 
            // colSpare5
            // 
            this.colSpare5.MinimumWidth = 6;
            this.colSpare5.Name = "colSpare5";
            this.colSpare5.Width = 200;
            // 
            // frmMHK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 475);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelBottom);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMHK";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmMHK_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.frmMHK_HelpRequested);
            this.panelBottom.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            this.grpCoefficients.ResumeLayout(false);
            this.grpCoefficients.PerformLayout();
            this.grpUpstream.ResumeLayout(false);
            this.grpUpstream.PerformLayout();
            this.grpFlagPower.ResumeLayout(false);
            this.grpFlagPower.PerformLayout();
            this.tabDevices.ResumeLayout(false);
            this.tabDevices.PerformLayout();
            this.grpDevice.ResumeLayout(false);
            this.grpDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeviceId)).EndInit();
            this.tabCells.ResumeLayout(false);
            this.tabCells.PerformLayout();
            this.grpCells.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMHKCellSettings)).EndInit();
            this.tabGeometry.ResumeLayout(false);
            this.grpSupport.ResumeLayout(false);
            this.grpSupport.PerformLayout();
            this.grpTurbine.ResumeLayout(false);
            this.grpTurbine.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
