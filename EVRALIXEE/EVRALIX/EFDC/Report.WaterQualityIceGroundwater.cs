/*
 * Builds the plain-text report sections for a Model's water-quality settings, kinetics, benthic
 * flux, RPEM, ice and groundwater, and returns each section as a string. Every method fills a new
 * StringWriter in the same order: WriteReportHeader, then table rows through WriteTableCategoryRow
 * and WriteTableRow, then either WriteReportFooter or a single line, depending on isSeparated. All
 * but the groundwater report also write one line just after the header and one before the ending.
 * Labels come from EncodedStrings.Get using integer keys computed inline. The first two methods
 * rewrite each water-quality class's ISTRWQ to 0 or 1, so calling them changes the model passed
 * in.
 */
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Generic class to write a formatted report for an EFDC data file
    /// </summary>
    public static partial class Report
    {
        #region Methods
        /// <summary>
        /// Summarizes the water-quality setup: the kinetic option, a count of active state
        /// variables, the zone mode, the RPEM and benthic choices, the ice-cover choice and the
        /// number of CWQSR series. The dimension row combines active water-quality classes, active
        /// phytoplankton and every zooplankton class. The variables row counts only the biological
        /// part.
        /// </summary>
        public static string WaterQualityReport(Model model, bool isSeparated = true)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();

            // isSeparated is passed to the header so that it matches the ending chosen at the
            // bottom of the method.
            WriteReportHeader(sw, EncodedStrings.Get(1384072543 ^ 1383852777), isSeparated);

            sw.WriteLine(EncodedStrings.Get(unchecked(1262018005 - 1646246638) ^ -383938463));
            WriteTableCategoryRow(sw, EncodedStrings.Get(-710900204 ^ -710555606));

            // IWQLVL is cast to WQKineticOption so the row shows that option's description rather
            // than the raw integer.
            WriteTableRow(sw, EncodedStrings.Get(1004576597 ^ 1004916999), Utilities.GetDescription((WQKineticOption)model.WQModule.IWQLVL), true);

            // Two running counters. The dimension count includes the water-quality classes; the
            // variables count takes only phytoplankton and zooplankton.
            int m_modelWQDimension = 0;
            int m_modelWQVariables = 0;
            // While counting, each class's ISTRWQ is clamped and written back into the model: any
            // positive value becomes 1, and zero or a negative value becomes 0. For example, flags
            // 2, 0, -1, 1 give a count of 2 and are stored as 1, 0, 0, 1.
            for (int classidx = 0; classidx < model.WQModule.Classes.Count; classidx++)
            {
                if (model.WQModule.Classes != null)
                {
                    if (model.WQModule.Classes[classidx].ISTRWQ > 0)
                    {
                        m_modelWQDimension++;
                        model.WQModule.Classes[classidx].ISTRWQ = 1;
                    }
                    else
                    {
                        model.WQModule.Classes[classidx].ISTRWQ = 0;
                    }

                }
            }
            if (model.PhytoModule.Classes != null)
            {
                // Only active phytoplankton classes add to the two counters; inactive ones are
                // skipped.
                foreach (PhytoplanktonClass phytoClass in model.PhytoModule.Classes) {
                    m_modelWQVariables += phytoClass.IsActive ? 1 : 0;
                    m_modelWQDimension += phytoClass.IsActive ? 1 : 0;
                }
            }
            // Every zooplankton class is counted without checking an active flag, as long as the
            // module exists. For example, 3 active water-quality classes, 2 active phytoplankton
            // classes and 1 zooplankton class give a dimension of 6 and a variables count of 3.
            if (model.ZoopModule != null)
            {
                m_modelWQVariables += model.ZoopModule.Classes.Count;
                m_modelWQDimension += model.ZoopModule.Classes.Count;
            }

            WriteTableRow(sw, EncodedStrings.Get(unchecked(488909907 - -2145286189) ^ -1660425502), m_modelWQDimension.ToString(), true);
            WriteTableRow(sw, EncodedStrings.Get(1984545335 << 4 ^ 1687776728), model.WQModule.WQKDPT.ToString(),true);

            // IWQZONES acts as a two-way switch: zero selects one label and any other value
            // selects the other.
            if (model.WQModule.IWQZONES == 0) { WriteTableRow(sw, EncodedStrings.Get(unchecked(1024178455 - 1987982814) ^ -964112933), EncodedStrings.Get(-(36108237) ^ -35895511),true); }
            else
            {
                WriteTableRow(sw, EncodedStrings.Get(-(621508173) ^ -621689007), EncodedStrings.Get(722003583 ^ 722314123),true);                
            }

            WriteTableCategoryRow(sw, EncodedStrings.Get(-1888641184 >> 4 ^ -118253906));
            WriteTableRow(sw, EncodedStrings.Get(unchecked(679318654 + -360028858) ^ 318944930), m_modelWQVariables.ToString(), true);

            WriteTableCategoryRow(sw, EncodedStrings.Get(~129881141 ^ -129538952));
            WriteTableRow(sw, EncodedStrings.Get(-965466887 >> 5 ^ -29954357), model.WQModule.ISRPEM == 0 ? EncodedStrings.Get(703875731 ^ 704090527) : EncodedStrings.Get(-973872551 >> 3 ^ -121788577), true);

            WriteTableCategoryRow(sw, EncodedStrings.Get(unchecked(488909907 - -2145286189) ^ -1660423028));

            // Only IWQBEN values 0, 1 and 2 produce a row. Any other value leaves the benthic
            // category with no row under it.
            if (model.WQModule.IWQBEN == 0)
            {
                WriteTableRow(sw, EncodedStrings.Get(unchecked(-1343176046 - -232924495) ^ -1109936223), EncodedStrings.Get(1189325770 ^ 1189542822),true);
            }
            else if (model.WQModule.IWQBEN == 1)
            {
                WriteTableRow(sw, EncodedStrings.Get(unchecked(-1503228310 - 337923221) ^ -1840836203), EncodedStrings.Get(unchecked(-1330938153 + -1782524272) ^ 1181287881),true);
            }

            if (model.WQModule.IWQBEN == 2) {
                WriteTableRow(sw, EncodedStrings.Get(527848753 ^ 527631729), EncodedStrings.Get(unchecked(-(-1951455934)) ^ 1951763042),true);
            }

            WriteTableCategoryRow(sw, EncodedStrings.Get(~-1144502855 ^ 1144193240));
            // Zero versus nonzero IWQICI decides which of two values goes into the same labelled
            // row.
            if (model.WQModule.IWQICI == 0) { WriteTableRow(sw, EncodedStrings.Get(-402020454 ^ -401803616), EncodedStrings.Get(-(36108237) ^ -35791219),true); }
            else { WriteTableRow(sw, EncodedStrings.Get(-402020454 ^ -401803616), EncodedStrings.Get(-2130204973 ^ -2130480673),true); } 
                            
            WriteTableCategoryRow(sw, EncodedStrings.Get(116573156 ^ 116814036));
            // Reports only how many entries CWQSR holds, not what they contain.
            WriteTableRow(sw, EncodedStrings.Get(-1372840115 << 1 ^ 1549627382), model.WQModule.CWQSR.Count.ToString(),true);

            sw.WriteLine(EncodedStrings.Get(unchecked(-(-259312068)) ^ 259029852));

            // With isSeparated, the standard footer closes the section. Otherwise one line is
            // written instead, so the text can be joined with other report sections.
            if (isSeparated) WriteReportFooter(sw); else sw.WriteLine(EncodedStrings.Get(-1662198512 ^ -1662488644));

            #region return string
            return sw.ToString();
            #endregion
        }                 
        
        /// <summary>
        /// Detailed kinetics view: the active class count, phytoplankton split by mobility, the
        /// zooplankton count, then kinetic options, zones, conditional rows and reaeration values.
        /// It clamps ISTRWQ the same way WaterQualityReport does, so either method leaves the
        /// model's class flags at 0 or 1.
        /// </summary>
        public static string WQKineticsReport(Model model, bool isSeparated = true)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();

            WaterQualityModule m_modelWQ = model.WQModule;
            
            WriteReportHeader(sw, EncodedStrings.Get(968233399 ^ 968056713), isSeparated);

            sw.WriteLine(EncodedStrings.Get(-681744763 ^ -681978877));
            
            WriteTableCategoryRow(sw, EncodedStrings.Get(844220550 ^ 844405020));

            // m_modelWQDimension serves as a scratch counter and is reset to zero before each new
            // count. m_modelWQVariables keeps the mobile phytoplankton count for the PARadj check
            // further down.
            int m_modelWQDimension = 0;
            int m_modelWQVariables = 0;
            string strBenthicFlux;
            for (int classidx = 0; classidx < m_modelWQ.Classes.Count; classidx++)
            {
                if (m_modelWQ.Classes != null)
                {
                    if (m_modelWQ.Classes[classidx].ISTRWQ > 0)
                    {
                        m_modelWQDimension++;
                        m_modelWQ.Classes[classidx].ISTRWQ = 1;
                    }
                    else
                    {
                        m_modelWQ.Classes[classidx].ISTRWQ = 0;
                    }

                }
            }

            WriteTableRow(sw, EncodedStrings.Get(-1888641184 >> 4 ^ -118257604), m_modelWQDimension.ToString(), true);
            // Mobile phytoplankton are the active classes with a nonzero mobility_flag. The
            // following count takes the active classes whose flag is zero, so each active class
            // falls into exactly one of the two rows. For example, active classes with flags 1, 0
            // and 2 plus one inactive class give 2 mobile and 1 non-mobile.
            m_modelWQDimension = 0;
            if (model.PhytoModule.Classes != null) {
                foreach (PhytoplanktonClass phytoClass in model.PhytoModule.Classes) {
                    if(phytoClass.IsActive && phytoClass.mobility_flag != 0) {
                        m_modelWQDimension++;
                    }
                }
            }

            WriteTableRow(sw, EncodedStrings.Get(1162144935 ^ 1161936549), m_modelWQDimension.ToString(), true);
            // The value is kept here because m_modelWQDimension is overwritten by the counts that
            // follow.
            m_modelWQVariables = m_modelWQDimension;

            m_modelWQDimension = 0;
            if (model.PhytoModule.Classes != null) {
                foreach (PhytoplanktonClass phytoClass in model.PhytoModule.Classes) {
                    if (phytoClass.IsActive && phytoClass.mobility_flag == 0) {
                        m_modelWQDimension++;
                    }
                }
            }
            
            WriteTableRow(sw, EncodedStrings.Get(-124136686 ^ -123961008), m_modelWQDimension.ToString(), true);
            m_modelWQDimension = 0;
            if (model.ZoopModule != null)
            {
                // As in WaterQualityReport, every zooplankton class counts, whether active or not.
                m_modelWQDimension += model.ZoopModule.Classes.Count;
            }
            WriteTableRow(sw, EncodedStrings.Get(-1657897911 ^ -1658114353), m_modelWQDimension.ToString(), true);

            WriteTableCategoryRow(sw, EncodedStrings.Get(-111779355 ^ -111987935));
            // Same kinetic-option row as in WaterQualityReport: IWQLVL cast to WQKineticOption and
            // shown by its description.
            WriteTableRow(sw, EncodedStrings.Get(unchecked(-1023815412 + -50340260) ^ -1073946310), Utilities.GetDescription((WQKineticOption)m_modelWQ.IWQLVL), true);
            WriteTableRow(sw, EncodedStrings.Get(1424425023 ^ 1424117399), m_modelWQ.WQKDPT.ToString(), true);
            // When zones are enabled, an extra row shows NWQZ. When zones are off, no zone count
            // is written.
            if (m_modelWQ.IWQZONES == 0) { WriteTableRow(sw, EncodedStrings.Get(~-1546326241 ^ 1546542594), EncodedStrings.Get(~129881141 ^ -129538864), true); }
            else
            {
                WriteTableRow(sw, EncodedStrings.Get(-1750658569 ^ 627969585 ^ -1295232732), EncodedStrings.Get(-996008377 ^ -995664973), true);
                WriteTableRow(sw, EncodedStrings.Get(-999926740 ^ -1000143138), m_modelWQ.NWQZ.ToString(), true);
            }
            // Classes is indexed at 15 directly, so at least sixteen classes must exist.
            // KineticZones[5, 0] is shown only when that class was flagged active by the clamping
            // loop above.
            if (m_modelWQ.Classes[15].ISTRWQ > 0)
            {
                WriteTableRow(sw, EncodedStrings.Get(-965466887 >> 5 ^ -29953511), m_modelWQ.KineticZones[5, 0].ToString(), true);
            }
            // PARadj appears only when at least one active phytoplankton class has a nonzero
            // mobility_flag.
            if (m_modelWQVariables > 0)
            {
                WriteTableRow(sw, EncodedStrings.Get(587445569 ^ -1964034138 ^ -1444294263), m_modelWQ.PARadj.ToString(), true);
            }
            // IWQSRP is tested with three separate ifs. A value outside 0 to 2 writes no row.
            if (m_modelWQ.IWQSRP == 0) { WriteTableRow(sw, EncodedStrings.Get(~-1814783058 ^ 1814968249), EncodedStrings.Get(unchecked(-1503228310 - 337923221) ^ -1840844413), true); }
            if (m_modelWQ.IWQSRP == 1) { WriteTableRow(sw, EncodedStrings.Get(-541746003 ^ -542060731), EncodedStrings.Get(unchecked(-1343176046 - -232924495) ^ -1109937153), true); }
            if (m_modelWQ.IWQSRP == 2) { WriteTableRow(sw, EncodedStrings.Get(-402020454 ^ -401804174), EncodedStrings.Get(~-635665781 ^ 635840818), true); }

            WriteTableCategoryRow(sw, EncodedStrings.Get(unchecked(-(-1142169957)) ^ 1141994783));
            // IWQKA values 0 through 5 map to fixed labels, and any other value takes the default
            // label, so this row is always written.
            switch (m_modelWQ.IWQKA) {
                case 0: strBenthicFlux = EncodedStrings.Get(279283912 ^ 278977626); break;
                case 1: strBenthicFlux = EncodedStrings.Get(unchecked(1262018005 - 1646246638) ^ -384010733); break;
                case 2: strBenthicFlux = EncodedStrings.Get(-1662198512 ^ -1662416824); break;
                case 3: strBenthicFlux = EncodedStrings.Get(~-1814783058 ^ 1814966731); break;
                case 4: strBenthicFlux = EncodedStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193456558); break;
                case 5: strBenthicFlux = EncodedStrings.Get(587445569 ^ -1964034138 ^ -1444293427); break;
                default: strBenthicFlux = EncodedStrings.Get(1335921129 << 6 ^ -400085966); break;
            }
            WriteTableRow(sw, EncodedStrings.Get(587445569 ^ -1964034138 ^ -1444293533), strBenthicFlux, true);

            // The value shown is the first column of KineticZones row 1.
            WriteTableRow(sw, EncodedStrings.Get(-979539361 << 4 ^ 1507062618), m_modelWQ.KineticZones[1, 0].ToString(), true);
            WriteTableRow(sw, EncodedStrings.Get(-1866506439 ^ -1866855955), m_modelWQ.ReaAdj.ToString(), true); // Reaeration rate adjustment

            sw.WriteLine(EncodedStrings.Get(-(1394420997) ^ -1394188189));

            if (isSeparated) WriteReportFooter(sw); else sw.WriteLine(EncodedStrings.Get(-1308978409 ^ -1308745285));

            #region return string
            return sw.ToString();
            #endregion
        }

        /// <summary>
        /// Write formatted benthic flux report
        /// </summary>
        public static string WQBenthicFluxReport(Model model, bool isSeparated = true) 
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();

            WaterQualityModule wqModel = model.WQModule;

            string strDesc = string.Empty;

            WriteReportHeader(sw, EncodedStrings.Get(unchecked(926649025 + -1612466031) ^ -686156734), isSeparated);

            sw.WriteLine(EncodedStrings.Get(1189325770 ^ 1189550412));

            // strDesc starts empty, so an IWQBEN outside 0 to 2 still writes the row, but with an
            // empty value.
            if (wqModel.IWQBEN == 0) { strDesc = EncodedStrings.Get(1381170779 ^ 1381477943); }
            else if (wqModel.IWQBEN == 1) { strDesc = EncodedStrings.Get(1947294410 ^ -1481966143 ^ -742459483); }
            else if (wqModel.IWQBEN == 2) { strDesc = EncodedStrings.Get(unchecked(-814769718 + 260628345) ^ -553832849); }
            WriteTableRow(sw, EncodedStrings.Get(1247486763 ^ 1247703915), strDesc, true);

            // NSMZ is written as a plain number.
            WriteTableRow(sw, EncodedStrings.Get(1396931732 ^ 1397107680), model.WQModule.NSMZ.ToString(), true);

            sw.WriteLine(EncodedStrings.Get(-965466887 >> 5 ^ -29944897));

            if (isSeparated) WriteReportFooter(sw); else sw.WriteLine(EncodedStrings.Get(-753834057 ^ 2076477289 ^ -1462676878));

            #region return string
            return sw.ToString();
            #endregion
        }

        /// <summary>
        /// The ISRPEM row is always written. The three RPEM option rows follow only when ISRPEM is
        /// positive, so a negative ISRPEM gets the nonzero label and no detail rows. IRPEMWC and
        /// IRPEMSD are compared with 1, while IRPEME is compared with 0, so each flag pairs its
        /// labels differently.
        /// </summary>
        public static string WQRPEMReport(Model m_model, bool isSeparated = true)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();

            WaterQualityModule m_modelWQ = m_model.WQModule;

            WriteReportHeader(sw, EncodedStrings.Get(-628761013 ^ -629110297), isSeparated);
          
            sw.WriteLine(EncodedStrings.Get(~1418312919 ^ -1418530386));
           
            WriteTableRow(sw, EncodedStrings.Get(-1866506439 ^ -1866856319), m_modelWQ.ISRPEM == 0 ? EncodedStrings.Get(unchecked(1004306901 + -166119206) ^ 837870311) : EncodedStrings.Get(703875731 ^ 703667579),true);

            if (m_modelWQ.ISRPEM > 0)
            {
                // m_modelWQ.RPEM is dereferenced only inside this branch, so it needs to be set
                // only when ISRPEM is positive.
                WriteTableRow(sw, EncodedStrings.Get(-(1394420997) ^ -1394111909), m_modelWQ.RPEM.IRPEMWC ==1 ? EncodedStrings.Get(1335921129 << 6 ^ -400088202) : EncodedStrings.Get(1688014803 ^ 1969550528 ^ 301769673),true);
                
                WriteTableRow(sw, EncodedStrings.Get(~1867380183 ^ -1867033678), m_modelWQ.RPEM.IRPEME == 0 ? EncodedStrings.Get(1004576597 ^ 1004913987): EncodedStrings.Get(~1424388848 ^ -1424173887),true);
                
                WriteTableRow(sw, EncodedStrings.Get(-(208256076) ^ -208463364), m_modelWQ.RPEM.IRPEMSD == 1 ? EncodedStrings.Get(unchecked(488909907 - -2145286189) ^ -1660420504) : EncodedStrings.Get(128374093 ^ 128159709),true);
            }

            sw.WriteLine(EncodedStrings.Get(-1592106431 ^ -1591815975));
            
            if (isSeparated) WriteReportFooter(sw); else sw.WriteLine(EncodedStrings.Get(435681046 ^ 435373498));

            #region return string
            return sw.ToString();
            #endregion
        }
       
        /// <summary>
        /// Without an IceModule, only the header, the two plain lines and the ending are written.
        /// When the module exists but ISER is null, a fixed label replaces the count.
        /// </summary>
        public static string IceReport(Model model, bool isSeparated = true)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();

            WriteReportHeader(sw, EncodedStrings.Get(-124136686 ^ -123928548), isSeparated);
            
            sw.WriteLine(EncodedStrings.Get(unchecked(-(-1128854551)) ^ 1129072273));

            if (model.IceModule != null)
            {
                // Unlike the water-quality rows, which pass true, this row passes false as the
                // last WriteTableRow argument.
                WriteTableRow(sw, EncodedStrings.Get(~-2130192606 ^ 2130539413), model.IceModule.ISER != null ? model.IceModule.ISER.Count.ToString() : EncodedStrings.Get(-(272509495) ^ -272294673),false);
            }
                        
            sw.WriteLine(EncodedStrings.Get(1424425023 ^ 1424208551));

            if (isSeparated) WriteReportFooter(sw); else sw.WriteLine(EncodedStrings.Get(-289089772 ^ -289380936));

            #region return string
            return sw.ToString();
            #endregion
        }
        
        /// <summary>
        /// ISGWIT values 0 to 3 each have a description. Any other value leaves the description
        /// empty, but the row is still written.
        /// </summary>
        public static string GroundwaterReport(Model model, bool isSeparated = true)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();

            WriteReportHeader(sw, EncodedStrings.Get(1191104363 ^ 1190892575), isSeparated);
            
            string strDesc = "";
            if (model.ISGWIT == 0) { strDesc = EncodedStrings.Get(-1979914693 ^ -1980121675); }
            else if (model.ISGWIT == 1) { strDesc = EncodedStrings.Get(unchecked(-495487485 - 1565321629) ^ -2060462138); }
            else if (model.ISGWIT == 2) { strDesc = EncodedStrings.Get(844220550 ^ 844403528); }
            else if (model.ISGWIT == 3) { strDesc = EncodedStrings.Get(~1418312919 ^ -1418518744); }
            WriteTableRow(sw, EncodedStrings.Get(1189325770 ^ 1189537176), strDesc, true);

            // ISGWIT 1 and values above 3 produce only the description row.
            if (model.ISGWIT > 0)
            {
                if (model.ISGWIT == 2)
                {
                    WriteTableCategoryRow(sw, EncodedStrings.Get(-1445686252 ^ -1445879570));
                    WriteTableRow(sw, EncodedStrings.Get(~-1546326241 ^ 1546538192), model.GWSER != null ? model.GWSER.Count.ToString() : EncodedStrings.Get(-710900204 ^ -710652110), false);
                }
                else if (model.ISGWIT == 3 && (model.GroundwaterModule == null || model.GroundwaterModule.Classes.Count>0))
                {
                    // For ISGWIT 3, these rows are skipped only when a GroundwaterModule exists
                    // with no classes. A missing module still writes them, with a fixed label in
                    // place of the count.
                    WriteTableCategoryRow(sw, EncodedStrings.Get(2130271355 ^ 2130444313));
                    WriteTableRow(sw, EncodedStrings.Get(993408909 ^ 993225481), model.GroundwaterModule != null ? model.GroundwaterModule.Classes.Count.ToString() : EncodedStrings.Get(-1904949066 ^ 1251708884 ^ -991195580), false);
                }
            }

            if (isSeparated) WriteReportFooter(sw); else sw.WriteLine(EncodedStrings.Get(87534535 ^ 87234923));

            #region return string
            return sw.ToString();
            #endregion
        }

        #endregion
    }
}
