/*
 * Collects the model's flow, structure, level, withdrawal/return and jet boundary groups into one
 * shared list, binds it to a list box, and shows per-kind totals plus details of the selected
 * group's first cell. ShowData has to run with a non-null model before the other handlers, because
 * they all read m_model and the bound list box. Selection, double-click, the edit button and a
 * right-click menu lead to type-specific editor dialogs, removal, polygon-based group creation,
 * layer redistribution of flow series and chart views. The removal variants delete the series a
 * group references from the model's lists. They then renumber the 1-based series references held
 * by the remaining groups and cells, so those references keep pointing at the same series.
 */
using EVRALIX;
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// This form shows all the boundary groups for the specified EFDC model.
    /// </summary>
    public class frmBcGroup : Form
    {
        #region Public members
        /// <summary>
        /// The parent form from which this instance was launched.
        /// </summary>
        protected Form m_parent;
        /// <summary>
        /// The EFDC model for which to edit the boundary data.
        /// </summary>
        protected Model m_model;
        /// <summary>
        /// All the boundary groups of the model.
        /// </summary>
        protected List<BoundaryGroup> m_BcGroups;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public frmBcGroup()
        {
            // The controls must exist before any field or data is set.
            InitializeComponent();
            // The list instance is created once here. ShowData and UpdateGrid only clear and
            // refill it, so every handler sees the same object, and UpdateGrid binds this very
            // instance to the list box.
            m_BcGroups = new List<BoundaryGroup>();
            // The form takes the icon associated with the running executable, so it matches the
            // application's own icon.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// Constructor. Sets the model and parent of this form, then shows the data.
        /// </summary>
        /// <param name="parent">The parent from which this dialog is opened.</param>
        /// <param name="model">The EFDC Model instance for which to load the boundary cells.</param>
        public frmBcGroup(Form parent, Model model) : this()
        {
            // The parent is kept for later handlers. They use it as the owner and centring
            // reference of the editor dialogs, as the parent passed to AddNewBcGroup, and to
            // attach the watermark painter when it is the main form.
            this.m_parent = parent;
            // Runs after the parameterless constructor, so the controls and the group list already
            // exist.
            ShowData(model);
        }

        #region Public methods
        /// <summary>
        /// Shows all the data for a certain model.
        /// </summary>
        /// <param name="model">The EFDC model for which to show the data.</param>
        public void ShowData(Model model)
        {
            // A null model returns before anything changes, so m_model, the list and every text
            // box keep their previous contents.
            if (model == null) return;
            m_model = model;

            // The combined list is rebuilt in a fixed kind order: flow, structure, level,
            // withdrawal/return, jet.
            m_BcGroups.Clear();
            m_BcGroups.AddRange(m_model.BcGroupFlow);
            m_BcGroups.AddRange(m_model.BcGroupStruct);
            m_BcGroups.AddRange(m_model.BcGroupLevel);
            m_BcGroups.AddRange(m_model.BcGroupWR);
            m_BcGroups.AddRange(m_model.BcGroupJet);

            // The list box binds to a sorted copy, while m_BcGroups keeps the model order.
            List<BoundaryGroup> sortedGroup = m_BcGroups.OrderBy(x => x.Name).ToList(); ;

            // Setting null first makes the list box rebind even when it already holds a list.
            lboGroups.DataSource = null;
            // Because the list box holds a sorted copy, its selected index refers to name order
            // and not to positions in m_BcGroups or in the model lists. Handlers therefore work
            // from SelectedItem rather than from an index.
            lboGroups.DataSource = sortedGroup;

            // Only text boxes placed directly in gbCell are made bold. The labels and the Add
            // Polygon button are skipped by the type test, and each call swaps in a new bold copy
            // of the current font.
            foreach (Control cell in gbCell.Controls)
            {
                if (cell is TextBox)
                {
                    cell.Font = new System.Drawing.Font(cell.Font, System.Drawing.FontStyle.Bold);
                }
            }

            // The level group total is not shown. Only the per-direction counts below are.
            txtFlowBC.Text = string.Format("{0:d}", m_model.BcGroupFlow.Count);
            // The withdrawal/return total goes into txtWQBC, which sits beside the "With/Ret:"
            // label in the designer layout, while the flow, structure and jet totals go into the
            // boxes named after them.
            txtWQBC.Text = string.Format("{0:d}", m_model.BcGroupWR.Count);
            txtStructureBC.Text = string.Format("{0:d}", m_model.BcGroupStruct.Count);
            txtJetBC.Text = string.Format("{0:d}", m_model.BcGroupJet.Count);

            // Each counter starts at zero on every call, so the totals are recomputed from the
            // level list rather than accumulated across calls.
            int singleCount = 0;
            int staticCount = 0;
            int tableCount = 0;
            int alphaCount = 0;

            // Level groups are counted by direction. The text box names do not follow the labels:
            // txtSingleBC sits under "South:", txtAlphaBC under "East:", txtStaticBC under
            // "North:" and txtTableBC under "West:".
            for (int i = 0; i < m_model.BcGroupLevel.Count; i++)
            {
                // The four tests are independent ifs, and a group's Type equals at most one of
                // them. A level group whose Type is none of the four directions is counted
                // nowhere.
                if (m_model.BcGroupLevel[i].Type == BoundaryType.South)
                {
                    singleCount++;

                }
                if (m_model.BcGroupLevel[i].Type == BoundaryType.East)
                {
                    alphaCount++;

                }
                if (m_model.BcGroupLevel[i].Type == BoundaryType.North)
                {
                    staticCount++;

                }
                if (m_model.BcGroupLevel[i].Type == BoundaryType.West)
                {
                    tableCount++;

                }
            }
            // The "d" format writes the plain integer, so three south groups show as "3".
            txtSingleBC.Text = string.Format("{0:d}", singleCount);
            txtAlphaBC.Text = string.Format("{0:d}", alphaCount);
            txtStaticBC.Text = string.Format("{0:d}", staticCount);
            txtTableBC.Text = string.Format("{0:d}", tableCount);
            // This refreshes the detail panel for whichever item the new binding selected.
            ShowBCInfo();
        }

        /// <summary>
        /// Fills the detail panel from the first cell of the selected group. The group's PrimaryId
        /// is a 1-based series reference, so id starts at PrimaryId - 1 and is then adjusted per
        /// boundary kind.
        /// </summary>
        public void ShowBCInfo()
        {
            // Both period values stay at 0.0 when no series is found. The Begin and End boxes then
            // show the model's base date itself, because adding zero days changes nothing.
            double dateMin = 0.0;
            double dateMax = 0.0;
            int id = 0;
            // Without a model the method returns before it reads the selection, so the panel keeps
            // whatever it showed before.
            if (m_model == null) return;

            // The list box items are BoundaryGroup objects from either binding path, so the cast
            // holds. SelectedItem is null when nothing is selected, and the guard below handles
            // that case.
            BoundaryGroup bcGrp = (BoundaryGroup)lboGroups.SelectedItem;

            // This is the same bolding that ShowData applies, done with an index loop. It runs on
            // every selection change, even when the detail panel is not updated.
            for (int i = 0; i < gbCell.Controls.Count; i++)
            {
                if (gbCell.Controls[i] is TextBox)
                {
                    gbCell.Controls[i].Font = new System.Drawing.Font(gbCell.Controls[i].Font, System.Drawing.FontStyle.Bold);
                }
            }

            // A null selection or a group without cells leaves the panel showing its previous
            // values.
            if (bcGrp != null && bcGrp.Cells.Count > 0)
            {
                txtNumOfBC.Font = new System.Drawing.Font(txtNumOfBC.Font, System.Drawing.FontStyle.Bold);
                // The type label comes from the group's own Type, while the switch below works
                // from the first cell's Type, so the two can describe different kinds.
                lblBCType.Text = Utilities.GetDescription(bcGrp.Type);
                txtNumOfBC.Text = bcGrp.Cells.Count.ToString();
                // A PrimaryId of 0 gives id = -1, meaning no series.
                id = bcGrp.PrimaryId - 1;


                // A first cell whose Type matches none of the cases leaves the series text box and
                // the label unchanged, and both dates then show the base date.
                switch (bcGrp.Cells[0].Type)
                {
                    case BoundaryType.Flow:
                    case BoundaryType.Struct:
                    case BoundaryType.WR:
                    case BoundaryType.JetPlume:
                        // When QSER is empty the whole flow branch is skipped. The series text and
                        // label keep their previous values, and the period falls back to the base
                        // date.
                        if (m_model.QSER.Count > 0)
                        {
                            if (bcGrp.Cells[0].Type == BoundaryType.WR)
                            {
                                // A withdrawal/return cell only uses its NQW_RQ series when its
                                // own Type is NONE. Otherwise id becomes -1, so no series and no
                                // period are shown.
                                id = ((BcWRCell)bcGrp.Cells[0]).Type == default(BoundaryType) ? ((BcWRCell)bcGrp.Cells[0]).NQW_RQ - 1 : -1;
                                // The label mentions two series numbers, but only the
                                // withdrawal/return series name is written into the text box
                                // below.
                                lblBCStart.Text = "FlowTimeSeries #   SAL#";

                                // The name comes from QWRSR, while the period block further down
                                // still reads QSER with the same id, clamped into QSER's range.
                                if (m_model.QWRSR.Count > 0 && id >= 0)
                                {
                                    txtBCFlow.Text = m_model.QWRSR[id].Name;
                                }
                            }
                            else
                            {
                                // For flow, structure and jet groups, id is still PrimaryId - 1 at
                                // this point.
                                lblBCStart.Text = "FlowTimeSeries #";
                                // Without a series reference, a jet shows its plume diameter and a
                                // flow shows its column head. A structure leaves the text
                                // unchanged.
                                if (id <= 0)
                                {
                                    if (bcGrp.Cells[0].Type == BoundaryType.JetPlume)
                                    {
                                        // The "F4" format keeps four decimals, so a diameter of
                                        // 0.25 shows as "Plume Diameter = 0.2500".
                                        txtBCFlow.Text = "Plume Diameter = " + ((BcJetPlumeCell)bcGrp.Cells[0]).QQJP.ToString("F4");
                                    }
                                    else if (bcGrp.Cells[0].Type != BoundaryType.Struct)
                                    {
                                        // Any cell that reaches this line is cast to BcFlowCell.
                                        // The "F3" format makes a head of 1.5 read "Column Head =
                                        // 1.500".
                                        txtBCFlow.Text = "Column Head = " + ((BcFlowCell)bcGrp.Cells[0]).QSSE.ToString("F3");

                                    }
                                }
                                else if (id < m_model.QSER.Count)
                                {
                                    if (bcGrp.Cells[0].Type == BoundaryType.JetPlume)
                                    {
                                        // A jet only shows the series name when NQSERJP lies
                                        // strictly between 1 and the QSER count. Otherwise the
                                        // plume diameter is shown.
                                        if( ((BcJetPlumeCell)bcGrp.Cells[0]).NQSERJP > 1 && ((BcJetPlumeCell)bcGrp.Cells[0]).NQSERJP < m_model.QSER.Count)
                                        {
                                            txtBCFlow.Text = m_model.QSER[id].Name;
                                        }
                                        else
                                        {
                                            txtBCFlow.Text = "Plume Diameter = " + ((BcJetPlumeCell)bcGrp.Cells[0]).QQJP.ToString("F4");
                                        }
                                    }
                                    else
                                    {
                                        // Flow and structure groups show the name of the QSER
                                        // entry at PrimaryId - 1.
                                        txtBCFlow.Text = m_model.QSER[id].Name;
                                    }
                                }
                            }
                            // The period is read from the QSER series clamped into range. For
                            // example, with 4 series and id 6, the last series (index 3) is used.
                            // Each series is assumed to have at least one time value.
                            if( id >= 0)
                            {
                                if( id >= m_model.QSER.Count )
                                {
                                    id = m_model.QSER.Count - 1;
                                }

                                // The period runs from the first to the last entry of the series'
                                // Times array, and these are day offsets that get converted below.
                                dateMin = m_model.QSER[id].Times[0];
                                dateMax = m_model.QSER[id].Times[m_model.QSER[id].Times.Length - 1];
                            }

                        }
                        break;
                    case BoundaryType.South:
                    case BoundaryType.East:
                    case BoundaryType.West:
                    case BoundaryType.North:
                        // When PSER is empty nothing is written, and the dates fall back to the
                        // base date.
                        if (m_model.PSER.Count > 0)
                        {
                            lblBCStart.Text = "WSE/HSer Series #";
                            // Level boundaries always show a PSER series. A missing or too-large
                            // reference is clamped to the first or last series.
                            if (id < 0)
                            {
                                // A level group with no primary reference (PrimaryId 0, id -1)
                                // shows the first PSER series rather than an empty field.
                                id = 0;
                            }
                            if (id >= m_model.PSER.Count)
                            {
                                id = m_model.PSER.Count - 1;
                            }
                            // With 3 PSER series and PrimaryId 7, id 6 is clamped to 2, so the
                            // third series' name and period are shown.
                            txtBCFlow.Text = m_model.PSER[id].Name;
                            dateMin = m_model.PSER[id].Times[0];
                            dateMax = m_model.PSER[id].Times[m_model.PSER[id].Times.Length - 1];
                        }
                        break;
                }

                // The font is made bold whether or not any branch above wrote new text.
                txtBCFlow.Font = new System.Drawing.Font(txtBCFlow.Font, System.Drawing.FontStyle.Bold);

                // Series times are day offsets from the model's base date. For example, a time of
                // 1.5 shows as the base date plus 36 hours.
                txtBCTacMin.Text = string.Format("{0:f4}", m_model.Timing.DateBase.AddDays(dateMin));
                // The "f4" specifier is handed to the date value's formatting, so the boxes show
                // whatever that produces for the date.
                txtBCTacMin.Font = new System.Drawing.Font(txtBCTacMin.Font, System.Drawing.FontStyle.Bold);

                // A new ToolTip is created on every selection change. The tooltip shows the raw
                // day offset behind the formatted date.
                ToolTip ttip = new ToolTip();
                // The raw offset uses the double's default ToString, so the tooltip can show more
                // digits than the date text.
                ttip.SetToolTip(txtBCTacMin, "dateTime = " + dateMin.ToString());

                // The End box is filled from dateMax with the same base-date conversion as the
                // Begin box.
                txtBCTacMax.Text = string.Format("{0:f4}", m_model.Timing.DateBase.AddDays(dateMax));
                txtBCTacMax.Font = new System.Drawing.Font(txtBCTacMax.Font, System.Drawing.FontStyle.Bold);

                ttip.SetToolTip(txtBCTacMax, "dateTime = " + dateMax.ToString());

                // Each constituent box is made bold on every selection, including boxes whose text
                // is not rewritten below.
                txtBCSAL.Font = new System.Drawing.Font(txtBCSAL.Font, System.Drawing.FontStyle.Bold);
                txtTemp.Font = new System.Drawing.Font(txtTemp.Font, System.Drawing.FontStyle.Bold);
                txtDYE.Font = new System.Drawing.Font(txtDYE.Font, System.Drawing.FontStyle.Bold);
                txtSedimentCohesive.Font = new System.Drawing.Font(txtSedimentCohesive.Font, System.Drawing.FontStyle.Bold);
                txtSNCSed.Font = new System.Drawing.Font(txtSNCSed.Font, System.Drawing.FontStyle.Bold);



                // When the salinity module is off, the box only shows the constituent's name.
                if (m_model.IsSalinityOn)
                {
                    // The ICSER slot is a 1-based series reference, so subtracting 1 gives the
                    // list index. Without a reference, the cell's first fixed value is shown
                    // instead.
                    if (m_model.SaltModule != null && m_model.SSER != null && m_model.SSER.Count > 0 && bcGrp.Cells[0].ICSER[1] > 0)
                    {
                        // For example, ICSER[1] = 2 shows "SALTSeries # 2 / " followed by the name
                        // of SSER[1].
                        txtBCSAL.Text = "SALTSeries # " + bcGrp.Cells[0].ICSER[1].ToString() + " / " + m_model.SSER[bcGrp.Cells[0].ICSER[1] - 1].Name;
                    }
                    else
                    {
                        // The fixed value is appended with its default string form, so 0 shows as
                        // "SALINITY = 0".
                        txtBCSAL.Text = "SALINITY = " + bcGrp.Cells[0].SAL[0];
                    }
                }
                else
                {
                    txtBCSAL.Text = "SALINITY";
                }

                // Slot 2 of ICSER holds the 1-based temperature series reference used below.
                if (m_model.IsTemperatureOn)
                {
                    // Temperature is the only constituent that checks its reference against the
                    // list count before indexing.
                    if (m_model.TSER != null && m_model.TSER.Count > 0 && m_model.TSER.Count > 0 && bcGrp.Cells[0].ICSER[2] > 0 && bcGrp.Cells[0].ICSER[2] <= m_model.TSER.Count)
                    {
                        txtTemp.Text = "TEMP SeriesIndex # " + bcGrp.Cells[0].ICSER[2].ToString() + " / \"" + m_model.TSER[bcGrp.Cells[0].ICSER[2] - 1].Name;
                    }
                    else
                    {
                        txtTemp.Text = "TEMP = " + bcGrp.Cells[0].TEM[0];
                    }
                }
                else
                {
                    txtTemp.Text = "TEMP";
                }

                // Slot 3 of ICSER holds the 1-based dye series reference.
                if (m_model.IsDyeOn)
                {
                    if (m_model.DSER != null && m_model.DSER.Count > 0 && bcGrp.Cells[0].ICSER[3] > 0)
                    {
                        txtDYE.Text = "Dye SeriesIndex # " + bcGrp.Cells[0].ICSER[3].ToString() + " / " + m_model.DSER[bcGrp.Cells[0].ICSER[3] - 1].Name;
                    }
                    else
                    {
                        // DYE is two-dimensional, and only element [0, 0] is shown.
                        txtDYE.Text = "Dye = " + bcGrp.Cells[0].DYE[0, 0];
                    }
                }
                else
                {
                    txtDYE.Text = "Dye";
                }

                // When the sediment module is on but no series exist, the text box keeps whatever
                // it showed for the previous selection.
                if (m_model.IsSedimentOn)
                {
                    if (m_model.SDSER.Count > 0)
                    {
                        // Slot 6 of ICSER is the cohesive sediment reference, and slot 7 below is
                        // the non-cohesive one.
                        if (bcGrp.Cells[0].ICSER[6] > 0)
                        {
                            txtSedimentCohesive.Text = "CSed SeriesIndex # " + bcGrp.Cells[0].ICSER[6].ToString() + " / " + m_model.SDSER[bcGrp.Cells[0].ICSER[6] - 1].Name;
                        }
                        else
                        {
                            // A zero reference shows a fixed "0.0" text, not a value read from the
                            // cell.
                            txtSedimentCohesive.Text = "CSed = 0.0";
                        }
                    }                                    
                }
                else
                {
                    txtSedimentCohesive.Text = "CSed";
                }

                if (m_model.IsSedimentOn)
                {
                    // As with cohesives, an empty SNSER list leaves the non-cohesive box unchanged
                    // when sediment is on.
                    if( m_model.SNSER.Count > 0 )
                    {
                        if (bcGrp.Cells[0].ICSER[7] > 0)
                        {
                            txtSNCSed.Text = "SNSed SeriesIndex # " + bcGrp.Cells[0].ICSER[7].ToString() + " / " + m_model.SNSER[bcGrp.Cells[0].ICSER[7] - 1].Name;
                        }
                        else
                        {
                            txtSNCSed.Text = "SNSed = 0.0";
                        }
                    }
                }
                else
                {
                    txtSNCSed.Text = "SNSed";
                }

                // Slot 5 of ICSER is the toxic reference. An empty TXSER list leaves the box's
                // earlier text in place.
                if (m_model.IsToxicsOn)
                {
                    if (m_model.TXSER.Count > 0)
                    {
                        if (bcGrp.Cells[0].ICSER[5] > 0)
                        {
                            txtSTOX.Text = "Toxic SeriesIndex # " + bcGrp.Cells[0].ICSER[5].ToString() + " / " + m_model.TXSER[bcGrp.Cells[0].ICSER[5] - 1].Name;
                        }
                        else
                        {
                            txtSTOX.Text = "Toxic = 0.0";
                        }
                    }
                }
                else
                {
                    txtSTOX.Text = "Toxic";
                }

                // The water-quality series list lives on WQModule rather than on the model itself,
                // and slot 8 of ICSER indexes it.
                if (m_model.IsWaterQualityOn)
                {
                    if (m_model.WQModule.CWQSR.Count > 0 )
                    {
                        if (bcGrp.Cells[0].ICSER[8] > 0)
                        {
                            txtWQ.Text = "CWQ SeriesIndex # " + bcGrp.Cells[0].ICSER[8].ToString() + " / " + m_model.WQModule.CWQSR[bcGrp.Cells[0].ICSER[8] - 1].Name;
                        }
                        else
                        {
                            // A zero reference shows "EMPTY = 0.0".
                            txtWQ.Text = "EMPTY = 0.0";
                        }
                    }
                }
                else
                {
                    txtWQ.Text = "WQ";
                }

                // The toxic and water-quality boxes are bolded here, after their text is set,
                // unlike the other constituent boxes.
                txtSTOX.Font = new System.Drawing.Font(txtSTOX.Font, System.Drawing.FontStyle.Bold);
                txtWQ.Font = new System.Drawing.Font(txtWQ.Font, System.Drawing.FontStyle.Bold);

                // An edge factor outside 0..1 is shown as "SOLVING" rather than as a number.
                if (m_model.HydroModule.BC_EDGEFACTOR > 1.0 || m_model.HydroModule.BC_EDGEFACTOR < 0.0)
                {
                    txtCellBounceRatio.Text = "SOLVING";
                }
                else
                {
                    // The edge factor is a model-wide hydrodynamic value, so every selection shows
                    // the same number. For example, 0.5 shows as "0.5".
                    txtCellBounceRatio.Text = m_model.HydroModule.BC_EDGEFACTOR.ToString();
                }
            }
            
        }


        #endregion

        #region Private members

        /// <summary>
        /// Binds a freshly ordered copy each time, so m_BcGroups itself stays in model order.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Checked gives descending name order. Unchecked gives ascending, the same order
            // ShowData binds.
            if (sortCheckbox.Checked)
            {
                // The LINQ sort is stable, so groups with equal names keep their model-list order
                // relative to each other.
                List<BoundaryGroup> results = m_BcGroups.OrderByDescending(x => x.Name).ToList();

                lboGroups.DataSource = null;
                lboGroups.DataSource = results;
            }
            else
            {
                List<BoundaryGroup> results = m_BcGroups.OrderBy(x => x.Name).ToList();

                lboGroups.DataSource = null;
                lboGroups.DataSource = results;
            }
        }
        /// <summary>
        /// Opens the editor that matches the group's type. Only a confirmed OK rebuilds the list
        /// and counts. A null selection or a group with no cells does nothing.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            BoundaryGroup bcGrp = (BoundaryGroup)lboGroups.SelectedItem;

            // Unlike ShowBCInfo, this guard also rejects a null Cells list before anything reads
            // it.
            if (bcGrp == null || bcGrp.Cells == null || bcGrp.Cells.Count <= 0) return;

            // The editor is chosen from the group's Type, not from its first cell's Type as in
            // ShowBCInfo.
            switch( bcGrp.Type )
            {
                case BoundaryType.Flow:
                    {
                        // The editors are centred on, and owned by, the parent form rather than
                        // this dialog.
                        frmBcFlow frm = new frmBcFlow(m_parent, m_model, bcGrp, null, false);
                        Utilities.SetControlCenter(m_parent, frm);

                        // The dialog is shown modally with the parent as owner. Any result other
                        // than OK skips the refresh, so the list and totals stay as they were.
                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            // UpdateGrid binds the unsorted list, and then ShowData rebinds an
                            // ascending copy and recomputes the totals. The final list is
                            // therefore always ascending, whatever the sort checkbox shows.
                            UpdateGrid();
                            ShowData(m_model);
                        }
                    }
                    break;
                case BoundaryType.Struct:
                    {
                        // The structure editor takes the same argument pattern as the flow editor.
                        frmBcStructure frm = new frmBcStructure(m_parent, m_model, bcGrp, null, false);
                        Utilities.SetControlCenter(m_parent, frm);

                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            UpdateGrid();
                            ShowData(m_model);
                        }
                    }
                    break;
                case BoundaryType.East:
                    {
                        // The type is reassigned with the value it already holds before being
                        // passed on. The four open directions differ only in this value.
                        bcGrp.Type = BoundaryType.East;
                        // The open-boundary editor gets the direction as its own argument, in
                        // addition to the group.
                        frmBcOpen frm = new frmBcOpen(m_parent, m_model, bcGrp, bcGrp.Type, false, null, false);

                        Utilities.SetControlCenter(m_parent, frm);

                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            UpdateGrid();
                            ShowData(m_model);
                        }
                    }
                    break;
                case BoundaryType.North:
                    {
                        bcGrp.Type = BoundaryType.North;
                        // Same call as the East case, with North passed as the direction.
                        frmBcOpen frm = new frmBcOpen(m_parent, m_model, bcGrp, bcGrp.Type, false, null, false);

                        Utilities.SetControlCenter(m_parent, frm);

                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            UpdateGrid();
                            ShowData(m_model);
                        }
                    }
                    break;
                case BoundaryType.South:
                    {
                        bcGrp.Type = BoundaryType.South;
                        // Same call as the East case, with South passed as the direction.
                        frmBcOpen frm = new frmBcOpen(m_parent, m_model, bcGrp, bcGrp.Type, false, null, false);

                        Utilities.SetControlCenter(m_parent, frm);

                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            UpdateGrid();
                            ShowData(m_model);
                        }
                    }
                    break;
                case BoundaryType.West:
                    {
                        bcGrp.Type = BoundaryType.West;
                        // Same call as the East case, with West passed as the direction.
                        frmBcOpen frm = new frmBcOpen(m_parent, m_model, bcGrp, bcGrp.Type, false, null, false);

                        Utilities.SetControlCenter(m_parent, frm);

                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            UpdateGrid();
                            ShowData(m_model);
                        }
                    }
                    break;
                case BoundaryType.WR:
                    {
                        // Withdrawal/return groups use their own editor with the flow editor's
                        // argument pattern.
                        frmBcWR frm = new frmBcWR(m_parent, m_model, bcGrp, null, false);
                        Utilities.SetControlCenter(m_parent, frm);

                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            UpdateGrid();
                            ShowData(m_model);
                        }
                    }
                    break;
                case BoundaryType.JetPlume:
                    {
                        // Jet/plume groups use their own editor with the same argument pattern.
                        frmBcJetPlume frm = new frmBcJetPlume( m_parent, m_model, bcGrp, null, false);
                        Utilities.SetControlCenter(m_parent, frm);

                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            UpdateGrid();
                            ShowData(m_model);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// btnCancel also carries DialogResult.Cancel, so a caller that shows this form modally
        /// gets Cancel back.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change of the list box, including changes caused by
            // rebinding its data source.
            ShowBCInfo();
        }

        private void lboGroups_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu. Other buttons fall through to the list box's
            // normal handling.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (lboGroups.SelectedItem != null)
                {
                    // The menu acts on the item that is already selected.
                    BoundaryGroup bcGrp = (BoundaryGroup)lboGroups.SelectedItem;

                    // Menu items are addressed by position in the AddRange order. Index 5 is
                    // "Distribute Flows Over Layers", which only flow groups can use. Reordering
                    // the menu changes which item this hides.
                    contextMenuStrip1.Items[5].Visible = (bcGrp.Type == BoundaryType.Flow);
                    if (bcGrp.Type == BoundaryType.Struct && bcGrp.FlowControlType == FlowControlType.FlowderivedfromUSandDSElevations && bcGrp.FlowControlType == FlowControlType.FlowderivedfromUpstreamDepth && bcGrp.FlowControlType == FlowControlType.FlowderivedfromElevationDifference)
                    {
                        viewSelectedBoundariesToolStripMenuItem.Visible = false;
                        showSelectedBoundaryAndTimeSeriesToolStripMenuItem.Visible = false;
                    }
                }
                else
                {
                    // With nothing selected, every item from index 1 onwards is hidden, and then
                    // index 1, "Add New Boundary Group", is shown again. Index 0 keeps its earlier
                    // visibility.
                    for (int i = 1; i < contextMenuStrip1.Items.Count; i++)
                    {
                        contextMenuStrip1.Items[i].Visible = false;
                    }
                    // Only Add New Boundary Group is offered when nothing is selected, because
                    // every other item needs a group.
                    contextMenuStrip1.Items[1].Visible = true;
                }
                // This runs after the selection logic, so the sediment switch always has the last
                // word on this item's visibility.
                if (m_model.IsSedimentOn)
                {
                    // Even when no group is selected, this re-shows the chart-with-series item
                    // when sediment is on.
                    showSelectedBoundaryAndTimeSeriesToolStripMenuItem.Visible = true;                 
                }
                else
                {
                    showSelectedBoundaryAndTimeSeriesToolStripMenuItem.Visible = false;
                }

                // The menu opens at the mouse position relative to the list box.
                contextMenuStrip1.Show(lboGroups, new System.Drawing.Point(e.X, e.Y));
            }
        }



        private void lboGroups_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The double-click reuses the edit handler, passing the mouse arguments as plain
            // EventArgs.
            btnEdit_Click(sender, e);
        }

        private void addNewBoundaryGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // New groups from this menu start with no cells and the OPEN_NORTH type. The counts
            // are not refreshed here.
            EE_Boundary.AddNewBcGroup(m_parent, m_model, null, null, null, BoundaryType.North);
            // The new group shows up because UpdateGrid rebinds the model lists in model order.
            UpdateGrid();
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowData already rebuilt the list after an OK. This rebinds it once more, unsorted,
            // whether or not the edit was confirmed.
            btnEdit_Click(sender, e);
            // Runs after the editor closes, so the final binding is m_BcGroups in model order.
            UpdateGrid();
        }

        /// <summary>
        /// Removes the group only. Any time series it references are kept, and other references to
        /// them are left unchanged.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The question is asked before the selection is checked. A Yes with nothing selected
            // just returns.
            if (MessageBox.Show("Would you like to remove the boundary?", "Remove?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                BoundaryGroup bc = (BoundaryGroup)lboGroups.SelectedItem;

                if (bc == null) return;

                // This local is the variable captured by the FindIndex lambdas below.
                BoundaryGroup local = bc;

                switch (local.Type)
                {
                    case BoundaryType.Flow:
                        // The group is found by ID equality rather than by reference, so a list
                        // entry with the same ID is the one removed.
                        m_model.BcGroupFlow.RemoveAt(m_model.BcGroupFlow.FindIndex(item => item.ID.Equals(local.ID)));
                        break;
                    case BoundaryType.Struct:
                        m_model.BcGroupStruct.RemoveAt(m_model.BcGroupStruct.FindIndex(item => item.ID.Equals(local.ID)));
                        break;
                    // All four open directions live in the single BcGroupLevel list.
                    case BoundaryType.South:
                    case BoundaryType.East:
                    case BoundaryType.West:
                    case BoundaryType.North:
                        m_model.BcGroupLevel.RemoveAt(m_model.BcGroupLevel.FindIndex(item => item.ID.Equals(local.ID)));
                        break;
                    case BoundaryType.WR:
                        // Removing a withdrawal/return group here touches no series list.
                        m_model.BcGroupWR.RemoveAt(m_model.BcGroupWR.FindIndex(item => item.ID.Equals(local.ID)));
                        break;
                    case BoundaryType.JetPlume:
                        m_model.BcGroupJet.RemoveAt(m_model.BcGroupJet.FindIndex(item => item.ID.Equals(local.ID)));
                        break;
                }

                // Only the list box is rebuilt, so the totals in the top panel keep their old
                // values until ShowData runs again.
                UpdateGrid();
            }
        }
        /// <summary>
        /// Rebinds the list box after groups are added, edited or removed. Unlike ShowData, it
        /// binds m_BcGroups itself in model order, without sorting, and leaves the counts
        /// unchanged.
        /// </summary>
        private void UpdateGrid()
        {
                // The kind order matches ShowData, so the same model state gives the same unsorted
                // sequence in both places.
                m_BcGroups.Clear();
                m_BcGroups.AddRange(m_model.BcGroupFlow);
                m_BcGroups.AddRange(m_model.BcGroupStruct);
                m_BcGroups.AddRange(m_model.BcGroupLevel);
                m_BcGroups.AddRange(m_model.BcGroupWR);
                m_BcGroups.AddRange(m_model.BcGroupJet);

                // Without the null step, rebinding the same list instance may not refresh the
                // items.
                lboGroups.DataSource = null;
                // The list box is bound to the shared list instance itself, with no copy.
                lboGroups.DataSource = m_BcGroups;
        }

        /// <summary>
        /// Shows the selected boundary group of the model.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        private void viewSelectedBoundariesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The chart built here is not passed on. The view itself comes from View_BCGroups with
            // false.
            EFDCChart eFDCChart = new EFDCChart();
            // The watermark painter is attached only when the parent is the main form. Any other
            // parent leaves the chart unpainted by it.
            if (this.m_parent is frmMain)
            {
                eFDCChart.PrePaint += new EventHandler<PaintEventArgs>((this.m_parent as frmMain).DrawWaterMark);
            }
            // The axis title is set on this local chart only.
            eFDCChart.BottomAxis.Title.Text = "Time, in Days";
            BoundaryGroup selectedItem = (BoundaryGroup)this.lboGroups.SelectedItem;
            if (selectedItem != null)
            {
                // This form is passed as the owner of the view, and false leaves out the time
                // series.
                EE_Boundary.View_BCGroups(this, this.m_model, selectedItem, false);
            }
        }

        /// <summary>
        /// Collects every grid cell that contains at least one polygon vertex. A cell containing
        /// several vertices is added more than once. Any failure is reported in a message box.
        /// </summary>
        private void addPolygonCellsBtn_Click(object sender, EventArgs e)
        {
            // Matches from every polyline in the file go into one list, and that list becomes a
            // single new group.
            List<Cell> cellList = new List<Cell>();
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Choose Polygon File that identifies cells";
                // The filter only offers files named exactly 3d.polyfile.
                ofd.Filter = "3d.polyfile only (*.*)|3d.polyfile";
                // The dialog opens in the stored working folder.
                ofd.InitialDirectory = FolderSettings.GetWorkingFolder();
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    OverlayLayer polyline  = new OverlayLayer();
                    // The true argument is passed through to ReadFromFile unchanged. Any exception
                    // it raises ends up in the message box below.
                    polyline.ReadFromFile(ofd.FileName, true);
                    //loop through all polygons to find the cells
                    foreach (object obj in polyline.Objects)
                    {
                        // Only Polyline3D objects are searched. Other overlay objects are ignored.
                        if (obj is Polyline3D)
                        {
                            Point3D[] points = (obj as Polyline3D).ToArray();
                            // Each grid cell is tested against every vertex, so the work grows
                            // with cells times vertices. A polyline with 3 vertices in one cell
                            // adds that cell 3 times.
                            foreach (EFDC.Cell c in m_model.Grid.Cells)
                            {
                                foreach (Point3D p in points)
                                {
                                    // Only X and Y are tested, so each vertex's Z value plays no
                                    // part in choosing cells.
                                    if (c.Contains(p.X, p.Y))
                                    {
                                        cellList.Add(c);
                                    }
                                }
                            }
                        }                        
                    }
                    // A group is created even when no cell was found, and it starts as OPEN_NORTH.
                    EE_Boundary.AddNewBcGroup(m_parent, m_model, cellList.ToArray(), null, null, BoundaryType.North);
                    // ShowData refreshes both the sorted list and the totals, so the new group is
                    // counted at once.
                    ShowData(m_model);
                    // The working folder is only remembered after the file was read and the group
                    // was added.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(ofd.FileName));
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. Nothing added before the failure is undone.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The OK button closes the dialog through its DialogResult. This handler only pushes the
        /// boundary data back through UpdateBC.
        /// </summary>
        private void btnAcceptSalTemperatureTable_Click(object sender, EventArgs e)
        {
            // The model is passed to UpdateBC, and no local state of this form is changed here.
            EE_BoundaryDataEdit.UpdateBC(m_model);
        }

        /// <summary>
        /// Keeps every group and cell reference of one series kind consistent after the series at
        /// 0-based index i has been removed from its list. Only FLOW, level (open) and JET_PLUME
        /// groups are touched. STRUCTURE and WITHDRAWAL_RETURN fall through without change.
        /// </summary>
        private void UpdateBCDeleteDataSeries(EVRALIX.EFDC.BoundaryType t, int i, DataSeriesType dataSeriesType)
        {
            // t chooses which group list is walked, and dataSeriesType chooses which reference
            // fields inside it are renumbered.
            switch (t)
            {
                case BoundaryType.Flow:
                    // Every flow group in the model is visited, not only the group being removed.
                    foreach (BoundaryGroup grp in m_model.BcGroupFlow)
                    {
                        if (dataSeriesType == DataSeriesType.Flow)
                        {
                            // Series references are 1-based, and 0 means no series. When the
                            // series at 0-based index i is deleted, a reference of i + 1 becomes 0
                            // and any reference above it shifts down by one. For example, deleting
                            // i = 2 turns 3 into 0 and 5 into 4, while 1 and 2 stay.
                            if (grp.PrimaryId == i + 1)
                            {
                                grp.PrimaryId = 0;
                            }
                            else if (grp.PrimaryId > i + 1)
                            {
                                grp.PrimaryId = grp.PrimaryId - 1;
                            }
                        }

                        // Each cell is cast to BcFlowCell by the foreach, as all flow groups are
                        // expected to hold flow cells.
                        foreach (BcFlowCell cell in grp.Cells)
                        {
                            if (dataSeriesType == DataSeriesType.Flow)
                            {
                                if (cell.IQSERQ == i + 1)
                                {
                                    cell.IQSERQ = 0;
                                }
                                else if (cell.IQSERQ > i + 1)
                                {
                                    cell.IQSERQ = cell.IQSERQ - 1;
                                }
                            }
                        }
                    }
                    break;
                case BoundaryType.South:
                case BoundaryType.East:
                case BoundaryType.West:
                case BoundaryType.North:
                    // All four directions share BcGroupLevel, so any level type renumbers every
                    // open boundary.
                    foreach (BoundaryGroup grp in m_model.BcGroupLevel)
                    {
                        if (dataSeriesType == DataSeriesType.Level)
                        {
                            if (grp.PrimaryId == i + 1)
                            {
                                grp.PrimaryId = 0;
                            }
                            else if (grp.PrimaryId > i + 1)
                            {
                                grp.PrimaryId = grp.PrimaryId - 1;
                            }
                        }
                        // HADV deletions move the harmonic references, meaning the group's
                        // SecondaryId and each cell's NPFOR, by the same 1-based shifting rule.
                        if (dataSeriesType == DataSeriesType.Harmonic)
                        {
                            if (grp.SecondaryId == i + 1)
                            {
                                grp.SecondaryId = 0;
                            }
                            else if (grp.SecondaryId > i + 1)
                            {
                                grp.SecondaryId = grp.SecondaryId - 1;
                            }
                        }

                        // Level cells carry two PSER slots and one harmonic reference, and each is
                        // matched against the deleted position separately.
                        foreach (BcLevelCell cell in grp.Cells)
                        {
                            if (dataSeriesType == DataSeriesType.Level)
                            {
                                if (cell.NPSER[0] == i + 1)
                                {
                                    cell.NPSER[0] = 0;
                                }
                                else if (cell.NPSER[0] > i + 1)
                                {
                                    cell.NPSER[0] = cell.NPSER[0] - 1;
                                }

                                // The second NPSER slot is only adjusted when NPFORT is positive,
                                // which matches the condition under which UpdateBcDeletePFORT
                                // reads it.
                                if (m_model.NPFORT > 0)
                                {
                                    // For example, with NPFORT positive, deleting i = 0 turns
                                    // NPSER[1] = 1 into 0 and NPSER[1] = 4 into 3.
                                    if (cell.NPSER[1] == i + 1)
                                    {
                                        cell.NPSER[1] = 0;
                                    }
                                    else if (cell.NPSER[1] > i + 1)
                                    {
                                        cell.NPSER[1] = cell.NPSER[1] - 1;
                                    }
                                }
                            }
                            if (dataSeriesType == DataSeriesType.Harmonic)
                            {
                                // Deleting i = 1 turns NPFOR = 2 into 0 and NPFOR = 3 into 2,
                                // while NPFOR = 1 stays.
                                if (cell.NPFOR == i + 1)
                                {
                                    cell.NPFOR = 0;
                                }
                                else if (cell.NPFOR > i + 1)
                                {
                                    cell.NPFOR = cell.NPFOR - 1;
                                }
                            }
                        }
                    }
                    break;
                case BoundaryType.JetPlume:
                    // Jet groups renumber both their QSER references and their QWRSR references,
                    // depending on dataSeriesType.
                    foreach (BoundaryGroup grp in m_model.BcGroupJet)
                    {
                        if (dataSeriesType == DataSeriesType.Flow)
                        {
                            if (grp.PrimaryId == i + 1)
                            {
                                grp.PrimaryId = 0;
                            }
                            else if (grp.PrimaryId > i + 1)
                            {
                                grp.PrimaryId = grp.PrimaryId - 1;
                            }
                        }

                        // QDWRC deletions move the jet's secondary series, meaning the group's
                        // SecondaryId and each cell's NQWRSERJP, and not the flow series.
                        if (dataSeriesType == DataSeriesType.WithdrawReturn)
                        {
                            if (grp.SecondaryId == i + 1)
                            {
                                grp.SecondaryId = 0;
                            }
                            else if (grp.SecondaryId > i + 1)
                            {
                                grp.SecondaryId = grp.SecondaryId - 1;
                            }

                        }

                        // Each cell is cast to BcJetPlumeCell by the foreach.
                        foreach (BcJetPlumeCell cell in grp.Cells)
                        {
                            if (dataSeriesType == DataSeriesType.Flow)
                            {
                                // NQSERJP follows the same rule as the group's PrimaryId, so
                                // deleting i = 0 zeroes 1 and turns 3 into 2.
                                if (cell.NQSERJP == i + 1)
                                {
                                    cell.NQSERJP = 0;
                                }
                                else if (cell.NQSERJP > i + 1)
                                {
                                    cell.NQSERJP = cell.NQSERJP - 1;
                                }
                            }

                            if (dataSeriesType == DataSeriesType.WithdrawReturn)
                            {
                                // NQWRSERJP shifts alongside the group's SecondaryId.
                                if (cell.NQWRSERJP == i + 1)
                                {
                                    cell.NQWRSERJP = 0;
                                }
                                else if (cell.NQWRSERJP > i + 1)
                                {
                                    cell.NQWRSERJP = cell.NQWRSERJP - 1;
                                }
                            }
                        }
                    }
                    break;
                case BoundaryType.Struct:
                // Groups of these two kinds keep every reference unchanged.
                case BoundaryType.WR:
                    break;
            }
        }

        /// <summary>
        /// Deletes every QSER series referenced by the group's cells, then renumbers the remaining
        /// references. Flow and jet/plume cells both index QSER, so both kinds are renumbered on
        /// every deletion.
        /// </summary>
        private void UpdateBcDeleteFlow(BoundaryGroup grp)
        {
            // The flag array is sized by NQSER, so any cell reference must lie in 1..NQSER. A
            // larger reference throws IndexOutOfRangeException.
            bool[] delIndex = new bool[m_model.NQSER];
            // A cell with IQSERQ 0 has no series and sets no flag. Several cells sharing one
            // series set the same flag only once.
            foreach (BcFlowCell cell in grp.Cells)
            {
                if (cell.IQSERQ > 0)
                {
                    delIndex[cell.IQSERQ - 1] = true;
                }
            }
            for (int i = 0; i < m_model.NQSER; i++)
            {
                if (delIndex[i])
                {
                    // RemoveAt shifts every later series down by one position in QSER.
                    m_model.QSER.RemoveAt(i);

                    // The group's own reference is cleared here. The renumbering call that follows
                    // then finds 0 and leaves it alone.
                    if (grp.PrimaryId == i + 1)
                    {
                        grp.PrimaryId = 0;
                    }
                    // grp.Type is Flow here, so this call walks BcGroupFlow.
                    UpdateBCDeleteDataSeries(grp.Type, i, DataSeriesType.Flow);
                    // Jet/plume cells index the same QSER list as flow cells, so their references
                    // must shift too.
                    UpdateBCDeleteDataSeries(BoundaryType.JetPlume, i, DataSeriesType.Flow);
                }
            }
        }

        /// <summary>
        /// Same pattern as UpdateBcDeleteFlow, but the flags come from each jet cell's NQSERJP.
        /// </summary>
        private void UpdateBcDeleteJetFlow(BoundaryGroup grp)
        {
            bool[] delIndex = new bool[m_model.NQSER];
            // Flags come from NQSERJP, the jet cells' 1-based QSER reference.
            foreach (BcJetPlumeCell cell in grp.Cells)
            {
                if (cell.NQSERJP > 0)
                {
                    delIndex[cell.NQSERJP - 1] = true;
                }
            }
            for (int i = 0; i < m_model.NQSER; i++)
            {
                if (delIndex[i])
                {                    
                    // Removing series i shifts every later QSER entry down one position, just as
                    // in the flow path.
                    m_model.QSER.RemoveAt(i);

                    if (grp.PrimaryId == i + 1)
                    {
                        grp.PrimaryId = 0;
                    }
                    // grp.Type is JetPlume here, so this call renumbers the jet groups.
                    UpdateBCDeleteDataSeries(grp.Type, i, DataSeriesType.Flow);
                    // Flow cells share the QSER list with jet/plume cells, so their references are
                    // renumbered as well.
                    UpdateBCDeleteDataSeries(BoundaryType.Flow, i, DataSeriesType.Flow);
                }
            }
        }

        /// <summary>
        /// Deletes the QWRSR series referenced by the jet cells' NQWRSERJP and renumbers the QDWRC
        /// references. Only jet/plume groups are renumbered here.
        /// </summary>
        private void UpdateBcDeleteJetFlowColumn(BoundaryGroup grp)
        {
            // The flag array is sized by the current QWRSR count, so each NQWRSERJP must lie in
            // 1..count.
            bool[] delIndex = new bool[m_model.QWRSR.Count];
            foreach (BcJetPlumeCell cell in grp.Cells)
            {
                if (cell.NQWRSERJP > 0)
                {
                    delIndex[cell.NQWRSERJP - 1] = true;
                }
            }
            // Count is evaluated on every pass, so each removal shortens the walk by one.
            for (int i = 0; i < m_model.QWRSR.Count; i++)
            {
                if (delIndex[i])
                {
                    if (grp.SecondaryId == i + 1)
                    {
                        grp.SecondaryId = 0;
                    }
                    m_model.QWRSR.RemoveAt(i);
                    // grp.Type is JetPlume, so this renumbers SecondaryId and NQWRSERJP across the
                    // jet groups.
                    UpdateBCDeleteDataSeries(grp.Type, i, DataSeriesType.WithdrawReturn);
                }
            }
        }

        /// <summary>
        /// Deletes the PSER series referenced by the first NPSER slot of each level cell, then
        /// renumbers the PSER references in all level groups.
        /// </summary>
        private void UpdateBcDeletePSER(BoundaryGroup grp)
        {
            // The flag array is sized by NPSER, so each NPSER[0] reference must lie in 1..NPSER.
            bool[] delIndex = new bool[m_model.NPSER];
            foreach (BcLevelCell cell in grp.Cells)
            {
                if (cell.NPSER[0] > 0)
                {
                    delIndex[cell.NPSER[0] - 1] = true;
                }
            }
            for (int i = 0; i < m_model.NPSER; i++)
            {
                if (delIndex[i])
                {
                    // The group's PrimaryId is cleared before the shift, so it ends at 0 rather
                    // than pointing at a neighbouring series.
                    if (grp.PrimaryId == i + 1)
                    {
                        grp.PrimaryId = 0;
                    }

                    m_model.PSER.RemoveAt(i);
                    // grp.Type is a level direction, so this reaches the level case and renumbers
                    // both NPSER slots where that applies.
                    UpdateBCDeleteDataSeries(grp.Type, i, DataSeriesType.Level);
                }
            }
        }

        /// <summary>
        /// Same pattern as UpdateBcDeletePSER, but uses the second NPSER slot, and only when NPFORT
        /// is positive. It removes from the same PSER list.
        /// </summary>
        private void UpdateBcDeletePFORT(BoundaryGroup grp)
        {
            // Same size as in UpdateBcDeletePSER, because both slots index PSER.
            bool[] delIndex = new bool[m_model.NPSER];
            foreach (BcLevelCell cell in grp.Cells)
            {
                // With NPFORT at 0 no flag is set, so nothing is removed or renumbered.
                if (m_model.NPFORT > 0)
                {
                    if (cell.NPSER[1] > 0)
                    {
                        delIndex[cell.NPSER[1] - 1] = true;
                    }
                }
            }
            for (int i = 0; i < m_model.NPSER; i++)
            {
                if (delIndex[i])
                {
                    // This clears PrimaryId, the same field that UpdateBcDeletePSER clears.
                    if (grp.PrimaryId == i + 1)
                    {
                        grp.PrimaryId = 0;
                    }

                    m_model.PSER.RemoveAt(i);
                    // The Level renumbering shifts NPSER[0], NPSER[1] and PrimaryId in every level
                    // group.
                    UpdateBCDeleteDataSeries(grp.Type, i, DataSeriesType.Level);
                }
            }
        }

        /// <summary>
        /// Deletes the HARSER series referenced by each cell's NPFOR and renumbers the HADV
        /// references across the level groups.
        /// </summary>
        private void UpdateBcDeleteHARSER(BoundaryGroup grp)
        {
            // The flag array is sized by the HARSER count, so each NPFOR must lie in 1..count.
            bool[] delIndex = new bool[m_model.HARSER.Count];
            foreach (BcLevelCell cell in grp.Cells)
            {
                if (cell.NPFOR > 0)
                {
                    delIndex[cell.NPFOR - 1] = true;
                }
            }
            for (int i = 0; i < m_model.HARSER.Count; i++)
            {
                if (delIndex[i])
                {
                    // SecondaryId holds the group's harmonic reference, so it is cleared here
                    // rather than PrimaryId.
                    if (grp.SecondaryId == i + 1)
                    {
                        grp.SecondaryId = 0;
                    }

                    m_model.HARSER.RemoveAt(i);
                    // The Harmonic renumbering shifts SecondaryId and NPFOR in every level group.
                    UpdateBCDeleteDataSeries(grp.Type, i, DataSeriesType.Harmonic);
                }
            }
        }

        /// <summary>
        /// Removes the selected group together with the flow, level, harmonic or withdrawal/return
        /// series it references. Constituent series are not touched here.
        /// </summary>
        private void removeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As with plain removal, the confirmation comes before the selection check.
            if (MessageBox.Show("Remove boundary and the associated data?", "Remove?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                BoundaryGroup local = (BoundaryGroup)lboGroups.SelectedItem;

                if (local == null)
                {
                    return;
                }
                switch (local.Type)
                {
                    case BoundaryType.Flow:
                        {
                            // The series are deleted before the group leaves the model. The
                            // renumbering walks the model's group lists, so the group's own
                            // references are reset while it is still listed.
                            UpdateBcDeleteFlow(local);
                            // FindIndex returns -1 when no group has a matching ID, and
                            // RemoveAt(-1) throws ArgumentOutOfRangeException.
                            m_model.BcGroupFlow.RemoveAt(m_model.BcGroupFlow.FindIndex(item => item.ID.Equals(local.ID)));
                            break;
                        }
                    case BoundaryType.Struct:
                        // Structure and withdrawal/return groups are removed without deleting any
                        // series.
                        m_model.BcGroupStruct.RemoveAt(m_model.BcGroupStruct.FindIndex(item => item.ID.Equals(local.ID)));
                        break;
                    case BoundaryType.South:
                    case BoundaryType.East:
                    case BoundaryType.West:
                    case BoundaryType.North:
                        {
                            // The three level deletions run in this order against the same group.
                            // Each one reads the references as already renumbered by the previous
                            // step.
                            UpdateBcDeletePSER(local);
                            UpdateBcDeletePFORT(local);
                            UpdateBcDeleteHARSER(local);
                            // The group is removed only after all three series deletions have run.
                            m_model.BcGroupLevel.RemoveAt(m_model.BcGroupLevel.FindIndex(item => item.ID.Equals(local.ID)));
                            break;
                        }
                    case BoundaryType.WR:
                        // Withdrawal/return groups leave QWRSR untouched here, unlike jet groups.
                        m_model.BcGroupWR.RemoveAt(m_model.BcGroupWR.FindIndex(item => item.ID.Equals(local.ID)));
                        break;
                    case BoundaryType.JetPlume:
                        {
                            // Jet groups reference both QSER and QWRSR, so both kinds are deleted
                            // before the group is removed.
                            UpdateBcDeleteJetFlow(local);
                            // QSER is handled first and QWRSR second. The two lists are
                            // independent, so this order does not change the resulting numbers.
                            UpdateBcDeleteJetFlowColumn(local);
                            m_model.BcGroupJet.RemoveAt(m_model.BcGroupJet.FindIndex(item => item.ID.Equals(local.ID)));
                            break;
                        }
                }

                // Only the list is rebuilt, and the totals keep their old values.
                UpdateGrid();
            }
        }

        /// <summary>
        /// The enum value of st is used directly as the ICSER slot index. It must match the slot
        /// numbering used in UpdateBoundaryTS.
        /// </summary>
        private void UpdateBCDeleteTS(BoundaryGroup grp, ConstituentType st, int i)
        {
            // The enum is cast to int and used as the slot index directly.
            int idx = (int)st;
            foreach (BoundaryCell cell in grp.Cells)
            {
                // A zero slot means no series, so that cell is passed over and the loop moves on.
                if (cell.ICSER[idx] > 0)
                {
                    if (cell.ICSER[idx] == i + 1)
                    {
                        cell.ICSER[idx] = 0;
                    }
                    else if (cell.ICSER[idx] > i + 1)
                    {
                        cell.ICSER[idx] = cell.ICSER[idx] - 1;
                    }
                    // The loop leaves after the first cell holding a positive reference in this
                    // slot. Later cells of the group are not adjusted.
                    break;
                }
            }
        }

        /// <summary>
        /// Renumbers one constituent's references in flow, jet and level groups after the series at
        /// 0-based index i is removed. Nothing changes when that constituent's module is off.
        /// </summary>
        private void UpdateBcDeleteTimeSeries(ConstituentType dst, int i)
        {
            // Each case walks the flow, jet and level lists. Structure and withdrawal/return
            // groups are never visited.
            switch( dst )
            {
                case ConstituentType.Salinity:
                    if (m_model.IsSalinityOn)
                    {
                        foreach (BoundaryGroup grp in m_model.BcGroupFlow)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Salinity, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupJet)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Salinity, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupLevel)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Salinity, i);
                        }
                    }
                    break;
                case ConstituentType.Temperature:
                    if (m_model.IsTemperatureOn)
                    {
                        foreach (BoundaryGroup grp in m_model.BcGroupFlow)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Temperature, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupJet)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Temperature, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupLevel)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Temperature, i);
                        }
                    }
                    break;
                case ConstituentType.Dye:
                    if (m_model.IsDyeOn)
                    {
                        foreach (BoundaryGroup grp in m_model.BcGroupFlow)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Dye, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupJet)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Dye, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupLevel)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Dye, i);
                        }
                    }
                    break;
                case ConstituentType.SFL:
                    if (m_model.IsShellfishOn)
                    {
                        foreach (BoundaryGroup grp in m_model.BcGroupFlow)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.SFL, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupJet)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.SFL, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupLevel)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.SFL, i);
                        }
                    }
                    break;
                case ConstituentType.Toxic:
                    if (m_model.IsToxicsOn)
                    {
                        foreach (BoundaryGroup grp in m_model.BcGroupFlow)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Toxic, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupJet)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Toxic, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupLevel)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Toxic, i);
                        }
                    }
                    break;
                case ConstituentType.Cohesive:
                    if (m_model.IsCohesiveOn)
                    {
                        foreach (BoundaryGroup grp in m_model.BcGroupFlow)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Cohesive, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupJet)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Cohesive, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupLevel)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.Cohesive, i);
                        }
                    }
                    break;
                case ConstituentType.NonCohesive:
                    if (m_model.IsNoncohesiveOn)
                    {
                        foreach (BoundaryGroup grp in m_model.BcGroupFlow)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.NonCohesive, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupJet)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.NonCohesive, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupLevel)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.NonCohesive, i);
                        }
                    }
                    break;
                case ConstituentType.WQ:
                    if (m_model.IsWaterQualityOn)
                    {
                        foreach (BoundaryGroup grp in m_model.BcGroupFlow)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.WQ, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupJet)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.WQ, i);
                        }
                        foreach (BoundaryGroup grp in m_model.BcGroupLevel)
                        {
                            UpdateBCDeleteTS(grp, ConstituentType.WQ, i);
                        }
                    }
                    break;
                // Constituents without a case return without any change.
                default:
                    return;
            }

        }

        /// <summary>
        /// Removes each constituent series referenced by the group and renumbers the remaining
        /// references. Each constituent has a fixed ICSER slot: 1 salinity, 2 temperature, 3 dye, 4
        /// shellfish, 5 toxics, 6 cohesive, 7 non-cohesive, 8 water quality. A slot is only handled
        /// when its module is on and the reference is positive.
        /// </summary>
        private void UpdateBoundaryTS( BoundaryGroup grp)
        {
            // The per-slot tests below all read the same cell.
            foreach (BoundaryCell cell in grp.Cells)
            {
                if (m_model.IsSalinityOn && cell.ICSER[1] > 0)
                {
                    // For example, ICSER[1] = 3 removes SSER[2], and the call below then shifts
                    // salinity references above 3 down by one.
                    m_model.SSER.RemoveAt(cell.ICSER[1] - 1);
                    // When the group has already left the model lists, the renumbering does not
                    // reach this cell, so the later slot tests still see the original values.
                    UpdateBcDeleteTimeSeries(ConstituentType.Salinity, cell.ICSER[1]-1);

                }
                if (m_model.IsTemperatureOn && cell.ICSER[2] > 0)
                {
                    m_model.TSER.RemoveAt(cell.ICSER[2] - 1);
                    UpdateBcDeleteTimeSeries(ConstituentType.Temperature, cell.ICSER[2] - 1);
                }
                if (m_model.IsDyeOn && cell.ICSER[3] > 0)
                {
                    m_model.DSER.RemoveAt(cell.ICSER[3] - 1);
                    UpdateBcDeleteTimeSeries(ConstituentType.Dye, cell.ICSER[3] - 1);

                }
                if (m_model.IsShellfishOn && cell.ICSER[4] > 0)
                {
                    // Shellfish series live in SFLSR and use ICSER slot 4.
                    m_model.SFLSR.RemoveAt(cell.ICSER[4] - 1);
                    UpdateBcDeleteTimeSeries(ConstituentType.SFL, cell.ICSER[4] - 1);
                }
                if (m_model.IsToxicsOn && cell.ICSER[5] > 0)
                {
                    m_model.TXSER.RemoveAt(cell.ICSER[5] - 1);
                    UpdateBcDeleteTimeSeries(ConstituentType.Toxic, cell.ICSER[5] - 1);
                }
                if (m_model.IsCohesiveOn && cell.ICSER[6] > 0)
                {
                    m_model.SDSER.RemoveAt(cell.ICSER[6] - 1);
                    UpdateBcDeleteTimeSeries(ConstituentType.Cohesive, cell.ICSER[6] - 1);
                }
                if (m_model.IsNoncohesiveOn && cell.ICSER[7] > 0)
                {
                    m_model.SNSER.RemoveAt(cell.ICSER[7] - 1);
                    UpdateBcDeleteTimeSeries(ConstituentType.NonCohesive, cell.ICSER[7] - 1);
                }
                if (m_model.IsWaterQualityOn && cell.ICSER[8] > 0)
                {
                    // Water-quality series are removed from WQModule.CWQSR.
                    m_model.WQModule.CWQSR.RemoveAt(cell.ICSER[8] - 1);
                    UpdateBcDeleteTimeSeries(ConstituentType.WQ, cell.ICSER[8] - 1);
                }
                // The loop stops after the first cell, so only the first cell's references decide
                // which series are removed.
                break;
            }
        }

        private void showSelectedBoundaryAndTimeSeriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The chart setup matches the view handler, and the chart is not passed on here
            // either.
            EFDCChart eFDCChart = new EFDCChart();
            if (this.m_parent is frmMain)
            {
                eFDCChart.PrePaint += new EventHandler<PaintEventArgs>((this.m_parent as frmMain).DrawWaterMark);
            }
            eFDCChart.BottomAxis.Title.Text = "Time, in days";
            // A null selection does nothing.
            BoundaryGroup selectedItem = (BoundaryGroup)this.lboGroups.SelectedItem;
            if (selectedItem != null)
            {
                // Passing true asks View_BCGroups to include the time series.
                EE_Boundary.View_BCGroups(this, this.m_model, selectedItem, true);
            }
        }

        /// <summary>
        /// Same as removing with flow/level series, plus each constituent series referenced by the
        /// group's first cell.
        /// </summary>
        private void removeAllWithTimeSeriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The confirmation again comes before the selection check.
            if (MessageBox.Show("Remove boundary, the associated data and its time series?", "Remove?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                BoundaryGroup local = (BoundaryGroup)lboGroups.SelectedItem;

                if (local == null)
                {
                    return;
                }
                switch (local.Type)
                {
                    case BoundaryType.Flow:
                        {
                            UpdateBcDeleteFlow(local);
                            // The group leaves BcGroupFlow before its constituent series are
                            // deleted.
                            m_model.BcGroupFlow.RemoveAt(m_model.BcGroupFlow.FindIndex(item => item.ID.Equals(local.ID)));
                            // This runs after the group has left the model. The renumbering
                            // therefore no longer reaches this group, but the local object still
                            // holds the references that are read here.
                            UpdateBoundaryTS(local);
                            break;
                        }
                    // Structure groups are removed without deleting any flow, level or constituent
                    // series.
                    case BoundaryType.Struct:
                        m_model.BcGroupStruct.RemoveAt(m_model.BcGroupStruct.FindIndex(item => item.ID.Equals(local.ID)));
                        break;
                    case BoundaryType.South:
                    case BoundaryType.East:
                    case BoundaryType.West:
                    case BoundaryType.North:
                        {
                            UpdateBcDeletePSER(local);
                            UpdateBcDeletePFORT(local);
                            UpdateBcDeleteHARSER(local);
                            m_model.BcGroupLevel.RemoveAt(m_model.BcGroupLevel.FindIndex(item => item.ID.Equals(local.ID)));
                            // Level groups lose their PSER and HARSER series first, then the
                            // group, and then the constituent series of the first cell.
                            UpdateBoundaryTS(local);
                            break;
                        }
                    case BoundaryType.WR:
                        // Withdrawal/return groups are removed without deleting any series.
                        m_model.BcGroupWR.RemoveAt(m_model.BcGroupWR.FindIndex(item => item.ID.Equals(local.ID)));
                        break;
                    case BoundaryType.JetPlume:
                        {
                            UpdateBcDeleteJetFlow(local);
                            UpdateBcDeleteJetFlowColumn(local);
                            m_model.BcGroupJet.RemoveAt(m_model.BcGroupJet.FindIndex(item => item.ID.Equals(local.ID)));
                            // Jet groups lose their QSER and QWRSR series, then the group, and
                            // then the constituent series of the first cell.
                            UpdateBoundaryTS(local);
                            break;
                        }
                }

                UpdateGrid();
            }
        }

        /// <summary>
        /// Works only on a flow group. Other selections get a prompt instead.
        /// </summary>
        private void redistributeFlowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The per-row total is a float, so the layer sums use single precision.
            int minLayer;
            int cellId = 0;
            int seriesId;
            float total = 0f;
            // The question is asked first. A Yes with no flow group selected leads to the prompt
            // at the end.
            if (MessageBox.Show("Distribute the flows of the selected boundary over the active layers?", "Distribute?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                BoundaryGroup bcGrp = (BoundaryGroup)lboGroups.SelectedItem;
                if (bcGrp != null && bcGrp.Type == BoundaryType.Flow)
                {
                    // The first cell's IQSERQ is a 1-based flow series reference, so the series
                    // index is one less. Every flow cell in every flow group that points at the
                    // same series is scanned, not only the cells of the selected group.
                    seriesId = (bcGrp.Cells[0] as BcFlowCell).IQSERQ - 1;
                    // Starts at the top layer count, so that any matching cell with a lower KL
                    // replaces it.
                    minLayer = m_model.Grid.KC;
                    // Cells of other flow groups that share the series take part in choosing the
                    // bottom layer.
                    foreach (BoundaryGroup grp in m_model.BcGroupFlow)
                    {
                        foreach (BcFlowCell cell in grp.Cells)
                        {
                            if (cell != null && cell.IQSERQ == seriesId + 1)
                            {
                                Cell gridCell = m_model.Grid.Cell(cell.IQS, cell.JQS);
                                // The comparison is ">=", so on equal KL the last matching cell
                                // scanned wins. The loop keeps the lowest bottom layer seen and
                                // the ID of its cell.
                                if (gridCell != null && minLayer >= gridCell.KL)
                                {
                                    minLayer = gridCell.KL;
                                    cellId = gridCell.ID;
                                }
                            }
                        }
                    }
                    // A layer outside 1..KC, or a cell ID below 2, means no usable matching grid
                    // cell was found. In that case the spread falls back to layer 1 and cell LC.
                    if (minLayer < 1 || minLayer > m_model.Grid.KC || cellId < 2)
                    {
                        minLayer = 1;
                        cellId = m_model.Grid.LC;
                    }
                    // Each row is redistributed by the same three steps. First all KC layer values
                    // are summed. Then the row is zeroed. Then the total is spread from the chosen
                    // cell's bottom active layer KL up to the top, weighted by DZCK. For example,
                    // with KC = 3, KL = 1, a row of 2, 3 and 5, and DZCK weights of 0.5 each on
                    // layers 1 and 2, the row becomes 0, 5 and 5. Layers below KL always end at
                    // zero.
                    for (int row = 0; row < m_model.QSER[seriesId].RowCnt; row++)
                    {
                        total = 0f;
                        // The sum runs over all KC layer columns of the row, including layers
                        // below the chosen KL.
                        for (int k = 0; k < m_model.Grid.KC; k++)
                        {
                            total += m_model.QSER[seriesId].Values[row, k];
                        }
                        for (int k = 0; k < m_model.Grid.KC; k++)
                        {
                            // Zeroing every layer first means that layers outside the spread below
                            // keep 0.
                            m_model.QSER[seriesId].Values[row, k] = 0f;
                        }
                        for (int k = m_model.Grid.Cells[cellId].KL; k < m_model.Grid.KC; k++)
                        {
                            // DZCK supplies each layer's weight for the chosen cell, and the third
                            // argument 1f is passed as is. Weights that sum to 1 over the spread
                            // layers keep the row total unchanged.
                            m_model.QSER[seriesId].Values[row, k] = total * m_model.Grid.DZCK(cellId, k, 1f);
                        }
                    }
                    // The message appears once after every row of the series has been rewritten.
                    MessageBox.Show("The flows have been distributed over the layers.", EE_Config.ApplicationName());
                    return;
                }
                // This prompt is shown when the selection is null or is not a flow group.
                MessageBox.Show("Please select a flow boundary group.", EE_Config.ApplicationName());
            }
        }

        /// <summary>
        /// Releases the designer components, such as the context menu, together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu, so disposing it also releases the menu.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires every event handler named above. The order in
        /// which the menu items are added fixes the positions that lboGroups_MouseDown uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtWQ = new System.Windows.Forms.TextBox();
            this.txtSTOX = new System.Windows.Forms.TextBox();
            this.txtSNCSed = new System.Windows.Forms.TextBox();
            this.lblWQ = new System.Windows.Forms.Label();
            this.lblSTOX = new System.Windows.Forms.Label();
            this.lblSNCSed = new System.Windows.Forms.Label();
            this.txtSedimentCohesive = new System.Windows.Forms.TextBox();
            this.txtDYE = new System.Windows.Forms.TextBox();
            this.txtTemp = new System.Windows.Forms.TextBox();
            this.txtBCFlow = new System.Windows.Forms.TextBox();
            this.txtBCTacMax = new System.Windows.Forms.TextBox();
            this.txtBCTacMin = new System.Windows.Forms.TextBox();
            this.txtNumOfBC = new System.Windows.Forms.TextBox();
            this.txtBCSAL = new System.Windows.Forms.TextBox();
            this.lblSedimentCohesive = new System.Windows.Forms.Label();
            this.lblDYE = new System.Windows.Forms.Label();
            this.lblTemp = new System.Windows.Forms.Label();
            this.lblBCSAL = new System.Windows.Forms.Label();
            this.lblBCTacMax = new System.Windows.Forms.Label();
            this.lblBCType = new System.Windows.Forms.Label();
            this.lblBCTacMin = new System.Windows.Forms.Label();
            this.lblBCStart = new System.Windows.Forms.Label();
            this.lblNumOfBC = new System.Windows.Forms.Label();
            this.lblBCTypeTitle = new System.Windows.Forms.Label();
            this.txtCellBounceRatio = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.lblCellBounceRatio = new System.Windows.Forms.Label();
            this.gbCell = new System.Windows.Forms.GroupBox();
            this.txtSingleBC = new System.Windows.Forms.TextBox();
            this.addPolygonCellsBtn = new System.Windows.Forms.Button();
            this.txtAlphaBC = new System.Windows.Forms.TextBox();
            this.txtTableBC = new System.Windows.Forms.TextBox();
            this.txtStaticBC = new System.Windows.Forms.TextBox();
            this.txtJetBC = new System.Windows.Forms.TextBox();
            this.txtStructureBC = new System.Windows.Forms.TextBox();
            this.txtWQBC = new System.Windows.Forms.TextBox();
            this.txtFlowBC = new System.Windows.Forms.TextBox();
            this.lblStructureBC = new System.Windows.Forms.Label();
            this.lblJetBC = new System.Windows.Forms.Label();
            this.lblWQBC = new System.Windows.Forms.Label();
            this.lblSingleBC = new System.Windows.Forms.Label();
            this.lblAlphaBC = new System.Windows.Forms.Label();
            this.lblTableBC = new System.Windows.Forms.Label();
            this.lblStaticBC = new System.Windows.Forms.Label();
            this.lblFlowBC = new System.Windows.Forms.Label();
            this.lboGroups = new System.Windows.Forms.ListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.sortCheckbox = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewBoundaryGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllWithTimeSeriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redistributeFlowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSelectedBoundariesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showSelectedBoundaryAndTimeSeriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2.SuspendLayout();
            this.gbCell.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtWQ
            // 
            this.txtWQ.Location = new System.Drawing.Point(274, 182);
            this.txtWQ.Name = "txtWQ";
            this.txtWQ.ReadOnly = true;
            this.txtWQ.Size = new System.Drawing.Size(148, 20);
            this.txtWQ.TabIndex = 44;
            // 
            // txtSTOX
            // 
            this.txtSTOX.Location = new System.Drawing.Point(274, 154);
            this.txtSTOX.Name = "txtSTOX";
            this.txtSTOX.ReadOnly = true;
            this.txtSTOX.Size = new System.Drawing.Size(148, 20);
            this.txtSTOX.TabIndex = 42;
            // 
            // txtSNCSed
            // 
            this.txtSNCSed.Location = new System.Drawing.Point(274, 127);
            this.txtSNCSed.Name = "txtSNCSed";
            this.txtSNCSed.ReadOnly = true;
            this.txtSNCSed.Size = new System.Drawing.Size(148, 20);
            this.txtSNCSed.TabIndex = 40;
            // 
            // lblWQ
            // 
            this.lblWQ.AutoSize = true;
            this.lblWQ.Location = new System.Drawing.Point(199, 184);
            this.lblWQ.Name = "lblWQ";
            this.lblWQ.Size = new System.Drawing.Size(74, 13);
            this.lblWQ.TabIndex = 43;
            this.lblWQ.Text = "Water Quality:";
            // 
            // lblSTOX
            // 
            this.lblSTOX.AutoSize = true;
            this.lblSTOX.Location = new System.Drawing.Point(232, 157);
            this.lblSTOX.Name = "lblSTOX";
            this.lblSTOX.Size = new System.Drawing.Size(41, 13);
            this.lblSTOX.TabIndex = 41;
            this.lblSTOX.Text = "Toxics:";
            // 
            // lblSNCSed
            // 
            this.lblSNCSed.AutoSize = true;
            this.lblSNCSed.Location = new System.Drawing.Point(191, 129);
            this.lblSNCSed.Name = "lblSNCSed";
            this.lblSNCSed.Size = new System.Drawing.Size(82, 13);
            this.lblSNCSed.TabIndex = 39;
            this.lblSNCSed.Text = "Non-Cohesives:";
            // 
            // txtSedimentCohesive
            // 
            this.txtSedimentCohesive.Location = new System.Drawing.Point(274, 99);
            this.txtSedimentCohesive.Name = "txtSedimentCohesive";
            this.txtSedimentCohesive.ReadOnly = true;
            this.txtSedimentCohesive.Size = new System.Drawing.Size(148, 20);
            this.txtSedimentCohesive.TabIndex = 38;
            // 
            // txtDYE
            // 
            this.txtDYE.Location = new System.Drawing.Point(274, 72);
            this.txtDYE.Name = "txtDYE";
            this.txtDYE.ReadOnly = true;
            this.txtDYE.Size = new System.Drawing.Size(148, 20);
            this.txtDYE.TabIndex = 36;
            // 
            // txtTemp
            // 
            this.txtTemp.Location = new System.Drawing.Point(274, 44);
            this.txtTemp.Name = "txtTemp";
            this.txtTemp.ReadOnly = true;
            this.txtTemp.Size = new System.Drawing.Size(148, 20);
            this.txtTemp.TabIndex = 34;
            // 
            // txtBCFlow
            // 
            this.txtBCFlow.Location = new System.Drawing.Point(11, 86);
            this.txtBCFlow.Name = "txtBCFlow";
            this.txtBCFlow.ReadOnly = true;
            this.txtBCFlow.Size = new System.Drawing.Size(151, 20);
            this.txtBCFlow.TabIndex = 25;
            // 
            // txtBCTacMax
            // 
            this.txtBCTacMax.Location = new System.Drawing.Point(51, 143);
            this.txtBCTacMax.Name = "txtBCTacMax";
            this.txtBCTacMax.ReadOnly = true;
            this.txtBCTacMax.Size = new System.Drawing.Size(111, 20);
            this.txtBCTacMax.TabIndex = 29;
            // 
            // txtBCTacMin
            // 
            this.txtBCTacMin.Location = new System.Drawing.Point(51, 117);
            this.txtBCTacMin.Name = "txtBCTacMin";
            this.txtBCTacMin.ReadOnly = true;
            this.txtBCTacMin.Size = new System.Drawing.Size(111, 20);
            this.txtBCTacMin.TabIndex = 27;
            // 
            // txtNumOfBC
            // 
            this.txtNumOfBC.Location = new System.Drawing.Point(96, 43);
            this.txtNumOfBC.Name = "txtNumOfBC";
            this.txtNumOfBC.ReadOnly = true;
            this.txtNumOfBC.Size = new System.Drawing.Size(66, 20);
            this.txtNumOfBC.TabIndex = 23;
            // 
            // txtBCSAL
            // 
            this.txtBCSAL.Location = new System.Drawing.Point(274, 16);
            this.txtBCSAL.Name = "txtBCSAL";
            this.txtBCSAL.ReadOnly = true;
            this.txtBCSAL.Size = new System.Drawing.Size(148, 20);
            this.txtBCSAL.TabIndex = 32;
            // 
            // lblSedimentCohesive
            // 
            this.lblSedimentCohesive.AutoSize = true;
            this.lblSedimentCohesive.Location = new System.Drawing.Point(214, 102);
            this.lblSedimentCohesive.Name = "lblSedimentCohesive";
            this.lblSedimentCohesive.Size = new System.Drawing.Size(59, 13);
            this.lblSedimentCohesive.TabIndex = 37;
            this.lblSedimentCohesive.Text = "Cohesives:";
            // 
            // lblDYE
            // 
            this.lblDYE.AutoSize = true;
            this.lblDYE.Location = new System.Drawing.Point(244, 74);
            this.lblDYE.Name = "lblDYE";
            this.lblDYE.Size = new System.Drawing.Size(29, 13);
            this.lblDYE.TabIndex = 35;
            this.lblDYE.Text = "Dye:";
            // 
            // lblTemp
            // 
            this.lblTemp.AutoSize = true;
            this.lblTemp.Location = new System.Drawing.Point(203, 46);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(70, 13);
            this.lblTemp.TabIndex = 33;
            this.lblTemp.Text = "Temperature:";
            // 
            // lblBCSAL
            // 
            this.lblBCSAL.AutoSize = true;
            this.lblBCSAL.Location = new System.Drawing.Point(230, 19);
            this.lblBCSAL.Name = "lblBCSAL";
            this.lblBCSAL.Size = new System.Drawing.Size(43, 13);
            this.lblBCSAL.TabIndex = 31;
            this.lblBCSAL.Text = "Salinity:";
            // 
            // lblBCTacMax
            // 
            this.lblBCTacMax.AutoSize = true;
            this.lblBCTacMax.Location = new System.Drawing.Point(21, 146);
            this.lblBCTacMax.Name = "lblBCTacMax";
            this.lblBCTacMax.Size = new System.Drawing.Size(29, 13);
            this.lblBCTacMax.TabIndex = 28;
            this.lblBCTacMax.Text = "End:";
            // 
            // lblBCType
            // 
            this.lblBCType.AutoSize = true;
            this.lblBCType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblBCType.Location = new System.Drawing.Point(95, 19);
            this.lblBCType.Name = "lblBCType";
            this.lblBCType.Size = new System.Drawing.Size(33, 14);
            this.lblBCType.TabIndex = 21;
            this.lblBCType.Text = "Type";
            // 
            // lblBCTacMin
            // 
            this.lblBCTacMin.AutoSize = true;
            this.lblBCTacMin.Location = new System.Drawing.Point(13, 120);
            this.lblBCTacMin.Name = "lblBCTacMin";
            this.lblBCTacMin.Size = new System.Drawing.Size(37, 13);
            this.lblBCTacMin.TabIndex = 26;
            this.lblBCTacMin.Text = "Begin:";
            // 
            // lblBCStart
            // 
            this.lblBCStart.AutoSize = true;
            this.lblBCStart.Location = new System.Drawing.Point(6, 70);
            this.lblBCStart.Name = "lblBCStart";
            this.lblBCStart.Size = new System.Drawing.Size(106, 13);
            this.lblBCStart.TabIndex = 24;
            this.lblBCStart.Text = "FlowTimeSeries #";
            // 
            // lblNumOfBC
            // 
            this.lblNumOfBC.AutoSize = true;
            this.lblNumOfBC.Location = new System.Drawing.Point(47, 46);
            this.lblNumOfBC.Name = "lblNumOfBC";
            this.lblNumOfBC.Size = new System.Drawing.Size(42, 13);
            this.lblNumOfBC.TabIndex = 22;
            this.lblNumOfBC.Text = "# Cells:";
            // 
            // lblBCTypeTitle
            // 
            this.lblBCTypeTitle.AutoSize = true;
            this.lblBCTypeTitle.Location = new System.Drawing.Point(7, 19);
            this.lblBCTypeTitle.Name = "lblBCTypeTitle";
            this.lblBCTypeTitle.Size = new System.Drawing.Size(82, 13);
            this.lblBCTypeTitle.TabIndex = 20;
            this.lblBCTypeTitle.Text = "Boundary Type:";
            // 
            // txtCellBounceRatio
            // 
            this.txtCellBounceRatio.BackColor = System.Drawing.SystemColors.Window;
            this.txtCellBounceRatio.Location = new System.Drawing.Point(566, 342);
            this.txtCellBounceRatio.Name = "txtCellBounceRatio";
            this.txtCellBounceRatio.ReadOnly = true;
            this.txtCellBounceRatio.Size = new System.Drawing.Size(48, 20);
            this.txtCellBounceRatio.TabIndex = 47;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtWQ);
            this.groupBox2.Controls.Add(this.btnEdit);
            this.groupBox2.Controls.Add(this.txtSTOX);
            this.groupBox2.Controls.Add(this.txtSNCSed);
            this.groupBox2.Controls.Add(this.lblWQ);
            this.groupBox2.Controls.Add(this.lblSTOX);
            this.groupBox2.Controls.Add(this.lblSNCSed);
            this.groupBox2.Controls.Add(this.txtSedimentCohesive);
            this.groupBox2.Controls.Add(this.txtDYE);
            this.groupBox2.Controls.Add(this.txtTemp);
            this.groupBox2.Controls.Add(this.txtBCFlow);
            this.groupBox2.Controls.Add(this.txtBCTacMax);
            this.groupBox2.Controls.Add(this.txtBCTacMin);
            this.groupBox2.Controls.Add(this.txtNumOfBC);
            this.groupBox2.Controls.Add(this.txtBCSAL);
            this.groupBox2.Controls.Add(this.lblSedimentCohesive);
            this.groupBox2.Controls.Add(this.lblDYE);
            this.groupBox2.Controls.Add(this.lblTemp);
            this.groupBox2.Controls.Add(this.lblBCSAL);
            this.groupBox2.Controls.Add(this.lblBCTacMax);
            this.groupBox2.Controls.Add(this.lblBCType);
            this.groupBox2.Controls.Add(this.lblBCTacMin);
            this.groupBox2.Controls.Add(this.lblBCStart);
            this.groupBox2.Controls.Add(this.lblNumOfBC);
            this.groupBox2.Controls.Add(this.lblBCTypeTitle);
            this.groupBox2.Location = new System.Drawing.Point(192, 118);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(434, 218);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Selected Boundary Group";
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(16, 182);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(146, 23);
            this.btnEdit.TabIndex = 30;
            this.btnEdit.Text = "Edit Boundary Group";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lblCellBounceRatio
            // 
            this.lblCellBounceRatio.AutoSize = true;
            this.lblCellBounceRatio.Location = new System.Drawing.Point(287, 344);
            this.lblCellBounceRatio.Name = "lblCellBounceRatio";
            this.lblCellBounceRatio.Size = new System.Drawing.Size(279, 13);
            this.lblCellBounceRatio.TabIndex = 46;
            this.lblCellBounceRatio.Text = "Boundary cell edge factor:";
            // 
            // gbCell
            // 
            this.gbCell.Controls.Add(this.txtSingleBC);
            this.gbCell.Controls.Add(this.addPolygonCellsBtn);
            this.gbCell.Controls.Add(this.txtAlphaBC);
            this.gbCell.Controls.Add(this.txtTableBC);
            this.gbCell.Controls.Add(this.txtStaticBC);
            this.gbCell.Controls.Add(this.txtJetBC);
            this.gbCell.Controls.Add(this.txtStructureBC);
            this.gbCell.Controls.Add(this.txtWQBC);
            this.gbCell.Controls.Add(this.txtFlowBC);
            this.gbCell.Controls.Add(this.lblStructureBC);
            this.gbCell.Controls.Add(this.lblJetBC);
            this.gbCell.Controls.Add(this.lblWQBC);
            this.gbCell.Controls.Add(this.lblSingleBC);
            this.gbCell.Controls.Add(this.lblAlphaBC);
            this.gbCell.Controls.Add(this.lblTableBC);
            this.gbCell.Controls.Add(this.lblStaticBC);
            this.gbCell.Controls.Add(this.lblFlowBC);
            this.gbCell.Location = new System.Drawing.Point(12, 12);
            this.gbCell.Name = "gbCell";
            this.gbCell.Size = new System.Drawing.Size(614, 100);
            this.gbCell.TabIndex = 0;
            this.gbCell.TabStop = false;
            this.gbCell.Text = "Boundary Groups";
            // 
            // txtSingleBC
            // 
            this.txtSingleBC.Location = new System.Drawing.Point(422, 69);
            this.txtSingleBC.Name = "txtSingleBC";
            this.txtSingleBC.ReadOnly = true;
            this.txtSingleBC.Size = new System.Drawing.Size(31, 20);
            this.txtSingleBC.TabIndex = 16;
            // 
            // addPolygonCellsBtn
            // 
            this.addPolygonCellsBtn.Location = new System.Drawing.Point(521, 43);
            this.addPolygonCellsBtn.Name = "addPolygonCellsBtn";
            this.addPolygonCellsBtn.Size = new System.Drawing.Size(81, 23);
            this.addPolygonCellsBtn.TabIndex = 17;
            this.addPolygonCellsBtn.Text = "Add Polygon";
            this.addPolygonCellsBtn.UseVisualStyleBackColor = true;
            this.addPolygonCellsBtn.Click += new System.EventHandler(this.addPolygonCellsBtn_Click);
            // 
            // txtAlphaBC
            // 
            this.txtAlphaBC.Location = new System.Drawing.Point(475, 45);
            this.txtAlphaBC.Name = "txtAlphaBC";
            this.txtAlphaBC.ReadOnly = true;
            this.txtAlphaBC.Size = new System.Drawing.Size(31, 20);
            this.txtAlphaBC.TabIndex = 14;
            // 
            // txtTableBC
            // 
            this.txtTableBC.Location = new System.Drawing.Point(371, 45);
            this.txtTableBC.Name = "txtTableBC";
            this.txtTableBC.ReadOnly = true;
            this.txtTableBC.Size = new System.Drawing.Size(31, 20);
            this.txtTableBC.TabIndex = 12;
            // 
            // txtStaticBC
            // 
            this.txtStaticBC.Location = new System.Drawing.Point(422, 16);
            this.txtStaticBC.Name = "txtStaticBC";
            this.txtStaticBC.ReadOnly = true;
            this.txtStaticBC.Size = new System.Drawing.Size(31, 20);
            this.txtStaticBC.TabIndex = 10;
            // 
            // txtJetBC
            // 
            this.txtJetBC.Location = new System.Drawing.Point(188, 50);
            this.txtJetBC.Name = "txtJetBC";
            this.txtJetBC.ReadOnly = true;
            this.txtJetBC.Size = new System.Drawing.Size(41, 20);
            this.txtJetBC.TabIndex = 8;
            // 
            // txtStructureBC
            // 
            this.txtStructureBC.Location = new System.Drawing.Point(188, 19);
            this.txtStructureBC.Name = "txtStructureBC";
            this.txtStructureBC.ReadOnly = true;
            this.txtStructureBC.Size = new System.Drawing.Size(41, 20);
            this.txtStructureBC.TabIndex = 4;
            // 
            // txtWQBC
            // 
            this.txtWQBC.Location = new System.Drawing.Point(75, 50);
            this.txtWQBC.Name = "txtWQBC";
            this.txtWQBC.ReadOnly = true;
            this.txtWQBC.Size = new System.Drawing.Size(41, 20);
            this.txtWQBC.TabIndex = 6;
            // 
            // txtFlowBC
            // 
            this.txtFlowBC.Location = new System.Drawing.Point(75, 19);
            this.txtFlowBC.Name = "txtFlowBC";
            this.txtFlowBC.ReadOnly = true;
            this.txtFlowBC.Size = new System.Drawing.Size(41, 20);
            this.txtFlowBC.TabIndex = 2;
            // 
            // lblStructureBC
            // 
            this.lblStructureBC.AutoSize = true;
            this.lblStructureBC.Location = new System.Drawing.Point(134, 21);
            this.lblStructureBC.Name = "lblStructureBC";
            this.lblStructureBC.Size = new System.Drawing.Size(53, 13);
            this.lblStructureBC.TabIndex = 3;
            this.lblStructureBC.Text = "Structure:";
            // 
            // lblJetBC
            // 
            this.lblJetBC.AutoSize = true;
            this.lblJetBC.Location = new System.Drawing.Point(129, 52);
            this.lblJetBC.Name = "lblJetBC";
            this.lblJetBC.Size = new System.Drawing.Size(58, 13);
            this.lblJetBC.TabIndex = 7;
            this.lblJetBC.Text = "Jet/Plume:";
            // 
            // lblWQBC
            // 
            this.lblWQBC.AutoSize = true;
            this.lblWQBC.Location = new System.Drawing.Point(20, 52);
            this.lblWQBC.Name = "lblWQBC";
            this.lblWQBC.Size = new System.Drawing.Size(54, 13);
            this.lblWQBC.TabIndex = 5;
            this.lblWQBC.Text = "With/Ret:";
            // 
            // lblSingleBC
            // 
            this.lblSingleBC.AutoSize = true;
            this.lblSingleBC.Location = new System.Drawing.Point(385, 72);
            this.lblSingleBC.Name = "lblSingleBC";
            this.lblSingleBC.Size = new System.Drawing.Size(38, 13);
            this.lblSingleBC.TabIndex = 15;
            this.lblSingleBC.Text = "South:";
            // 
            // lblAlphaBC
            // 
            this.lblAlphaBC.AutoSize = true;
            this.lblAlphaBC.Location = new System.Drawing.Point(442, 47);
            this.lblAlphaBC.Name = "lblAlphaBC";
            this.lblAlphaBC.Size = new System.Drawing.Size(31, 13);
            this.lblAlphaBC.TabIndex = 13;
            this.lblAlphaBC.Text = "East:";
            // 
            // lblTableBC
            // 
            this.lblTableBC.AutoSize = true;
            this.lblTableBC.Location = new System.Drawing.Point(336, 47);
            this.lblTableBC.Name = "lblTableBC";
            this.lblTableBC.Size = new System.Drawing.Size(35, 13);
            this.lblTableBC.TabIndex = 11;
            this.lblTableBC.Text = "West:";
            // 
            // lblStaticBC
            // 
            this.lblStaticBC.AutoSize = true;
            this.lblStaticBC.Location = new System.Drawing.Point(386, 19);
            this.lblStaticBC.Name = "lblStaticBC";
            this.lblStaticBC.Size = new System.Drawing.Size(36, 13);
            this.lblStaticBC.TabIndex = 9;
            this.lblStaticBC.Text = "North:";
            // 
            // lblFlowBC
            // 
            this.lblFlowBC.AutoSize = true;
            this.lblFlowBC.Location = new System.Drawing.Point(42, 21);
            this.lblFlowBC.Name = "lblFlowBC";
            this.lblFlowBC.Size = new System.Drawing.Size(32, 13);
            this.lblFlowBC.TabIndex = 1;
            this.lblFlowBC.Text = "Flow:";
            // 
            // lboGroups
            // 
            this.lboGroups.FormattingEnabled = true;
            this.lboGroups.Location = new System.Drawing.Point(12, 124);
            this.lboGroups.Name = "lboGroups";
            this.lboGroups.Size = new System.Drawing.Size(161, 212);
            this.lboGroups.TabIndex = 18;
            this.lboGroups.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            this.lboGroups.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lboGroups_MouseDoubleClick);
            this.lboGroups.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lboGroups_MouseDown);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(539, 381);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 49;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(439, 381);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 23);
            this.btnOK.TabIndex = 48;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnAcceptSalTemperatureTable_Click);
            // 
            // sortCheckbox
            // 
            this.sortCheckbox.AutoSize = true;
            this.sortCheckbox.Location = new System.Drawing.Point(12, 344);
            this.sortCheckbox.Name = "sortCheckbox";
            this.sortCheckbox.Size = new System.Drawing.Size(168, 17);
            this.sortCheckbox.TabIndex = 45;
            this.sortCheckbox.Text = "Sort in Descending Order";
            this.sortCheckbox.UseVisualStyleBackColor = true;
            this.sortCheckbox.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.addNewBoundaryGroupToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.removeAllToolStripMenuItem,
            this.removeAllWithTimeSeriesToolStripMenuItem,
            this.redistributeFlowToolStripMenuItem,
            this.viewSelectedBoundariesToolStripMenuItem,
            this.showSelectedBoundaryAndTimeSeriesToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(352, 180);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(351, 22);
            this.editToolStripMenuItem.Text = "Edit Boundary Group";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // addNewBoundaryGroupToolStripMenuItem
            // 
            this.addNewBoundaryGroupToolStripMenuItem.Name = "addNewBoundaryGroupToolStripMenuItem";
            this.addNewBoundaryGroupToolStripMenuItem.Size = new System.Drawing.Size(351, 22);
            this.addNewBoundaryGroupToolStripMenuItem.Text = "Add New Boundary Group";
            this.addNewBoundaryGroupToolStripMenuItem.Click += new System.EventHandler(this.addNewBoundaryGroupToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(351, 22);
            this.removeToolStripMenuItem.Text = "Remove Boundary Group";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // removeAllToolStripMenuItem
            // 
            this.removeAllToolStripMenuItem.Name = "removeAllToolStripMenuItem";
            this.removeAllToolStripMenuItem.Size = new System.Drawing.Size(351, 22);
            this.removeAllToolStripMenuItem.Text = "Remove Boundary Group and Flow/Level Series";
            this.removeAllToolStripMenuItem.Click += new System.EventHandler(this.removeAllToolStripMenuItem_Click);
            // 
            // removeAllWithTimeSeriesToolStripMenuItem
            // 
            this.removeAllWithTimeSeriesToolStripMenuItem.Name = "removeAllWithTimeSeriesToolStripMenuItem";
            this.removeAllWithTimeSeriesToolStripMenuItem.Size = new System.Drawing.Size(351, 22);
            this.removeAllWithTimeSeriesToolStripMenuItem.Text = "Remove Boundary Group and All Time Series";
            this.removeAllWithTimeSeriesToolStripMenuItem.Click += new System.EventHandler(this.removeAllWithTimeSeriesToolStripMenuItem_Click);
            // 
            // redistributeFlowToolStripMenuItem
            // 
            this.redistributeFlowToolStripMenuItem.Name = "redistributeFlowToolStripMenuItem";
            this.redistributeFlowToolStripMenuItem.Size = new System.Drawing.Size(351, 22);
            this.redistributeFlowToolStripMenuItem.Text = "Distribute Flows Over Layers";
            this.redistributeFlowToolStripMenuItem.Click += new System.EventHandler(this.redistributeFlowToolStripMenuItem_Click);
            // 
            // viewSelectedBoundariesToolStripMenuItem
            // 
            this.viewSelectedBoundariesToolStripMenuItem.Name = "viewSelectedBoundariesToolStripMenuItem";
            this.viewSelectedBoundariesToolStripMenuItem.Size = new System.Drawing.Size(351, 22);
            this.viewSelectedBoundariesToolStripMenuItem.Text = "View Selected Boundary";
            this.viewSelectedBoundariesToolStripMenuItem.Click += new System.EventHandler(this.viewSelectedBoundariesToolStripMenuItem_Click);
            // 
            // showSelectedBoundaryAndTimeSeriesToolStripMenuItem
            // 
            this.showSelectedBoundaryAndTimeSeriesToolStripMenuItem.Name = "showSelectedBoundaryAndTimeSeriesToolStripMenuItem";
            this.showSelectedBoundaryAndTimeSeriesToolStripMenuItem.Size = new System.Drawing.Size(351, 22);
            this.showSelectedBoundaryAndTimeSeriesToolStripMenuItem.Text = "View Selected Boundary and Time Series";
            this.showSelectedBoundaryAndTimeSeriesToolStripMenuItem.Click += new System.EventHandler(this.showSelectedBoundaryAndTimeSeriesToolStripMenuItem_Click);
            // 
            // frmBcGroup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 421);
            this.Controls.Add(this.sortCheckbox);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lboGroups);
            this.Controls.Add(this.gbCell);
            this.Controls.Add(this.txtCellBounceRatio);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblCellBounceRatio);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBcGroup";
            this.Text = "Boundary Groups";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbCell.ResumeLayout(false);
            this.gbCell.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #region Controls

        /// <summary>
        /// Container created in InitializeComponent. The context menu is registered with it, and
        /// Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtWQ;
        private System.Windows.Forms.TextBox txtSTOX;
        private System.Windows.Forms.TextBox txtSNCSed;
        private System.Windows.Forms.Label lblWQ;
        private System.Windows.Forms.Label lblSTOX;
        private System.Windows.Forms.Label lblSNCSed;
        private System.Windows.Forms.TextBox txtSedimentCohesive;
        private System.Windows.Forms.TextBox txtDYE;
        private System.Windows.Forms.TextBox txtTemp;
        private System.Windows.Forms.TextBox txtBCFlow;
        private System.Windows.Forms.TextBox txtBCTacMax;
        private System.Windows.Forms.TextBox txtBCTacMin;
        /// <summary>
        /// Shows the cell count of the selected group.
        /// </summary>
        private System.Windows.Forms.TextBox txtNumOfBC;
        private System.Windows.Forms.TextBox txtBCSAL;
        private System.Windows.Forms.Label lblSedimentCohesive;
        private System.Windows.Forms.Label lblDYE;
        private System.Windows.Forms.Label lblTemp;
        private System.Windows.Forms.Label lblBCSAL;
        private System.Windows.Forms.Label lblBCTacMax;
        private System.Windows.Forms.Label lblBCType;
        private System.Windows.Forms.Label lblBCTacMin;
        /// <summary>
        /// The caption changes with the selected group's kind, between flow and level series
        /// wording.
        /// </summary>
        private System.Windows.Forms.Label lblBCStart;
        private System.Windows.Forms.Label lblNumOfBC;
        private System.Windows.Forms.Label lblBCTypeTitle;
        private System.Windows.Forms.TextBox txtCellBounceRatio;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblCellBounceRatio;
        private System.Windows.Forms.GroupBox gbCell;
        /// <summary>
        /// Holds the South level count, though its name says otherwise.
        /// </summary>
        private System.Windows.Forms.TextBox txtSingleBC;
        private System.Windows.Forms.Button addPolygonCellsBtn;
        /// <summary>
        /// Holds the East level count.
        /// </summary>
        private System.Windows.Forms.TextBox txtAlphaBC;
        /// <summary>
        /// Holds the West level count.
        /// </summary>
        private System.Windows.Forms.TextBox txtTableBC;
        /// <summary>
        /// Holds the North level count.
        /// </summary>
        private System.Windows.Forms.TextBox txtStaticBC;
        private System.Windows.Forms.TextBox txtJetBC;
        private System.Windows.Forms.TextBox txtStructureBC;
        /// <summary>
        /// Holds the withdrawal/return group total.
        /// </summary>
        private System.Windows.Forms.TextBox txtWQBC;
        private System.Windows.Forms.TextBox txtFlowBC;
        private System.Windows.Forms.Label lblStructureBC;
        private System.Windows.Forms.Label lblJetBC;
        private System.Windows.Forms.Label lblWQBC;
        private System.Windows.Forms.Label lblSingleBC;
        private System.Windows.Forms.Label lblAlphaBC;
        private System.Windows.Forms.Label lblTableBC;
        private System.Windows.Forms.Label lblStaticBC;
        private System.Windows.Forms.Label lblFlowBC;
        /// <summary>
        /// Items are BoundaryGroup objects, either a sorted copy or the shared m_BcGroups list,
        /// depending on which method bound them last.
        /// </summary>
        private System.Windows.Forms.ListBox lboGroups;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Switches the list between descending and ascending name order, and its state is not
        /// applied by ShowData.
        /// </summary>
        private System.Windows.Forms.CheckBox sortCheckbox;
        private System.Windows.Forms.Button btnEdit;
        /// <summary>
        /// Item positions follow the AddRange order, and lboGroups_MouseDown addresses items by
        /// those positions.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewBoundaryGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewSelectedBoundariesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showSelectedBoundaryAndTimeSeriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeAllWithTimeSeriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redistributeFlowToolStripMenuItem;
        #endregion
        #endregion
    }
}
