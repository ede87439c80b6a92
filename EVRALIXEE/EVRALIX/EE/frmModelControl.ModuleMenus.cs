/*
 * Builds the right-click menus for the model tree's module and calibration nodes and sends each
 * chosen item to the matching editor, plot or report form. Every menu reuses the single m_menu: it
 * is cleared, filled with items, then shown at the click point over treeMenu. Each item's Tag
 * holds the MainMenuItems value of the node, and each handler casts it back to pick its case. For
 * calibration nodes that value packs a group in everything above the last four decimal digits and
 * a 1-based record number in those digits. After a form closes, the handlers refresh the tree,
 * either fully through UpdateMenu or for one node through EE_Menu.UpdateTreeMenu, and some also
 * call ShowReport.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EFDC;
using System.Linq;

namespace EVRALIX.EE
{
	public partial class frmModelControl : System.Windows.Forms.Form
	{
        /// <summary>
        /// Shows the context menu for a transport or biology module node. View is always added.
        /// Initial Conditions is added for every module except ShellfishFarm and Zooplankton, so
        /// those two nodes get View alone. The tag is stored on each item so the shared click
        /// handlers know which module to open.
        /// </summary>
        public void MenuModules(MainMenuItems tag, Point pos)
		{
			MenuItem item;

            // m_menu is shared by every context menu in this form, so the items from the previous
            // popup must be removed first.
            m_menu.MenuItems.Clear();

			item = new MenuItem("View",new EventHandler(ViewMenuClick));
			item.Tag = tag;
            m_menu.MenuItems.Add(item);

            if (tag != MainMenuItems.ShellfishFarm && tag != MainMenuItems.Zooplankton )
            {
                item = new MenuItem("Initial Conditions", new EventHandler(ICMenuClick));
                item.Tag = tag;
                m_menu.MenuItems.Add(item);
            }

            m_menu.Show(treeMenu, pos);
		}
        /// <summary>
        /// Shows the sediment node's menu with four items, all tagged with the same node value. The
        /// last item is wired to BoundaryConditionEditClick, which for SedimentModule edits the
        /// cohesive concentration series.
        /// </summary>
        public void MenuSedimentModules(MainMenuItems tag, Point pos)
        {
            MenuItem item;

            m_menu.MenuItems.Clear();

            item = new MenuItem("View", new EventHandler(ViewMenuClick));
            item.Tag = tag;
            m_menu.MenuItems.Add(item);

            item = new MenuItem("Initial Conditions", new EventHandler(ICMenuClick));
            item.Tag = tag;
            m_menu.MenuItems.Add(item);

            item = new MenuItem("Usage", new EventHandler(SedBedICMenuClick));
            item.Tag = tag;
            m_menu.MenuItems.Add(item);

            item = new MenuItem("Number of Size Classes", new EventHandler(BoundaryConditionEditClick));
            item.Tag = tag;
            m_menu.MenuItems.Add(item);

            m_menu.Show(treeMenu, pos);
        }

        /// <summary>
        /// Opens the main editor for the module stored in the clicked item's Tag. Most cases share
        /// one pattern: show the form, then rebuild the whole menu if the form reports a changed
        /// data series, otherwise refresh only this node. The sediment case has its own flow, and
        /// ShowReport runs after every case, including tags that match none of them.
        /// </summary>
        private void ViewMenuClick(Object a, EventArgs b)
		{
			MainMenuItems tag = (MainMenuItems)((MenuItem)a).Tag;
			switch(tag)
			{                
                case MainMenuItems.SalinityModule:
                    frmSalinity fs = new frmSalinity(m_parent, OnRefreshInput, m_model);
                    ShowForm(fs, m_model, tag);
                    // A changed data series can add or remove tree nodes, so a full UpdateMenu is
                    // needed. Otherwise refreshing just this module's node is enough.
                    if (fs.IsDataSeriesChanged) UpdateMenu();
                    else EE_Menu.UpdateTreeMenu(treeMenu, m_model, m_culture_info, tag);
                    break;
                case MainMenuItems.TemperatureModule:
                    frmTemperature ft = new frmTemperature(m_parent, OnRefreshInput, m_model,tag);
                    ShowForm(ft, m_model, tag);
                    // Turning on ice also triggers a full rebuild, not only a changed series.
                    if (ft.IsDataSeriesChangedOrIceEnabled) UpdateMenu();
                    else EE_Menu.UpdateTreeMenu(treeMenu, m_model, m_culture_info, tag);
                    break;
				case MainMenuItems.DyeModule:
                    frmDye fd = new frmDye(m_parent, OnRefreshInput, m_model);
					ShowForm(fd, m_model, tag);
                    if (fd.IsDataSeriesChanged) UpdateMenu();
                    else EE_Menu.UpdateTreeMenu(treeMenu, m_model, m_culture_info, tag);
 					break;
				case MainMenuItems.ToxicModule:
                    // Unlike the other module forms, this one takes the current form as its parent
                    // instead of m_parent.
                    frmToxicInput ftm = new frmToxicInput(this, OnRefreshInput, m_model);
					ShowForm(ftm, m_model, tag);
                    if (ftm.IsDataSeriesChanged) UpdateMenu();
                    else EE_Menu.UpdateTreeMenu(treeMenu, m_model, m_culture_info,tag);
					break;
                case MainMenuItems.SedimentModule:
                    // The ZLJ sediment setup uses its own dialog and only runs the shared tree
                    // refresh below. None of the bed or water-column regeneration in the other
                    // branch applies to it.
                    if (m_model.SedimentModule.IsSedZLJ)
                    {
                        int oldWC = m_model.SedORG.ISEDINT;

                        frmSEDZLJInput fzljin = new frmSEDZLJInput(m_parent, m_model);
                        Utilities.SetControlCenter(this, fzljin);

                        if (fzljin.ShowDialog(this) == DialogResult.OK)
                        {
                        }
                        
                    }
                    else
                    {
                        // These three values are saved before the dialog opens, because the OK
                        // path compares them with the edited model to decide whether the bed has
                        // to be rebuilt.
                        int autolog = m_model.ISTRAN[6];
                        int autolog1 = m_model.ISTRAN[7];
                        int oldbed = m_model.SedORG.ISEDINT;
                
                        frmSedORGInput fso = new frmSedORGInput(m_model, OnRefreshInput);
                        EVRALIX.Utilities.SetControlCenter(this, fso);

                        // The reader is built before the dialog, but it is used only if the user
                        // later picks an .sdi file to load.
                        SedimentBedIO sedbio = new SedimentBedIO(m_model);

                        if (fso.ShowDialog(this) == DialogResult.OK)
                        {
                            // The bed counts as changed if ISEDINT moved, or if either ISTRAN flag
                            // changed to a positive value. For example, ISTRAN[6] going from 0 to
                            // 1 sets bedChanged, while going from 1 to 0 does not.
                            bool bedChanged = oldbed != m_model.SedORG.ISEDINT || (autolog != m_model.ISTRAN[6] && m_model.ISTRAN[6] > 0) || (autolog1 != m_model.ISTRAN[7] && m_model.ISTRAN[7] > 0);

                            // With ISEDINT of 2 or more, a changed bed prompts for a bed file
                            // instead of generating one. With ISEDINT below 2, a uniform bed is
                            // regenerated whether or not anything changed. ISEDINT of 2 or more
                            // with no change does nothing here.
                            if (bedChanged && m_model.SedORG.ISEDINT > 1)
                            {
                                if (MessageBox.Show("Do you want to load bed initial condition?", "Input", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    try
                                    {
                                        OpenFileDialog ofd = new OpenFileDialog();
                                        ofd.Title = "Newly created sediment bed input from Initial Condition";
                                        ofd.Filter = "sdi files |*.sdi";
                                        ofd.InitialDirectory = FolderSettings.GetWorkingFolder("");

                                        // Cancelling the file dialog leaves the bed as it was. A
                                        // read error is caught below and reported, and the working
                                        // folder is then left unchanged because the exception
                                        // skips the SetWorkingFolder call.
                                        if (ofd.ShowDialog(this) == DialogResult.OK)
                                        {
                                            sedbio.ReadFromFiles(m_model, ofd.FileName, m_diag);
                                            FolderSettings.SetWorkingFolder(Path.GetDirectoryName(ofd.FileName));
                                        }
                                    }
                                    catch (System.Exception excep)
                                    {
                                        MessageBox.Show(excep.Message, "File Read Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    }
                                }
                            }
                            else if (m_model.SedORG.ISEDINT < 2)
                            {
                                m_model.SedimentBed.GenerateUniformBed(m_model);
                            }

                            // For ISEDINT 0 or 2 the suspended-sediment water column is reset to
                            // uniform values. The Open, Generate, Close order brackets the
                            // generation call.
                            if (m_model.SedORG.ISEDINT == 0 || m_model.SedORG.ISEDINT == 2)
                            {
                                m_model.SedSUS.Open();
                                m_model.SedSUS.Generate_Uniform_WC();
                                m_model.SedSUS.Close();
                            }
                        }
                    }

                    EE_Menu.UpdateTreeMenu(treeMenu, m_model, m_culture_info, tag);
                    break;
                case MainMenuItems.WaterQualityModule:
                    frmWQ fwq = new frmWQ(m_parent, OnRefreshInput, m_model, tag);
                    ShowForm(fwq, m_model, tag);
                    if (fwq.refreshMainMenu) this.UpdateMenu();
                    else EE_Menu.UpdateTreeMenu(treeMenu, m_model, m_culture_info, tag);
                    break;
                case MainMenuItems.ShellfishFarm:
                    frmShellfishFarm ffarm = new frmShellfishFarm(m_parent, OnRefreshInput, m_model, tag);
                    ShowForm(ffarm, m_model, tag);
                    break;
                case MainMenuItems.Zooplankton:
                    // The group editor works directly on the live ZoopModule.Classes list, so
                    // after OK the class count is read back from that list.
                    frmZooplanktonGroup zpss = new frmZooplanktonGroup(m_model, m_model.WQModule, m_model.ZoopModule, m_model.ZoopModule.Classes, m_model.PhytoModule.NALGAE);
                    EVRALIX.Utilities.SetControlCenter(this, zpss);
                    if (zpss.ShowDialog() == DialogResult.OK)
                    {
                        m_model.ZoopModule.NZOOP = m_model.ZoopModule.Classes.Count;
                        m_model.NZOOP = m_model.ZoopModule.Classes.Count;
                        // The water-quality variable count is 19 plus the algae and zooplankton
                        // group counts. With 3 algae and 2 zooplankton groups it becomes 24, and
                        // the arrays are resized to match so they stay in line with the new total.
                        m_model.WQModule.NWQV = 19 + m_model.PhytoModule.NALGAE + m_model.ZoopModule.NZOOP;
                        m_model.WQModule.ResizeNWQVArrays(m_model.WQModule.NWQV, m_model.PhytoModule.NALGAE, m_model.ZoopModule.NZOOP, 0);

                        TrackLogs.InsertCode(1290002, "");
                    }
                    break;
            }
            ShowReport(m_model, tag);
		}

        /// <summary>
        /// Opens the sediment bed initial-condition editor, sized from the model's layer count KB,
        /// the sediment and sand class counts and the largest class count. The Usage item calls
        /// this directly, and ICMenuClick calls it for SedimentBedIC nodes.
        /// </summary>
        private void SedBedICMenuClick(Object a, EventArgs b)
        {
            MainMenuItems tag = (MainMenuItems)((MenuItem)a).Tag;

            frmIC_SedBed fsb = new frmIC_SedBed(m_model, m_model.KB, m_model.NSED, m_model.NSND, m_model.SedimentModule.ClassMax, OnRefreshInput);
            ShowForm(fsb, m_model, tag);
        }

      
        /// <summary>
        /// Opens the initial-condition form for the module in the item's Tag. Tags with no matching
        /// case fall to default and do nothing.
        /// </summary>
        private void ICMenuClick(Object a, EventArgs b)
		{
			MainMenuItems tag = (MainMenuItems)((MenuItem)a).Tag;

			switch(tag)
			{
                default:
                    break;
                case MainMenuItems.SalinityModule:
                    {
                        frmICSalinity fis = new frmICSalinity(m_model, OnRefreshInput);
                        ShowForm(fis, m_model, tag);
                    }
                    break;
				case MainMenuItems.TemperatureModule:
                    {
                                // Temperature reuses its main form, and the
                                // TemperatureInitialConditions tag tells the form to show its
                                // initial-condition view.
                                frmTemperature fit = new frmTemperature(m_parent, OnRefreshInput, m_model, MainMenuItems.TemperatureInitialConditions);
						ShowForm(fit, m_model,MainMenuItems.TemperatureInitialConditions);
                    }
                    break;
				case MainMenuItems.DyeModule:
                    {
                        frmIC_Dye fid = new frmIC_Dye(m_model, OnRefreshInput);
						ShowForm(fid, m_model, tag);
                    }
                    break;
				case MainMenuItems.ToxicModule:
					{
                        frmIC_Toxic fitm = new frmIC_Toxic(m_parent, OnRefreshInput, m_model, tag);
						ShowForm(fitm, m_model, tag);
					}
					break;
				case MainMenuItems.SedimentModule:
					ShowForm(new frmIC_SedWC(m_model, OnRefreshInput), m_model, tag);
					break;
                case MainMenuItems.SedimentBedIC:
                    // The same sender is passed on, so the bed editor reads the SedimentBedIC tag
                    // from it.
                    SedBedICMenuClick(a, b);
                    break;
                case MainMenuItems.WaterQualityModule:
					// Water quality also passes WaterQualityIC in place of the module tag, both to
					// the form and to ShowForm.
					ShowForm(new frmIC_WQ(m_parent, OnRefreshInput, m_model, MainMenuItems.WaterQualityIC), m_model, MainMenuItems.WaterQualityIC);
					break;
			}
		}


        /// <summary>
        /// Edits the boundary data series that belongs to the module in the item's Tag. Salinity
        /// and temperature go through the layer editor. Dye, toxics, cohesive sediment and water
        /// quality go through the class editor. Each model field is passed by ref, so the editor
        /// can put a new list in its place.
        /// </summary>
        private void BoundaryConditionEditClick(Object a, EventArgs b)
        {
            MainMenuItems tag = (MainMenuItems)((MenuItem)a).Tag;
            // Starts as false, so Zooplankton and any unmatched tag never trigger a menu rebuild.
            bool hasChanged = false;
            switch (tag)
            {
                case MainMenuItems.SalinityModule:
                    EE_BoundaryDataEdit.EditBoundaryLayerDataSeries<TransportDataSeries>(m_parent, m_model, ref m_model.SSER, DataSeriesType.Salinity, 0, out hasChanged);
                    break;
                case MainMenuItems.TemperatureModule:
                    EE_BoundaryDataEdit.EditBoundaryLayerDataSeries<TransportDataSeries>(m_parent, m_model, ref m_model.TSER, DataSeriesType.Temp, 0, out hasChanged);
                    break;
                case MainMenuItems.DyeModule:
                    EE_BoundaryDataEdit.EditBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, ref m_model.DSER, DataSeriesType.Dye, 0, out hasChanged);
                    break;
                case MainMenuItems.ToxicModule:
                    EE_BoundaryDataEdit.EditBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, ref m_model.TXSER, DataSeriesType.Toxics, 0, out hasChanged);
                    break;
                case MainMenuItems.SedimentModule:
                    EE_BoundaryDataEdit.EditBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, ref m_model.SDSER, DataSeriesType.Cohesive, 0, out hasChanged);
                    break;
                case MainMenuItems.WaterQualityModule:
                    EE_BoundaryDataEdit.EditBoundaryClassDataSeries<WaterQualityDataSeries>(m_parent, m_model, ref m_model.WQModule.CWQSR, DataSeriesType.WaterQuality, 0, out hasChanged);
                    break;
                case MainMenuItems.Zooplankton:
                    break;
            }

            // Only a reported change rebuilds the whole tree, because adding or removing series
            // can change the boundary nodes under the module.
            if (hasChanged)
            {
                UpdateMenu();
            }
        }

        #region Calibration

        /// <summary>
        /// Shows the menu for a calibration node, or opens the auto-generate form directly for the
        /// Output node. It also sets isCalViewMenu to true before any branch runs.
        /// </summary>
        public void MenuCalibration(MainMenuItems tag, Point pos)
        {
            MenuItem item;

            m_menu.MenuItems.Clear();
            m_model.isCalViewMenu= true;

            // Drops the last four decimal digits to get the group value. For example, 8010003
            // gives 8010000.
            int subtype = (int)tag - (int)tag % 10000;

            // Tag values from 8010000 up to, but not including, TimeSeriesCalibration get only a
            // View item.
            if ((int)tag >= 8010000 && tag < MainMenuItems.TimeSeriesCalibration)
            {
                item = new MenuItem("View", new EventHandler(ViewCalibrationClick));
                item.Tag = tag;
                m_menu.MenuItems.Add(item);
            }
            else if (tag == MainMenuItems.Output)
            {
                // The Output node shows no item list. It opens the auto-generate form right away,
                // with false passed as its second argument.
                var f = new frmAutoGenerate(m_model, false, subtype);
                EVRALIX.Utilities.SetControlCenter(m_parent, f);
                if (f.ShowDialog() == DialogResult.OK)
                {
                }
            }
            else
            {
                // For groups outside this switch, calList_size stays 0 and isPlot stays false, so
                // the menu holds only Generate.
                int calList_size = 0;
                bool isPlot = false;
                switch ((MainMenuItems)subtype)
                {
                    case MainMenuItems.TimeSeriesCalibration:
                        calList_size = m_model.CalTS.Count;
                        isPlot = true;
                        break;
                    case MainMenuItems.HiFreqCalibration:
                        calList_size = m_model.CalHF.Count;
                        isPlot = true;
                        break;
                    case MainMenuItems.TransectCalibration:
                        calList_size = m_model.CalFlux.Count;
                        isPlot = true;
                        break;
                    case MainMenuItems.VProfilePlot:
                        calList_size = m_model.CalVP.Count;
                        isPlot = true;
                        break;
                    case MainMenuItems.CruiseTracks:
                        calList_size = m_model.CalTrack.Count;
                        isPlot = true;
                        break;
                }

                // Plot items appear only when the group already has records. Time series also get
                // a correlation plot, and cruise tracks get a profile plot.
                if (calList_size > 0)
                {
                    item = new MenuItem("Plot", new EventHandler(CalibrationPlotClick));
                    item.Tag = tag;
                    m_menu.MenuItems.Add(item);
                    if ((MainMenuItems)subtype == MainMenuItems.TimeSeriesCalibration)
                    {
                        item = new MenuItem("Correlation Plot", new EventHandler(CorrelationPlotClick));
                        item.Tag = tag;
                        m_menu.MenuItems.Add(item);
                    }
                    else if ((MainMenuItems)subtype == MainMenuItems.CruiseTracks)
                    {
                        item = new MenuItem("Profile Plot", new EventHandler(ProfilePlotClick));
                        item.Tag = tag;
                        m_menu.MenuItems.Add(item);
                    }
                }
                // Add and Edit are offered for each of the five plot groups, even when the group
                // has no records yet.
                if (isPlot && tag != MainMenuItems.Output)
                {
                    item = new MenuItem("Add", new EventHandler(AddRecordClick));
                    item.Tag = tag;
                    m_menu.MenuItems.Add(item);
                    item = new MenuItem("Edit", new EventHandler(EditRecordClick));
                    item.Tag = tag;
                    m_menu.MenuItems.Add(item);
                }
                item = new MenuItem("Generate", new EventHandler(GenerateOutputClick));
                item.Tag = tag;
                m_menu.MenuItems.Add(item);
            }
            m_menu.Show(treeMenu, pos);
        }

        /// <summary>
        /// Opens the auto-generate form in generate mode for the clicked node's group, with the
        /// group's description added to the window title. isCalViewMenu is cleared first, so the
        /// form works outside view mode.
        /// </summary>
        private void GenerateOutputClick(object sender, EventArgs e)
        {
            MainMenuItems tag = (MainMenuItems)((MenuItem)sender).Tag;
            Calibration a = new Calibration();
            int subtype = (int)tag - (int)tag % 10000;
            m_model.isCalViewMenu = false;
            frmAutoGenerate f = new frmAutoGenerate(m_model, true, subtype);
            f.Text = f.Text + "-" + Utilities.GetDescription<MainMenuItems>((MainMenuItems)subtype);
            EVRALIX.Utilities.SetControlCenter(m_parent, f);
            f.ShowDialog();
        }

        private void AddRecordClick(object sender, EventArgs e)
        {
            MainMenuItems tag = (MainMenuItems)((MenuItem)sender).Tag;
            Calibration a = m_model.Calibration;
            int subtype = (int)tag - (int)tag % 10000;
            // The last four digits hold a 1-based record number, and this makes it 0-based. The
            // group node itself ends in 0000 and gives -1, which selects every station marked
            // IsUsed instead of one record.
            int sn = (int)tag % 10000 - 1;
            // isCalViewMenu stays true only while this handler runs and is reset to false after
            // the report dialog closes. If an exception is thrown first, the error handler resets
            // it.
            m_model.isCalViewMenu = sn == -1 ? false : true;
            ComparisonType type = ComparisonType.TS;
            frmReportsOpts f;
            List<Station> list = new List<Station>();
            try
            {
                this.Cursor = Cursors.WaitCursor;
                m_diag.Text = "Calibration output is being processed...";
                switch ((MainMenuItems)subtype)
                {
                    case MainMenuItems.TimeSeriesCalibration:
                        type = ComparisonType.TS;
                        // On a record node, only that station is compared, and it is marked IsUsed
                        // so the statistics and report include it. On the group node, every
                        // station already marked IsUsed is taken.
                        if (m_model.isCalViewMenu)
                        {
                            list.Add(m_model.CalTS[sn]);
                            list[0].IsUsed = true;
                        }
                        else list = (from p in m_model.CalTS where p.IsUsed select p).ToList();
                        // The statistics cover only the TBegin to TEnd window held on the model's
                        // Calibration object.
                        a.CalibrationStatistics_TS(m_model, m_diag, list, ComparisonType.TS, false, sn, a.TBegin, a.TEnd);               
                        TrackLogs.InsertCode(113003, "");
                        break;
                    case MainMenuItems.HiFreqCalibration:
                        type = ComparisonType.HF;
                        if (m_model.isCalViewMenu)
                        {
                            list.Add(m_model.CalHF[sn]);
                            list[0].IsUsed = true;
                        }
                        else list = (from p in m_model.CalHF where p.IsUsed select p).ToList();
                        a.CalibrationStatistics_TS(m_model, m_diag, list, ComparisonType.HF,
                                      false, sn, a.TBegin, a.TEnd); 
                        TrackLogs.InsertCode(114003, "");
                        break;
                    case MainMenuItems.TransectCalibration:
                        type = ComparisonType.FX;
                        if (m_model.isCalViewMenu)
                        {
                            list.Add(m_model.CalFlux[sn]);
                            list[0].IsUsed = true;
                        }
                        else list = (from p in m_model.CalFlux where p.IsUsed select p).ToList();
                        a.CalibrationStatistics_FX(m_model, m_diag, list, ComparisonType.FX, false, sn, a.TBegin, a.TEnd);
                        TrackLogs.InsertCode(116003, "");
                        break;
                    case MainMenuItems.VProfilePlot:
                        type = ComparisonType.VP;
                        if (m_model.isCalViewMenu)
                        {
                            list.Add(m_model.CalVP[sn]);
                            list[0].IsUsed = true;
                        }
                        else list = (from p in m_model.CalVP where p.IsUsed select p).ToList();
                        a.CalibrationStatistics_VP(m_model, m_diag, list, ComparisonType.VP, false, sn); 
                        TrackLogs.InsertCode(115004, "");
                        break;
                    case MainMenuItems.CruiseTracks:
                        type = ComparisonType.CP;
                        // The cruise station file is optional. When it is missing, the statistics
                        // run on a Cruise whose stations were never loaded from a file.
                        Cruise cruise = new Cruise(m_model, 1);
                        if (File.Exists(m_model.CalTrackStationFile))
                            cruise.GetStation(m_model.CalTrackStationFile);
                        if (m_model.isCalViewMenu)
                        {
                            list.Add(m_model.CalTrack[sn]);
                            list[0].IsUsed = true;
                        }
                        else list = (from p in m_model.CalTrack where p.IsUsed select p).ToList();
                        a.CalibrationCruiseStatistics(m_model, diag, list, cruise, ComparisonType.CP, false);
                        TrackLogs.InsertCode(117003, "");
                        break;
                    // For StructureOutput, list stays empty and type keeps its TS default, yet the
                    // report form below still opens.
                    case MainMenuItems.StructureOutput:
                        System.Windows.Forms.MessageBox.Show("Functionality not yet implemented");
                        break;
                }

                // The report is built from the same station list and comparison type that the
                // statistics above used.
                f = new frmReportsOpts(m_model, list, type, null);
                // The wait cursor is reset before the modal report opens, so it does not stay on
                // while the user reads the report.
                this.Cursor = Cursors.Default;
                Utilities.SetControlCenter(this, f);
                f.ShowDialog(this);

                m_model.isCalViewMenu = false;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                this.Cursor = Cursors.Default;
                m_model.isCalViewMenu = false;
                MessageBox.Show(ex.Message, "Calibration Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Opens the record editor for the clicked node's group. The group is found by dropping the
        /// last four digits of the tag, as in the other calibration handlers. After any case,
        /// including StructureOutput, the node is refreshed and its report shown, so edits show up
        /// in the tree right away.
        /// </summary>
        private void EditRecordClick(object sender, EventArgs e)
        {
            MainMenuItems tag = (MainMenuItems)((MenuItem)sender).Tag;
            switch ((MainMenuItems)((int)tag - (int)tag % 10000))
            {
                case MainMenuItems.TimeSeriesCalibration:
                    frmCalibTS f = new frmCalibTS(m_parent, m_model);
                    EVRALIX.Utilities.SetControlCenter(m_parent, f);
                    f.ShowDialog(this);
                    TrackLogs.InsertCode(113004, "");
                    break;
                case MainMenuItems.HiFreqCalibration:
                    frmCalibHF fhf = new frmCalibHF(m_parent, m_model);
                    EVRALIX.Utilities.SetControlCenter(m_parent, fhf);
                    fhf.ShowDialog(this);
                    TrackLogs.InsertCode(114004, "");
                    break;
                case MainMenuItems.TransectCalibration:
                    frmCalibFX fx = new frmCalibFX(m_parent, m_model);
                    fx.Enabled = true;
                    EVRALIX.Utilities.SetControlCenter(m_parent, fx);
                    fx.ShowDialog(this);
                    TrackLogs.InsertCode(116004, "");
                    break;
                case MainMenuItems.VProfilePlot:
                    frmCalibVP fvp = new frmCalibVP(m_parent, m_model);
                    fvp.Enabled = true;
                    EVRALIX.Utilities.SetControlCenter(m_parent, fvp);
                    fvp.ShowDialog(this);
                    TrackLogs.InsertCode(115004, "");
                    break;
                case MainMenuItems.CruiseTracks:
                    frmCalibTrack ft = new frmCalibTrack(m_parent, m_model);
                    ft.Enabled = true;
                    EVRALIX.Utilities.SetControlCenter(m_parent, ft);
                    ft.ShowDialog(this);
                    TrackLogs.InsertCode(117004, "");
                    break;
                case MainMenuItems.StructureOutput:
                    break;
            }
            EE_Menu.UpdateTreeMenu(treeMenu, m_model, m_culture_info, tag);
            ShowReport(m_model, tag);
        }
        /// <summary>
        /// Creates a new calibration form of the kind that matches the comparison type and calls
        /// its plot method without showing the form. The original menu-item sender is passed
        /// through to that method. isCalViewMenu is set to true first and is not reset here.
        /// </summary>
        private void PlotContextClick(EVRALIX.EFDC.ComparisonType type, Object a, EventArgs b)
        {
            Calibration cal = new Calibration();
            m_model.isCalViewMenu = true;
            switch (type)
            {
                case ComparisonType.TS:
                    frmCalibTS f_ts = new frmCalibTS(m_parent, m_model);
                    f_ts.Enabled = true;
                    f_ts.Plot_TS(a, null, m_diag);
                    break;
                // CorrelationPlotClick calls Plot_Correlation directly rather than through this
                // method, and CalibrationPlotClick never passes CR.
                case ComparisonType.CR:
                    frmCalibTS f_ts1 = new frmCalibTS(m_parent, m_model);
                    f_ts1.Enabled = true;
                    f_ts1.Plot_Correlation(a, null, m_diag);
                    break;
                case ComparisonType.VP:
                    frmCalibVP f_vp = new frmCalibVP(m_parent, m_model);
                    f_vp.Enabled = true;
                    f_vp.Plots_Click(a, null, m_diag);
                    break;
                case ComparisonType.HF:
                    frmCalibHF f_hf = new frmCalibHF(m_parent, m_model);
                    f_hf.Enabled = true;
                    f_hf.TSPlots(a, null, m_diag);
                    break;
                case ComparisonType.FX:
                    frmCalibFX f_fx = new frmCalibFX(m_parent, m_model);
                    f_fx.Enabled = true;
                    f_fx.Plots_Click(a, null, m_diag);
                    break;
                case ComparisonType.CP:
                    frmCalibTrack f_track = new frmCalibTrack(m_parent, m_model);
                    f_track.Enabled = true;
                    f_track.Plots_Click(a, null);
                    break;
            }
        }

        /// <summary>
        /// Plots the time-series correlation from a new frmCalibTS. The menu item is passed as the
        /// sender.
        /// </summary>
        private void CorrelationPlotClick(object sender, EventArgs e)
        {
            frmCalibTS f_ts = new frmCalibTS(m_parent, m_model);
            f_ts.Enabled = true;
             f_ts.Plot_Correlation(sender, null, m_diag);
            TrackLogs.InsertCode(113002, "");
        }
        /// <summary>
        /// Plots the cruise-track profile from a new frmCalibTrack. The menu item is passed as the
        /// sender.
        /// </summary>
        private void ProfilePlotClick(object sender, EventArgs e)
        {
            frmCalibTrack f_track = new frmCalibTrack(m_parent, m_model);
            f_track.Enabled = true;
            f_track.ProfilePlot_Click(sender, null);
        }
        /// <summary>
        /// Maps the clicked node's group to a comparison type and sends it to PlotContextClick.
        /// StructureOutput only shows a message, and other groups do nothing.
        /// </summary>
        private void CalibrationPlotClick(object sender, EventArgs e)
        {
            MainMenuItems tag = (MainMenuItems)((MenuItem)sender).Tag;
            int subtype = (int)tag-(int)tag%10000;

            switch ((MainMenuItems)subtype)
            {
                    
                    case MainMenuItems.TimeSeriesCalibration:
                        PlotContextClick(ComparisonType.TS,sender, e);
                        TrackLogs.InsertCode(113001, "");
                        break;
                    case MainMenuItems.HiFreqCalibration:
                    PlotContextClick(ComparisonType.HF, sender, e);
                    TrackLogs.InsertCode(114002, "");
                        break;
                    case MainMenuItems.TransectCalibration:
                    PlotContextClick(ComparisonType.FX, sender, e);
                    TrackLogs.InsertCode(116001, "");
                        break;
                    case MainMenuItems.VProfilePlot:
                    PlotContextClick(ComparisonType.VP, sender, e);
                    TrackLogs.InsertCode(115001, "");
                        break;
                    case MainMenuItems.CruiseTracks:
                    PlotContextClick(ComparisonType.CP, sender, e);
                    TrackLogs.InsertCode(117001, "");
                        break;
                    case MainMenuItems.StructureOutput:
                    System.Windows.Forms.MessageBox.Show("Functionality not yet implemented");
                    break;
            }
        }
        /// <summary>
        /// Passes the clicked tag straight to ShowStructureOutput. MenuCalibration attaches this
        /// handler only to the View item of tags below TimeSeriesCalibration.
        /// </summary>
        private void ViewCalibrationClick(object sender, EventArgs e)
        {
            MainMenuItems tag = (MainMenuItems)((MenuItem)sender).Tag;
            ShowStructureOutput(m_model, tag);
        }
        #endregion
    }
}
