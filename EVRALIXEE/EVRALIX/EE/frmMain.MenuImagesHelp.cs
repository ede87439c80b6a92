/*
 * Sets up icons and enabled states for the main form's menus and toolbars, and wires
 * licence-dependent behaviour, help windows and two plot windows. HideShowButtons gives image
 * indices to controls, and CheckDemoMenu enables or disables a fixed set of items from the licence
 * and demo level. Under a demo, trial or multi-trial licence, WaterMark returns a bitmap that
 * DrawWaterMark centres on a chart; both plot handlers subscribe DrawWaterMark to their chart's
 * PrePaint. For dongle licences, CheckDongleWorker starts a background worker, Worker1_DoWork
 * registers system event watchers, and a reconnect event clears the dongle flag, warns the user
 * and schedules process exit.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;
using OpenTK;
using OpenTK.Graphics;
using Sentry;
using System.Drawing;
using System.Runtime.Versioning;
using System.Linq.Expressions;
using System.Management;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EE
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region " Menu Show/Hide"

        /// <summary>
        /// Hides two toolbar buttons and passes an image index and a control to SetImage for each
        /// control. Calls run top to bottom, so for a control listed twice, such as
        /// SaveToolStripButton (14, then 159) or mnu_Open (3, then 127), the later call runs last.
        /// Hiding a control here does not change its Enabled state, which CheckDemoMenu sets on its
        /// own.
        /// </summary>
        private void HideShowButtons()
        {
            // These two controls get their images below but stay hidden whatever later SetImage
            // calls do to them.
            initScenario.Visible = false;
            alwaysNewModelToolStripButton.Visible = false;

            SetImage(8, tsGridButton);
            SetImage(11, tsbInfo);
    
            SetImage(79, InitializeToolStripButton4);
            SetImage(80, mnuRunEFDCReplay);
            SetImage(79, mnuRunEFDC);
    
            SetImage(2, mnu_New);
            SetImage(3, mnu_Open);
            SetImage(4, initScenario);
            SetImage(5, alwaysNewModelToolStripButton);
            SetImage(55, tb_ImportData);
            SetImage(7, NAdd);
            SetImage(8, LoadToolStripButton);
            SetImage(201, toolStripButton18);
    
            SetImage(11, toolStripLabel1);
            SetImage(203, toolStripButton1);
    
            SetImage(13, WindowToolStripButton);
            SetImage(14, SaveToolStripButton);
            SetImage(207, toolStripButton17);
    
            SetImage(86, mnu_scrollregion);
            SetImage(73, Mnu_HydFile);
            SetImage(120, AutomaticCalibrationToolStripButton);
            SetImage(189, mnuAnimate);
            SetImage(189, mssAnimateKML);
            SetImage(96, District3DToolStripButton);
            SetImage(97, DistrictToolStripButton);
            SetImage(2, mnu_NewModel);
            SetImage(134, tpgDiagStatisTicsLog);
            SetImage(3, mnu_cut);
            SetImage(127, UTMZone);
            SetImage(97, District3DToolStripButton1);
            SetImage(96, District3DToolStripButton2);
            SetImage(175, mnu_DesTMarks);
            SetImage(177, CSSToolStripButton);
            SetImage(7, msVerticalProfile);
            SetImage(159, SaveToolStripButton);
            SetImage(159, mnuSalinityToolStripButton);
            SetImage(255, mnu_frmSortParameters);
            SetImage(127, mnu_Open);
            SetImage(59, mnuSequenceTable);
            SetImage(130, mnuFluxExplorer);
            SetImage(161, mnu_Tseries);
            SetImage(58, mnuWC);
            SetImage(145, mnuCell3D);
            SetImage(205, SPAToolStrip);
            SetImage(146, mnu_cseg);
            SetImage(164, mnu_laynod);
            SetImage(164, mnu_qser);
            SetImage(165, mnu_prescrvel);
            SetImage(228, mnuQSSToolStripButton);
            SetImage(139, mnu_statis);
            SetImage(138, mnu_dirdss);
            SetImage(163, chkModelSurfacesToolStrip);
            SetImage(13, savePlotAnimationToolStripButton);
            SetImage(181, toolStripButton11);
            SetImage(184, toolStripButton12);
            SetImage(229, mnuSmooth);
            SetImage(183, toolStripButton13);
            SetImage(230, mnuConstituents);
            SetImage(81, saveAs3DToolStripMenuItem);
            SetImage(168, mnuVectorScale);
            SetImage(169, mnuWCScale);
            SetImage(170, mnuAddDye);
            SetImage(171, mnuWCThreshold);
            SetImage(172, toolStripButton20);
            SetImage(173, mnu3DVectorScale);
            SetImage(174, mnuScaling);
            SetImage(146, mnuCell3DSlice);
            SetImage(203, Mnu_qser1);
            SetImage(178, mnu_sediment);
            SetImage(140, mnu_prescrvel2);
            SetImage(196, mnu_Show_Hide_Model);
            SetImage(126, mnuFLowSplitToolStripButton);
            SetImage(149, mnuContourPlot);
            SetImage(150, mnuConstTs);
            SetImage(151, mnuHEATExchange);
            SetImage(152, mnuKineticsResults);
            SetImage(153, mnuKinetics);
            SetImage(182, toolStripButton28);
            SetImage(78, Mnu_GeneralData);
            SetImage(210, mnuCut);
            SetImage(209, wbPlots);
            SetImage(176, mnu_heatstr);
            SetImage(179, msDischargeSplit);
            SetImage(180, mnu_hydr);
            SetImage(156, mnuGroundWater);
            SetImage(155, mnuOpenBoundary);
            SetImage(134, mnu_TseriesLog);
            SetImage(25, mnu_Tseries1);
            SetImage(25, msOpenBoundaries);
            SetImage(15, mnu_Marks);
            SetImage(15, mnuAddRemoveLayers);
            SetImage(34, VectorScaleTool);
            SetImage(34, tsbVectorScaleTool);
            SetImage(93, WCConcentrationScaling);
            SetImage(93, tsbWCConcentrationScaling);
            SetImage(77, mnuWCConcentration);
            SetImage(77, tsbWCConcentration);
            SetImage(120, mnuAutomaticCalibration);
            SetImage(73, mnuHydFile);
            SetImage(35, mnu_EFDCSetup);
    
            SetImage(79, mnuRunModel);
            SetImage(80, mnuPlotOutput);
            SetImage(80, tsbPlotOutput);
            SetImage(81, mnuSave3D);
            SetImage(82, tsbSave3D);
            SetImage(82, tsbSave3DAs);
            SetImage(157, mnuAddLayers);
            SetImage(158, mnuRemoveLayers);
            SetImage(43, mnuWCScaleMenu);
            SetImage(43, tsbWCScale);
            SetImage(42, mnuVectorScaleMenu);
            SetImage(42, tsbVectorScale);
            SetImage(41, mnuVelocity);
            SetImage(41, tsbVelocity);
            SetImage(38, mnu_tsr_flows);
            SetImage(38, tsb_tsr_flows);
            SetImage(39, mnu_tsr_waterflux);
            SetImage(39, tsb_tsr_waterflux);
            SetImage(128, themeStrip);
            SetImage(128, tsbThemeStrip);
            SetImage(129, themesToolStripMenuItem);
            SetImage(129, tsbThemes);
            SetImage(46, mnu_ModelDirectory);
            SetImage(46, tsbModelDirectory);
            SetImage(40, mnuViewItem40);
            SetImage(40, tsbViewItem40);
            SetImage(36, mnuViewItem36);
            SetImage(36, tsbViewItem36);
            SetImage(115, mnuViewItem115);
            SetImage(115, tsbViewItem115);
            SetImage(116, mnuViewItem116);
            SetImage(116, tsbViewItem116);
            SetImage(117, mnuViewItem117);
            SetImage(117, tsbViewItem117);
            SetImage(118, mnuViewItem118);
            SetImage(118, tsbViewItem118);
            SetImage(92, mnuViewItem92);
            SetImage(92, tsbViewItem92);
            SetImage(45, mnuViewItem45);
            SetImage(45, tsbViewItem45);
            SetImage(47, mnu_Explorer);
            SetImage(47, tsbExplorer);
            SetImage(91, WhirlycolorBoxToolStrip);
            SetImage(91, tsbColorBox);
            SetImage(87, VectorScaleToolstrip);
            SetImage(87, tsbVectorScaleStrip);
            SetImage(56, ArrowSizemenu);
            SetImage(56, tsbArrowSize);
            SetImage(119, VectorScaleTool1);
            SetImage(119, tsbVectorScaleTool1);
            SetImage(48, SaveEEXMLToolStripButton);
            SetImage(48, tsbSaveEEXML);
            SetImage(49, SaveEELT3ToolStripButton);
            SetImage(49, tsbSaveEELT3);
            SetImage(35, mnuInitScenario);
            SetImage(35, tsbInitScenario);
            SetImage(86, VectorScaleTool2);
            SetImage(86, tsbVectorScaleTool2);
            SetImage(122, mnu3DVectorScaleMenu);
            SetImage(122, tsb3DVectorScale);
            SetImage(121, mnuWCThresholdMenu);
            SetImage(121, tsbWCThreshold);
            SetImage(123, toolStripButton21);
            SetImage(123, toolStripButton22);
            SetImage(124, toolStripButton27);
            SetImage(124, toolStripButton26);
            SetImage(57, mnu_print);
            SetImage(57, tsbPrint);
            SetImage(125, tlpStats);
            SetImage(125, tsbStats);
            SetImage(82, mnuNewView);
            SetImage(82, tsbNewView);
            SetImage(144, WCConcentrationScalingLegend);
            SetImage(144, tsbWCConcentrationLegend);
    
            SetImage(97, mnuLegend);
            SetImage(96, toolStripButton7);
            SetImage(58, toolStripButton9);
            SetImage(84, toolStripButton14);
            SetImage(59, toolStripButton15);
            SetImage(60, toolStripButton16);
            SetImage(61, toolStripButton19);
            SetImage(62, toolStripButton23);
            SetImage(63, toolStripButton29);
            SetImage(64, toolStripButton30);
            SetImage(65, toolStripButton32);
            SetImage(66, toolStripButton33);
            SetImage(67, toolStripButton34);
            SetImage(15, toolStripButton37);
            SetImage(68, toolStripButton38);
            SetImage(69, toolStripButton39);
            SetImage(93, toolStripButton41);
            SetImage(77, toolStripButton42);
            SetImage(157, toolStripButton43);
            SetImage(200, toolStripButton44);
            SetImage(145, toolStripButton24);
            SetImage(207, toolStripButton45);
            SetImage(82, toolStripButton48);
            SetImage(201, toolStripButton49);
            SetImage(97, toolStripButton50);
            SetImage(96, toolStripButton51);
            SetImage(58, toolStripButton52);
            SetImage(84, toolStripButton53);
            SetImage(59, toolStripButton54);
            SetImage(60, toolStripButton55);
            SetImage(61, toolStripButton56);
            SetImage(62, toolStripButton57);
            SetImage(63, toolStripButton58);
            SetImage(64, toolStripButton59);
            SetImage(65, toolStripButton60);
            SetImage(66, toolStripButton61);
            SetImage(67, toolStripButton62);
            SetImage(15, toolStripButton63);
            SetImage(68, toolStripButton64);
            SetImage(69, toolStripButton65);
            SetImage(93, toolStripButton66);
            SetImage(77, toolStripButton67);
            SetImage(157, toolStripButton68);
            SetImage(200, toolStripButton69);
            SetImage(145, toolStripButton70);
            SetImage(207, toolStripButton71);
            SetImage(82, toolStripButton72);
            SetImage(80, toolStripButton73);

            SetImage(97, toolStripButton74);
            SetImage(96, toolStripButton75);
            SetImage(58, toolStripButton76);
            SetImage(84, toolStripButton77);
            SetImage(59, toolStripButton78);
            SetImage(60, toolStripButton79);
            SetImage(61, toolStripButton80);
            SetImage(62, toolStripButton81);
            SetImage(63, toolStripButton82);
            SetImage(64, toolStripButton83);
            SetImage(65, toolStripButton84);
            SetImage(66, toolStripButton85);
            SetImage(67, toolStripButton86);
            SetImage(15, toolStripButton87);
            SetImage(68, toolStripButton88);
            SetImage(69, toolStripButton89);
            SetImage(93, toolStripButton90);
            SetImage(77, toolStripButton91);
            SetImage(157, toolStripButton92);
            SetImage(200, toolStripButton93);
            SetImage(145, toolStripButton94);
            SetImage(207, toolStripButton95);
            SetImage(82, toolStripButton96);

            SetImage(97, toolStripButton97);
            SetImage(96, toolStripButton98);
            SetImage(187, toolStripButton99);
            SetImage(84, toolStripButton100);
            SetImage(59, toolStripButton101);
            SetImage(60, toolStripButton102);
            SetImage(61, toolStripButton103);
            SetImage(62, toolStripButton104);
            SetImage(63, toolStripButton105);
            SetImage(64, toolStripButton106);
            SetImage(65, toolStripButton107);
            SetImage(66, toolStripButton108);
            SetImage(67, toolStripButton109);
            SetImage(15, toolStripButton110);
            SetImage(68, toolStripButton111);
            SetImage(69, toolStripButton112);
            SetImage(93, toolStripButton113);
            SetImage(77, toolStripButton114);
            SetImage(141, toolStripButton115);
            SetImage(142, toolStripButton40);
            SetImage(83, toolStripButton31);
            SetImage(205, toolStripButton116);

            SetImage(97, toolStripButton117);
            SetImage(96, toolStripButton118);
            SetImage(58, toolStripButton119);
            SetImage(84, toolStripButton120);
            SetImage(59, toolStripButton121);
            SetImage(60, toolStripButton122);
            SetImage(61, toolStripButton123);
            SetImage(62, toolStripButton124);
            SetImage(63, toolStripButton125);
            SetImage(64, toolStripButton126);
            SetImage(65, toolStripButton127);
            SetImage(66, toolStripButton128);
            SetImage(67, toolStripButton129);
            SetImage(15, toolStripButton130);
            SetImage(68, toolStripButton131);
            SetImage(69, toolStripButton132);
            SetImage(93, toolStripButton133);
            SetImage(77, toolStripButton134);
            SetImage(157, toolStripButton135);
            SetImage(200, toolStripButton136);
            SetImage(145, toolStripButton137);
            SetImage(207, toolStripButton138);
            SetImage(206, WinFont);

            SetImage(97, toolStripButton139);
            SetImage(96, toolStripButton140);
            SetImage(187, toolStripButton141);
            SetImage(58, toolStripButton142);
            SetImage(84, toolStripButton143);
            SetImage(59, toolStripButton144);
            SetImage(60, toolStripButton145);
            SetImage(61, toolStripButton146);
            SetImage(62, toolStripButton147);
            SetImage(63, toolStripButton148);
            SetImage(64, toolStripButton149);
            SetImage(65, toolStripButton150);
            SetImage(15, toolStripButton151);
            SetImage(66, toolStripButton152);
            SetImage(67, toolStripButton153);
            SetImage(68, toolStripButton154);
            SetImage(69, toolStripButton155);
            SetImage(93, toolStripButton156);
            SetImage(77, toolStripButton157);
            SetImage(73, toolStripButton158);
            SetImage(145, toolStripButton159);
            SetImage(147, toolStripButton160);
            SetImage(148, toolStripButton161);
            SetImage(141, toolStripButton162);
            SetImage(142, toolStripButton163);
            SetImage(78, mnu_tsr_Temporal);

            SetImage(97, toolStripButton164);
            SetImage(96, toolStripButton165);
            SetImage(58, toolStripButton166);
            SetImage(84, toolStripButton167);
            SetImage(59, toolStripButton168);
            SetImage(60, toolStripButton169);
            SetImage(63, toolStripButton170);
            SetImage(64, toolStripButton171);
            SetImage(65, toolStripButton172);
            SetImage(15, toolStripButton173);
            SetImage(66, toolStripButton174);
            SetImage(67, toolStripButton175);
            SetImage(68, toolStripButton176);
            SetImage(69, toolStripButton177);
            SetImage(93, toolStripButton178);
            SetImage(77, toolStripButton179);
            SetImage(145, toolStripButton180);
            SetImage(78, toolStripButton181);
            SetImage(207, toolStripButton182);
            SetImage(204, toolStripButton183);

            // These two items are hidden only after their images have been set, so their image
            // indices are still assigned even though they are not shown.
            mnuContourPlot.Visible = false;
            mnuKinetics.Visible = false;
        }
        #endregion

        #region " Watermark"
        /// <summary>
        /// Returns a bitmap only when the licence is activated and at least one demo, trial or
        /// multi-trial feature flag is set; in every other case it returns null, which
        /// DrawWaterMark treats as "draw nothing". Each call goes through LoadImage again; no
        /// bitmap is kept between calls.
        /// </summary>
        public Bitmap WaterMark()
        {
            if (PelriRio.LicInfo.IsActivated)
            {
                if (m_lic.IsFeatDemo() || m_lic.IsFeatTrial() || m_lic.IsFeatMultiTrial())
                {
                    return LoadImage("EFDC_Watermark.gif");
                }
            }
            return null;
        }

        /// <summary>
        /// Paint handler that callers attach to a chart's PrePaint event, as mnu_Tseries_Click and
        /// mnu_StatsThetaLog_Click do.
        /// </summary>
        public void DrawWaterMark(object sender, PaintEventArgs e)
        {
            Bitmap watermark = WaterMark();
            // The watermark is drawn only on BeltaVia senders. Any other control wired to
            // this handler paints nothing, even under a demo or trial licence.
            if ((watermark != null) && (sender is BeltaVia))
            {
                // Only the clip rectangle's size is used, not its X and Y, so the image is centred
                // as if the clip area started at the control's origin.
                Rectangle rect = e.ClipRectangle;
                // Example: a clip 800 wide and a watermark 200 wide give x = (800 - 200) / 2 =
                // 300. If the watermark is wider than the clip, say 200 against 100, x is -50 and
                // the image hangs over both edges equally. Integer division drops any odd pixel.
                int x = (rect.Width - watermark.Width) / 2;
                int y = (rect.Height - watermark.Height) / 2;
                e.Graphics.DrawImage(watermark, x, y);
            }
        }
        #endregion

        #region " Dongle Checks & Events"
        // check dongle status
        public void CheckDongleWorker()
        {
            // Starts the dongle watcher only for an activated licence that uses a dongle; once
            // device_reconnect clears IsDongle, later calls do nothing.
            if ((PelriRio.LicInfo.IsActivated)
                    && PelriRio.LicInfo.IsDongle)
            {
                // RunWorkerAsync throws InvalidOperationException if the worker is already
                // running, so a call made while it is busy is skipped.
                if ((!(dongleWorker.IsBusy)))
                {
                    dongleWorker.RunWorkerAsync();
                }
            }
        }

        private void Worker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The same licence test runs again here on the worker thread, so a state change
            // between CheckDongleWorker and this point results in no watchers being registered.
            if ((PelriRio.LicInfo.IsActivated) && PelriRio.LicInfo.IsDongle)
            {
                // The WQL query text is stored encoded and decoded at run time. Start returns at
                // once; events arrive later on threads owned by the management library, so this
                // method finishes soon after the watchers are started.
                ManagementEventWatcher w1 = new ManagementEventWatcher(new WqlEventQuery(StringDecoder.Decode("IjNSdXR2XnNxcU1jNHFSd0s0QjM4QjgvMC8zOjU7cQ==")));
                w1.EventArrived += new EventArrivedEventHandler(device_removal);
                w1.Start();
                ManagementEventWatcher w2 = new ManagementEventWatcher(new WqlEventQuery(StringDecoder.Decode("IjNTdHg0BFR3Q1MHaHJzMzIrK29WWHU+")));
                w2.EventArrived += new EventArrivedEventHandler(device_reconnect);
                w2.Start();
            }
        }

        private void device_removal(object sender, EventArrivedEventArgs e)
        {
        }

        /// <summary>
        /// Handles a device event that counts as a reconnect and ends the session for dongle
        /// licences.
        /// </summary>
        private void device_reconnect(object sender, EventArrivedEventArgs e)
        {
            if (PelriRio.LicInfo.IsActivated)
            {
                if ((PelriRio.LicInfo.IsDongle))
                {
                    // The flag is cleared before the blocking message box, so a second event that
                    // arrives while the box is open finds IsDongle false and does nothing. It also
                    // makes later CheckDongleWorker calls return without starting the worker.
                    PelriRio.LicInfo.IsDongle = false;
                    MessageBox.Show("Program detected a dongle reconnect, this is not permitted.", "Dongle Removal not permitted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    sendErrorMessage();
                }
            }
        }

        /// <summary>
        /// Schedules program exit instead of exiting at once: the timer fires after 300000 ms,
        /// which is five minutes.
        /// </summary>
        private void sendErrorMessage()
        {
            System.Timers.Timer sendErrorTimer = new System.Timers.Timer();
            sendErrorTimer.Interval = 300000;
            sendErrorTimer.Elapsed += sendErrorTimer_Elapsed;
            sendErrorTimer.Start();
          
        }
        /// <summary>
        /// Runs on a thread-pool thread when the timer elapses. Environment.Exit ends the process
        /// with exit code 0 without raising the forms' closing events.
        /// </summary>
        static void sendErrorTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            System.Environment.Exit(0);
        }
        #endregion

        #region " Help "
        /// <summary>
        /// Opens a help page in a new report window each time it is called; an empty or null href
        /// opens the "Help" document path, and any other value is resolved by HelpLink together
        /// with useUserGuide.
        /// </summary>
        private void LoaDocument_Help(string href, bool useUserGuide = false)
        {
            string fullFileName;
            if ((string.IsNullOrEmpty(href)))
            {
                string docSubPath = frmReport.DocPath("Help");
                fullFileName = docSubPath; 
            }
            else
            {
                fullFileName = EVRALIX.CommonLib.HelpLink(href, useUserGuide);
            }

            frmReport frmViewer = new frmReport(this, "Help");
            // Setting MdiParent requires this form to be an MDI container; otherwise WinForms
            // throws ArgumentException.
            frmViewer.MdiParent = this;
            frmViewer.LoadFile(fullFileName);
            frmViewer.Show();
        }

        private void PrintSetupToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Opens the knowledge-base entry for the key and then records usage code 43001 in the
            // track log.
            EVRALIX.CommonLib.OpenKBURL("Report_Printout");
            EVRALIX.TrackLogs.InsertCode(43001);
        }

        private void mnu_showhelp_Click(object sender, System.EventArgs e)
        {
            // Passing an empty string takes the branch that opens the root help document instead
            // of a specific page.
            LoaDocument_Help("");
        }
        #endregion

        #region " ToolStripButtonClick"
        /// <summary>
        /// Without a demo feature every listed item is enabled. Under a demo, items are enabled
        /// only at DemoLevel 1 or 2, so a level of 0 or 3 disables all nine.
        /// </summary>
        private void CheckDemoMenu()
        {
            bool show = true;
            if (m_lic.IsFeatDemo())
            {
                show = (Act_Program.DemoLevel == 1 || Act_Program.DemoLevel == 2);
            }
            else
            {
                // Outside a demo, DemoLevel is overwritten with -1, so any later code that reads
                // it sees -1 for a non-demo licence.
                Act_Program.DemoLevel = -1;
            }

            // Only Enabled is set here; initScenario and alwaysNewModelToolStripButton stay hidden
            // after HideShowButtons, whatever this value is.
            mnu_Open.Enabled = show;
            initScenario.Enabled = show;
            alwaysNewModelToolStripButton.Enabled = show;
            tb_ImportData.Enabled = show;
            mnu_cut.Enabled = show;
            UTMZone.Enabled = show;
            mnu_Show_Hide_Model.Enabled = show;
            mnu_scrollregion.Enabled = show;
            mnu_EFDCSetup.Enabled = show;
        }
        #endregion

        #region " Monitor Points"

        private void TSButton11_Click(object sender, System.EventArgs e)
        {
            // Opens the general guide at the monitor-points anchor in a new help window.
            LoaDocument_Help("EE_General_Guide.html#MonPoints", false);
        }

        #endregion

        #region "  Help "
        /// <summary>
        /// e.Cancel is left unchanged, so the framework's default handling of the title-bar help
        /// button still runs after ShowHelp.
        /// </summary>
        private void frmMain_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// hlpevent.Handled is left unchanged; only ShowHelp is called for this form.
        /// </summary>
        private void frmMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }
        #endregion

        #region "  Time Series"
        /// <summary>
        /// Records usage code 39002, then opens a modeless chart window for the form's ActiveModel
        /// that shares this form's manager and diag objects.
        /// </summary>
        private void mnu_Tseries_Click(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(39002);
            
            frmPlotEEChart frm = new frmPlotEEChart(this, ActiveModel);
            frm.Manager = m_manager;
            frm.Diag = diag;
            // DrawWaterMark draws only when the chart raises PrePaint with a BeltaVia sender and
            // the licence calls for a watermark.
            frm.EFDC_Chart.PrePaint += DrawWaterMark;

            // The chart window's Julian-date toggle is routed back to this form through
            // OnToggleJulianDates.
            frm.OnToggleJulianDates += OnToggleJulianDates;
            frm.Show();
        }
        /// <summary>
        /// Ignores sender and arguments and forwards to ToggleJulianDates, so every subscribed plot
        /// window triggers the same toggle.
        /// </summary>
        public void OnToggleJulianDates(object sender, EventArgs e) => ToggleJulianDates();
        #endregion

        private void mnuCreateTracerAnimation_Click(object sender, EventArgs e)
        {
            // Offload the blocking method call to the thread pool
            Task.Run(new System.Action(CreateTracerAnimation));
        }

        #region "  Model Setttings"

        /// <summary>
        /// Records usage code 39006, then plots the ThetaLog parameter as a time series for the
        /// selected cells over the model's full run time.
        /// </summary>
        private void mnu_StatsThetaLog_Click(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(39006);
            // The guard tests the form's ActiveModel, but the model used below comes from
            // m_manager.ActiveModel and must be an EFDC.Model; if it is not, the method returns
            // before the cursor changes.
            if ((m_manager != null) && (ActiveModel != null))
            {
                EFDC.Model mdl = m_manager.ActiveModel as EFDC.Model;
                if (mdl == null) return;
                frmPlotTS frm = new frmPlotTS(this, mdl, m_manager);
                frm.TSPlotType = TimeSeriesPlotType.ExtractResult;
                frm.OnToggleJulianDates += OnToggleJulianDates;
                frm.EFDC_Chart.PrePaint += DrawWaterMark;
                // The plot spans TBEGIN to TEND from the model's timing settings.
                double tmpS = mdl.Timing.TBEGIN;
                double tmpE = mdl.Timing.TEND;

                // The wait cursor is set here and reset after either branch.
                this.Cursor = Cursors.WaitCursor;
                // A single new layer with index 0 and a new layer manager are built only for this
                // plot; the layer is named "NAZ_Auto" and added before its parameter is set.
                var layer = new EFDC_Layer(0);
                var layer_manager = new EFDC.EFDCLayerManager(null);

                layer.Name = "NAZ_Auto";
                layer_manager.AddLayer(layer, true, true);

                layer.Parameter = mdl.GetParameter(Parameters.ThetaLog);
                // When the model has no ThetaLog parameter, a message is shown and no plot is
                // drawn. The form was created but is never shown in that case, so it is disposed.
                if ((layer.Parameter == null))
                {
                    // The message text is stored encoded and decoded at run time.
                    MessageBox.Show(StringDecoder.Decode("eDZBB2FcQV5gGmFbXmU5bwdBdmBmXThpXQ5nPmdBR2ZdZS4p"));
                    frm.Dispose();
                }
                else
                {
                    // Plots the layer's parameter for the model's ListSelCells between tmpS and
                    // tmpE, passing diag and true.
                    frm.TimeseriesPlot(layer_manager, mdl.ListSelCells, tmpS, tmpE, diag, true);
                }
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
