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
using EVRALIX.PostProcessor;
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

        private void HideShowButtons()
        {
            // These two buttons are hidden, but they still receive images below. This keeps them
            // ready if they are made visible again elsewhere.
            initScenario.Visible = false;
            alwaysNewModelToolStripButton.Visible = false;

            // Each call pairs an image index with a menu item or button. Several items are passed
            // more than once, for example SaveToolStripButton with 14 and then 159, and mnu_Open
            // with 3 and then 127. Reordering calls can change which index an item is left with.
            SetItemImage(8, tsGridButton);
            SetItemImage(11, tsbInfo);
    
            SetItemImage(79, InitializeToolStripButton4);
            SetItemImage(80, mnuRunEFDCReplay);
            SetItemImage(79, mnuRunEFDC);
    
            SetItemImage(2, mnu_New);
            SetItemImage(3, mnu_Open);
            SetItemImage(4, initScenario);
            SetItemImage(5, alwaysNewModelToolStripButton);
            SetItemImage(55, tb_ImportData);
            SetItemImage(7, NAdd);
            SetItemImage(8, LoadToolStripButton);
            SetItemImage(201, toolStripButton18);
    
            // Indices are shared between menu entries and their toolbar twins, so the same command
            // shows the same icon in both places.
            SetItemImage(11, toolStripLabel1);
            SetItemImage(203, toolStripButton1);
    
            SetItemImage(13, WindowToolStripButton);
            SetItemImage(14, SaveToolStripButton);
            SetItemImage(207, toolStripButton17);
    
            SetItemImage(86, mnu_scrollregion);
            SetItemImage(73, Mnu_HydFile);
            SetItemImage(120, AutomaticCalibrationToolStripButton);
            SetItemImage(189, mnuAnimate);
            SetItemImage(189, mssAnimateKML);
            SetItemImage(96, District3DToolStripButton);
            SetItemImage(97, DistrictToolStripButton);
            SetItemImage(2, mnu_NewModel);
            SetItemImage(134, tpgDiagStatisTicsLog);
            SetItemImage(3, mnu_cut);
            SetItemImage(127, UTMZone);
            SetItemImage(97, District3DToolStripButton1);
            SetItemImage(96, District3DToolStripButton2);
            SetItemImage(175, mnu_DesTMarks);
            SetItemImage(177, CSSToolStripButton);
            SetItemImage(7, msVerticalProfile);
            SetItemImage(159, SaveToolStripButton);
            SetItemImage(159, mnuSalinityToolStripButton);
            SetItemImage(255, mnu_frmSortParameters);
            SetItemImage(127, mnu_Open);
            SetItemImage(59, mnuSequenceTable);
            SetItemImage(130, mnuFluxExplorer);
            SetItemImage(161, mnu_Tseries);
            SetItemImage(58, mnuWC);
            SetItemImage(145, mnuCell3D);
            SetItemImage(205, SPAToolStrip);
            SetItemImage(146, mnu_cseg);
            SetItemImage(164, mnu_laynod);
            SetItemImage(164, mnu_qser);
            SetItemImage(165, mnu_prescrvel);
            SetItemImage(228, mnuQSSToolStripButton);
            SetItemImage(139, mnu_statis);
            SetItemImage(138, mnu_dirdss);
            SetItemImage(163, chkModelSurfacesToolStrip);
            SetItemImage(13, savePlotAnimationToolStripButton);
            SetItemImage(181, toolStripButton11);
            SetItemImage(184, toolStripButton12);
            SetItemImage(229, mnuSmooth);
            SetItemImage(183, toolStripButton13);
            SetItemImage(230, mnuConstituents);
            SetItemImage(81, saveAs3DToolStripMenuItem);
            SetItemImage(168, mnuVectorScale);
            SetItemImage(169, mnuWCScale);
            SetItemImage(170, mnuAddDye);
            SetItemImage(171, mnuWCThreshold);
            SetItemImage(172, toolStripButton20);
            SetItemImage(173, mnu3DVectorScale);
            SetItemImage(174, mnuScaling);
            SetItemImage(146, mnuCell3DSlice);
            SetItemImage(203, Mnu_qser1);
            SetItemImage(178, mnu_sediment);
            SetItemImage(140, mnu_prescrvel2);
            SetItemImage(196, mnu_Show_Hide_Model);
            SetItemImage(126, mnuFLowSplitToolStripButton);
            SetItemImage(149, mnuContourPlot);
            SetItemImage(150, mnuConstTs);
            SetItemImage(151, mnuHEATExchange);
            SetItemImage(152, mnuKineticsResults);
            SetItemImage(153, mnuKinetics);
            SetItemImage(182, toolStripButton28);
            SetItemImage(78, Mnu_GeneralData);
            SetItemImage(210, mnuCut);
            SetItemImage(209, wbPlots);
            SetItemImage(176, mnu_heatstr);
            SetItemImage(179, msDischargeSplit);
            SetItemImage(180, mnu_hydr);
            SetItemImage(156, mnuGroundWater);
            SetItemImage(155, mnuOpenBoundary);
            SetItemImage(134, mnu_TseriesLog);
            SetItemImage(25, mnu_Tseries1);
            SetItemImage(25, msOpenBoundaries);
            SetItemImage(15, mnu_Marks);
            SetItemImage(15, mnuAddRemoveLayers);
            SetItemImage(34, VectorScaleTool);
            SetItemImage(34, tsbVectorScaleTool);
            SetItemImage(93, WCConcentrationScaling);
            SetItemImage(93, tsbWCConcentrationScaling);
            SetItemImage(77, mnuWCConcentration);
            SetItemImage(77, tsbWCConcentration);
            SetItemImage(120, mnuAutomaticCalibration);
            SetItemImage(73, mnuHydFile);
            SetItemImage(35, mnu_EFDCSetup);
    
            SetItemImage(79, mnuRunModel);
            SetItemImage(80, mnuPlotOutput);
            SetItemImage(80, tsbPlotOutput);
            SetItemImage(81, mnuSave3D);
            SetItemImage(82, tsbSave3D);
            SetItemImage(82, tsbSave3DAs);
            SetItemImage(157, mnuAddLayers);
            SetItemImage(158, mnuRemoveLayers);
            SetItemImage(43, mnuWCScaleMenu);
            SetItemImage(43, tsbWCScale);
            SetItemImage(42, mnuVectorScaleMenu);
            SetItemImage(42, tsbVectorScale);
            SetItemImage(41, mnuVelocity);
            SetItemImage(41, tsbVelocity);
            SetItemImage(38, mnu_tsr_flows);
            SetItemImage(38, tsb_tsr_flows);
            SetItemImage(39, mnu_tsr_waterflux);
            SetItemImage(39, tsb_tsr_waterflux);
            SetItemImage(128, themeStrip);
            SetItemImage(128, tsbThemeStrip);
            SetItemImage(129, themesToolStripMenuItem);
            SetItemImage(129, tsbThemes);
            SetItemImage(46, mnu_ModelDirectory);
            SetItemImage(46, tsbModelDirectory);
            SetItemImage(40, mnuViewItem40);
            SetItemImage(40, tsbViewItem40);
            SetItemImage(36, mnuViewItem36);
            SetItemImage(36, tsbViewItem36);
            SetItemImage(115, mnuViewItem115);
            SetItemImage(115, tsbViewItem115);
            SetItemImage(116, mnuViewItem116);
            SetItemImage(116, tsbViewItem116);
            SetItemImage(117, mnuViewItem117);
            SetItemImage(117, tsbViewItem117);
            SetItemImage(118, mnuViewItem118);
            SetItemImage(118, tsbViewItem118);
            SetItemImage(92, mnuViewItem92);
            SetItemImage(92, tsbViewItem92);
            SetItemImage(45, mnuViewItem45);
            SetItemImage(45, tsbViewItem45);
            SetItemImage(47, mnu_Explorer);
            SetItemImage(47, tsbExplorer);
            SetItemImage(91, WhirlycolorBoxToolStrip);
            SetItemImage(91, tsbColorBox);
            SetItemImage(87, VectorScaleToolstrip);
            SetItemImage(87, tsbVectorScaleStrip);
            SetItemImage(56, ArrowSizemenu);
            SetItemImage(56, tsbArrowSize);
            SetItemImage(119, VectorScaleTool1);
            SetItemImage(119, tsbVectorScaleTool1);
            SetItemImage(48, SaveEEXMLToolStripButton);
            SetItemImage(48, tsbSaveEEXML);
            SetItemImage(49, SaveEELT3ToolStripButton);
            SetItemImage(49, tsbSaveEELT3);
            SetItemImage(35, mnuInitScenario);
            SetItemImage(35, tsbInitScenario);
            SetItemImage(86, VectorScaleTool2);
            SetItemImage(86, tsbVectorScaleTool2);
            SetItemImage(122, mnu3DVectorScaleMenu);
            SetItemImage(122, tsb3DVectorScale);
            SetItemImage(121, mnuWCThresholdMenu);
            SetItemImage(121, tsbWCThreshold);
            SetItemImage(123, toolStripButton21);
            SetItemImage(123, toolStripButton22);
            SetItemImage(124, toolStripButton27);
            SetItemImage(124, toolStripButton26);
            SetItemImage(57, mnu_print);
            SetItemImage(57, tsbPrint);
            SetItemImage(125, tlpStats);
            SetItemImage(125, tsbStats);
            SetItemImage(82, mnuNewView);
            SetItemImage(82, tsbNewView);
            SetItemImage(144, WCConcentrationScalingLegend);
            SetItemImage(144, tsbWCConcentrationLegend);
    
            SetItemImage(97, mnuLegend);
            SetItemImage(96, toolStripButton7);
            SetItemImage(58, toolStripButton9);
            SetItemImage(84, toolStripButton14);
            SetItemImage(59, toolStripButton15);
            SetItemImage(60, toolStripButton16);
            SetItemImage(61, toolStripButton19);
            SetItemImage(62, toolStripButton23);
            SetItemImage(63, toolStripButton29);
            SetItemImage(64, toolStripButton30);
            SetItemImage(65, toolStripButton32);
            SetItemImage(66, toolStripButton33);
            SetItemImage(67, toolStripButton34);
            SetItemImage(15, toolStripButton37);
            SetItemImage(68, toolStripButton38);
            SetItemImage(69, toolStripButton39);
            SetItemImage(93, toolStripButton41);
            SetItemImage(77, toolStripButton42);
            SetItemImage(157, toolStripButton43);
            SetItemImage(200, toolStripButton44);
            SetItemImage(145, toolStripButton24);
            SetItemImage(207, toolStripButton45);
            SetItemImage(82, toolStripButton48);
            SetItemImage(201, toolStripButton49);
            SetItemImage(97, toolStripButton50);
            SetItemImage(96, toolStripButton51);
            SetItemImage(58, toolStripButton52);
            SetItemImage(84, toolStripButton53);
            SetItemImage(59, toolStripButton54);
            SetItemImage(60, toolStripButton55);
            SetItemImage(61, toolStripButton56);
            SetItemImage(62, toolStripButton57);
            SetItemImage(63, toolStripButton58);
            SetItemImage(64, toolStripButton59);
            SetItemImage(65, toolStripButton60);
            SetItemImage(66, toolStripButton61);
            SetItemImage(67, toolStripButton62);
            SetItemImage(15, toolStripButton63);
            SetItemImage(68, toolStripButton64);
            SetItemImage(69, toolStripButton65);
            SetItemImage(93, toolStripButton66);
            SetItemImage(77, toolStripButton67);
            SetItemImage(157, toolStripButton68);
            SetItemImage(200, toolStripButton69);
            SetItemImage(145, toolStripButton70);
            SetItemImage(207, toolStripButton71);
            SetItemImage(82, toolStripButton72);
            SetItemImage(80, toolStripButton73);

            SetItemImage(97, toolStripButton74);
            SetItemImage(96, toolStripButton75);
            SetItemImage(58, toolStripButton76);
            SetItemImage(84, toolStripButton77);
            SetItemImage(59, toolStripButton78);
            SetItemImage(60, toolStripButton79);
            SetItemImage(61, toolStripButton80);
            SetItemImage(62, toolStripButton81);
            SetItemImage(63, toolStripButton82);
            SetItemImage(64, toolStripButton83);
            SetItemImage(65, toolStripButton84);
            SetItemImage(66, toolStripButton85);
            SetItemImage(67, toolStripButton86);
            SetItemImage(15, toolStripButton87);
            SetItemImage(68, toolStripButton88);
            SetItemImage(69, toolStripButton89);
            SetItemImage(93, toolStripButton90);
            SetItemImage(77, toolStripButton91);
            SetItemImage(157, toolStripButton92);
            SetItemImage(200, toolStripButton93);
            SetItemImage(145, toolStripButton94);
            SetItemImage(207, toolStripButton95);
            SetItemImage(82, toolStripButton96);

            SetItemImage(97, toolStripButton97);
            SetItemImage(96, toolStripButton98);
            SetItemImage(187, toolStripButton99);
            SetItemImage(84, toolStripButton100);
            SetItemImage(59, toolStripButton101);
            SetItemImage(60, toolStripButton102);
            SetItemImage(61, toolStripButton103);
            SetItemImage(62, toolStripButton104);
            SetItemImage(63, toolStripButton105);
            SetItemImage(64, toolStripButton106);
            SetItemImage(65, toolStripButton107);
            SetItemImage(66, toolStripButton108);
            SetItemImage(67, toolStripButton109);
            SetItemImage(15, toolStripButton110);
            SetItemImage(68, toolStripButton111);
            SetItemImage(69, toolStripButton112);
            SetItemImage(93, toolStripButton113);
            SetItemImage(77, toolStripButton114);
            SetItemImage(141, toolStripButton115);
            SetItemImage(142, toolStripButton40);
            SetItemImage(83, toolStripButton31);
            SetItemImage(205, toolStripButton116);

            SetItemImage(97, toolStripButton117);
            SetItemImage(96, toolStripButton118);
            SetItemImage(58, toolStripButton119);
            SetItemImage(84, toolStripButton120);
            SetItemImage(59, toolStripButton121);
            SetItemImage(60, toolStripButton122);
            SetItemImage(61, toolStripButton123);
            SetItemImage(62, toolStripButton124);
            SetItemImage(63, toolStripButton125);
            SetItemImage(64, toolStripButton126);
            SetItemImage(65, toolStripButton127);
            SetItemImage(66, toolStripButton128);
            SetItemImage(67, toolStripButton129);
            SetItemImage(15, toolStripButton130);
            SetItemImage(68, toolStripButton131);
            SetItemImage(69, toolStripButton132);
            SetItemImage(93, toolStripButton133);
            SetItemImage(77, toolStripButton134);
            SetItemImage(157, toolStripButton135);
            SetItemImage(200, toolStripButton136);
            SetItemImage(145, toolStripButton137);
            SetItemImage(207, toolStripButton138);
            SetItemImage(206, WinFont);

            SetItemImage(97, toolStripButton139);
            SetItemImage(96, toolStripButton140);
            SetItemImage(187, toolStripButton141);
            SetItemImage(58, toolStripButton142);
            SetItemImage(84, toolStripButton143);
            SetItemImage(59, toolStripButton144);
            SetItemImage(60, toolStripButton145);
            SetItemImage(61, toolStripButton146);
            SetItemImage(62, toolStripButton147);
            SetItemImage(63, toolStripButton148);
            SetItemImage(64, toolStripButton149);
            SetItemImage(65, toolStripButton150);
            SetItemImage(15, toolStripButton151);
            SetItemImage(66, toolStripButton152);
            SetItemImage(67, toolStripButton153);
            SetItemImage(68, toolStripButton154);
            SetItemImage(69, toolStripButton155);
            SetItemImage(93, toolStripButton156);
            SetItemImage(77, toolStripButton157);
            SetItemImage(73, toolStripButton158);
            SetItemImage(145, toolStripButton159);
            SetItemImage(147, toolStripButton160);
            SetItemImage(148, toolStripButton161);
            SetItemImage(141, toolStripButton162);
            SetItemImage(142, toolStripButton163);
            SetItemImage(78, mnu_tsr_Temporal);

            SetItemImage(97, toolStripButton164);
            SetItemImage(96, toolStripButton165);
            SetItemImage(58, toolStripButton166);
            SetItemImage(84, toolStripButton167);
            SetItemImage(59, toolStripButton168);
            SetItemImage(60, toolStripButton169);
            SetItemImage(63, toolStripButton170);
            SetItemImage(64, toolStripButton171);
            SetItemImage(65, toolStripButton172);
            SetItemImage(15, toolStripButton173);
            SetItemImage(66, toolStripButton174);
            SetItemImage(67, toolStripButton175);
            SetItemImage(68, toolStripButton176);
            SetItemImage(69, toolStripButton177);
            SetItemImage(93, toolStripButton178);
            SetItemImage(77, toolStripButton179);
            SetItemImage(145, toolStripButton180);
            SetItemImage(78, toolStripButton181);
            SetItemImage(207, toolStripButton182);
            SetItemImage(204, toolStripButton183);

            // These are hidden after their images are set. Their icons are assigned but not shown
            // until something makes them visible.
            mnuContourPlot.Visible = false;
            mnuKinetics.Visible = false;
        }
        #endregion

        #region " Watermark"
        public Bitmap WaterMark()
        {
            if (PelriRio.LicInfo.IsActivated)
            {
                // Demo, trial and multi-trial are the only features that get a watermark. A full
                // activated licence falls through to null.
                if (m_lic.IsFeatDemo() || m_lic.IsFeatTrial() || m_lic.IsFeatMultiTrial())
                {
                    return LoadImage("EFDC_Watermark.gif");
                }
            }
            // Null means "no watermark", and callers must check for it. An unactivated licence
            // also returns null.
            return null;
        }

        public void DrawWaterMark(object sender, PaintEventArgs e)
        {
            // This is called on every PrePaint, so the image lookup in WaterMark runs each time
            // the chart repaints.
            Bitmap watermark = WaterMark();
            // The watermark is drawn only on BeltaVia senders. Any other control wired to
            // this handler paints nothing, even under a demo or trial licence.
            if ((watermark != null) && (sender is BeltaVia))
            {
                Rectangle rect = e.ClipRectangle;
                // The watermark is centred on the size of the clip rectangle, ignoring its X and
                // Y. For a 800x600 clip and a 200x100 image, x = 300 and y = 250. An image larger
                // than the clip gives negative offsets, and the drawing is cut at the edges.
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
            // Only activated dongle licences get hardware watching; every other licence type
            // returns without starting anything.
            if ((PelriRio.LicInfo.IsActivated)
                    && PelriRio.LicInfo.IsDongle)
            {
                // RunWorkerAsync throws InvalidOperationException if the worker is already
                // running. This guard makes repeated calls a no-op while the watchers are being
                // set up.
                if ((!(dongleWorker.IsBusy)))
                {
                    dongleWorker.RunWorkerAsync();
                }
            }
        }

        private void Worker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if ((PelriRio.LicInfo.IsActivated) && PelriRio.LicInfo.IsDongle)
            {
                // This runs on the BackgroundWorker thread, not the UI thread, and is reached only
                // for an activated dongle licence. The DoWork check repeats the CheckDongleWorker
                // condition because the licence flags can change between queueing the worker and
                // running it.
                ManagementEventWatcher w1 = new ManagementEventWatcher(new WqlEventQuery(StringDecoder.Decode("IjNSdXR2XnNxcU1jNHFSd0s0QjM4QjgvMC8zOjU7cQ==")));
                // Removal events are subscribed but their handler is empty, so a removal alone
                // changes nothing here. Only the reconnect watcher below leads to a shutdown.
                w1.EventArrived += new EventArrivedEventHandler(device_removal);
                w1.Start();
                // The watchers are started and never stopped or kept in a field. Their events
                // arrive on threads owned by System.Management, not the UI thread, so the handlers
                // must not assume UI-thread access.
                ManagementEventWatcher w2 = new ManagementEventWatcher(new WqlEventQuery(StringDecoder.Decode("IjNTdHg0BFR3Q1MHaHJzMzIrK29WWHU+")));
                w2.EventArrived += new EventArrivedEventHandler(device_reconnect);
                w2.Start();
            }
        }

        private void device_removal(object sender, EventArrivedEventArgs e)
        {
        }

        private void device_reconnect(object sender, EventArrivedEventArgs e)
        {
            if (PelriRio.LicInfo.IsActivated)
            {
                if ((PelriRio.LicInfo.IsDongle))
                {
                    // Clearing IsDongle makes later reconnect events skip this block, so the
                    // message and the shutdown timer happen once. It also stops CheckDongleWorker
                    // from starting the watchers again.
                    PelriRio.LicInfo.IsDongle = false;
                    MessageBox.Show("Program detected a dongle reconnect, this is not permitted.", "Dongle Removal not permitted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The shutdown is delayed, not immediate. The process keeps running until the
                    // timer set up below fires.
                    sendErrorMessage();
                }
            }
        }

        private void sendErrorMessage()
        {
            System.Timers.Timer sendErrorTimer = new System.Timers.Timer();
            // 300000 ms is 5 minutes between the reconnect message and the process exit.
            sendErrorTimer.Interval = 300000;
            sendErrorTimer.Elapsed += sendErrorTimer_Elapsed;
            // The timer keeps its default AutoReset, but the first Elapsed ends the process, so it
            // effectively fires once.
            sendErrorTimer.Start();
          
        }
        static void sendErrorTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Environment.Exit ends the process with code 0 without closing forms or running their
            // FormClosing handlers. Unsaved model changes are not prompted for.
            System.Environment.Exit(0);
        }
        #endregion

        #region " Help "
        private void LoaDocument_Help(string href, bool useUserGuide = false)
        {
            string fullFileName;
            // An empty or null href opens the general Help document path instead of resolving a
            // page link. mnu_showhelp_Click relies on this by passing "".
            if ((string.IsNullOrEmpty(href)))
            {
                string docSubPath = frmReport.DocPath("Help");
                fullFileName = docSubPath; 
            }
            else
            {
                // A non-empty href, optionally with an anchor such as
                // "EE_General_Guide.html#MonPoints", is resolved through HelpLink. useUserGuide
                // selects which document set it resolves against.
                fullFileName = EVRALIX.CommonLib.HelpLink(href, useUserGuide);
            }

            frmReport frmViewer = new frmReport(this, "Help");
            // The viewer is an MDI child of this form, so it closes with the main window. Each
            // call opens a new viewer rather than reusing one.
            frmViewer.MdiParent = this;
            frmViewer.LoadFile(fullFileName);
            frmViewer.Show();
        }

        private void PrintSetupToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            EVRALIX.CommonLib.OpenKBURL("Report_Printout");
            // The tracking code is logged after the knowledge-base page is requested.
            EVRALIX.TrackLogs.InsertCode(43001);
        }

        private void mnu_showhelp_Click(object sender, System.EventArgs e)
        {
            LoaDocument_Help("");
        }
        #endregion

        #region " ToolStripButtonClick"
        private void CheckDemoMenu()
        {
            bool show = true;
            if (m_lic.IsFeatDemo())
            {
                // Under a demo licence, only demo levels 1 and 2 enable the file and model-editing
                // items below. Any other level disables them.
                show = (Act_Program.DemoLevel == 1 || Act_Program.DemoLevel == 2);
            }
            else
            {
                // Non-demo licences reset DemoLevel to -1, so a stale level from a previous demo
                // check can never restrict a full licence.
                Act_Program.DemoLevel = -1;
            }

            // This single flag drives every item below, so they are always enabled or disabled
            // together.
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
            LoaDocument_Help("EE_General_Guide.html#MonPoints", false);
        }

        #endregion

        #region "  Help "
        private void frmMain_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Both the title-bar help button and F1 lead to the same ShowHelp call.
            EVRALIX.CommonLib.ShowHelp(this);
        }

        private void frmMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }
        #endregion

        #region "  Time Series"
        private void mnu_Tseries_Click(object sender, System.EventArgs e)
        {
            // The usage code is recorded before the chart form is built, so it is logged even if
            // construction fails.
            TrackLogs.InsertCode(39002);
            
            frmPlotEEChart frm = new frmPlotEEChart(this, ActiveModel);
            frm.Manager = m_manager;
            frm.Diag = diag;
            // The watermark handler is attached before Show, so the first paint already carries a
            // demo or trial watermark.
            frm.EFDC_Chart.PrePaint += DrawWaterMark;

            // The chart raises this event, and this form toggles Julian dates through its own
            // ToggleJulianDates.
            frm.OnToggleJulianDates += OnToggleJulianDates;
            frm.Show();
        }
        public void OnToggleJulianDates(object sender, EventArgs e) => ToggleJulianDates();
        #endregion

        private void mnuCreateTracerAnimation_Click(object sender, EventArgs e)
        {
            // Offload the blocking method call to the thread pool
            Task.Run(new System.Action(CreateTracerAnimation));
        }

        #region "  Model Setttings"

        private void mnu_StatsThetaLog_Click(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(39006);
            // Nothing happens, including the usage log being the only effect, unless both a
            // manager and an active model exist.
            if ((m_manager != null) && (ActiveModel != null))
            {
                // The model is taken from m_manager.ActiveModel and cast with "as", so a non-EFDC
                // model yields null here.
                EFDC.Model mdl = m_manager.ActiveModel as EFDC.Model;
                frmPlotTS frm = new frmPlotTS(this, mdl, m_manager);
                frm.TSPlotType = TimeSeriesPlotType.StatisticsThetaLog;
                frm.OnToggleJulianDates += OnToggleJulianDates;
                frm.EFDC_Chart.PrePaint += DrawWaterMark;
                // The plot covers the model's full run, from TBEGIN to TEND.
                double tmpS = mdl.Timing.TBEGIN;
                double tmpE = mdl.Timing.TEND;

                // The wait cursor stays on through the plotting call and is reset afterwards,
                // whether or not the parameter was found.
                this.Cursor = Cursors.WaitCursor;
                // A throwaway layer and layer manager are built only to carry the ThetaLog
                // parameter into TimeseriesPlot. The null manager argument means it is not
                // attached to the main view.
                var layer = new EFDC_Layer(0);
                var layer_manager = new EFDC.EFDCLayerManager(null);

                layer.Name = "NAZ_Auto";
                // The layer is added before its Parameter is set, so the manager holds the same
                // layer object that is filled in below.
                layer_manager.AddLayer(layer, true, true);

                layer.Parameter = mdl.GetParameter(Parameters.ThetaLog);
                // When the model has no ThetaLog parameter, a message is shown and no plot is
                // drawn. The form was created but is never shown in that case.
                if ((layer.Parameter == null))
                {
                    MessageBox.Show(StringDecoder.Decode("eDZBB2FcQV5gGmFbXmU5bwdBdmBmXThpXQ5nPmdBR2ZdZS4p"));
                }
                else
                {
                    // The plot uses the model's currently selected cells. The trailing true is
                    // passed through as TimeseriesPlot's final option.
                    frm.TimeseriesPlot(layer_manager, mdl.ListSelCells, tmpS, tmpE, diag, true);
                }
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}
