using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// The water column file the model is opened from (TITLE_INFILE, read by ReadFromFileJSON) and
    /// its writer, the constituent lists of that file, and the value lines and boundary cards of
    /// the text files.
    /// </summary>
    public partial class InputWQ3DWC
    {
        public const string TITLE_INFILE = "wq3dwc.json";

        static readonly string wqFileOnlySubject = TITLE_INFILE;

        /// <summary>
        /// The keys of a constituent list: the fixed water quality variables by name, then the
        /// algae as Ap1, Ap2, ... and the zooplankton as Zp1, Zp2, ... (as the point source loads).
        /// </summary>
        static List<string> ConstituentKeys(Model model)
        {
            var keys = new List<string>(model.WQModule.FixedParams);
            int nAlgae = model.PhytoModule != null ? model.PhytoModule.NALGAE : 0;
            int nZoop = model.ZoopModule != null ? model.ZoopModule.NZOOP : 0;
            for (int i = 0; i < nAlgae; i++) keys.Add($"Ap{i + 1}");
            for (int i = 0; i < nZoop; i++) keys.Add($"Zp{i + 1}");
            return keys;
        }

        /// <summary>Reads a constituent list, sized to NWQV (or longer, to take all keys); absent keys read 0.</summary>
        static float[] ReadConstituentArray(Model model, JObject obj)
        {
            var keys = ConstituentKeys(model);
            float[] values = new float[Math.Max(model.WQModule.NWQV, keys.Count)];
            for (int i = 0; i < keys.Count; i++)
                if (obj.ContainsKey(keys[i]))
                    values[i] = Utilities.ParseFlt(obj[keys[i]].ToString(), values[i]);
            return values;
        }

        /// <summary>Reads the series index of each constituent (NWQCSR).</summary>
        static int[] ReadICI(Model model, JObject obj)
        {
            float[] values = ReadConstituentArray(model, obj);
            int[] ids = new int[Math.Max(values.Length, model.WQModule.NWQCSR.Length)];
            for (int i = 0; i < values.Length; i++) ids[i] = (int)values[i];
            return ids;
        }

        static JObject ConstituentObject<T>(Model model, T[] values)
        {
            var obj = new JObject();
            var keys = ConstituentKeys(model);
            for (int i = 0; i < keys.Count && values != null && i < values.Length; i++)
                obj[keys[i]] = JToken.FromObject(values[i]);
            return obj;
        }

        static JObject BoundaryObject(Model model, WQ_Boundary bc)
        {
            var wq = model.WQModule;
            int nAlgae = model.PhytoModule != null ? model.PhytoModule.NALGAE : 0;
            int nZoop = model.ZoopModule != null ? model.ZoopModule.NZOOP : 0;
            JObject Values<T>(T[] v, string algae, string zoop)
            {
                var o = new JObject();
                if (v == null) return o;
                for (int i = 0; i < 19 && i < v.Length; i++) o[wq.FixedParams[i]] = JToken.FromObject(v[i]);
                for (int i = 0; i < nAlgae && i + 19 < v.Length; i++) o[algae + (i + 1)] = JToken.FromObject(v[i + 19]);
                for (int i = 0; i < nZoop && i + 19 + nAlgae < v.Length; i++) o[zoop + (i + 1)] = JToken.FromObject(v[i + 19 + nAlgae]);
                return o;
            }
            var obj = new JObject { ["IWQCB"] = bc.IWQCB, ["JWQCB"] = bc.JWQCB, ["IWQOB"] = Values(bc.IWQOB, "IALGAE", "IZOOP") };
            if (bc.WQOBC != null && bc.WQOBC.Length > 0 && bc.WQOBC[0] != null) obj["WQOBC"] = Values(bc.WQOBC[0], "WQOB", "WQOBZ");
            if (bc.WQOBC != null && bc.WQOBC.Length > 1 && bc.WQOBC[1] != null) obj["WQCBC"] = Values(bc.WQOBC[1], "WQOB", "WQOBZ");
            return obj;
        }

        /// <summary>Writes the water column file that ReadFromFileJSON reads, key for key.</summary>
        public static void WriteToJSON(Model model, string fileName)
        {
            WaterQualityModule wq = model.WQModule;
            PhytoplanktonModule phyto = model.PhytoModule;
            ZooplanktonModule zoop = model.ZoopModule;

            var parms = new JObject();
            for (int i = 0; i < wq.FixedParams.Length && i < wq.Classes.Count; i++) parms[wq.FixedParams[i]] = wq.Classes[i].ISTRWQ;
            for (int i = 0; phyto != null && i < phyto.Classes.Count; i++) parms[$"Ap{i + 1}"] = phyto.Classes[i].IsActive ? 1 : 0;
            for (int i = 0; zoop != null && i < zoop.Classes.Count; i++) parms[$"Zp{i + 1}"] = zoop.Classes[i].IsActive ? 1 : 0;

            JObject Coeff(string r, float rv, string l, float lv, string d, float dv) => new JObject { [r] = rv, [l] = lv, [d] = dv };
            JObject Side(string count, int n, BoundaryType type) => new JObject
            {
                [count] = n,
                ["Array"] = new JArray(wq.bcCells.Where(b => b.Type == type).Select(b => BoundaryObject(model, b))),
            };

            var root = new JObject
            {
                ["Title"] = new JArray(wq.Title.Select(t => t ?? "")),
                ["IWQZT"] = wq.IWQLVL,
                // The count of the layout written (the fixed constituents, algae and zooplankton),
                // which the load sets NWQV to as well.
                ["NWQV"] = wq.NWQV103,
                ["NWQZ"] = wq.NWQZ,
                ["NWQPSMX"] = wq.NWQPS,
                ["NWQTD"] = wq.NWQTD,
                ["NWQTS"] = wq.NWQTS,
                ["NTSWQV"] = wq.NTSWQV,
                ["NSMZ"] = wq.NSMZ,
                ["NTSSMV"] = wq.NTSSMV,
                ["NSMTS"] = wq.NSMTS,
                ["WQKDPT"] = wq.WQKDPT,
                ["ISRPEM"] = wq.ISRPEM,
                ["NZP"] = zoop != null ? zoop.Classes.Count : 0,
                ["NPL"] = phyto != null ? phyto.Classes.Count : 0,
                ["Params"] = parms,
                ["IWQSI"] = wq.IWQSI,
                ["ISSFFARM"] = model.ISSFFARM,
                ["IZOOP"] = model.IZOOP,
                ["IDNOTRVA"] = wq.IDNOTRVA,
                ["IWQSRP"] = wq.IWQSRP,
                ["IWQSTOX"] = wq.IWQSTOX,
                ["IWQVLIM"] = wq.IWQVLIM,
                ["WQHRAVG"] = wq.WQHRAVG,
                ["IWQNC"] = wq.IWQNC,
                ["IWQRST"] = wq.IWQRST,
                ["NDMWQ"] = wq.NDMWQ,
                ["LDMWQ"] = wq.LDMWQ,
                ["IWQICI"] = wq.IWQICI,
                ["IWQPSL"] = wq.IWQPSL,
                ["IWQNPL"] = wq.IWQNPL,
                ["IWQZONES"] = wq.IWQZONES,
                ["SOLRAD"] = new JObject
                {
                    ["IWQSUN"] = wq.IWQSUN, ["I0"] = wq.I0, ["IsMIN"] = wq.IsMIN, ["FD"] = wq.FD,
                    ["Chl"] = new JArray(wq.CIa, wq.CIb, wq.CIc, wq.CIm),
                    ["PARadj"] = wq.PARadj, ["SIceAdj"] = wq.SIceAdj,
                },
                ["LightExt"] = new JObject
                {
                    ["NDLTAVG"] = wq.NDLTAVG, ["KeTSS"] = model.KeTSS, ["KeChl"] = wq.KeChl, ["KeChle"] = wq.KeChle,
                    ["KePOC"] = wq.KePOC, ["KeDOC"] = wq.KeDOC, ["Keb"] = wq.Keb,
                },
                ["Kinetics"] = new JObject { ["IWQKA"] = wq.IWQKA, ["KRO"] = wq.KRO, ["KTR"] = wq.KTR, ["ReaAdj"] = wq.ReaAdj },
                ["Kinetic_Nutrients"] = new JObject { ["KPO4p"] = wq.KPO4p, ["KSAp"] = wq.KSAp },
                ["Kinetic_Rates"] = new JObject
                {
                    ["TRHDR"] = wq.TRHDR, ["KTHDR"] = wq.KTHDR,
                    ["C_DO"] = new JObject
                    {
                        ["Coeff_Arr"] = Coeff("KRC", wq.KRC, "KLC", wq.KLC, "KDC", wq.KDC),
                        ["Coeff_Arr_algae"] = Coeff("KRC", wq.KRCalg, "KLC", wq.KLCalg, "KDC", wq.KDCalg),
                        ["C_DOm_algae"] = new JObject { ["KDC"] = wq.KDCalgm },
                    },
                    ["P"] = new JObject
                    {
                        ["Coeff_Arr"] = Coeff("KRP", wq.KRP, "KLP", wq.KLP, "KDP", wq.KDP),
                        ["Coeff_Arr_algae"] = Coeff("KRP", wq.KRPalg, "KLP", wq.KLPalg, "KDP", wq.KDPalg),
                        ["CParams"] = new JArray(wq.CPprm1, wq.CPprm2, wq.CPprm3),
                    },
                    ["N"] = new JObject
                    {
                        ["Coeff_Arr"] = Coeff("KRN", wq.KRN, "KLN", wq.KLN, "KDN", wq.KDN),
                        ["Coeff_Arr_algae"] = Coeff("KRN", wq.KRNalg, "KLN", wq.KLNalg, "KDN", wq.KDNalg),
                    },
                },
                ["Constituents"] = new JObject { ["TRMNL"] = wq.TRMNL, ["KTMNL"] = wq.KTMNL },
                ["Non_diagenesis"] = new JObject
                {
                    ["ANDC"] = wq.ANDC, ["rNitM"] = wq.rNitM, ["KHNitDO"] = wq.KHNitDO, ["KHNitN"] = wq.KHNitN,
                    ["TNit"] = wq.TNit, ["KNit1"] = wq.KNit1, ["Knit2"] = wq.Knit2,
                },
                ["Sod"] = new JObject { ["KHORDO"] = wq.KHORDO, ["KHDNN"] = wq.KHDNN, ["AANOX"] = wq.AANOX },
                ["Sediment_reaeration"] = new JObject { ["KSU"] = wq.KSU, ["TRSUA"] = wq.TRSUA, ["KTSUA"] = wq.KTSUA },
                ["TAM"] = new JObject
                {
                    ["KHbmf"] = wq.KHbmf, ["BFTAM"] = wq.BFTAM, ["Ttam"] = wq.Ttam, ["Ktam"] = wq.Ktam,
                    ["TAMdmx"] = wq.TAMdmx, ["Kdotam"] = wq.Kdotam,
                },
                ["Set_FCB"] = new JObject { ["KFCB"] = wq.KFCB, ["TFCB"] = wq.TFCB },
                ["solid_or_dis"] = new JObject { ["KHCOD"] = wq.KHCOD, ["KCD"] = wq.KCD, ["TRCOD"] = wq.TRCOD, ["KTCOD"] = wq.KTCOD },
                ["Light_Ingress"] = new JObject { ["IWQSTL"] = wq.IWQSTL, ["WSrp"] = wq.WSrp, ["WSlp"] = wq.WSlp, ["WSs"] = wq.WSs },
                ["Diagenesis"] = new JObject
                {
                    ["IWQBEN"] = wq.IWQBEN, ["NSMG"] = wq.NSMG,
                    ["Flx_Fcts"] = new JObject
                    {
                        ["FPO4"] = wq.FPO4, ["FNH4"] = wq.FNH4, ["FNO3"] = wq.FNO3, ["FSAD"] = wq.FSAD,
                        ["FCOD"] = wq.FCOD, ["SOD"] = wq.SOD, ["STEMFAC"] = wq.STEMFAC,
                    },
                },
                ["InitCond"] = ConstituentObject(model, wq.NWQCSR),
                ["Boundary_cnditns"] = new JObject
                {
                    ["South"] = Side("NWQOBS", wq.NWQOBS, BoundaryType.South),
                    ["West"] = Side("NWQOBW", wq.NWQOBW, BoundaryType.West),
                    ["East"] = Side("NWQOBE", wq.NWQOBE, BoundaryType.East),
                    ["North"] = Side("NWQOBN", wq.NWQOBN, BoundaryType.North),
                },
                ["Point_Source"] = new JObject
                {
                    ["NWQPS"] = wq.NWQPS,
                    ["NPSTMSR"] = wq.NPSTMSR,
                    ["Array"] = new JArray(wq.psCells.Select(ps => new JObject
                    {
                        ["Name"] = ps.Name ?? "", ["I"] = ps.I, ["J"] = ps.J, ["K"] = ps.K, ["N"] = ps.N, ["XPSQ"] = ps.XPSQ,
                        ["Constituents"] = ConstituentObject(model, ps.XPSL),
                    })),
                },
                ["WQVDS"] = ConstituentObject(model, wq.WQV),
                ["XDS"] = ConstituentObject(model, wq.XDSL),
                ["WQATM"] = ConstituentObject(model, wq.WQATM),
            };
            ((JObject)root["XDS"])["XDSQ"] = wq.XDSQ;
            File.WriteAllText(fileName, root.ToString(Formatting.Indented));
        }

        /// <summary>The values joined on one line by the separator.</summary>
        static string JoinValues<T>(Model model, T[] values, string separator)
        {
            return values == null ? "" : string.Join(separator, values);
        }

        /// <summary>The I J of the water quality boundary cells of one side, on one line.</summary>
        static string FormatBoundaryValues(Model model, BoundaryType type, string separator)
        {
            return string.Join(separator, model.WQModule.bcCells.Where(b => b.Type == type).Select(b => b.IWQCB + " " + b.JWQCB));
        }

        /// <summary>Each point source's I J K series and flow, on one line.</summary>
        static string FormatPhotolysisValues(Model model, string separator)
        {
            return string.Join(separator, model.WQModule.psCells.Select(p => string.Format("{0} {1} {2} {3} {4}", p.I, p.J, p.K, p.N, p.XPSQ)));
        }

        /// <summary>The water column initial concentrations (WQV), one a constituent.</summary>
        static float[] GetGridSizeValues(Model model)
        {
            return model.WQModule.WQV ?? new float[0];
        }

        /// <summary>Writes one line a cell of the side, I J and the series of each variable (read by ReadOpenBoundary).</summary>
        static void WriteOpenBoundary(Model model, StreamWriter writer, string cardName, BoundaryType type, IODiagnostic diag)
        {
            WaterQualityModule wq = model.WQModule;
            foreach (WQ_Boundary bc in wq.bcCells.Where(b => b.Type == type))
            {
                writer.Write("{0} {1}", bc.IWQCB, bc.JWQCB);
                for (int i = 0; i < wq.NWQV; i++) writer.Write(" {0}", bc.IWQOB != null && i < bc.IWQOB.Length ? bc.IWQOB[i] : 0);
                writer.WriteLine();
            }
        }

        /// <summary>
        /// Writes the constant concentrations of one layer (index 0 bottom, 1 surface) of each cell
        /// of the side, as ReadConstantBoundary reads them: I J and six values, then a line of six
        /// values separated by three blanks, then the rest separated by two.
        /// </summary>
        static void WriteConstantBoundary(Model model, StreamWriter writer, string cardName, int index, BoundaryType type, IODiagnostic diag)
        {
            WaterQualityModule wq = model.WQModule;
            foreach (WQ_Boundary bc in wq.bcCells.Where(b => b.Type == type))
            {
                float[] v = bc.WQOBC != null && index < bc.WQOBC.Length && bc.WQOBC[index] != null ? bc.WQOBC[index] : new float[wq.NWQV];
                int n = Math.Min(wq.NWQV, v.Length);
                writer.WriteLine(string.Join("   ", new[] { bc.IWQCB.ToString(), bc.JWQCB.ToString() }.Concat(v.Take(Math.Min(6, n)).Select(x => x.ToString()))));
                writer.WriteLine(string.Join("   ", v.Skip(6).Take(Math.Max(0, Math.Min(6, n - 6)))));
                writer.WriteLine(string.Join("  ", v.Skip(12).Take(Math.Max(0, n - 12))));
            }
            writer.WriteLine("C");
        }

        static void CardHeader(out string header, params string[] lines)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(CardSeparator);
            foreach (string line in lines) sw.WriteLine(line);
            header = sw.ToString();
        }

        public static void CardHeader_C39(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C39 East open boundary: constant bottom layer concentrations", "!   I  J  then one value a water quality variable");
        }

        public static void CardHeader_C40(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C40 East open boundary: constant surface layer concentrations", "!   I  J  then one value a water quality variable");
        }

        public static void CardHeader_C41(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C41 North open boundary cells", "!   I  J  then the series of each water quality variable");
        }

        public static void CardHeader_C42(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C42 North open boundary: constant bottom layer concentrations", "!   I  J  then one value a water quality variable");
        }

        public static void CardHeader_C43(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C43 North open boundary: constant surface layer concentrations", "!   I  J  then one value a water quality variable");
        }

        public static void CardHeader_C44(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C44 Constant initial conditions (WQV), one value a water quality variable");
        }

        public static void CardHeader_C45(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C45 Phytoplankton groups");
        }

        public static void CardHeader_C46(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C46 Phytoplankton group parameters");
        }

        public static void CardHeader_C47(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C47 Benthic flux fractions: FPO4 FNH4 FNO3 FSAD FCOD SOD STEMFAC");
        }

        public static void CardHeader_C48(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C48 Point source loads");
        }

        public static void CardHeader_C49(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C49 Point source load distribution (XDSQ, XDSL)");
        }

        public static void CardHeader_C50(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C50 Atmospheric deposition (WQATM)");
        }

        public static void CardHeader_C51(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            CardHeader(out header, "! C51 Input file names");
        }
    }
}
