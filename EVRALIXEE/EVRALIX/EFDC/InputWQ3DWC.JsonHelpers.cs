/*
 * Converts water-quality boundary and point-source settings between JSON and fixed-column text
 * blocks. JsonToWQ_Boundary parses a boundary and passes its nested IWQOB, WQOBC and WQCBC objects
 * to ConvertJsonToIwqob and ConvertJsonToWqobc. Those two build flat arrays laid out as 19 fixed
 * parameters, then algae values, then zooplankton values. On output, the per-item builders send
 * each value array through Tpl_Lst to get one line per variable, and the list builders join the
 * blocks between header and separator lines. Algae and zooplankton counts come from the model's
 * phytoplankton and zooplankton modules, and count as zero when a module is null.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DWC : IDisposable
    {
        /// <summary>
        /// 按模版将变量值列表格式化为字符串，每个变量一行
        /// </summary>
        /// <param name="model">模型</param>
        /// <param name="dv">变量值列表</param>
        /// <param name="tpl">模版</param>
        /// <returns>格式化后的字符串</returns>
        private static string Tpl_Lst<T>(Model model, T[] dv, string tpl)
        {
            WaterQualityModule wqModule = model.WQModule;
            PhytoplanktonModule phytoModule = model.PhytoModule;
            ZooplanktonModule zoopModule = model.ZoopModule;

            // The first 19 entries are the fixed water-quality parameters. Outside WQ102 mode,
            // this count is also the offset of the first algae value in dv.
            int nWQ = 19;
            int nAlgae = phytoModule != null ? phytoModule.NALGAE : 0;
            int nZoop = zoopModule != null ? zoopModule.NZOOP : 0;
            string template = "";
            int count = dv.Length;
            // Outside WQ102 mode only active phytoplankton classes get a line, so the output size
            // uses the active count while the dv offsets still use NALGAE.
            int nActive = phytoModule != null && phytoModule.Classes != null ? phytoModule.Classes.Count(x => x.IsActive) : 0;

            // In WQ102 mode the algae count is rebuilt: one for each of the first three Classes
            // with ISTRWQ above zero, plus one when IDNOTRVA is positive. For example, ISTRWQ
            // values 1, 0, 2 with IDNOTRVA 1 give nAlgae = 3.
            if (wqModule.IsWQ102)
            {
                nAlgae = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (wqModule.Classes[i].ISTRWQ > 0)
                        nAlgae++;
                }
                if (wqModule.IDNOTRVA > 0)
                    nAlgae++;
            }

            // Slots that no branch fills stay null, and string.Join at the end writes them as
            // empty lines.
            string[] lines = new string[nWQ + (wqModule.IsWQ102 ? nAlgae : nActive) + nZoop];
            int n = 0;
            if (wqModule.IsWQ102)
            {
                // In WQ102 mode dv holds the three class values first, so fixed parameter i reads
                // dv[i + 3]. The guard skips parameters past the end of dv and leaves their lines
                // null.
                for (int i = 0; i < wqModule.FixedParams.Length; i++)
                {
                    if (i + 3 < dv.Length)
                        lines[i] = string.Format(template + tpl, wqModule.FixedParams[i], dv[i + 3]);
                }
                // k counts only the classes that are switched on. In the example above, class 1
                // puts dv[0] in lines[19] labelled 1, and class 3 puts dv[2] in lines[20] labelled
                // 2.
                int k = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (wqModule.Classes[i].ISTRWQ > 0)
                    {
                        lines[k + nWQ] = string.Format(template + tpl, k + 1, dv[i]);
                        k++;
                    }
                }
                // The IDNOTRVA entry always reads dv[22] and takes the next slot, which is
                // lines[21] labelled 3 in the example.
                if (wqModule.IDNOTRVA > 0 && dv.Length > 22)
                    lines[k + nWQ] = string.Format(template + tpl, k + 1, dv[22]);
                // n is set to the end of the whole algae block even when the dv[22] guard skipped
                // its line, so zooplankton lines start after that block.
                n = nWQ + nAlgae;
            }
            else
            {
                // Here dv follows the 19 fixed, NALGAE algae, NZOOP zooplankton order produced by
                // ConvertJsonToIwqob and ConvertJsonToWqobc. Each line is formatted with the label
                // as argument 0 and the value as argument 1.
                for (int i = 0; i < wqModule.FixedParams.Length; i++)
                {
                    lines[i] = string.Format(template + tpl, wqModule.FixedParams[i], dv[i]);
                    n++;
                }
                // Inactive classes are skipped without leaving an empty slot. With NALGAE 3 and
                // classes active, inactive, active, lines[19] gets dv[19] labelled 1 and lines[20]
                // gets dv[21] labelled 2. The count bound stops the loop when dv is shorter than
                // the algae block.
                for (int i = 0; i < nAlgae && i + nWQ < count; i++)
                {
                    if (phytoModule.Classes != null && i < phytoModule.Classes.Count && phytoModule.Classes[i].IsActive)
                    {
                        lines[n] = string.Format(template + tpl, n - nWQ + 1, dv[i + nWQ]);
                        n++;
                    }
                }
            }
            // Zooplankton values are read after all algae entries (offset nWQ + nAlgae), matching
            // the loop bound.
            for (int i = 0; i < nZoop && i + nWQ + nAlgae < count; i++)
            {
                // Unlike the algae lines, zooplankton labels use the class index i + 1, so a
                // skipped inactive class leaves a gap in the numbering.
                if (zoopModule.Classes != null && i < zoopModule.Classes.Count && zoopModule.Classes[i].IsActive)
                {
                    lines[n] = string.Format(template + tpl, i + 1, dv[i + nWQ + nAlgae]);
                    n++;
                }
            }
            return string.Join("\n", lines);
        }

        #region BoundaryWC(边界条件CE、CB、CH 1D & CEQ、CQQ、CHQ 2D)
        /// <summary>
        /// 解析json字符串获取WQ_Boundary对象。其中IOPBCD是BoundaryType枚举类型
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <param name="model">模型</param>
        /// <param name="IOPBCD">BoundaryType枚举</param>
        /// <returns>返回解析json后的WQ_Boundary对象</returns>
        private static WQ_Boundary JsonToWQ_Boundary(string json, Model model, BoundaryType IOPBCD)
        {
            WaterQualityModule wqModule = model.WQModule;

            //初始化属性
            WQ_Boundary wqbc = new WQ_Boundary();
            wqbc.Type = IOPBCD;
            // The zeroed IWQOB array of NWQV + 1 entries is kept only when the JSON has no IWQOB
            // key. Otherwise it is replaced by an array in the 19 + NALGAE + NZOOP layout.
            wqbc.IWQOB = new int[wqModule.NWQV + 1];
            // Slot 0 receives the WQOBC object and slot 1 the WQCBC object. A missing key leaves
            // that slot null.
            wqbc.WQOBC = new float[2][];
            Array.Clear(wqbc.IWQOB, 0, wqbc.IWQOB.Length);

            // JObject.Parse throws when json is not a JSON object, so malformed input fails here
            // before any field is read.
            JObject jobj = JObject.Parse(json);

            //解析json并赋值
            if (jobj.ContainsKey("IWQCB"))
                wqbc.IWQCB = Utilities.ParseInt(jobj["IWQCB"].ToString(), wqbc.IWQCB);
            // The current field value is passed to Utilities.ParseInt as its second argument, and
            // an absent key leaves the field as it was.
            if (jobj.ContainsKey("JWQCB"))
                wqbc.JWQCB = Utilities.ParseInt(jobj["JWQCB"].ToString(), wqbc.JWQCB);

            if (jobj.ContainsKey("IWQOB"))
            {
                // Nested values are re-read from their JSON text, so each of these keys must hold
                // an object for JObject.Parse to accept it.
                JObject iwqo = JObject.Parse(jobj["IWQOB"].ToString());
                wqbc.IWQOB = ConvertJsonToIwqob(model, iwqo);
            }
            if (jobj.ContainsKey("WQOBC"))
            {
                JObject wqobc = JObject.Parse(jobj["WQOBC"].ToString());
                wqbc.WQOBC[0] = ConvertJsonToWqobc(model, wqobc);
            }
            if (jobj.ContainsKey("WQCBC"))
            {
                JObject wqcbc = JObject.Parse(jobj["WQCBC"].ToString());
                wqbc.WQOBC[1] = ConvertJsonToWqobc(model, wqcbc);
            }
            return wqbc;
        }

        /// <summary>
        /// 将json中的参数值转换为实际值
        /// </summary>
        /// <param name="obj">WQ变量列表、Algae变量列表、Zoop变量列表</param>
        /// <returns>转换后的变量列表</returns>
        private static int[] ConvertJsonToIwqob(Model model, JObject obj)
        {
            WaterQualityModule wqModule = model.WQModule;
            PhytoplanktonModule phytoModule = model.PhytoModule;
            ZooplanktonModule zoopModule = model.ZoopModule;

            int nWQ = 19;
            int nAlgae = phytoModule != null ? phytoModule.NALGAE : 0;
            int nZoop = zoopModule != null ? zoopModule.NZOOP : 0;

            // Entries whose key is missing stay zero. The keys are the FixedParams names for the
            // first 19 slots, then IALGAE1, IALGAE2 and so on, then IZOOP1, IZOOP2 and so on.
            int[] dv = new int[nWQ + nAlgae + nZoop];

            string key;
            for (int i = 0; i < nWQ; i++)
            {
                // FixedParams must hold at least 19 names, since each of the first 19 slots takes
                // its key from there.
                key = wqModule.FixedParams[i];
                if (obj.ContainsKey(key))
                    dv[i] = Utilities.ParseInt(obj[key].ToString(), dv[i]);
            }
            for (int i = 0; i < nAlgae; i++)
            {
                key = $"IALGAE{i + 1}";
                if (obj.ContainsKey(key))
                    dv[i + nWQ] = Utilities.ParseInt(obj[key].ToString(), dv[i + nWQ]);
            }
            for (int i = 0; i < nZoop; i++)
            {
                key = $"IZOOP{i + 1}";
                if (obj.ContainsKey(key))
                    dv[i + nWQ + nAlgae] = Utilities.ParseInt(obj[key].ToString(), dv[i + nWQ + nAlgae]);
            }
            return dv;
        }

        /// <summary>
        /// 将json中的参数值转换为实际值
        /// </summary>
        /// <param name="obj">WQ变量列表、Algae变量列表、Zoop变量列表</param>
        /// <returns>转换后的变量列表</returns>
        private static float[] ConvertJsonToWqobc(Model model, JObject obj)
        {
            WaterQualityModule wqModule = model.WQModule;
            PhytoplanktonModule phytoModule = model.PhytoModule;
            ZooplanktonModule zoopModule = model.ZoopModule;

            int nWQ = 19;
            int nAlgae = phytoModule != null ? phytoModule.NALGAE : 0;
            int nZoop = zoopModule != null ? zoopModule.NZOOP : 0;

            // Same layout and lookup as ConvertJsonToIwqob, but with float values and WQOB and
            // WQOBZ keys numbered from one. Entries with missing keys stay 0.
            float[] dv = new float[nWQ + nAlgae + nZoop];

            string key;
            for (int i = 0; i < nWQ; i++)
            {
                key = wqModule.FixedParams[i];
                if (obj.ContainsKey(key))
                    dv[i] = Utilities.ParseFlt(obj[key].ToString(), dv[i]);
            }
            for (int i = 0; i < nAlgae; i++)
            {
                key = $"WQOB{i + 1}";
                if (obj.ContainsKey(key))
                    dv[i + nWQ] = Utilities.ParseFlt(obj[key].ToString(), dv[i + nWQ]);
            }
            for (int i = 0; i < nZoop; i++)
            {
                key = $"WQOBZ{i + 1}";
                if (obj.ContainsKey(key))
                    dv[i + nWQ + nAlgae] = Utilities.ParseFlt(obj[key].ToString(), dv[i + nWQ + nAlgae]);
            }
            return dv;
        }

        /// <summary>
        /// 获取一个WQ_Boundary对象的格式化字符串。
        /// </summary>
        private static string GetWQBoundaryStr(Model model, WQ_Boundary wqbc)
        {
            //模版
            string template = "";
            // Each piece repeats the placeholder {0,5:F0}: A5 holds two copies, A10 three, A20
            // four, A25 five and A50 six. Formatting with one argument writes that argument once
            // per copy.
            string format = "{0,5:F0}";
            string A5 = format + format;
            string A10 = format + A5;
            string A20 = A5 + A5;
            string A25 = format + A20;
            string A50 = A10 + A10;

            //获取模版结果
            string str_iwqob = Tpl_Lst(model, wqbc.IWQOB, A50);
            // Both WQOBC slots must be non-null here, because Tpl_Lst reads the length of the
            // array it receives.
            string str_wqobc = Tpl_Lst(model, wqbc.WQOBC[0], A50);
            string str_wqcbc = Tpl_Lst(model, wqbc.WQOBC[1], A50);

            //写入字符
            StringWriter sw = new StringWriter();
            // WriteLine with a single string does no formatting, so placeholders in this header
            // appear as literal text. The next two calls pass an argument, which fills every
            // placeholder with IWQCB or JWQCB.
            sw.WriteLine(template + A20 + "!    IWQCB    MWQCB");
            sw.WriteLine(A25 + "{0,10:D}", wqbc.IWQCB);
            sw.WriteLine(A25 + "{0,10:D}", wqbc.JWQCB);
            sw.WriteLine(A25 + "6029, 6761, 7280, 9102, 9138, 9275, 9315, 9340, 10181 " + str_iwqob + template + A25 + "!  IWQOB - ");
            // These calls pass no format argument, so the Tpl_Lst output and the placeholders are
            // written exactly as built.
            sw.WriteLine(A25 + "{0,10:F3}" + str_wqobc + template + A25 + "!  WQOBC - ");
            sw.WriteLine(A25 + "{0,10:F3}" + str_wqcbc + template + A25 + "!  WQCBC - ");
            // The closing separator uses Write, so the block ends without a newline and the caller
            // supplies the separators between blocks.
            sw.Write(A20 + "!-------------------------------------------------------------------------");
            return sw.ToString();
        }

        /// <summary>
        /// 将指定类型的边界条件转换为格式化的配置字符串
        /// </summary>
        /// <param name="model">环境信息参数（模型）</param>
        /// <param name="IOPBCD">枚举类型</param>
        /// <param name="appendStr">附加在边界条件之后的字符串</param>
        /// <returns>结果字符串</returns>
        private static string GetWQBoundaryStr(Model model, BoundaryType IOPBCD, string appendStr)
        {
            //template
            string template = "";
            string format = "{0,5:F0}";
            string A5 = format + format;
            string A50 = A5 + A5 + format + format;
            string start = A50 + "!IWQCB";
            string end = A5 + "!-------------------------------------------------------------------------";

            WaterQualityModule wqModule = model.WQModule;

            //获取所有符合IOPBCD类型的cell
            var list = wqModule.bcCells.Where(x => x.Type == IOPBCD).ToList();

            int N = list.Count;

            //如果没有规定类型的边界条件对象，则返回""
            if (N == 0)
                return "";

            string[] array = new string[N];
            for (int i = 0; i < N; i++)
            {
                WQ_Boundary cell = list[i];

                array[i] = GetWQBoundaryStr(model, cell);
            }

            // Blocks are joined with newlines, but the last block has no trailing newline, so
            // appendStr follows it directly and end follows appendStr.
            return start + "\n" + string.Join("\n", array) + template + appendStr + end;
        }
        #endregion

        #region WQ_PointSource
        /// <summary>
        /// 获取一个WQ_PointSource对象的格式化字符串。
        /// </summary>
        private static string GetWQ_PointSourceStr(Model model, WQ_PointSource obj)
        {
            WaterQualityModule wqModule = model.WQModule;

            //template
            string template = "";
            string format = "{0,5:F0}";
            string A5 = format + format;
            string A10 = format + A5;
            string A20 = A5 + A10;
            string A54 = A5 + A5;

            // XPSL goes through the same Tpl_Lst layout rules as the boundary arrays, using the
            // four-placeholder A20 piece for each line.
            string getTemplated = Tpl_Lst(model, obj.XPSL, A20);

            StringWriter sw = new StringWriter();
            // The name is cleaned in place on the passed object, so the caller's WQ_PointSource
            // keeps the replaced characters after this call.
            obj.Name = Utilities.ReplaceIllegalFileChars(obj.Name, '_');
            sw.WriteLine(template + A10 + "!-------------------------------------------------------------------------");
            sw.WriteLine(A54 + "      '{0}'", obj.Name);
            // Each of these calls passes one argument, which fills every {0} placeholder in the
            // A54 prefix as well as the ten-wide field.
            sw.WriteLine(A54 + "{0,10:D}", obj.I);
            sw.WriteLine(A54 + "{0,10:D}", obj.J);
            sw.WriteLine(A54 + "{0,10:D}", obj.K);
            sw.WriteLine(A54 + "{0,10:D}", obj.N);
            sw.WriteLine(A54 + "{0,10:F3}", obj.XPSQ);
            sw.WriteLine(A54 + "   9 26 25 27 29 31 17 16 12" + getTemplated + template + A54 + "!  XPSL - ");
            // Ends with Write, so the block has no trailing newline, and GetXPSInputStr adds the
            // newlines between blocks.
            sw.Write(A10 + "!-------------------------------------------------------------------------");
            return sw.ToString();
        }

        /// <summary>
        /// 生成WQ.OPT里XPSInput中的文本信息
        /// </summary>
        private static string GetXPSInputStr(Model model, string expsurl)
        {
            string template = "";
            string format = "{0,5:F0}";
            string A5 = format + format;
            string A10 = format + A5;
            string A20 = A5 + A10;
            WaterQualityModule wqModule = model.WQModule;
            // Unlike the boundary overload, an empty psCells list still produces the header,
            // expsurl and closing line, because joining no items gives an empty string.
            int N = wqModule.psCells.Count;
            string[] result_array = new string[N];//存储每条点源边界条件写入文件的字符串。
            for (int i = 0; i < N; i++)
            {
                result_array[i] = GetWQ_PointSourceStr(model, wqModule.psCells[i]);
            }

            // expsurl is attached directly after the last block's separator, with no newline in
            // between.
            return string.Concat(A20, "!-------------------------------------------------------------------------\n", string.Join("\n", result_array), template, expsurl, A10, "!-------------------------------------------------------------------------");
        }
        #endregion
    }
}
