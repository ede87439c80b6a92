/*
 * Holds a withdrawal/return series whose columns depend on the model's settings. The columns are
 * three identifying columns, at least one temperature column, salinity, then sediment, sand and
 * toxic columns, and, when water quality is on, water-quality, phytoplankton and zooplankton
 * columns. The constructor stores the model and calls ResizeArrays with isInit true, which labels
 * every column. Later resizes keep the labels of columns that already existed. ColumnHeaders
 * builds a padded header from the model it is given. WriteToFile uses the stored Model to decide
 * how many values each row emits.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
    [Serializable()]
    public class WithdrawlReturnDataSeries : EFDC_DataSeries
    {
        /// <summary>
        /// Model set by the constructor; WriteToFile and part of ColumnHeaders read their counts
        /// from it.
        /// </summary>
        Model Model;
        public WithdrawlReturnDataSeries(Model model, int idx) : base(idx)
        {
            this.ID = idx;
            this.Type = DataSeriesType.WithdrawReturn;
            this.Model = model;
            ResizeArrays(model, true);
        }
        public override void  CloneSeries(EFDC_DataSeries serIn)
        {
            base.CloneSeries(serIn);
            this.Type = serIn.Type;
        }
        public void ResizeArrays(Model model, bool isInit = false)
        {
            int nDYE = model.NDYE > 0 ? model.NDYE : 1; // at least 1 column for temperature
            // The constant 4 covers the three identifying columns plus salinity. With NDYE 0, NSXD
            // 2 and NTOX 1 this gives 4 + 1 + 2 + 1 = 8 columns, and NWQV more when water quality
            // is on.
            int numCols = 4 + nDYE + model.NSXD + model.NTOX;
            WaterQualityModule wQModule = model.WQModule;
            if (model.IsWaterQualityOn) numCols += wQModule.NWQV;

            // At init the old size is treated as 0 so every label is written. Otherwise only
            // indices at or beyond the previous column count get new labels.
            int oldSize = isInit ? 0 : Columns.Length;

            m_ColCnt = numCols;
            ArrayResize.Resize1D(ref Columns, numCols);
            ArrayResize.Resize1D(ref Units, numCols);
            ArrayResize.Resize1D(ref Formats, numCols);
            ArrayResize.Resize2D(ref Values, m_RowCnt, m_ColCnt);

            int curColumn = 0;
            // Each "oldSize < k" test labels index k - 1 only when that index is new. For example,
            // an old size of 3 leaves all three identifying labels as they were.
            if (oldSize < 1)
            {
                Columns[curColumn] = "# WDR";
                Units[curColumn] = "";
                Formats[curColumn] = G.F;
            }
            ++curColumn;
            if (oldSize < 2)
            {
                Columns[curColumn] = "Monitor_point";
                Units[curColumn] = "";
                Formats[curColumn] = G.F;
            }
            ++curColumn;
            if (oldSize < 3)
            {
                Columns[curColumn] = "Layer";
                Units[curColumn] = "";
                Formats[curColumn] = G.F;
            }

            // curColumn is 2 after Layer and is advanced before each write. With nDYE 2, TEMP1 and
            // TEMP2 land at indices 3 and 4 and SALT at 5.
            for (int n = 1; n <= nDYE; ++n)
            {
                ++curColumn;

                if (oldSize < curColumn + 1)
                {
                    Columns[curColumn] = "TEMP" + n.ToString();
                    Units[curColumn] = "deg C";
                    Formats[curColumn] = G.F;
                }
            }

            ++curColumn;
            if (oldSize < curColumn + 1)
            {
                Columns[curColumn] = "SALT";
                Units[curColumn] = "psu";
                Formats[curColumn] = G.F;
            }

            // Sediment labels come first, then sand labels, then toxic labels.
            for (int n = 1; n <= model.NSED; ++n)
            {
                ++curColumn;
                if (oldSize < curColumn + 1)
                {
                    Columns[curColumn] = "SED" + n.ToString();
                    Units[curColumn] = "mg/L";
                    Formats[curColumn] = G.F;
                }
            }

            for (int n = 1; n <= model.NSND; ++n)
            {
                ++curColumn;
                if (oldSize < curColumn + 1)
                {
                    Columns[curColumn] = "SND" + n.ToString();
                    Units[curColumn] = "mg/L";
                    Formats[curColumn] = G.F;
                }
            }

            for (int n = 1; n <= model.NTOX; ++n)
            {
                ++curColumn;
                if (oldSize < curColumn + 1)
                {
                    Columns[curColumn] = "TOX" + n.ToString();
                    Units[curColumn] = "";
                    Formats[curColumn] = G.F;
                }
            }

            if (model.IsWaterQualityOn)
            {
                // The parameter table depends on the negation of IsWQ102, and each class label
                // below is looked up nine entries into that table.
                EEParameter[] parameters = WaterQuality.GetParametersWQ(!wQModule.IsWQ102);

                bool onCO2 = wQModule.IsWQ102;
                foreach (WaterQualityClass c in wQModule.Classes)
                {
                    // The class's ParID becomes an offset from WQ_DOX, and a CO2 class is moved
                    // one lower. A class whose ParID equals WQ_DOX reads parameters[9].
                    int index = c.ParID - Parameters.WQ_DOX;
                    if (c.ParID == Parameters.WQ_CO2) --index;
                    curColumn++;

                    // The length check stops labelling once the array is full, but curColumn still
                    // advances for every class.
                    if (oldSize < curColumn + 1 && curColumn < Columns.Length)
                    {
                        Columns[curColumn] = parameters[index + 9].Name;
                        Formats[curColumn] = G.F;
                        Units[curColumn] = parameters[index + 9].Units;
                    }
                }

                PhytoplanktonModule phyto = model.PhytoModule;
                ZooplanktonModule zoop = model.ZoopModule;
                // Phytoplankton columns are labelled only when the module exists and IsWQ102 is
                // false. Each class takes a column whether it is active or not.
                if (phyto != null && !model.WQModule.IsWQ102)
                {
                    for (int n = 0; n < phyto.Classes.Count; n++)
                    {
                        curColumn++;
                        if (oldSize < curColumn + 1 && curColumn < Columns.Length)
                        {
                            Columns[curColumn] = phyto.Classes[n].Name;
                            Formats[curColumn] = G.F;
                            Units[curColumn] = phyto.Classes[n].Units.Abbr;
                        }
                    }

                }
                // Each of the NZOOP zooplankton classes takes one column, named from its class.
                if (model != null && model.ZoopModule != null)
                {
                    for (int n = 0; n < zoop.NZOOP; n++)
                    {
                        curColumn++;
                        if (oldSize < curColumn + 1 && curColumn < Columns.Length)
                        {
                            Columns[curColumn] = zoop.Classes[n].Name;
                            Formats[curColumn] = G.F;
                            Units[curColumn] = zoop.Classes[n].Units.Abbr;
                        }
                    }
                }
            }
        }

        public override string ColumnHeaders(Model model)
        {
            int nDYE = model.NDYE > 0 ? model.NDYE : 1; // at least 1 column for temperature

            // The header is a single line with no line break, built by padded writes in the order
            // below.
            using (StringWriter sb = new StringWriter())
            {
                // Besides the three identifying labels, this write adds a padded "Temp" label
                // ahead of the numbered temperature labels.
                sb.Write("          {0,4} {1,12} {2,6}  {3,10}", "# WDR", "Monitor_point", "Layer", "Temp");
                for (int n = 1; n <= nDYE; ++n)
                {
                    sb.Write(" {0,9}", ("Temp" + n.ToString()));
                }
                sb.Write(" {0,9}", "Salt");

                // Header order here is TOX, then SED, then SND.
                for (int n = 1; n <= model.NTOX; ++n)
                {
                    sb.Write(" {0,11}", ("TOX" + n.ToString()));
                }
                for (int n = 1; n <= model.NSED; ++n)
                {
                    sb.Write(" {0,11}", ("SED" + n.ToString()));
                }
                for (int n = 1; n <= model.NSND; ++n)
                {
                    sb.Write(" {0,11}", ("SND" + n.ToString()));
                }
                if (model.IsWaterQualityOn)
                {
                    EEParameter[] parameters = WaterQuality.GetParametersWQ(!model.WQModule.IsWQ102);
                    // The loop runs p from 0 to 19 inclusive, so up to twenty names from index 9
                    // onward. Any index past the end of the table is skipped.
                    for (int p = 0; p <= 19; p++)
                    {
                        if (p + 9 < parameters.Length) sb.Write(" {0,8}", parameters[9 + p].Name);
                    }
                    var phyto = model.PhytoModule;
                    var zoop = model.ZoopModule;

                    if (phyto != null && !model.WQModule.IsWQ102)
                    {
                        // Only active phytoplankton classes get a header, numbered by active
                        // count. For example, active classes 0 and 2 become PHYT1 and PHYT2.
                        int count = 0;
                        for (int n = 0; n < phyto.Classes.Count; n++)
                        {
                            if (phyto.Classes[n].IsActive)
                            {
                                sb.Write(" {0,11}", ("PHYT" + (count + 1).ToString()));
                                count++;
                            }
                        }
                    }

                    // This block is gated on the stored Model having a ZoopModule, while the
                    // classes come from the argument's module. Only active classes are listed.
                    if (Model != null && Model.ZoopModule != null)
                    {
                        int count = 0;
                        for (int n = 0; n < zoop.NZOOP; n++)
                        {
                            if (zoop.Classes[n].IsActive)
                            {
                                sb.Write(" {0,8}", ("ZOOP" + (count + 1).ToString()));
                                count++;
                            }
                        }
                    }
                }

                return sb.ToString();
            }
        }
        public override void WriteToFile(StreamWriter fo)
        {
            // A missing time scale defaults to 86400, and a missing value scale defaults to 1.
            // Both defaults are written back to the properties.
            if (TimeScale < Constants.EPSILON9) TimeScale = 86400.0;
            if (ValueScale < Constants.EPSILON9) ValueScale = 1.0f;

            string lookup = JulianTimeFormat();
            // The header carries type, row count, time scale and offset, value scale and offset,
            // then the quoted name.
            fo.WriteLine(":SERIES ASCII {0} {1} {2} {3} {4} {5} \"{6}\"", InType, RowCnt, TimeScale, TimeOffset, ValueScale, ValueOffset, Name);
            for (int n = 0; n < m_RowCnt; ++n)
            {
                fo.Write(lookup, Times[n]);
                // In weighting mode a row holds only column 0 divided by that row's weight, tagged
                // WT. For example, a value of 10 with a weight of 4 writes 2.5.
                if (IsWeighting)
                {
                    fo.WriteLine(" {0:" + Formats[0] + "}" + "  WT", Values[n, 0] / Weights[n]); // Write weighted value
                }
                else
                {
                    // eAct walks the Values columns in write order: three identifying values, NDYE
                    // temperatures, salinity, then TOX, SED and SND.
                    int a, eAct = 0;
                    for (a = 0; a < 3; a++)
                    {
                        fo.Write(" {0:" + Formats[a] + "}", Values[n, a]);
                        eAct++;
                    }
                    for (a = 0; a < Model.NDYE; a++)
                    {
                        fo.Write(" {0:" + Formats[eAct] + "}", Values[n, eAct]);
                        eAct++;
                    }

                    fo.Write(" {0:" + Formats[eAct] + "}", Values[n, eAct]);
                    eAct++;

                    for (a = 0; a < Model.NTOX; a++)
                    {
                        fo.Write(" {0:" + Formats[eAct] + "}", Values[n, eAct]);
                        eAct++;
                    }
                    for (a = 0; a < Model.NSED; a++)
                    {
                        fo.Write(" {0:" + Formats[eAct] + "}", Values[n, eAct]);
                        eAct++;
                    }
                    for (a = 0; a < Model.NSND; a++)
                    {
                        fo.Write(" {0:" + Formats[eAct] + "}", Values[n, eAct]);
                        eAct++;
                    }

                    if (Model.IsWaterQualityOn)
                    {
                        // Water quality adds 19 consecutive values, whose formats are taken from
                        // Formats at the loop index.
                        for (a = 0; a < 19; a++)
                        {
                            fo.Write(" {0:" + Formats[a] + "}", Values[n, eAct]);
                            eAct++;
                        }


                        var phyto = Model.PhytoModule;
                        var zoop = Model.ZoopModule;
                        if (phyto != null)
                        {
                            // Every phytoplankton class advances eAct, but only active ones are
                            // written. An inactive class keeps its slot in Values and leaves no
                            // field in the line.
                            for (a = 0; a < phyto.Classes.Count; a++)
                            {
                                if (phyto.Classes[a].IsActive) fo.Write(" {0:" + Formats[a] + "}", Values[n, eAct]);
                                eAct++;
                            }

                        }

                        if (Model != null && Model.ZoopModule != null)
                        {
                            // All NZOOP zooplankton values are written, whether each class is
                            // active or not.
                            for (a = 0; a < zoop.NZOOP; a++)
                            {
                                fo.Write(" {0:" + Formats[a] + "}", Values[n, eAct]);
                                eAct++;
                            }
                        }
                    }
                    fo.WriteLine();
                }
            }
        }
    }
}
