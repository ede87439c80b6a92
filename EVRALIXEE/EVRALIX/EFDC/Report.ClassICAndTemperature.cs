/*
 * Builds the text reports for a model's salinity, hydrodynamic and temperature settings. Each
 * report is a pipe-delimited two-column table written into a StringWriter with the shared helpers
 * WriteReportHeader, WriteTableCategoryRow, WriteTableRow and WriteReportFooter. Every report
 * follows the same order: a header, the column row, category rows and value rows, a closing "|
 * --- |  --- |" row, and then either the footer (when isSeparated) or a dashed line, so several
 * reports can be joined into one document. ClassICStatistics formats initial-condition values for
 * a set of water-column classes, either as table rows or as a single remark.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EVRALIX.EFDC
{
    public static partial class Report
    {
        #region Interal use

        /// <summary>
        /// Returns an empty string unless check is true and data has entries. data, module.Classes
        /// and stats are read by the same index i. Each stats row supplies, in order, the minimum,
        /// maximum and mean shown in the columns.
        /// </summary>
        public static string ClassICStatistics<T>(WCTransportModule<T> module, string name, string unit, float[][] stats, List<T> data, bool check, bool isTable = false)
            where T : WaterColumnClass
        {
            if (check && data != null && data.Count > 0)
            {
                // Runs module.Statistics on the module's IC before any output is built; the values
                // printed still come from stats or Classes[i].IC.
                module.Statistics(module.IC);
                int num = data.Count;

                if (isTable)
                {
                    // 输出当前数据类别的多组初始值信息
                    if (num > 0)
                    {
                        // Each row template starts with a line break, so concatenated rows land on
                        // separate lines after the column header.
                        string row = "\n|  {0}  |  {1}  |  {2}  |  {3}  |  {4}  |";
                        string tablebody = string.Format("|  组号  |  水体  |  最小值  |  最大值  |  平均值  |");
                        for (int i = 0; i < num; i++)
                        {
                            // A class with ICFLAG 0 has one constant initial value, so that IC
                            // fills the min, max and mean columns alike. For example, group 1 with
                            // IC 5 becomes "|  1  |  …  |  5  |  5  |  5  |".
                            if (module.Classes[i].ICFLAG == 0)
                            {
                                // Each row begins with a line break, so every new row starts on
                                // its own line of the returned string.
                                tablebody += string.Format(row, i + 1, data[i].ToString(), module.Classes[i].IC, module.Classes[i].IC, module.Classes[i].IC);
                            }
                            else
                            {
                                // A non-constant class gets a row only when stats has an entry at
                                // that index. If stats is null or too short, the group is left out
                                // of the table without an error; for example, stats[1] = {1, 3, 2}
                                // gives min 1, max 3, mean 2 for group 2.
                                if (stats != null && i < stats.Length)
                                    tablebody += string.Format(row, i + 1, data[i].ToString(), stats[i][0], stats[i][1], stats[i][2]);
                            }
                        }
                        // A trailing line break ends the table block so the caller's next line
                        // starts cleanly.
                        return tablebody + "\n";
                    }
                    else
                    {
                        // This branch uses only the first class and writes it as a single remark
                        // through RemarksNotZero.
                        if (module.Classes[0].ICFLAG == 0)
                        {
                            return RemarksNotZero(name, unit, module.Classes[0].IC, module.Classes[0].IC, module.Classes[0].IC, isTable);
                        }
                        else
                        {
                            return RemarksNotZero(name, unit, stats[0][0], stats[0][1], stats[0][2], isTable);
                        }
                    }
                }
                else
                {
                    // In list form, more than one group collapses to a single banner line carrying
                    // only the group count, with no values.
                    if (num > 1)
                    {
                        // 输出多组初始值摘要信息
                        return string.Format("-------------------------------------------------------  共 {0} 个组边界条件  --------------------------------------------------------", num);
                    }
                    else
                    {
                        // 输出单组初始值信息
                        if (module.Classes[0].ICFLAG == 0)
                        {
                            // A single constant group reports its IC as min, max and mean alike.
                            return RemarksNotZero(name, unit, module.Classes[0].IC, module.Classes[0].IC, module.Classes[0].IC, isTable);
                        }
                        else
                        {
                            // When the single group is non-constant and stats is null, no remark
                            // is written and control falls through to the empty result.
                            if (stats != null)
                                return RemarksNotZero(name, unit, stats[0][0], stats[0][1], stats[0][2], isTable);
                        }
                    }
                }
            }
            return "";
        }

        #endregion

        #region Public
        /// <summary>
        /// 输出盐度属性设置报告
        /// </summary>
        /// <returns></returns>
        public static string SalinityReport(Model model, bool isSeparated = true)
        {
            // A null model or a missing salinity module yields an empty string, so callers can
            // concatenate reports without checking.
            if (model == null || model.SaltModule == null) return string.Empty;
            StringWriter sw = new StringWriter();
            WriteReportHeader(sw, "盐度属性设置", isSeparated);

            //Header
            sw.WriteLine("| 说明 | 属性 |");
            // The initial-condition block is written as raw lines inside the table, between the
            // category row and the time-series rows.
            WriteTableCategoryRow(sw, "初始条件");
            sw.WriteLine(SalinityICStatistics(model, false, true));
            WriteTableCategoryRow(sw, "时间序列类边界");
            // A null SSER list is shown as "0" groups rather than failing.
            WriteTableRow(sw, "湿地蒸散发边界条件组数:", model.SSER != null ? model.SSER.Count.ToString() : "0", true);
            sw.WriteLine("|  --- |  --- |");
            if (isSeparated) { WriteReportFooter(sw); }
            else { sw.WriteLine("------------------------------------------------------------------------------------"); }

            return sw.ToString();
        }

        /// <summary>
        /// 输出水动力属性配置报告
        /// </summary>
        /// <returns></returns>
        public static string GVCReport(Model model, bool isSeparated = true, bool IsModelReport = false)
        {
            // Only model and Grid are checked here; HydroModule is dereferenced directly in the
            // rows below.
            if (model == null || model.Grid == null) return string.Empty;
            var hydro = model.HydroModule;
            var sw = new StringWriter();
            WriteReportHeader(sw, "水动力模型设置", isSeparated);

            //Header
            sw.WriteLine("| 说明 | 属性 |");

            // Each flag is turned into a label: IsEFDC_GVC picks the operating mode, and a nonzero
            // ISETGVC or ISGVCCK counts as on/yes.
            WriteTableRow(sw, "操作模式：", model.IsEFDC_GVC ? "TVD守恒的EFDC" : "原版EFDC", true);
            WriteTableRow(sw, "外部DLL增加科氏力模块：", hydro.ISETGVC == 0 ? "没有开启" : "开启", true);
            WriteTableRow(sw, "坡度方向：", hydro.KSIG.ToString(), true);

            WriteTableRow(sw, "三维流速是否计算：", hydro.ISGVCCK != 0 ? "是" : "否", true);
            WriteTableRow(sw, "水动力长度单位的参考海拔：", hydro.SELVREF.ToString(), true);
            WriteTableRow(sw, "T-VD格式的基座高程参考：", hydro.BELVREF.ToString(), true);
            sw.WriteLine("|  --- |  --- |");
            if (isSeparated) { WriteReportFooter(sw); }
            else { sw.WriteLine("-------------------------------------------------------------------------"); }
            return sw.ToString();
        }


        /// <summary>
        /// 输出温度属性配置报告
        /// </summary>
        /// <returns></returns>
        public static string TemperatureReport(Model model, bool isSeparated = true, bool IsModelReport = false)
        {
            // A null model or a missing temperature module returns an empty report.
            if (model == null || model.TempModule == null) return string.Empty;

            StringWriter sw = new StringWriter();
            WriteReportHeader(sw, "温度属性设置", isSeparated);

            //Header
            sw.WriteLine("| 说明 | 属性 |");

            WriteTableCategoryRow(sw, "表面热交换设置");
            // The surface heat exchange option is ISTOPT[2], cast to SurfaceHeatExchangeSubModel
            // and shown through its description.
            WriteTableRow(sw, "表面热交换计算方式:", Utilities.GetDescription<SurfaceHeatExchangeSubModel>((SurfaceHeatExchangeSubModel)model.ISTOPT[2]), true);
            WriteTableCategoryRow(sw, "蒸发设置");
            // Evaporation is reported as computed only when ISTRAN[2] and IEvap are both positive.
            // IEvap 1 and 2 name specific methods and any value above 2 falls to the last label,
            // so exactly one row is written. Otherwise the "not computed" row is used.
            if (model.ISTRAN[2] > 0 && model.AtmModule.IEvap > 0)
            {
                if (model.AtmModule.IEvap == 1)
                {
                    WriteTableRow(sw, "计算方式:", "Swartzman and Hamrick 方法（1984）计算蒸发冷却和湿度", true);
                }
                else if (model.AtmModule.IEvap == 2)
                {
                    WriteTableRow(sw, "计算方式:", "Edinger and Buchak 方法（1975）计算蒸发冷却", true);
                }
                if (model.AtmModule.IEvap > 2)
                {
                    WriteTableRow(sw, "计算方式:", "熵值计算", true);
                }
            }
            else
            {
                WriteTableRow(sw, "计算方式:", "没有计算", true);
            }
            WriteTableCategoryRow(sw, "大气边界条件");
            // ASER is counted without a null check, unlike TSER below.
            WriteTableRow(sw, "时间序列类边界条件组数：", model.AtmModule.ASER.Count.ToString(), true);
            WriteTableCategoryRow(sw, "初始条件");
            sw.WriteLine(TemperatureICStatistics(model, false, true));
            WriteTableCategoryRow(sw, "时间序列类边界");
            WriteTableRow(sw, "湿地蒸散发边界条件组数:", model.TSER != null ? model.TSER.Count.ToString() : "0", true);
            sw.WriteLine("|  --- |  --- |");
            if (isSeparated) { WriteReportFooter(sw); }
            else { sw.WriteLine("------------------------------------------------------------------------------------------"); }

            return sw.ToString();
        }

        /// <summary>
        /// 输出温度属性设置/温度设置报告
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string TemperatureGeneralReport(Model model, bool isSeparated = true)
        {
            // Unlike the reports above, this one has no null guard on model, so a null model or
            // AtmModule throws.
            StringWriter sw = new StringWriter();
            if (isSeparated) { WriteReportHeader(sw, "温度属性设置", isSeparated); }
            else { WriteReportHeader(sw, "温度设置（四边形网格非GVC-EFDC温度设置）", isSeparated); }            //Header
            sw.WriteLine("| 说明 | 属性 |");

            WriteTableCategoryRow(sw, "表面热交换");
            WriteTableRow(sw, "表面热交换计算方式:", Utilities.GetDescription<SurfaceHeatExchangeSubModel>((SurfaceHeatExchangeSubModel)model.ISTOPT[2]), true);
            WriteTableCategoryRow(sw, "蒸发");
            string typeStr = "";
            // IEvap values 0 to 3 map to labels; any other value leaves typeStr empty, and the row
            // is still written with a blank value.
            switch (model.AtmModule.IEvap)
            {
                case 0:
                    typeStr = "没有蒸发计算"; break;
                case 1:
                    typeStr = "Swartzman和Hamrick方法（1984）"; break;
                case 2:
                    typeStr = "Edinger 和 Buchak 方法 （1973）"; break;
                case 3:
                    typeStr = "Parker（1969）方法"; break;
            }
            WriteTableRow(sw, "蒸发计算方式:", typeStr, true);
            WriteTableCategoryRow(sw, "冰");
            string typeIceStr = "";
            // The ice label is filled only when IsIceOn is true and ISICE is 0 to 4; in all other
            // cases the ice row shows an empty value.
            if (model.IsIceOn)
            {
                switch (model.ISICE)
                {
                    case 0:
                        typeIceStr = "没有冰"; break;
                    case 1:
                        typeIceStr = "Parker  1969 模式"; break;
                    case 2:
                        typeIceStr = "富兰克林 （1852）模式： 等厚度"; break;
                    case 3:
                        typeIceStr = "EFDC 2010  方法"; break;
                    case 4:
                        typeIceStr = "EFDC 2010  方法, 盐度"; break;
                }
            }
            WriteTableRow(sw, "冰模型：", typeIceStr, true);
            sw.WriteLine("|  --- |  --- |");
            if (isSeparated) { WriteReportFooter(sw); }
            else { sw.WriteLine("------------------------------------------------------------------------------------------"); }

            return sw.ToString();
        }

        /// <summary>
        /// 输出温度属性设计报告之表面热交换报告
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string TemperatureSHExchangeReport(Model model, bool isSeparated = true)
        {
            StringWriter sw = new StringWriter();
            if (isSeparated)
            {
                WriteReportHeader(sw, "温度属性设置 报告之表面热交换", isSeparated);
            }
            else
            {
                WriteReportHeader(sw, "温度属性设置 之 表面热交换报告", isSeparated);
            }
            // This report opens with the separator row instead of the "| 说明 | 属性 |" column row
            // used elsewhere.
            sw.WriteLine("|  --- |  --- |");
            WriteTableCategoryRow(sw, "表面热交换");
            WriteTableRow(sw, "表面热交换计算方式:", Utilities.GetDescription<SurfaceHeatExchangeSubModel>((SurfaceHeatExchangeSubModel)model.ISTOPT[2]), true);
            // Options 1 and 5 report the evaporative and sensible heat coefficients. The sign
            // picks the label and the magnitude is printed, so REVC0 = -0.5 gives the "negative"
            // row with value 0.5.
            if (model.ISTOPT[2] == 1 || model.ISTOPT[2] == 5)
            {
                if (model.AtmModule.REVC0 < 0)
                {
                    WriteTableRow(sw, "蒸散发热通量（负值）：", Math.Abs(model.AtmModule.REVC0).ToString(), true);
                }
                else
                {
                    WriteTableRow(sw, "蒸散发热通量（正值）：", Math.Abs(model.AtmModule.REVC0).ToString(), true);
                }
                if (model.AtmModule.RCHC0 < 0)
                {
                    WriteTableRow(sw, "显热通量（负值）：", Math.Abs(model.AtmModule.RCHC0).ToString(), true);
                }
                else
                {
                    WriteTableRow(sw, "显热通量（正值）：", Math.Abs(model.AtmModule.RCHC0).ToString(), true);
                }

            }
            // Option 4 alone adds the shortwave fraction entering the water.
            if (model.ISTOPT[2] == 4)
            {
                WriteTableCategoryRow(sw, "静短波辐射");
                WriteTableRow(sw, "进入水体的太阳辐射比例：", model.AtmModule.FSWRATF.ToString(), true);
            }
            // Options 4 and 5 list light attenuation coefficients. The TSS row appears only with
            // sediment on, and the water-quality rows only with water quality on.
            if (model.ISTOPT[2] == 4 || model.ISTOPT[2] == 5)
            {
                WriteTableCategoryRow(sw, "递减系数 (m^-1)");
                WriteTableRow(sw, "水的递减系数 [Ke]：", model.WQKEB.ToString(), true);
                if (model.IsSedimentOn) WriteTableRow(sw, "总悬浮固体 [TSS]的影响：", model.KeTSS.ToString(), true);
                if (model.IsWaterQualityOn && (model.ISTOPT[2] == 4 || model.ISTOPT[2] == 5))
                {
                    var waterquality = model.WQModule;
                    WriteTableCategoryRow(sw, "水质化学指标");
                    WriteTableRow(sw, "溶解有机碳[DOC]：", waterquality.KeDOC.ToString(), true);
                    WriteTableRow(sw, "[Cla]：", waterquality.KeChl.ToString(), true);
                    WriteTableRow(sw, "[POC]：", waterquality.KePOC.ToString(), true);
                    WriteTableRow(sw, "[Chle]：", waterquality.KeChle.ToString(), true);
                }
            }
            else if (model.ISTOPT[2] == 1)
            {
                WriteTableCategoryRow(sw, "Short Wave Option 0 or 1");
                if (model.ISTOPT[2] == 1)
                {
                    WriteTableRow(sw, "Fractional Exposure to Surface Water:", model.AtmModule.SWRATNF.ToString(), true);
                    WriteTableRow(sw, "Fractional Exposure to Stream Network:", model.AtmModule.SWRATNS.ToString(), true);
                    WriteTableRow(sw, "Fractional Insolation to Flooded Vegetation:", model.AtmModule.FSWRATF.ToString(), true);
                }
            }
            sw.WriteLine("|  --- |  --- |");
            if (isSeparated) { WriteReportFooter(sw); }
            else { sw.WriteLine("------------------------------------------------------------------------------------------"); }

            return sw.ToString();
        }

        public static string TemperatureHeatExchangeReport(Model model, bool isSeparated = true)
        {
            // Reads model.AtmModule without a null check, so a null model throws here.
            var atm = model.AtmModule;

            StringWriter sw = new StringWriter();
            if (isSeparated)
            {
                WriteReportHeader(sw, "温度属性设置之热交换组设置", isSeparated);
            }
            else
            {
                WriteReportHeader(sw, "温度设置 之 热交换组设置", isSeparated);
            }
            //Header
            sw.WriteLine("| 说明 | 属性 |");

            WriteTableCategoryRow(sw, "递减系数(m^-1)");
            // Always prints the TSS coefficient and FSWRATF, regardless of which heat exchange
            // option or modules are on.
            WriteTableRow(sw, "总悬浮固体[TSS]：", model.KeTSS.ToString(), true);

            WriteTableRow(sw, "水面入射的阳光比例[FSWRATF]：", model.AtmModule.FSWRATF.ToString(), true);
            sw.WriteLine("|  --- |  --- |");
            if (isSeparated) { WriteReportFooter(sw); }
            else { sw.WriteLine("------------------------------------------------------------------------------------------"); }
            return sw.ToString();
        }

        /// <summary>
        /// Wraps TemperatureICStatistics in the standard header, column row, category row and
        /// closing rows. The title text changes with isSeparated.
        /// </summary>
        public static string TemperatureICReport(Model model, bool isSeparated = true)
        {
            StringWriter sw = new StringWriter();
            if (isSeparated)
            {
                WriteReportHeader(sw, "温度属性设置之初始条件", isSeparated);
            }
            else
            {
                WriteReportHeader(sw, "温度设置 之 初始条件组设置", isSeparated);
            }
            //Header
            sw.WriteLine("| 说明 | 属性 |");

            WriteTableCategoryRow(sw, "初始条件");

            // The statistics text is written as-is with WriteLine, so an empty result still leaves
            // a blank line inside the table.
            sw.WriteLine(TemperatureICStatistics(model, false, true));

            sw.WriteLine("|  --- |  --- |");
            if (isSeparated) { WriteReportFooter(sw); }
            else { sw.WriteLine("------------------------------------------------------------------------------------------"); }

            return sw.ToString();
        }
        #endregion
    }
}
