/*
 * Menu and tree handlers that delete, edit and re-spread the model's boundary groups. Every menu
 * tag packs a boundary category base and a 1-based group number below 10000, which the handlers
 * split with modulo 10000 and then use to index into m_model's per-category group lists. Edits
 * open a modal dialog for the chosen group and, on OK, refresh the report pane through ShowReport.
 * After an edit, the menus are rebuilt only if the dialog says a series total or name changed.
 * Deletions remove the group by reference from its list and then rebuild the menus.
 */
using System;
using System.Windows.Forms;
using EVRALIX.EFDC;
using System.Reflection;

namespace EVRALIX.EE
{
    public partial class frmModelControl : Form
    {
        #region Boundaries
        /// <summary>
        /// Deletes the whole boundary group named by the menu tag, together with the data series
        /// tied to it for level, flow and jet-plume groups, after a yes/no confirmation.
        /// </summary>
        void m_mnu_bc_del_Click(object sender, EventArgs e)
        {
            EVRALIX.EFDC.Model model = m_model;
            BoundaryGroup bc = null;
            MainMenuItems id = (MainMenuItems)((MenuItem)sender).Tag;
            // Splitting the tag: a tag of 20003 gives number 3 (the 1-based group) and index 20000
            // (the category base used by the switch below).
            int number = ((int)id) % 10000;
            int index = ((int)id) - number;

            if (MessageBox.Show(Language.Msg.msg_bc_del, Language.Msg.cap_delete, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                TrackLogs.InsertCode(112004, "");
                switch ((MainMenuItems)index)
                {
                    case MainMenuItems.LevelBC:
                        // Only the upper bound is checked; the group is then read at number - 1
                        // because number is 1-based.
                        if (number <= model.BcGroupLevel.Count)
                        {
                            bc = model.BcGroupLevel[number - 1];
                            // The group's first-level, second-level and harmonic series are
                            // removed while bc is still held, before the group itself leaves the
                            // list.
                            EE_Boundary.DeleteFirstLevelDataSeriesInGroup(model, bc);
                            EE_Boundary.DeleteSecondLevelDataSeriesInGroup(model, bc);
                            EE_Boundary.DeleteHarmonicDataSeriesInGroup(model, bc);

                            // The match uses ReferenceEquals, so the exact object read above is
                            // removed even if another group in the list compares equal to it.
                            model.BcGroupLevel.RemoveAt(model.BcGroupLevel.FindIndex(delegate (BoundaryGroup tmp) { return ReferenceEquals(bc, tmp); }));

                            // The series tables are renumbered first and then the boundary data is
                            // rebuilt, so the remaining groups stay in step after the removal.
                            EE_BoundaryDataEdit.UpdateNCSER(m_model);
                            EE_BoundaryDataEdit.UpdateBC(m_model);
                        }
                        break;
                    case MainMenuItems.FlowBC:
                        if (number <= model.BcGroupFlow.Count)
                        {
                            bc = model.BcGroupFlow[number - 1];
                            // A flow group only carries flow series, so a single series-deletion
                            // call is enough here.
                            EE_Boundary.DeleteFlowDataSeriesInBCFlow(model, bc);

                            model.BcGroupFlow.RemoveAt(model.BcGroupFlow.FindIndex(delegate (BoundaryGroup tmp) { return ReferenceEquals(bc, tmp); }));

                            EE_BoundaryDataEdit.UpdateNCSER(m_model);
                            EE_BoundaryDataEdit.UpdateBC(m_model);
                        }
                        break;
                    case MainMenuItems.WithdrawalReturnBC:
                        if (number <= model.BcGroupWR.Count)
                        {
                            bc = model.BcGroupWR[number - 1];

                            // Withdrawal/return groups have no series-deletion call before
                            // removal.
                            model.BcGroupWR.RemoveAt(model.BcGroupWR.FindIndex(delegate (BoundaryGroup tmp) { return ReferenceEquals(bc, tmp); }));
                            EE_BoundaryDataEdit.UpdateNCSER(m_model);
                            EE_BoundaryDataEdit.UpdateBC(m_model);
                        }
                        break;
                    case MainMenuItems.StructureBC:
                        if (number <= model.BcGroupStruct.Count)
                        {
                            bc = model.BcGroupStruct[number - 1];

                            // Structure groups are removed without a series cleanup, and NHYDST is
                            // not changed on this path.
                            model.BcGroupStruct.RemoveAt(model.BcGroupStruct.FindIndex(delegate (BoundaryGroup tmp) { return ReferenceEquals(bc, tmp); }));
                            EE_BoundaryDataEdit.UpdateNCSER(m_model);
                            EE_BoundaryDataEdit.UpdateBC(m_model);
                        }
                        break;
                    case MainMenuItems.JetPlumeBC:
                        if (number <= model.BcGroupJet.Count)
                        {
                            bc = model.BcGroupJet[number - 1];
                            // Jet-plume groups own both flow series and withdrawal/return series,
                            // and both are deleted before the group is removed.
                            EE_Boundary.DeleteFlowDataSeriesInBCJetPlume(model, bc);
                            EE_Boundary.DeleteWRSeriesInBCJetPlume(model, bc);

                            model.BcGroupJet.RemoveAt(model.BcGroupJet.FindIndex(delegate (BoundaryGroup tmp) { return ReferenceEquals(bc, tmp); }));
                            EE_BoundaryDataEdit.UpdateNCSER(m_model);
                            EE_BoundaryDataEdit.UpdateBC(m_model);
                        }
                        break;
                }
            }

            // The menu is rebuilt even when the user answers No.
            UpdateMenu();
        }
        
        /// <summary>
        /// Creates a form by class name through reflection and shows it modeless, handing it the
        /// parent window and the current model.
        /// </summary>
        public void GetForm(string name)
        {
            // The constructor is looked up by signature, so the target form must declare a
            // constructor taking exactly two object-typed parameters.
            Type[] types = new Type[2];
            types[0] = typeof(object);
            types[1] = typeof(object);
            // The name is resolved inside the EVRALIX.EE namespace. Passing true makes an unknown
            // name throw TypeLoadException instead of returning null.
            Type type = System.Type.GetType("EVRALIX.EE." + name, true);
            // The arguments go in the order parent, then model, matching the two object slots
            // declared above.
            Form o = (Form)type.GetConstructor(types).Invoke(new object[] { m_parent, m_model });

            if (o != null)
            {
                o.Show();
            }
        }

        /// <summary>
        /// Removes only the boundary group named by the tree tag, without deleting its data series
        /// and without renumbering the series tables, and then refreshes the tree so it reflects
        /// the removal.
        /// </summary>
        private void m_mnu_bc_edit_del_Click(object sender, EventArgs e)
        {
            BoundaryGroup bc = null;
            MainMenuItems id = (MainMenuItems)((MenuItem)sender).Tag;
            // The original tag id is kept so the tree menu can be updated for the same node after
            // the deletion.
            MainMenuItems id2 = id;
            int number = ((int)id2) % 10000;
            int index = ((int)id2) - number;
            if (MessageBox.Show(Language.Msg.msg_bc_line_del, Language.Msg.cap_delete, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                TrackLogs.InsertCode(112002, "");
                switch ((MainMenuItems)index)
                {
                    case MainMenuItems.LevelBC:
                        if (number <= m_model.BcGroupLevel.Count)
                        {
                            bc = m_model.BcGroupLevel[number - 1];
                        }
                        break;
                    case MainMenuItems.FlowBC:
                        if (number <= m_model.BcGroupFlow.Count)
                        {
                            bc = m_model.BcGroupFlow[number - 1];
                        }
                        break;
                    case MainMenuItems.WithdrawalReturnBC:
                        if (number <= m_model.BcGroupWR.Count)
                        {
                            bc = m_model.BcGroupWR[number - 1];
                        }
                        break;
                    case MainMenuItems.StructureBC:
                        if (number <= m_model.BcGroupStruct.Count)
                        {
                            bc = m_model.BcGroupStruct[number - 1];
                        }
                        break;
                    case MainMenuItems.JetPlumeBC:
                        if (number <= m_model.BcGroupJet.Count)
                        {
                            bc = m_model.BcGroupJet[number - 1];
                        }
                        break;
                }

                // bc stays null when the number is past the list's end or the category is not
                // handled, and delete then does nothing.
                delete(bc);

                EE_BoundaryDataEdit.UpdateBC(m_model);
                // The tree is rebuilt before the main menu, and the original tag id is passed
                // along.
                EE_Menu.UpdateTreeMenu(treeMenu, m_model, m_culture_info, id);
                UpdateMenu();
            }
            
        }

        /// <summary>
        /// Removes a group from the list that matches its own Type, not the menu category it was
        /// picked from, so a group filed in the wrong list is looked for in its type's list.
        /// </summary>
        private void delete(BoundaryGroup bc)
        {
            if (bc != null)
            {
                switch (bc.Type)
                {
                    case BoundaryType.Flow:
                        m_model.BcGroupFlow.RemoveAt(m_model.BcGroupFlow.FindIndex(delegate (BoundaryGroup tmp) { return ReferenceEquals(bc, tmp); }));
                        break;
                    case BoundaryType.Struct:
                        m_model.BcGroupStruct.RemoveAt(m_model.BcGroupStruct.FindIndex(delegate (BoundaryGroup tmp) { return ReferenceEquals(bc, tmp); }));
                        // Removing a structure also lowers the model's NHYDST count by one.
                        m_model.NHYDST--;
                        break;
                    // All four edge directions are kept in the same level-boundary list.
                    case BoundaryType.South:
                    case BoundaryType.East:
                    case BoundaryType.West:
                    case BoundaryType.North:
                        m_model.BcGroupLevel.RemoveAt(m_model.BcGroupLevel.FindIndex(delegate (BoundaryGroup tmp) { return ReferenceEquals(bc, tmp); }));
                        break;
                    case BoundaryType.WR:
                        m_model.BcGroupWR.RemoveAt(m_model.BcGroupWR.FindIndex(delegate (BoundaryGroup tmp) { return ReferenceEquals(bc, tmp); }));
                        break;
                    case BoundaryType.JetPlume:
                        m_model.BcGroupJet.RemoveAt(m_model.BcGroupJet.FindIndex(delegate (BoundaryGroup tmp) { return ReferenceEquals(bc, tmp); }));
                        break;
                }
            }
        }
        
        /// <summary>
        /// Pools a flow series' per-layer discharges for each time row and spreads the total again
        /// over the active layers of one chosen cell, weighting each layer by its DZCK value. Only
        /// flow-boundary tags are acted on; any other tag does nothing even after the user
        /// confirms.
        /// </summary>
        public void SetUniformLayerFlow(EVRALIX.EFDC.Model model, MainMenuItems selectedItem)
        {
            // defaultKCbegin stays 0, so every layer is cleared before the redistribution.
            int defaultKCbegin = 0;
            int defaultKC = 0;
            int defaultKCD = 0;
            int qSourceIndex;
            float q = 0f;

            if (MessageBox.Show(Language.Msg.msg_set_spread, Language.Msg.cap_spread, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                int number = ((int)selectedItem) % 10000;

                if (((int)selectedItem - number) == (int)MainMenuItems.FlowBC)
                {
                    if (number <= m_model.BcGroupFlow.Count)
                    {
                        // The series index comes from the group's first cell; IQSERQ is 1-based,
                        // so a value of 1 selects QSER[0].
                        qSourceIndex = ((BcFlowCell)m_model.BcGroupFlow[number - 1].Cells[0]).IQSERQ - 1;

                        // Start at the top layer count so any cell with KL at or below it can take
                        // over.
                        defaultKC = m_model.Grid.KC;
                        // Scans every flow group, not just the selected one, for cells using the
                        // same series, and keeps the one with the smallest KL. Because the test is
                        // >=, a tie goes to the cell found last.
                        foreach (BoundaryGroup bcGroup in m_model.BcGroupFlow)
                        {
                            foreach (BcFlowCell cell in bcGroup.Cells)
                            {
                                if (cell != null && cell.IQSERQ - 1 == qSourceIndex)
                                {
                                    Cell cell2 = m_model.Grid.Cell(cell.IQS, cell.JQS);

                                    if (cell2 != null)
                                    {
                                        if (defaultKC >= cell2.KL)
                                        {
                                            defaultKC = cell2.KL;
                                            defaultKCD = cell2.ID;
                                        }
                                    }
                                }
                            }
                        }
                        // If no usable cell was found (KC out of range or a cell ID below 2), the
                        // code falls back to layer 1 and cell LC.
                        if (defaultKC < 1 || defaultKC > m_model.Grid.KC || defaultKCD < 2)
                        {
                            defaultKC = 1;
                            defaultKCD = m_model.Grid.LC;
                        }

                        if (qSourceIndex >= 0 && qSourceIndex < m_model.QSER.Count)
                        {
                            // Each row of the series is handled on its own, so time rows are never
                            // mixed.
                            for (int i = 0; i < m_model.QSER[qSourceIndex].RowCnt; i++)
                            {
                                q = 0f;
                                // q collects the sum over all KC layers of this row.
                                for (int k = 0; k < m_model.Grid.KC; k++)
                                {
                                    q = q + m_model.QSER[qSourceIndex].Values[i, k];
                                }

                                for (int k = defaultKCbegin; k < m_model.Grid.KC; k++)
                                {
                                    m_model.QSER[qSourceIndex].Values[i, k] = 0f;
                                }

                                // The spread starts at the chosen cell's KL - 1, the zero-based
                                // form of its lowest active layer. For example, with KC = 3, a row
                                // of [2, 4, 6] and KL = 2: q = 12 and layer 0 stays 0. If DZCK
                                // gives 0.5 for layers 1 and 2, each of them gets 6.
                                for (int k = m_model.Grid.Cells[defaultKCD].KL - 1; k < m_model.Grid.KC; k++)
                                {
                                    m_model.QSER[qSourceIndex].Values[i, k] = q * m_model.Grid.DZCK(defaultKCD, k, 1f);
                                }
                            }
                        }

                        // The success message is shown once the flow group exists, whether or not
                        // the series index was in range.
                        MessageBox.Show(Language.Msg.msg_set_spread_success, EE_Config.ApplicationName());
                    }
                }
            }
        }

        /// <summary>
        /// Acts on a tree selection. A category node (number 0) gets context-menu items added, and
        /// a numbered group opens its type's editor dialog.
        /// </summary>
        public void EditBoundary(EVRALIX.EFDC.Model model, MainMenuItems selectedItem)
        {
            bool bcChanged = false;

            int number = ((int)selectedItem) % 10000;
            int index = ((int)selectedItem) - number;

            // Groundwater has no numbered groups, so its category node, with number 0, goes past
            // this guard to the switch below.
            if (number < 1 && index != (int)MainMenuItems.GroundWaterBC)
            {
                AddMenuItem(Language.Menu.mnu_bc_name, selectedItem, new EventHandler(treeview_right_click_bcs_add_bc));

                // Only the root Boundaries node gets the extra series-spread check item.
                if (selectedItem == MainMenuItems.Boundaries)
                {
                    AddMenuItem(Language.Menu.mnu_spreadcheck, selectedItem, new EventHandler(treeview_right_click_add_series));
                }
                return;
            }

            // The first placeholder gets the requested number and the second gets the localized
            // category name.
            string strWarningRow = "Wrong Boundary #{0}\nMaximum Boundary # {1}";              
            
            switch ((MainMenuItems)index)
            {
                case MainMenuItems.LevelBC:
                    if (number <= m_model.BcGroupLevel.Count)
                    {
                        BoundaryGroup bc = m_model.BcGroupLevel[number - 1];
                        // Each editor is given the parent, the model and the group itself, so
                        // edits apply directly to the object held in the list.
                        frmBcOpen frm = new frmBcOpen(m_parent, m_model, bc, bc.Type, true, null, false);
                        EVRALIX.Utilities.SetControlCenter(m_parent, frm);

                        // The dialog is modal; the report and the change flag are updated only
                        // when the dialog returns OK.
                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            ShowReport(model, selectedItem);
                            // bcChanged decides whether the menus must be rebuilt, because only a
                            // change in series totals or names affects them.
                            bcChanged = frm.SeriesTotalOrNameChanged;
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format(strWarningRow, number, Language.Menu.mnu_bc_level));
                    }
                    break;
                case MainMenuItems.FlowBC:
                    if (number <= m_model.BcGroupFlow.Count)
                    {
                        BoundaryGroup bc = m_model.BcGroupFlow[number - 1];
                        frmBcFlow frm = new frmBcFlow(m_parent, m_model, bc, null, false);
                        EVRALIX.Utilities.SetControlCenter(m_parent, frm);

                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            ShowReport(model, selectedItem);
                            bcChanged = frm.SeriesTotalOrNameChanged;
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format(strWarningRow, number, Language.Menu.mnu_bc_flow));
                    }
                    break;
                case MainMenuItems.WithdrawalReturnBC:
                    if (number <= m_model.BcGroupWR.Count)
                    {
                        BoundaryGroup bc = m_model.BcGroupWR[number - 1];
                        frmBcWR frm = new frmBcWR(m_parent, m_model, bc, null, false);
                        EVRALIX.Utilities.SetControlCenter(m_parent, frm);

                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            ShowReport(model, selectedItem);
                            bcChanged = frm.SeriesTotalOrNameChanged;
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format(strWarningRow, number, Language.Menu.mnu_bc_wr));
                    }
                    break;                    
                case MainMenuItems.StructureBC:
                    if (number <= m_model.BcGroupStruct.Count)
                    {
                        BoundaryGroup bc = m_model.BcGroupStruct[number - 1];
                        frmBcStructure frm = new frmBcStructure(m_parent, m_model, bc, null, false);
                        EVRALIX.Utilities.SetControlCenter(m_parent, frm);
                        
                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            ShowReport(model, selectedItem);
                            bcChanged = frm.SeriesTotalOrNameChanged;
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format(strWarningRow, number, Language.Menu.mnu_bc_struct));
                    }
                    break;
                case MainMenuItems.JetPlumeBC:
                    if (number <= m_model.BcGroupJet.Count)
                    {
                        BoundaryGroup bc = m_model.BcGroupJet[number - 1];
                        frmBcJetPlume frm = new frmBcJetPlume(m_parent, m_model, bc, null, false);
                        EVRALIX.Utilities.SetControlCenter(m_parent, frm);
                        
                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            ShowReport(model, selectedItem);
                            bcChanged = frm.SeriesTotalOrNameChanged;
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format(strWarningRow, number, Language.Menu.mnu_bc_jet));
                    }
                    break;
                case MainMenuItems.GroundWaterBC:
                    // This repeats the case label's condition, so inside this case it always
                    // holds.
                    if (index == (int)MainMenuItems.GroundWaterBC)
                    {
                        frmGroundwater frm = new frmGroundwater(m_parent, OnRefreshInput, m_model);
                        EVRALIX.Utilities.SetControlCenter(m_parent, frm);

                        if (frm.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            ShowReport(m_model, selectedItem);
                            // Any OK from the groundwater dialog is treated as a change, because
                            // that dialog exposes no finer flag.
                            bcChanged = true;
                        }
                    }
                    break;
            }

            // Rebuilding the menu is skipped when nothing the menu shows has changed.
            if (bcChanged)
            {
                UpdateMenu();
            }            
        }

        /// <summary>
        /// Records which item the report pane now shows, generates that item's report text and
        /// shows it in the view.
        /// </summary>
        public void ShowReport(EVRALIX.EFDC.Model model, MainMenuItems selectedItem)
        {
            // SelectedReportItem is set before the report is built, so it already holds the new
            // item while ModelReport runs.
            SelectedReportItem = selectedItem;
            string tmp = ModelReport(model, selectedItem);
            NOW_View.DocumentText = tmp;
            NOW_View.Visible = true;
        }
        #endregion
    }
}
