/*
 * Builds plain-text report sections for a Model, and returns each one as a string. Every public
 * method follows the same shape: WriteReportHeader opens the section with a title and the
 * isSeparated flag, then body lines and table rows are written. The section then ends with
 * WriteReportFooter when isSeparated is true, or with a single looked-up closing line otherwise.
 * The sections cover model feature flags, lists of data series, harmonic tide constituents,
 * hydraulic structures and lookup-table series. The private GetType mapping of structure codes is
 * shared by EquationGroup and EquationStatistic, so both classify a structure the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    public static partial class Report
    {
        /// <summary>
        /// 活跃模式报告 
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isSeparated"></param>
        public static string ActiveModuleReport(Model model, bool isSeparated = true)
        {
            // Each call makes a fresh writer, so each report string stands alone and nothing
            // written here reaches another section.
            StringWriter sw = new StringWriter();

            // Every label and format string in this report comes from the Get lookup keyed
            // by an integer expression, so a row's text can only be changed by changing its key
            // expression, not by editing a literal here.
            WriteReportHeader(sw, HiddenStrings.EFDCStrings.Get(1095179205 >> 2 ^ 273992007), isSeparated);
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193335038));
            // Each row passes the same flag twice: once to pick between the two looked-up texts
            // and once as WriteTableRow's last argument, so the text shown and that argument
            // always agree.
            WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(-402020454 ^ -401980518), model.IsSalinityOn ? HiddenStrings.EFDCStrings.Get(-656249745 ^ -656296069) : HiddenStrings.EFDCStrings.Get(1260025738 ^ 1259973766), model.IsSalinityOn);
            WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(-289089772 ^ -289366324), model.IsTemperatureOn ? HiddenStrings.EFDCStrings.Get(-1372840115 << 1 ^ 1549526414) : HiddenStrings.EFDCStrings.Get(1258307930 ^ 1258527318), model.IsTemperatureOn);
            WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(-999926740 ^ -1000146860), model.IsDyeOn ? HiddenStrings.EFDCStrings.Get(-999926740 ^ -999977160) : HiddenStrings.EFDCStrings.Get(-1904949066 ^ 1251708884 ^ -991126418), model.IsDyeOn);
            // The farm setting is an integer, not a bool, so any positive ISSFFARM counts as on; 0
            // or a negative value picks the second text and passes false.
            WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(-1130842100 >> 6 ^ -17339082), model.ISSFFARM > 0 ? HiddenStrings.EFDCStrings.Get(-996008377 ^ -996031149) : HiddenStrings.EFDCStrings.Get(140242155 ^ 139999207), (model.ISSFFARM > 0));
            WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(unchecked(-(-1142169957)) ^ 1141976723), model.IsShellfishOn ? HiddenStrings.EFDCStrings.Get(-1750658569 ^ 627969585 ^ -1295334190) : HiddenStrings.EFDCStrings.Get(-1130842100 >> 6 ^ -17712660), model.IsShellfishOn);
            // When NSEDFLUME is positive, only one row is written, for IsCohesiveOn under its own
            // label; otherwise two rows are written, one for IsCohesiveOn and one for
            // IsNoncohesiveOn. For example, NSEDFLUME = 0 yields both rows and NSEDFLUME = 3
            // yields only the first.
            if (model.SedimentBed.NSEDFLUME > 0)
            {
                WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(-681744763 ^ -682068309), model.IsCohesiveOn ? HiddenStrings.EFDCStrings.Get(993408909 ^ 993389721) : HiddenStrings.EFDCStrings.Get(unchecked(-(-1951455934)) ^ 1951596978), model.IsCohesiveOn);
            }
            else
            {
                WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(unchecked(-(-802676743)) ^ 802370157), model.IsCohesiveOn ? HiddenStrings.EFDCStrings.Get(-2130204973 ^ -2130412089) : HiddenStrings.EFDCStrings.Get(1162144935 ^ 1162295211), model.IsCohesiveOn);
                WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(841039941 ^ 841323223), model.IsNoncohesiveOn ? HiddenStrings.EFDCStrings.Get(-715007528 ^ -714997044) : HiddenStrings.EFDCStrings.Get(~-1144502855 ^ 1144283466), model.IsNoncohesiveOn);
            }
            WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(128374093 ^ 128088653), model.IsToxicsOn ? HiddenStrings.EFDCStrings.Get(-1372840115 << 1 ^ 1549526414) : HiddenStrings.EFDCStrings.Get(-731545453 ^ -731489377), model.IsToxicsOn);
            WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(unchecked(-(1394420997)) ^ -1394180787), model.IsWaterQualityOn ? HiddenStrings.EFDCStrings.Get(-979539361 << 4 ^ 1507163876) : HiddenStrings.EFDCStrings.Get(1381170779 ^ 1381049687), model.IsWaterQualityOn);
            WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(~-2130192606 ^ 2130508319), model.IsWaveOn ? HiddenStrings.EFDCStrings.Get(778933192 ^ 778979548) : HiddenStrings.EFDCStrings.Get(-1735819957 ^ -1735743929), model.IsWaveOn);
            WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(~1582417295 ^ -1582634848), model.IsLPTOn ? HiddenStrings.EFDCStrings.Get(unchecked(-(-1128854551)) ^ 1129000707) : HiddenStrings.EFDCStrings.Get(1191104363 ^ 1190990951), model.IsLPTOn);
            WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(1984545335 << 4 ^ 1687744638), model.IsIceOn ? HiddenStrings.EFDCStrings.Get(785308945 >> 5 ^ 24489468) : HiddenStrings.EFDCStrings.Get(-965466887 >> 5 ^ -30377429), model.IsIceOn);
            WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(1384072543 ^ 1383748877), model.IsZooplanktonOn ? HiddenStrings.EFDCStrings.Get(-999926740 ^ -999977160) : HiddenStrings.EFDCStrings.Get(2001387665 ^ 2001279901), model.IsZooplanktonOn);
            // Unlike every row above, the last argument here is the constant true rather than the
            // flag that picks the text, so this row is passed true whether IsEFDC_GVC is set or
            // not.
            WriteTableRow(sw, HiddenStrings.EFDCStrings.Get(-942801692 << 5 ^ -105214740), model.IsEFDC_GVC ? HiddenStrings.EFDCStrings.Get(~204069436 ^ -204262063) : HiddenStrings.EFDCStrings.Get(1984545335 << 4 ^ 1687761908), true);

            sw.WriteLine(HiddenStrings.EFDCStrings.Get(1189325770 ^ 1189550418));

            // With isSeparated true the section gets four extra lines and then the footer; with
            // false it gets neither and ends with one closing line instead. Both checks test the
            // same flag, so the extra lines always come before the footer.
            if (isSeparated)
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-289089772 ^ -289290320));
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(778933192 ^ 778601332));
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(778933192 ^ 778601116));
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-942801692 << 5 ^ -105214618));
            }

            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-1445686252 ^ -1445976392));
            }

            return sw.ToString();
        }

        /// <summary>
        /// Writes a count line and then, only when the list is non-empty, a numbered table of the
        /// series. The columns are chosen by comparing name against several looked-up titles, so
        /// the caller's name both titles the section and selects the layout; notes, if any, follow
        /// the table.
        /// </summary>
        public static string DataSeriesGroup<T>(Model model, List<T> series, string name, string notes = "", bool isSeparated = true) where T : EFDC_DataSeries
        {
            // Stays empty except in the one branch that reads the unit of the first series; no
            // other branch uses it.
            string unit = "";

            StringWriter sw = new StringWriter();

            WriteReportHeader(sw, name, isSeparated);

            // The count is written even for an empty list, so a section with zero series still
            // shows its count line.
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(841039941 ^ 841241009), series.Count);

            if (series.Count > 0)
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(-602619929 + -708005354) ^ -1310342277));

                // The heading line is chosen by name alone: one match, one match that also prints
                // a unit, any of three further matches, or a default. string.Equals here is
                // ordinal and case-sensitive, so a name that differs only in case gets the
                // default.
                if (name.Equals(HiddenStrings.EFDCStrings.Get(-1607504012 >> 4 ^ -100145971)))
                {
                    sw.WriteLine(HiddenStrings.EFDCStrings.Get(1947294410 ^ -1481966143 ^ -742476461));
                }
                else if (name.Equals(HiddenStrings.EFDCStrings.Get(279283912 ^ 279002214)))
                {
                    // Only the first series supplies the unit, and the other series' Units are not
                    // read; a null or empty Units array gives an empty string.
                    unit = series[0].Units != null && series[0].Units.Length != 0 ? series[0].Units[0] : "";

                    sw.WriteLine(HiddenStrings.EFDCStrings.Get(279283912 ^ 278960676), unit);
                }
                else if (name.Equals(HiddenStrings.EFDCStrings.Get(1543412711 ^ 1543122053)) ||
                         name.Equals(HiddenStrings.EFDCStrings.Get(128374093 ^ 128082635)) ||
                         name.Equals(HiddenStrings.EFDCStrings.Get(722003583 ^ 722227539)))
                {
                    sw.WriteLine(HiddenStrings.EFDCStrings.Get(~1424388848 ^ -1424189139));
                }
                else
                {
                    sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193440094));
                }

                // The counter goes up only when a row is written, so null items skipped in the
                // later branches leave no gap; for example, [A, null, B] is numbered 1 and 2.
                int i = 0;
                foreach (T item in series)
                {
                    // This layout needs no times, so its rows carry only the index, Name and
                    // RowCnt.
                    if (name.Equals(HiddenStrings.EFDCStrings.Get(-1130842100 >> 6 ^ -17338150)))
                    {
                        sw.WriteLine(HiddenStrings.EFDCStrings.Get(368546410 >> 2 ^ 91812560), ++i, item.Name, item.RowCnt);
                    }
                    else if (name.Equals(HiddenStrings.EFDCStrings.Get(-564937786 ^ -564719768)))
                    {
                        if (item != null)
                        {
                            // Rows with times show Times[0] and the time at index RowCnt - 1, so
                            // RowCnt must be between 1 and Times.Length for that lookup to stay in
                            // range; for example, RowCnt = 24 reads Times[23].
                            if (item.Times != null && item.Times.Length != 0)
                            {
                                // The sixth value is LayerTotal computed with the full double
                                // range as bounds, formatted with a looked-up format string.
                                sw.WriteLine(HiddenStrings.EFDCStrings.Get(~1418312919 ^ -1418504728), new object[]
                                {
                        ++i,
                        item.Name,
                        item.RowCnt,
                        item.Times[0],
                        item.Times[item.RowCnt - 1],
                        item.LayerTotal(double.MinValue, double.MaxValue).ToString(HiddenStrings.EFDCStrings.Get(-628761013 ^ -628762475))
                                });
                            }
                            else
                            {
                                // A series without times still gets a row, with empty strings in
                                // the first-time and last-time positions and no total.
                                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-1265281856 << 4 ^ 1230003142), new object[]
                                {
                        ++i,
                        item.Name,
                        item.RowCnt,
                        "",
                        ""
                                });
                            }
                        }
                    }
                    else if (item != null)
                    {
                        if (item.Times != null && item.Times.Length != 0)
                        {
                            // These three names get only the time span; every other name also gets
                            // a LayerAverage value, computed with the full double range as bounds,
                            // as LayerTotal is above.
                            if (name.Equals(HiddenStrings.EFDCStrings.Get(-465711655 ^ -465995077)) ||
                                name.Equals(HiddenStrings.EFDCStrings.Get(unchecked(-(208256076)) ^ -208473038)) ||
                                name.Equals(HiddenStrings.EFDCStrings.Get(-1592106431 ^ -1591814803)))
                            {
                                sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(1846382877 - -1512613015) ^ -936172942), new object[]
                                {
                        ++i,
                        item.Name,
                        item.RowCnt,
                        item.Times[0],
                        item.Times[item.RowCnt - 1]
                                });
                            }
                            else
                            {
                                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-1866506439 ^ -1866839559), new object[]
                                {
                        ++i,
                        item.Name,
                        item.RowCnt,
                        item.Times[0],
                        item.Times[item.RowCnt - 1],
                        item.LayerAverage(double.MinValue, double.MaxValue).ToString(HiddenStrings.EFDCStrings.Get(-57865215 ^ -57865505))
                                });
                            }
                        }
                        else
                        {
                            // Same empty-time row as in the total layout, so a series without
                            // times looks the same in both.
                            sw.WriteLine(HiddenStrings.EFDCStrings.Get(~-635665781 ^ 635857586), new object[]
                            {
                        ++i,
                        item.Name,
                        item.RowCnt,
                        "",
                        ""
                            });
                        }
                    }
                }

                // This closing line is written only in the non-empty branch, so an empty list
                // writes neither the table's opening lines nor this one.
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(-1023815412 + -50340260) ^ -1073930768));
            }

            // notes defaults to "", and both null and "" suppress the notes line.
            if (!string.IsNullOrEmpty(notes))
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(-(-259312068)) ^ 259117400), notes);
            }

            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-965466887 >> 5 ^ -29944949));
            }

            return sw.ToString();
        }

        /// <summary>
        /// 谐波潮列表
        /// </summary>
        /// <param name="m_model"></param>
        /// <param name="name"></param>
        /// <param name="isSeparated"></param>
        public static string HarmonicTides(Model m_model, string name, bool isSeparated = true)
        {
            StringWriter sw = new StringWriter();
            WriteReportHeader(sw, name, isSeparated);

            // Both counts are printed before the check below, so a model with no tides still
            // reports two counts; HARSER is only counted here, and its entries are not listed.
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(368546410 >> 2 ^ 91814986), m_model.Tides.Count.ToString());
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(1493908599 ^ 392485439 ^ 1315635044), m_model.HARSER.Count.ToString());
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(-1514479675 << 3 ^ 768862122));

            // Rows list each tide's SYMBOL, Speed and Days, numbered from 1 in list order.
            if (m_model.Tides.Count > 0)
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-1077998522 ^ -1078214976));
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(~1418312919 ^ -1418503530));

                int i = 0;
                foreach (var item in m_model.Tides)
                {
                    sw.WriteLine(HiddenStrings.EFDCStrings.Get(722003583 ^ 722336819), new object[]
                    {
                        ++i,
                        item.SYMBOL,
                        item.Speed,
                        item.Days
                    });
                }
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(-(-1128854551)) ^ 1129072271));
            }

            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-710900204 ^ -710658888));
            }

            return sw.ToString();
        }

        /// <summary>
        /// 谐波潮系列
        /// </summary>
        /// <param name="m_model"></param>
        /// <param name="series"></param>
        /// <param name="isSeparated"></param>
        public static string HarmonicSeries(Model m_model, HarmonicDataSeries series, bool isSeparated = true)
        {
            StringWriter sw = new StringWriter();
            // The title is a fixed lookup rather than anything taken from series, so every
            // harmonic series section carries the same heading.
            WriteReportHeader(sw, HiddenStrings.EFDCStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193439602), isSeparated);

            // The guard checks the model's Tides, but the rows come from series.Tides. So the
            // opening and closing lines appear whenever the model has tides, even if this series
            // has none, and nothing is written when the model list is empty.
            if (m_model.Tides.Count > 0)
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-276598196 >> 3 ^ -34284337));
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-324982385 ^ -324783453));

                int i = 0;
                foreach (var item in series.Tides)
                {
                    // Each row carries the symbol and speed, three amplitude and phase pairs
                    // (AMP1/PHA1 to AMP3/PHA3) and PFX, ten values in all.
                    sw.WriteLine(HiddenStrings.EFDCStrings.Get(-731545453 ^ -731866107), new object[]
                    {
                        ++i,
                        item.SYMBOL,
                        item.Speed,
                        item.AMP1,
                        item.PHA1,
                        item.AMP2,
                        item.PHA2,
                        item.AMP3,
                        item.PHA3,
                        item.PFX
                    });
                }
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-1592106431 ^ -1591815975));
            }

            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(429474004 ^ 429781624));
            }

            return sw.ToString();
        }

        public static string EquationGroup(Model model, string name, bool isSeparated = true)
        {
            StringWriter sw = new StringWriter();
            WriteReportHeader(sw, name, isSeparated);

            // The count is HYDSTR.Count, and the loop below writes one row per entry, so the count
            // always matches the number of rows.
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(-1657897911 ^ -1658101187), model.HYDSTR.Count);
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(-710900204 ^ -710658926));
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(1384072543 ^ 1383750633));

            int i = 0;

            foreach (HydraulicStructure item in model.HYDSTR)
            {
                // Classifying through GetType keeps this list in agreement with EquationStatistic
                // on each structure's kind.
                HydStrStructureType type = GetType(item);

                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-57865215 ^ -58191023), ++i, item.Name, Utilities.GetDescription<HydStrStructureType>(type));
            }

            sw.WriteLine(HiddenStrings.EFDCStrings.Get(-78597962 >> 4 ^ -5129837));

            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(279283912 ^ 279001700));
            }

            return sw.ToString();
        }

        /// <summary>
        /// Maps a structure's TYPE code, and for code 7 its XSTYPE, to a structure kind. It takes
        /// an argument, so it is a static overload and does not replace the parameterless GetType()
        /// inherited from object.
        /// </summary>
        private static HydStrStructureType GetType(HydraulicStructure h)
        {
            switch (h.TYPE)
            {
                case 5: return HydStrStructureType.Culvert;
                case 8: return HydStrStructureType.Orifice;
                case 6: return HydStrStructureType.SluiceGate;

                // Code 7 splits on XSTYPE: 8 gives BroadCrestedWeir, and any other value gives
                // SharpCrestedWeir; for example, TYPE 7 with XSTYPE 3 is a sharp-crested weir.
                case 7:
                    {
                        if (h.XSTYPE == 8)
                        {
                            return HydStrStructureType.BroadCrestedWeir;
                        }
                        else
                        {
                            return HydStrStructureType.SharpCrestedWeir;
                        }
                    }

                // Any code other than 5, 6, 7 or 8, such as 0 or 1, is reported as
                // BroadCrestedWeir, the same as TYPE 7 with XSTYPE 8.
                default: return HydStrStructureType.BroadCrestedWeir;
            }
        }

        /// <summary>
        /// Writes one structure's kind, then the parameters that kind uses, with each number
        /// formatted by its own looked-up format string.
        /// </summary>
        public static string EquationStatistic(Model model, HydraulicStructure structure, bool isSeparated = true)
        {
            HydStrStructureType type = GetType(structure);

            StringWriter sw = new StringWriter();
            WriteReportHeader(sw, structure.Name, isSeparated);

            sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(-(272509495)) ^ -272315801), Utilities.GetDescription<HydStrStructureType>(type));
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(~-1814783058 ^ 1815074519));

            // Each case writes one line and then one formatted line of that kind's values: Culvert
            // uses USELEV, DSELEV, LENGTH and MANN; Orifice uses USELEV, COEF2 and COEF1;
            // SluiceGate uses USELEV and COEF1 to COEF4; SharpCrestedWeir uses USELEV and COEF2.
            switch (type)
            {
                case HydStrStructureType.Culvert:
                    {
                        sw.WriteLine(HiddenStrings.EFDCStrings.Get(2001387665 ^ 2001723255));
                        sw.WriteLine(HiddenStrings.EFDCStrings.Get(-649676458 >> 6 ^ -10470845), new object[]
                        {
                            structure.USELEV.ToString(HiddenStrings.EFDCStrings.Get(unchecked(1525325642 - -914271059) ^ -1855370173)),
                            structure.DSELEV.ToString(HiddenStrings.EFDCStrings.Get(-57865215 ^ -57865505)),
                            structure.LENGTH.ToString(HiddenStrings.EFDCStrings.Get(1247486763 ^ 1247493041)),
                            structure.MANN.ToString(HiddenStrings.EFDCStrings.Get(1004306901 + -166119206 ^ 837852115))
                        });
                    }
                    break;

                case HydStrStructureType.Orifice:
                    {
                        sw.WriteLine(HiddenStrings.EFDCStrings.Get(-1904949066 ^ 1251708884 ^ -991271194));
                        // The arguments go in the order USELEV, COEF2, COEF1, so positions 1 and 2
                        // of the format arguments hold COEF2 and COEF1.
                        sw.WriteLine(HiddenStrings.EFDCStrings.Get(722003583 ^ 722322493), structure.USELEV.ToString(HiddenStrings.EFDCStrings.Get(995032106 ^ 995031796)), structure.COEF2.ToString(HiddenStrings.EFDCStrings.Get(~129881141 ^ -129876114)), structure.COEF1.ToString(HiddenStrings.EFDCStrings.Get(-996008377 ^ -996013341)));
                    }
                    break;

                case HydStrStructureType.SluiceGate:
                    {
                        sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(669550058 - -2125352678) ^ -1500252616));
                        sw.WriteLine(HiddenStrings.EFDCStrings.Get(-1735819957 ^ -1735632613), new object[]
                        {
                            structure.USELEV.ToString(HiddenStrings.EFDCStrings.Get(~1424388848 ^ -1424389167)),
                            structure.COEF2.ToString(HiddenStrings.EFDCStrings.Get(-602619929 + -708005354 ^ -1310623965)),
                            structure.COEF1.ToString(HiddenStrings.EFDCStrings.Get(unchecked(669550058 - -2125352678) ^ -1500065266)),
                            structure.COEF3.ToString(HiddenStrings.EFDCStrings.Get(-602619929 + -708005354 ^ -1310623965)),
                            structure.COEF4.ToString(HiddenStrings.EFDCStrings.Get(1384072543 ^ 1384072065))
                        });
                    }
                    break;

                case HydStrStructureType.SharpCrestedWeir:
                    {
                        sw.WriteLine(HiddenStrings.EFDCStrings.Get(-402020454 ^ -401833268));
                        sw.WriteLine(HiddenStrings.EFDCStrings.Get(279283912 ^ 278965508), structure.USELEV.ToString(HiddenStrings.EFDCStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074157130)), structure.COEF2.ToString(HiddenStrings.EFDCStrings.Get(-942801692 << 5 ^ -104888284)));
                    }
                    break;

                // BroadCrestedWeir, the result for TYPE 7 with XSTYPE 8 and for unlisted codes,
                // lands here, so its section shows the kind but no parameter lines.
                default: break;
            }
            // The application base directory and the kind's description are passed together as
            // format arguments, so this line depends on where the program runs as well as on the
            // structure kind.
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(-324982385 ^ -324792371), AppDomain.CurrentDomain.BaseDirectory, Utilities.GetDescription<HydStrStructureType>(type));
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(~1582417295 ^ -1582659352));

            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(1024178455 - 1987982814) ^ -964087403));
            }

            return sw.ToString();
        }

        /// <summary>
        /// Writes a short section titled with the series' Name, holding the text chosen by InType
        /// and the given file name.
        /// </summary>
        public static string RatingCurveStatistic(Model model, LookupTableDataSeries series, string fileName, bool isSeparated = true)
        {
            StringWriter sw = new StringWriter();
            WriteReportHeader(sw, series.Name, isSeparated);
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(1846382877 - -1512613015) ^ -936212686));

            // InType values below 2, such as 0 or 1, select the first looked-up text; 2 and above
            // select the second.
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(703875731 ^ 703687719), series.InType < 2 ? HiddenStrings.EFDCStrings.Get(1162144935 ^ 1161939871) : HiddenStrings.EFDCStrings.Get(968233399 ^ 968046253));
            // fileName is written as given; this method does not open or check the file.
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(1260025738 ^ 1260292722), fileName);
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(-124136686 ^ -123903606));

            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(-602619929 + -708005354) ^ -1310342319));
            }

            return sw.ToString();
        }
    }
}
