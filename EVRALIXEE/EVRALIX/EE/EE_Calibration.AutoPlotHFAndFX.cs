/*
 * Builds calibration time-series plots for two kinds of calibration station: HF entries with
 * CalitypeID 4 and flux entries with CalitypeID 5. It makes one plot per distinct station group
 * and can also write images, chart files or per-station series and a summary statistics report.
 * Each generator sets up one plot form and chart, resets a static per-group chart list in
 * TS_General and loads model results for the matching stations once. It then plots, lays out and
 * exports each group as the isGen flags direct. UpdateModelPath swaps the current model for the
 * one found at the last work path stored in an INI section.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;

using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Drawing;


using Newtonsoft.Json;

namespace EVRALIX.EE
{
    public partial class EE_Calibration
    {

        /// <summary>
        /// isGen is read by index: 0 writes the plot image to FilePath[0], 1 writes chart or
        /// station files to FilePath[1], 2 sets isLoadExisting, 3 writes the statistics report to
        /// FilePath[2], and 5 picks per-station series over one chart file. The form plt and its
        /// chart chrt are shared by every group, and a group's exports run right after that group
        /// is plotted and laid out.
        /// </summary>
        public static void GenAutoPlot_HF(Form parent, EFDC.Model m_model, bool[] isGen, string[] FilePath,
                            bool[] Errors, bool isReload, int FileOpt, EFDC.IODiagnostic m_diag, bool showType = false)
        {
            // Distinct keeps the order in which groups first appear, so entries with groups 2, 1,
            // 2 give [2, 1]; the index i into this list also picks the group's chart in
            // TS_General.CalHF.
            List<int> calibrationGroup = m_model.CalHF.Where(a => a.CalitypeID == 4).Select(a => a.Group).Distinct().ToList();
            // With no HF groups the method returns here, before m_diag.Done is reached.
            if (calibrationGroup.Count < 1) return;

            frmPlotCalibTS plt = new(parent, m_model, m_model.Manager) { LayoutFile = @"Calibration_HF.eelyt", Calitype = EFDC.ComparisonType.HF, LayoutFilter = "Calibration HF (*.eelyt)|*.eelyt|eeLayout (*.eelyt)|*.eelyt" };
            if (calibrationGroup.Count < 1) return;
            EFDCChart chrt = plt.EFDC_Chart;
            chrt.DateBase = m_model.Timing.DateBase;

            ChartAxis ax = chrt.PrimaryXAxis(), ay = chrt.PrimaryYAxis();
            ax.Visible = true; ay.Visible = true;
            ax.Units = new Units[] { new UnitTimeDay(), new UnitTimeDay() };
            ax.Title.Text = "Time";

            m_diag.Text = "Generating Daily Exposure Graphics...";

            //generate the colors
            ColorChart c = new ColorChart(false);
            string imgFilename = "";

            List<EFDC.Station> cals = new List<EFDC.Station>();

            // cali is the model's own Calibration object, so showType and isGen[2] set here stay
            // on it after this call.
            EFDC.Calibration cali = m_model.Calibration;
            cali.isShowtype = showType;
            cali.isLoadExisting = isGen[2];

            string btext = "";

            // A new list holds one chart per group so UpdateLayoutTS can take the chart at the
            // group's index; a skipped group still keeps its slot, so the indexes stay aligned.
            TS_General.CalHF = [];
            //generate the charts
            for (int i = 0; i < calibrationGroup.Count; i++)
            {
                var graph = new EFDCChart() { UpdateSize = false };
                // The watermark is drawn only when the parent window is frmMain.
                if (parent is frmMain main) graph.PrePaint += main.DrawWaterMark;
                graph.ShowBox = false;
                TS_General.CalHF.Add(graph);
            }

            // With isReload both flags end up false, so CalibrationLoadModel re-reads everything.
            // Otherwise each flag keeps its own old value.
            foreach (var cal in m_model.CalHF) { cal.IsModelLoaded = !isReload && cal.IsModelLoaded; cal.IsDataLoaded = !isReload && cal.IsDataLoaded; }

            // Results are loaded once for every HF station over TBegin to TEnd before any group is
            // plotted, and this uses the same CalitypeID filter that built the group list.
            var calitems = m_model.CalHF.Where(a => a.CalitypeID == 4).ToList();
            cali.CalibrationLoadModel(m_model, calitems, m_diag, EFDC.ComparisonType.HF, m_model.Calibration.TBegin, m_model.Calibration.TEnd);

            for (int i = 0; i < calibrationGroup.Count; i++)
            {
                // Each group value is matched as it is. The label below shows it, and 1 for a
                // group of 0 or less.
                int sgroup = calibrationGroup[i];
                // If a group's stations span two or more layers, all of them are plotted;
                // otherwise only Layer 0 stations are plotted. A group whose stations all sit in
                // Layer 3 therefore gets an empty list and is skipped.
                if (calitems.Where(a => a.Group == sgroup).Select(a => a.Layer).Distinct().ToList().Count > 1)
                    cals = calitems.Where(x => x.Group == sgroup).ToList();
                else
                    cals = calitems.Where(x => x.Group == sgroup && x.Layer == 0).ToList();
                // An empty group is skipped, so later groups, the summary export and m_diag.Done
                // still run.
                if (cals == null || cals.Count == 0) continue;

                // imgFilename is passed by ref, and here it still holds whatever name the previous
                // group's plotting and exports left in it. Only this branch flags the first
                // station as exported. If plotting leaves the chart with no series, the station is
                // marked unused and the flag is cleared again.
                if (cals[0].IsLoadExported == false && cali.isLoadExisting && File.Exists(imgFilename))
                {
                    PlottingStation(m_model, cals, EFDC.ComparisonType.HF, chrt, i, ref imgFilename, m_diag);
                    cals[0].IsLoadExported = true;
                    if (chrt.Series.Count < 1) { cals[0].IsUsed = false; cals[0].IsLoadExported = false; }
                }
                else
                {
                    PlottingStation(m_model, cals, EFDC.ComparisonType.HF, chrt, i, ref imgFilename, m_diag);
                }
                // Group 5 gives "Group: 5". The first argument is a string, so the #.000 format is
                // not applied and that text goes in as given.
                btext = string.Format("RValue: {0:#.000}  Group: {1:#0}", "@@@@", Math.Max(sgroup, 1));

                string lfile = "";

                // The default layout is CalibrationHF.eelyt in the Output folder, but
                // cali.LayoutFile[3] is used instead whenever that file exists.
                if (cali.isUseLayout)
                {
                    lfile = Path.Combine(EFDC.FolderEE.CheckFolder(m_model.WorkPath, "Output"), "CalibrationHF.eelyt");
                    string recommendedLayout = cali.LayoutFile[3];
                    lfile = File.Exists(recommendedLayout) ? recommendedLayout : lfile;
                }

                plt.UpdateAxis();
                UpdateLayoutTS(plt, m_model, chrt, TS_General.CalHF, lfile, btext, i, m_diag);

                plt.UpdateSeriesAxis();

                if (isGen[0])
                {
                    plt.ExportGraphic(Path.Combine(FilePath[0], imgFilename), false);
                    m_diag.Text = String.Format("Exported image file: {0}!", imgFilename);
                }

                if (isGen[1])
                {
                    // With isGen[5], each station writes its own series under its image name with
                    // the extension changed, so "St1.bmp" becomes "St1.png". Otherwise the whole
                    // chart goes to one file, so "G1.png" becomes "G1.graf". Either way
                    // imgFilename keeps the last name written.
                    if (isGen[5])
                    {
                        for (int j = 0; j < cals.Count; j++)
                        {
                            EFDC.Station cal = cals[j];
                            imgFilename = Path.ChangeExtension(cal.FileImage, ".png");
                            m_diag.Text = m_diag.Prefix + String.Format("Exported image file: {0} of {1} {2}", j + 1, cals.Count, imgFilename);
                            cal.ExportCalibrationTimeSeries(Path.Combine(FilePath[1], imgFilename));
                        }

                    }
                    else
                    {
                        imgFilename = Path.GetFileNameWithoutExtension(imgFilename) + ".graf";

                        plt.ExportToFile(Path.Combine(FilePath[1], imgFilename));
                        m_diag.Text = string.Format("Exported image file: {0}", imgFilename);
                    }
                }

            }
            if (isGen[3])
            {
                _ = EFDC.FolderEE.CheckFolder(m_model.WorkPath, "Output");

                // FileOpt 1 gives AutoCalibrationHFSummary.json, and any other value gives
                // AutoCalibrationHFSummary.xlsx.
                string cext = FileOpt == 1 ? ".json" : ".xlsx";
                imgFilename = "AutoCalibrationHFSummary" + cext;
                m_model.isCalViewMenu = false;

                // Statistics are computed over all HF stations, not one group, and the report form
                // built from the same list then writes them out.
                cali.CalibrationStatistics_TS(m_model, m_diag, calitems, EFDC.ComparisonType.HF, false, 0, m_model.Calibration.TBegin, m_model.Calibration.TEnd);

                frmReportsOpts frmr = new frmReportsOpts(m_model, calitems, EFDC.ComparisonType.HF, Errors);

                frmr.ExportToFile(Path.Combine(FilePath[2], imgFilename), FileOpt);

                m_diag.Text = string.Format("Exported CalibHF Stats File: {0}", imgFilename);
            }

            // This is reached after empty groups have been skipped too.
            m_diag.Done();
        }

        /// <summary>
        /// Returns true only when isLocation and LoadData are both set, the stored LASTWORKPATH is
        /// an existing directory, and the manager finds a model there that differs from m_model;
        /// m_model is then replaced through ref. A null manager is filled from m_model.Manager, and
        /// the caller sees that through ref too.
        /// </summary>
        public static bool UpdateModelPath(IniFile fi, string section, bool isLocation, bool LoadData, ref EFDC.ModelManager manager, ref EFDC.Model m_model)
        {
            EFDC.Model newmodel = null;
            string fpath = fi.ReadString(section, "LASTWORKPATH", "");
            if (isLocation && Directory.Exists(fpath))
            {
                manager ??= m_model.Manager;
                newmodel = manager.FindModel(fpath);
            }

            if (LoadData && newmodel != null && newmodel != m_model)
            {
                m_model = newmodel;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Works like the HF generator, with these differences: it uses CalitypeID 5 flux entries,
        /// can be aborted with Escape between groups, plots before the check for existing exports,
        /// leaves RValue out of the title and reads layout slot 4.
        /// </summary>
        public static void GenAutoPlot_FX(Form parent, EFDC.Model m_model, bool[] isGen, string[] FilePath,
                            bool[] Errors, bool isReload, int FileOpt, EFDC.IODiagnostic m_diag, bool showType = false)
        {
            List<int> calibrationGroup = m_model.CalFlux.Where(a => a.CalitypeID == 5).Select(a => a.Group).Distinct().ToList();
            if (calibrationGroup.Count < 1) return;

            frmPlotCalibTS plt = new(parent, m_model, m_model.Manager) { LayoutFile = @"Calibration_Flux.eelyt", Calitype = EFDC.ComparisonType.FX, LayoutFilter = "Calibration Flux (*.eelyt)|*.eelyt|eeLayout (*.eelyt)|*.eelyt" };

            EFDCChart chrt = plt.EFDC_Chart;
            chrt.DateBase = m_model.Timing.DateBase;

            ChartAxis ax = chrt.PrimaryXAxis(), ay = chrt.PrimaryYAxis();
            ax.Visible = true; ay.Visible = true;
            ax.Units = new Units[] { new UnitTimeDay(), new UnitTimeDay() };
            ax.Title.Text = "Time";

            m_diag.Text = "Generating Daily Exposure Graphics...";

            //generate the colors
            ColorChart c = new ColorChart(false);
            string imgFilename = "", btext = "";

            List<EFDC.Station> cals = new List<EFDC.Station>();

            EFDC.Calibration cali = m_model.Calibration;
            cali.isShowtype = showType;
            cali.isLoadExisting = isGen[2];

            TS_General.CalFX = [];
            //generate the charts
            for (int i = 0; i < calibrationGroup.Count; i++)
            {
                var graph = new EFDCChart() { UpdateSize = false };
                if (parent is frmMain main) graph.PrePaint += main.DrawWaterMark;
                graph.ShowBox = false;
                TS_General.CalFX.Add(graph);
            }

            foreach (var cal in m_model.CalFlux) { cal.IsModelLoaded = !isReload && cal.IsModelLoaded; cal.IsDataLoaded = !isReload && cal.IsDataLoaded; }

            var calitems = m_model.CalFlux.Where(a => a.CalitypeID == 5).ToList();
            cali.CalibrationLoadModel(m_model, calitems, m_diag, EFDC.ComparisonType.FX, m_model.Calibration.TBegin, m_model.Calibration.TEnd);

            // The escape flag is cleared first so an earlier abort does not stop this run. After a
            // break the summary report and m_diag.Done still run.
            Utilities.isEscape = false;
            for (int i = 0; i < calibrationGroup.Count; i++)
            {
                if (Utilities.AskToESC("Abort the generating calibration flux plot?") || Utilities.isEscape) break;

                int sgroup = calibrationGroup[i];
                if (calitems.Where(a => a.Group == sgroup).Select(a => a.Layer).Distinct().ToList().Count > 1)
                    cals = calitems.Where(x => x.Group == sgroup).ToList();
                else
                    cals = calitems.Where(x => x.Group == sgroup && x.Layer == 0).ToList();
                // As in the HF path, an empty group is skipped.
                if (cals == null || cals.Count == 0) continue;

                // Plotting happens before the load-existing check here, so every group is plotted
                // whatever that check decides.
                PlottingStationFX(m_model, cals, chrt, i, ref imgFilename, m_diag);

                // The export path is the Output folder path joined straight to the station's
                // FileExport text.
                string cementFilename = EFDC.FolderEE.CheckFolder(m_model.WorkPath, @"Output") + cals[0].FileExport;

                // If the existing export is found but the chart ended up with no series, the first
                // station is marked unused and its exported flag is reset.
                if (cals[0].IsLoadExported == false && cali.isLoadExisting && File.Exists(cementFilename))
                {
                    cals[0].IsLoadExported = true;
                    if (chrt.Series.Count < 1) { cals[0].IsUsed = false; cals[0].IsLoadExported = false; }
                }
                // Only the second argument appears in the text, so group -2 shows as "Group: 1".
                btext = string.Format("Group: {1:#0}", "@@@@", Math.Max(sgroup, 1));

                string lfile = "";

                if (cali.isUseLayout)
                {
                    // The default layout here is EEMainWindow_Output.eelyt in Output, replaced by
                    // cali.LayoutFile[4] when that file exists.
                    lfile = Path.Combine(EFDC.FolderEE.CheckFolder(m_model.WorkPath, @"Output"), "EEMainWindow_Output.eelyt");
                    string recommendedLayout = cali.LayoutFile[4];
                    lfile = File.Exists(recommendedLayout) ? recommendedLayout : lfile;
                }

                plt.UpdateAxis();
                UpdateLayoutTS(plt, m_model, chrt, TS_General.CalFX, lfile, btext, i, m_diag);

                plt.UpdateSeriesAxis();

                if (isGen[0])
                {
                    plt.ExportGraphic(Path.Combine(FilePath[0], imgFilename), false);
                    m_diag.Text = String.Format("Exported image file: {0}!", imgFilename);
                }

                if (isGen[1])
                {
                    if (isGen[5])
                    {
                        for (int j = 0; j < cals.Count; j++)
                        {
                            EFDC.Station cal = cals[j];
                            imgFilename = Path.ChangeExtension(cal.FileImage, ".png");
                            m_diag.Text = m_diag.Prefix + String.Format("Exported image file: {0} of {1} {2}", j + 1, cals.Count, imgFilename);
                            cal.ExportCalibrationTimeSeries(Path.Combine(FilePath[1], imgFilename));
                        }

                    }
                    else
                    {
                        imgFilename = Path.GetFileNameWithoutExtension(imgFilename) + ".graf";

                        plt.ExportToFile(Path.Combine(FilePath[1], imgFilename));
                        m_diag.Text = string.Format("Exported image file: {0}", imgFilename);
                    }
                }

            }

            if (isGen[3])
            {
                // As in the HF summary, FileOpt 1 picks .json and anything else picks .xlsx.
                string flstat = FileOpt == 1 ? ".json" : ".xlsx";

                EFDC.FolderEE.CheckFolder(m_model.WorkPath, @"Output");

                imgFilename = "AutoCalibrationFxSummary" + flstat;
                m_model.isCalViewMenu = false;
                // Flux statistics are computed over every flux station before the report form
                // exports them.
                cali.CalibrationStatistics_FX(m_model, m_diag, calitems, EFDC.ComparisonType.FX, false, 0, m_model.Calibration.TBegin, m_model.Calibration.TEnd);

                frmReportsOpts frmr = new frmReportsOpts(m_model, calitems, EFDC.ComparisonType.FX, Errors);

                frmr.ExportToFile(Path.Combine(FilePath[2], imgFilename), FileOpt);

                m_diag.Text = string.Format("Exported CalibFx Stats File: {0}", imgFilename);
            }

            m_diag.Done();
        }
    }

}
