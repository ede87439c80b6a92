/*
 * Computes toxic-chemical quantities in the sediment bed for each toxic class, cell and bed layer,
 * and picks which quantity to compute from ToxOpt. GetValues and GetCellValues fill the shared
 * fields m_bedtoxic, m_mass, m_thickness and m_porosity, then call GetBedValue for each class,
 * cell and layer. Those fields come from the initial conditions when the time index is 0 or there
 * is no output, and otherwise from the ZLJ or ORG bed output. GetBedValue only reads those fields,
 * so one of the loaders must run first. The plan-view and time-series paths aggregate layers,
 * reduce classes and set cells with negative bed mass, or layers above the bed top, to NaN.
 */
using System;
using System.Linq;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EFDC.Parameter
{
    public class ToxicBed : Parameter
    {
        /// <summary>
        /// Copied from the model in the constructor.
        /// </summary>
        protected int m_NSED;
        protected int m_NSND;    
        protected int m_ToxOpt;
        protected float[][][] m_fraction;                  //(VAR NS, KB, LC)
        /// <summary>
        /// Sediment mass per sediment class, cell and layer, set by GetValues or GetCellValues.
        /// Index cidx (0..NSXDValid-1) maps to coefficient index cidx + nssx in the per-class toxic
        /// arrays.
        /// </summary>
        protected float[][][] m_mass;                  //(VAR NS, KB, LC)
        /// <summary>
        /// Held as a one-element outer array, so it is always read as [0][cell][layer]; m_porosity
        /// uses the same layout.
        /// </summary>
        protected float[][][] m_thickness;
        protected float[][][] m_porosity;
        /// <summary>
        /// Bed toxic amount per toxic class, cell and layer. If GetValues finds no source, this
        /// stays null and GetValues returns null.
        /// </summary>
        protected float[][][] m_bedtoxic;
        /// <summary>
        /// Selects the GetBedValue branch: -1 gives the raw bed toxic value, 0..7 give the derived
        /// quantities, and any other negative value gives 0.
        /// </summary>
        public int ToxOpt { get => m_ToxOpt; set => m_ToxOpt = value; }

        /// <summary>
        /// Returns the description for a ToxOpt value and outputs a two-entry units array that
        /// holds the same unit twice.
        /// </summary>
        public static string GetToxOpt(int toxOpt, out Units[] units)
        {
            string unitMCK = "(ug/L)";

            string desc = "";
            // Default for options outside 0..7: the description stays empty and the units stay
            // ug/L.
            units = new Units[] { new UnitDensityMicrogramPerLiter(), new UnitDensityMicrogramPerLiter()};
            if (toxOpt == 0)
            {
                desc = "Composite dry sediment analysis (ug/g)";
                units = new Units[] { new UnitDensityMilligramPerKilogram(), new UnitDensityMilligramPerKilogram() };
            }
            else if (toxOpt == 1)
            {
                desc = "Total toxic chemical in bed " + unitMCK;
                units = new Units[] { new UnitDensityMicrogramPerLiter(), new UnitDensityMicrogramPerLiter() };
            }
            else if (toxOpt == 2)
            {
                desc = "Pore water toxic chemical in bed " + unitMCK;
                units = new Units[] { new UnitDensityMicrogramPerLiter(), new UnitDensityMicrogramPerLiter() };
            }
            else if (toxOpt == 3)
            {
                desc = "Bulk-solid sediment concentration (mg/kg)" + unitMCK;
                units = new Units[] { new UnitDensityMilligramPerKilogram(), new UnitDensityMilligramPerKilogram() };
            }
            else if (toxOpt == 4)
            {
                desc = "Sediment bed pore Water DOC " + unitMCK;
                units = new Units[] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
            }
            else if (toxOpt == 5)
            {
                desc = "Sediment bed pore water POC " + unitMCK;
                units = new Units[] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
            }
            else if (toxOpt == 6)
            {
                desc = "Bed toxic phase fraction" + unitMCK;
                units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            }
            else if (toxOpt == 7)
            {
                desc = "Total (Free and bulk-solid) toxic chemical in bed " + unitMCK;
                units = new Units[] { new UnitDensityMicrogramPerLiter(), new UnitDensityMicrogramPerLiter() };
            }

            return desc;
        }

        /// <summary>
        /// Sets the output source. It starts with the water-column output, switches to the ZLJ bed
        /// output when SedZLJ is on and that output is ready, and otherwise switches to the ORG bed
        /// output when it is ready.
        /// </summary>
        public ToxicBed(Model model) : base(model, Parameters.Bed_Toxics)
        {
            Name = "ToxicBed";
            Desc = "Sediment bed chemical concentration";
            Abbr = "";
            this.Group = Group.Toxics;
            m_NSED = model.NSED;
            m_NSND = model.NSND;
            m_NC = model.NTOX;
            m_NK = model.KB;
            m_units = new Units[] { new UnitDensityMicrogramPerLiter(), new UnitDensityMicrogramPerLiter() };

            m_out = model.Results.OutputWC;
            if (m_model.SedimentModule.IsSedZLJ && m_model.Results.IsOutputSedZLJReady)
            {
                m_out = m_model.Results.OutputBedZLJ;
                // ZLJ output version 102 is read as a single layer; other versions use KB layers.
                m_NK = m_out.Version == 102 ? 1 : m_model.KB;
                SedOrigModule sedModule = m_model.SedORG;
                SedimentBed bed = m_model.SedimentBed;
                // Only when SEDVDRD is negative and BEDPORC is positive, SEDVDRD becomes p/(1-p).
                // For example, BEDPORC 0.4 gives 0.4/0.6 ≈ 0.667.
                if (sedModule.SEDVDRD < 0 && bed.BEDPORC > 0)
                    sedModule.SEDVDRD = bed.BEDPORC / (1 - bed.BEDPORC);
            }
            else if (m_model.Results.IsOutputBedReady)
                m_out = m_model.Results.OutputBedORG;

            m_ValidMin = 0;
            m_3D = m_model.SedimentModule.IsSedZLJ ? View3DType.VolumeZLJ : View3DType.VolumeBed;
            ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Replaces the whole initial-condition array reference. UpdateCellLayerIC writes into that
        /// same array, so the array must already exist and be indexed [class][cell][layer].
        /// </summary>
        public override void SetIC(float[][][] values)
        {
            m_model.ToxicModule.BedToxicIC = values;
        }

        public override void UpdateCellLayerIC(float value, int clsIdx, int cellIdx, int lyrIdx)
        {
            m_model.ToxicModule.BedToxicIC[clsIdx][cellIdx][lyrIdx] = value;
        }

        /// <summary>
        /// ij indexes the loaded field arrays (m_mass, m_thickness, m_porosity, m_bedtoxic). ijTox
        /// indexes the ToxicModule DOCB and POCB arrays. k is a 1-based layer and comp a 1-based
        /// toxic class. When ISTPOCB &gt; 1, this method writes POCB back into ToxicModule.
        /// </summary>
        private double GetBedValue(long ij, long ijTox, int k, int comp, int toxOpt)
        {
            double rtnValue = 0;
            double SF = 0;
            double sumMass = 0;
            double mass;
            double volumePw;
            double sumPartition;
            double result;
            double xArb;
            double conArb;
            double[] odcPartition;
            int nComponent;
            int cidx;

            // A layer outside 1..m_NK falls back to index 0. For example, k = 0 or k = m_NK + 1
            // both read layer 0.
            int k1 = (k > 0 && k <= m_NK) ? k - 1 : 0;
            int c1 = comp - 1;

            ToxicModule tox = m_model.ToxicModule;
            int nType = tox.Classes[c1].ISTOC;
            int[] iTXPARB = tox.Classes[c1].ITXPARB;
            int[] iTXPARBC = tox.Classes[c1].ITXPARBC;
            double[] conPARBC = tox.Classes[c1].CONPARBC;

            // nsx is the number of sediment classes in m_mass. nssx shifts coefficient lookups
            // past the first NSED entries when cohesive classes are off.
            int nsx = m_model.NSXDValid;
            int nssx = 0;
            if (m_model.IsCohesiveOn == false)
                nssx = m_model.NSED;


            // Option -1 returns the stored bed toxic value unchanged, before any check on ISTPOCB.
            if (toxOpt == -1)
            {
                return m_bedtoxic[c1][ij][k1];
            }
            if (toxOpt < 0)
            {
                return 0;
            }

            // When ISTPOCB is 4 and ISTOC is 1 or 2, options 1, 3 and 5 return 0 without further
            // calculation.
            if (tox.ISTPOCB == 4) //Fraction directly used for the bed
            {
                if (nType == 1 || nType == 2)
                {
                    switch (toxOpt) {
                        case 1:
                        case 3:
                        case 5:
                            return 0;
                        
                    }
                }
            }


            // Composite dry sediment analysis (ug/g)
            if (toxOpt == 0)
            {
                // Option 0 divides bed toxic by total layer sediment mass and multiplies by 1000.
                // For example, bed toxic 2 and masses summing to 4 give 500. If the total mass is
                // 0, execution falls through to the partition code below, where the result stays
                // 0.
                if (m_mass == null) return 0;
                sumMass = 0;
                for (cidx = 0; cidx < nsx; cidx++)
                {
                    sumMass += m_mass[cidx][ij][k1];
                }
                if (sumMass > 0)
                {
                    //1000 kg/m^3 is approximated value of the sedment density
                    return m_bedtoxic[c1][ij][k1] / sumMass * 1000;
                }
            }

            // DOC
            else if (toxOpt == 4)
            {
                // Option 4 returns the pore-water DOC stored in the toxic module for this cell and
                // layer.
                return tox.DOCB[ijTox][k1];
            }
            // POC
            // (POCB(L,K) = sum(SedMassBed(s,K,Lij)*dFPOCBed(s,c)) / HBED(K,Lij) , in mg/m^3)
            else if (toxOpt == 5)
            {
                // Option 5 uses the stored POCB when ISTPOCB < 2. Otherwise it computes sum(mass ×
                // FPOCSB) / thickness, which is NaN for zero thickness. For example, masses 10 and
                // 20 with fractions 0.1 and 0.05 and thickness 0.5 give (1 + 1) / 0.5 = 4.
                double POC;
                if (tox.ISTPOCB < 2)
                {
                    POC = tox.POCB[ijTox][k1];
                }
                else
                {
                    if (m_mass == null || m_thickness == null) return 0;
                    POC = Double.NaN;
                    if (m_thickness[0][ij][k1] > 0)
                    {
                        POC = 0;
                        for (cidx = 0; cidx < nsx; cidx++)
                        {
                            POC += m_mass[cidx][ij][k1] * tox.Classes[c1].FPOCSB[cidx + nssx];
                        }
                        POC /= m_thickness[0][ij][k1];
                    }
                }
                return POC;
            }
            // All fractions
            else if (toxOpt == 6)
            {
                // Option 6 is the mass-weighted mean of FPOCSB. For example, masses 10 and 30 with
                // fractions 0.02 and 0.06 give (0.2 + 1.8) / 40 = 0.05.
                double POC_s = 0, POC_m = 0;
                for (cidx = 0; cidx < nsx; cidx++)
                {
                    POC_m += m_mass[cidx][ij][k1];
                    POC_s += m_mass[cidx][ij][k1] * tox.Classes[c1].FPOCSB[cidx + nssx];
                }
                return POC_s / POC_m;
            }

            // Fraction (Thickness)
            nComponent = nsx;
            // There is one partition slot per sediment class. Slot nsx is DOC when ISTOC is 1 or
            // 2, and slot nsx + 1 is POC when ISTOC is 1.
            if (nType == 1)
            {
                nComponent = nsx + 2;
            }
            else if (nType == 2)
            {
                nComponent = nsx + 1;
            }
            odcPartition = new double[nComponent];
            // When ISTPOCB > 1, POCB for this cell and layer is rebuilt in the loop below as
            // sum(mass × FPOCSB), without division by thickness, and overwrites the module value.
            if (tox.ISTPOCB > 1)
            {
                tox.POCB[ijTox][k1] = 0;
            }
            //Calculate fraction based on Thickness
            sumMass = 0;
            for (cidx = 0; cidx < nsx; cidx++)
            {
                
                mass = m_mass[cidx][ij][k1];
                sumMass += mass;
                SF = mass * tox.Classes[c1].FPOCSB[cidx + nssx];
                if (tox.ISTPOCB > 1)
                {
                    tox.POCB[ijTox][k1] += (float)SF;
                }
                // ITXPARB 0 gives a linear term SF × TOXPARB. ITXPARB 1 also multiplies by
                // mass^CONPARB, using 1 when mass is 0. Any other value leaves the slot at 0. For
                // example, mass 10, FPOCSB 0.02 and TOXPARB 5 give 1.0, or about 0.316 with
                // CONPARB -0.5.
                if (iTXPARB[cidx + nssx] == 0)
                {
                    odcPartition[cidx] = SF * tox.Classes[c1].TOXPARB[cidx + nssx];
                }
                else if (iTXPARB[cidx + nssx] == 1)
                {
                    xArb = tox.Classes[c1].CONPARB[cidx + nssx];
                    conArb = (mass > 0) ? Math.Pow(mass, xArb) : 1;
                    odcPartition[cidx] = conArb * SF * tox.Classes[c1].TOXPARB[cidx + nssx];
                }
            }
            // Pore-water volume of the layer is thickness × porosity. For example, 0.2 × 0.5 =
            // 0.1.
            volumePw = m_thickness[0][ij][k1] * m_porosity[0][ij][k1];
            if (nType == 1 || nType == 2)
            {
                cidx = nsx;
                // The DOC term scales with pore-water volume. With ITXPARBC[0] = 1, it is also
                // multiplied by DOCB^CONPARBC[0], using 1 when DOCB is 0.
                SF = tox.DOCB[ijTox][k1] * tox.Classes[c1].TOXPARBC[0] * volumePw;
                if (iTXPARBC[0] == 0)
                {
                    odcPartition[cidx] = SF;
                }
                else if (iTXPARBC[0] == 1)
                {
                    xArb = conPARBC[0];
                    conArb = (tox.DOCB[ijTox][k1] > 0) ? Math.Pow(tox.DOCB[ijTox][k1], xArb) : 1;
                    odcPartition[cidx] = conArb * SF;
                }
            }
            if (nType == 1)
            {
                cidx = nsx+1;
                // The POC term scales with layer thickness rather than pore volume, and uses the
                // POCB value that may have just been rebuilt above.
                SF = tox.POCB[ijTox][k1] * tox.Classes[c1].TOXPARBC[1] * m_thickness[0][ij][k1];
                if (iTXPARBC[1] == 0)
                {
                    odcPartition[cidx] = SF;
                }
                else if (iTXPARBC[1] == 1)
                {
                    xArb = conPARBC[1];
                    conArb = (tox.POCB[ijTox][k1] > 0) ? Math.Pow(tox.POCB[ijTox][k1], xArb) : 1;
                    odcPartition[cidx] = conArb * SF;
                }
            }
            sumPartition = 0;
            for (cidx = 0; cidx < nComponent; cidx++)
            {
                sumPartition += odcPartition[cidx];
            }

            // Each term is divided by (volumePw + sumPartition), giving phase fractions. The free
            // dissolved fraction is volumePw over the same denominator. For example, volumePw 0.1,
            // sediment term 0.3 and DOC term 0.1 give fractions 0.6 and 0.2, with dissolved 0.2.
            if (m_thickness[0][ij][k1] > 0)
            {
                result = 0;
                for (cidx = 0; cidx < nComponent; cidx++)
                {
                    odcPartition[cidx] /= (volumePw  + sumPartition);
                    result += odcPartition[cidx];
                }

                // Dissolved toxic chemical bed (ug/L)
                // Total toxic chemical in bed (ug/L)
                // Toxic conc. PW for conc. bed transport
                if (toxOpt == 1 || toxOpt == 2 || toxOpt == 7)
                {
                    double pct;
                    pct = volumePw / (volumePw + sumPartition);
                    if (toxOpt == 7)
                    {
                        if (nType == 1 || nType == 2)
                        {
                            pct += odcPartition[nsx];
                        }
                    }
                    else if (toxOpt == 2)
                    {
                        pct = (nType == 1 || nType == 2) ? odcPartition[nsx] : 0;
                    }
                    return m_bedtoxic[c1][ij][k1] * pct/ volumePw;
                }
                else if (toxOpt == 3) // Bulk-solid sediment concentration
                {
                    rtnValue = 0;
                    for (cidx = 0; cidx < nComponent; cidx++)
                    {
                        if (cidx != nsx+1) rtnValue += odcPartition[cidx];
                    }
                }
            }
            else
            {
                // With zero layer thickness, the partition result is 0 for the remaining options.
                rtnValue = 0;
            }

            // Converts the chosen fraction to a per-mass value. For example, bed toxic 5, fraction
            // 0.6 and total mass 3 give 5 × 0.6 / 3 × 1000 = 1000.
            if (sumMass > 0)
            {
                return m_bedtoxic[c1][ij][k1] * rtnValue / sumMass * 1000;
            }
            else if (nType == 1)
            {
                cidx = 2 + nsx;
                return m_bedtoxic[c1][ij][k1] * rtnValue / tox.POCB[ijTox][k1]*1000;
            }


            return 0;
        }

        /// <summary>
        /// Returns [class][cell][layer] values sized to the full grid. When a cellIdx subset is
        /// given, only the first cellIdx.Length rows are filled. Row j holds model cell cellIdx[j],
        /// whose field data is read at cellIdx[j] and whose module DOC/POC data is read at j.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] values = null;
            // A negative time keeps the supplied index. A resulting negative index is clamped to
            // 0, which selects the initial conditions.
            if (time >= 0.0) timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;
            int nCell = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            
            ArrayResize.Resize3D(ref values, m_model.NTOX, m_model.Grid.LC, m_model.KB);

            SedimentModule sedModule = m_model.SedimentModule;

            // Clearing the fields makes this call use only freshly loaded data. If no branch below
            // loads anything, m_bedtoxic stays null and the method returns null.
            m_bedtoxic = null;
            m_mass = null;
            m_thickness = null;
            m_porosity = null;

            if (timeIdx <= 0 || m_out == null)
            {
                // Initial mass and bed toxic arrays are deep-cloned. Mass classes are taken from
                // index nssx onward so they match the offset used for the coefficients in
                // GetBedValue.
                m_mass = new float[m_model.NSXDValid][][];
                int nssx = m_model.IsCohesiveOn ? 0 : m_model.NSED;
                for (int i = 0; i < m_model.NSXDValid; i++)
                    m_mass[i] = DeepCopyByExpressionTrees.DeepClone(sedModule.MassIC[i + nssx]);
                m_bedtoxic = DeepCopyByExpressionTrees.DeepClone(m_model.ToxicModule.BedToxicIC);

                // Thickness and porosity are not cloned; the one-element arrays hold references to
                // the module's initial-condition arrays.
                m_thickness = new float[][][] { sedModule.ThicknessIC };
                m_porosity = new float[][][] { sedModule.PorosityIC };
            }
            else if (sedModule.IsSedZLJ && m_model.Results.IsOutputSedZLJReady)
            {
                m_bedtoxic = m_model.Results.OutputBedZLJ.ReadData(Parameters.Bed_Toxics, timeIdx, cellIdx);
                m_mass = m_model.Results.OutputBedZLJ.ReadData(Parameters.Bed_Mass, timeIdx, cellIdx);
                m_thickness = m_model.Results.OutputBedZLJ.ReadData(Parameters.Bed_Thick, timeIdx, cellIdx);
                m_porosity = m_model.Results.OutputBedZLJ.ReadData(Parameters.Bed_Porosity, timeIdx, cellIdx);

                // The bed output file is closed after reading if it is open, so each call opens
                // and reads the file again.
                if (m_model.Results.OutputBedZLJ.IsOpened)
                    m_model.Results.OutputBedZLJ.Close();
            }
            else if (m_model.Results.IsOutputBedReady)
            {
                m_bedtoxic = m_model.Results.OutputBedORG.ReadData(Parameters.Bed_Toxics, timeIdx, cellIdx);
                m_mass = m_model.Results.OutputBedORG.ReadData(Parameters.Bed_Mass, timeIdx, cellIdx);
                m_thickness = m_model.Results.OutputBedORG.ReadData(Parameters.Bed_Thick, timeIdx, cellIdx);
                m_porosity = m_model.Results.OutputBedORG.ReadData(Parameters.Bed_Porosity, timeIdx, cellIdx);
                if (m_model.Results.OutputBedORG.IsOpened)
                    m_model.Results.OutputBedORG.Close();
            }

            if (m_bedtoxic != null)
            {
                for (int j = 0; j < nCell; j++)
                {
                    Cell c = m_model.Grid.Cells[j];
                    int cidx = (cellIdx == null) ? j : cellIdx[j];
                    for (int k = 0; k < m_model.KB; k++)
                    {
                        for (int i = 0; i < m_model.NTOX; i++)
                            values[i][j][k] = (float)GetBedValue(cidx, j, k+1, i+1, m_ToxOpt);

                    }
                }
            }
            else
            {
                values = null;
            }

                return values;
        }

        /// <summary>
        /// For each class and cell, averages layer values weighted by pore volume (porosity ×
        /// thickness) for options 1, 2 and 4 when those arrays are loaded, and by total layer
        /// sediment mass otherwise. Negative layer values are skipped. For example, values 10 and
        /// 20 with weights 0.1 and 0.3 give 7 / 0.4 = 17.5. Cells with no positive total weight are
        /// left unassigned.
        /// </summary>
        public float[][] GetToxicBedTotal(float[][][] values, int[] cellIdx = null)
        {
            float[][] rValues = null;
            int nCell = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            int rc = 0;
            float v = 0, depth = 0, totalWater = 0;
            float wValue = 0;
            ArrayResize.Resize2D(ref rValues, m_model.NTOX, m_model.Grid.LC);
            for (int cIdx = 0; cIdx < m_model.NTOX; cIdx++)
            {
                for (int j = 0; j < nCell; j++)
                {
                    Cell c = m_model.Grid.Cells[j];
                    int cidx = (cellIdx == null) ? j : cellIdx[j];
                    totalWater = 0;
                    rc = 0;
                    wValue = 0;
                    for (int k = 0; k < m_model.KB; k++)
                    {
                        v = values[cIdx][j][k];
                        if (v >= 0)
                        {
                            if (m_porosity != null && m_thickness != null && (m_ToxOpt == 1 || m_ToxOpt == 2 || m_ToxOpt == 4))
                            {
                                depth = m_porosity[0][j][k] * m_thickness[0][j][k];
                            }
                            else if (m_mass != null)
                            {
                                depth = 0;
                                for (int m = 0; m < m_model.NSXDValid; m++)
                                {
                                    depth += m_mass[m][j][k];
                                }
                            }
                            totalWater += depth;
                            rc++;
                            wValue += v * depth;
                        }
                    }
                    if (rc > 0 && totalWater > 0)
                        rValues[cIdx][j] = wValue / totalWater;
                }
            }
            return rValues;
        }

        /// <summary>
        /// A full-grid request uses GetValues, while a cell subset uses the compacted
        /// GetCellValues. The result is reduced by GetClassValues using the class option, and its
        /// first row is returned.
        /// </summary>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[][][] values = null;

            if (cellIdx == null)
                values = GetValues(time, timeIdx, cellIdx);
            else
                values = GetCellValues(time, timeIdx, cellIdx);

            if (values == null) return null;

            return GetClassValues(values, lyrOpts.ClassOption, cellIdx)?[0];
        }

        
        /// <summary>
        /// Unlike GetValues, the result and field arrays are compacted to nCell rows. Row i holds
        /// model cell cellIdx[i].
        /// </summary>
        public override float[][][] GetCellValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] values = null;
            int nCell = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            int kb = m_model.KB;
            int ntox = m_model.NTOX;
            ArrayResize.Resize3D(ref values, ntox, nCell, kb);

            if (time >= 0.0) timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;

            // isIC is 0 only for time index 0, which selects the initial-condition branch.
            int isIC = (timeIdx > 0) ? 1 : 0;

            int i;
            int nssx = (m_model.IsCohesiveOn == false) ? m_model.NSED : 0;
            SedimentModule sedModule = m_model.SedimentModule;

            // Rows are copied by reference from the initial-condition arrays, not cloned, so the
            // fields share layer arrays with the module. When neither output is ready at a later
            // index, the fields keep the arrays from the previous load.
            if (isIC == 0)
            {
                ArrayResize.Resize3D(ref m_bedtoxic, ntox, nCell, kb);
                ArrayResize.Resize3D(ref m_mass, m_model.NSXDValid, nCell, kb);
                ArrayResize.Resize3D(ref m_thickness, 1, nCell, kb);
                ArrayResize.Resize3D(ref m_porosity, 1, nCell, kb);
                for (i = 0; i < nCell; i++)
                {
                    int j = (cellIdx == null) ? i : cellIdx[i];
                    int n = 0;
                    for (n = 0; n < ntox; n++)
                    {
                        m_bedtoxic[n][i] = m_model.ToxicModule.BedToxicIC[n][j];
                    }
                    for (n = 0; n < m_model.NSXDValid; n++)
                    {
                        m_mass[n][i] = sedModule.MassIC[n + nssx][j];
                    }
                    m_thickness[0][i] = sedModule.ThicknessIC[j];
                    m_porosity[0][i] = sedModule.PorosityIC[j];
                }
            }
            else if (m_model.SedimentModule.IsSedZLJ && m_model.Results.IsOutputSedZLJReady)
            {
                m_bedtoxic = m_model.Results.OutputBedZLJ.ReadCellBedOut(Parameters.Bed_Toxics, timeIdx, cellIdx);
                m_mass = m_model.Results.OutputBedZLJ.ReadCellBedOut(Parameters.Bed_Mass, timeIdx, cellIdx);
                m_thickness = m_model.Results.OutputBedZLJ.ReadCellBedOut(Parameters.Bed_Thick, timeIdx, cellIdx);
                m_porosity = m_model.Results.OutputBedZLJ.ReadCellBedOut(Parameters.Bed_Porosity, timeIdx, cellIdx);
            }
            else if (m_model.Results.IsOutputBedReady)
            {
                m_bedtoxic = m_model.Results.OutputBedORG.ReadCellData(Parameters.Bed_Toxics, timeIdx, cellIdx);
                m_mass = m_model.Results.OutputBedORG.ReadCellData(Parameters.Bed_Mass, timeIdx, cellIdx);
                m_thickness = m_model.Results.OutputBedORG.ReadCellData(Parameters.Bed_Thick, timeIdx, cellIdx);
                m_porosity = m_model.Results.OutputBedORG.ReadCellData(Parameters.Bed_Porosity, timeIdx, cellIdx);
            }

            for (i = 0; i < nCell; i++)
            {
                int j = (cellIdx == null) ? i : cellIdx[i];
                int k, n;
                for (k = 0; k < kb; k++)
                {
                    for (n = 0; n < ntox; n++)
                    {
                        // Field arrays are indexed by the local row i, and DOC/POC by the model
                        // cell j.
                        values[n][i][k] = (float)GetBedValue(i, j, k + 1, n + 1, m_ToxOpt);
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Builds a display label and sets units by ref for options 0..7; other options leave units
        /// and the base text unchanged. clsIdx 0 adds "all classes", a positive clsIdx appends the
        /// name of class clsIdx - 1, and negatives add nothing.
        /// </summary>
        public static string GetLayerName(Model model, int toxOpt, int lyrIdx, int clsIdx, object dist, ref string units, bool noLayer = false)
        {
            string desc = "";
            string strWater = "Total Water";

            if (toxOpt == 0)
            {
                desc = "Composite dry sediment analysis";
                units = "(ug/g)";
            }
            else if (toxOpt == 1)
            {
                desc = "Total toxic chemical in bed " + strWater;
                units = "(ug/L)";
            }
            else if (toxOpt == 2)
            {
                desc = "Pore water toxic chemical in bed " + strWater;
                units = "(ug/L)";
            }
            else if (toxOpt == 3)
            {
                desc = "Bulk-solid sediment concentration" + strWater;
                units = "(mg/kg)";
            }
            else if (toxOpt == 4)
            {
                desc = "Sediment bed pore Water DOC " + strWater;
                units = "(mg/L)";
            }
            else if (toxOpt == 5)
            {
                desc = "Sediment bed pore water POC " + strWater;
                units = "(mg/L)";
            }
            else if (toxOpt == 6)
            {
                desc = "Bed toxic phase fraction" + strWater;
                units = "";
            }
            else if (toxOpt == 7)
            {
                desc = "Total (Free and bulk-solid) toxic chemical in bed " + strWater;
                units = "(ug/L)";
            }
            if (clsIdx == 0)
            {
                desc += " all classes";
            }
            else if (clsIdx > 0)
            {
                desc += " - class " + clsIdx.ToString() + " " + model.ToxicModule.Classes[clsIdx - 1].Name;
            }

            if (noLayer == false)
            {
                // Layer options: 1..KB name a layer, -3 aggregated, 0 average, -2 active, and -6
                // and -7 a depth in cm or m when dist is given. Any other value adds no layer
                // text.
                if (lyrIdx > 0 && lyrIdx <= model.KB)
                {
                    desc += String.Format(" layer {0:d}", lyrIdx);
                }
                else if (lyrIdx == -3)
                {
                    desc += " aggregated";
                }
                else if (lyrIdx == 0)
                {
                    desc += " average";
                }
                else if (lyrIdx == -2)
                {
                    desc += " active";
                }
                else if (lyrIdx == -6 && dist != null)
                {
                    // dist is passed as a string, so its text is inserted as it is.
                    desc += String.Format(" {0:d} cm Depth", dist.ToString());
                }
                else if (lyrIdx == -7 && dist != null)
                {
                    desc += String.Format(" {0:d} m Depth", dist.ToString());
                }
            }
            return desc;
        }

        /// <summary>
        /// Produces one plan-view row. It loads values through GetValues, then either takes the
        /// weighted total (-3) or uses VerticalAggregation, reduces classes, and masks the result
        /// with bed mass and bed top.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            if (time > 0.0) timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;
            int nCell = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
            float[][] values = ArrayResize.New<float>(1, nCell);
            
            float[][][] fValues = GetValues(time, timeIdx, cellIdx);
            if (fValues == null) return null;

            float[][] vvalues = ArrayResize.New<float>(1, nCell);
            int[] bedElev;
            float[][] thick = null;

            bedElev = ((BedSedimentTop)m_model.GetParameter(Parameters.Bed_Top)).GetBedTop(time, timeIdx, cellIdx);

            if (lyrOpts.LayerOption == -3)
            {
                values = GetToxicBedTotal(fValues, cellIdx);
            }
            else
            {
                // Thickness is loaded only for the average, active and depth options, which pass
                // it to VerticalAggregation.
                if  (lyrOpts.LayerOption == 0 || lyrOpts.LayerOption == -2 || lyrOpts.LayerOption == -6 || lyrOpts.LayerOption == -7)
                    thick = ((BedSedimentThickness)m_model.GetParameter(Parameters.Bed_Thick)).GetValues(time, timeIdx, cellIdx)[0];
                values = VerticalAggregation.AggregationBed(m_model, lyrOpts.LayerOption, lyrOpts.Level, bedElev, thick, fValues, cellIdx);
            }

            values = GetClassValues(values, lyrOpts.ClassOption, cellIdx);

            BedSedimentMass vel = (BedSedimentMass)m_model.GetParameter(Parameters.Bed_Mass);
            LayerOptions lyrOptions2 = new LayerOptions();
            lyrOptions2.ClassOption = 0;
            lyrOptions2.LayerOption = lyrOpts.LayerOption;
            lyrOptions2.Level = lyrOpts.Level;
            float[][] masses = vel.GetPlanViewValues(time, timeIdx, lyrOptions2, cellIdx);
            if (masses == null) return null;
            float[] mass = masses[0];
            // The layer option is clamped to 1..KB to compare with the bed top. For example,
            // option -3 becomes 1, and option 5 with KB 3 becomes 3.
            int nc = lyrOpts.LayerOption;
            if (nc < 1) nc = 1;
            if (nc > m_model.KB) nc = m_model.KB;
            for (int j = 0; j < nCell; j++)
            {
                // Cells with negative bed mass become NaN. So do cells where the clamped layer is
                // above the GetBedTop value, unless NSEDFLUME is positive.
                if (mass[j] >= 0)
                {
                    if (nc <= bedElev[j] || m_model.SedimentBed.NSEDFLUME > 0)
                    {
                        // If class reduction gives no data, the entry is left as allocated rather
                        // than set to NaN.
                        if (values == null || values[0] == null) continue;
                        vvalues[0][j] = values[0][j];
                    }
                    else
                        vvalues[0][j] = Single.NaN;
                }
                else
                    vvalues[0][j] = Single.NaN;
            }

            return vvalues;
        }

        /// <summary>
        /// The base method builds the layer and may return null. The name, format and units are
        /// overwritten only while the user has not edited the layer; units start from the display
        /// abbreviation and GetLayerName replaces them for options 0..7.
        /// </summary>
        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            string units = DisplayUnits.Abbr;

            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            if (layer == null) return;
            layer.ToxicOption = m_ToxOpt;
            if (!layer.IsUserChanged)
            {
                layer.Name = GetLayerName(m_model, m_ToxOpt, lyrOpts.LayerOption, lyrOpts.ClassOption, lyrOpts.Level, ref units);
                layer.Format = "F4";
                layer.LayerUnits = units;
            }
        }

        /// <summary>
        /// Returns [cell][time][3] with only slot 0 filled. The end index is clamped to the
        /// available times. m_out and the water-surface output are opened only if they are closed,
        /// and only the ones opened here are closed again.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] values = null;
            double[] times = m_model.GetTimes(ID, false);
            timeIdxEnd = (times != null) ? Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd;
            int timeCount = timeIdxEnd - timeIdxBegin + 1;
            int cellCount = cellIdx.Length;
            int timeIdx;
            float[][][] vvalues = new float[1][][];
            ArrayResize.Resize3D(ref values, cellCount, timeCount, 3);

            OutputWS waterOut = m_model.Results.OutputWS;
            bool hwc = (m_out != null) ? m_out.IsOpened : false;
            if (m_out != null && !hwc) m_out.Open();
            if (m_out != null) times = m_out.ReadTimes(false, m_diag);

            bool hws = (waterOut != null) ? waterOut.IsOpened : false;
            if (waterOut != null && !hws) waterOut.Open();
            if (m_diag != null) m_diag.Reset(timeCount);

            int[] bedElev = null;
            float[][] aggerBedValues = null;
            float[][] thick = null;
            double time;
            // Final time used as the progress total, or TEND when no time list is available.
            double totalSec = (times == null) ? m_model.Timing.TEND : times[timeIdxEnd];
            BedSedimentTop vld = (BedSedimentTop)m_model.GetParameter(Parameters.Bed_Top);
            BedSedimentThickness depth = (BedSedimentThickness)m_model.GetParameter(Parameters.Bed_Thick);
            BedSedimentMass vel = (BedSedimentMass)m_model.GetParameter(Parameters.Bed_Mass);
            Utilities.isEscape = false;
            LayerOptions lyrOptions2 = new LayerOptions();
            lyrOptions2.ClassOption = 0;
            lyrOptions2.LayerOption = lyrOpts.LayerOption;
            lyrOptions2.Level = lyrOpts.Level;

            // Any stop (an escape request, missing values or failed aggregation) sets timeCount
            // and timeIdxEnd to the last completed step. The values array keeps its original size.
            for (int n = 0; n < timeCount; n++)
            {
                timeIdx = timeIdxBegin + n;
                if (Utilities.AskToESC("Press Y to stop processing ...") || Utilities.isEscape)
                {
                    timeCount = n;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }
                // Without a time list, every step uses TBEGIN as its time.
                time = (times != null) ? times[timeIdx] : m_model.Timing.TBEGIN;
                // A time of -1 makes GetCellValues use timeIdx directly, with no time lookup.
                vvalues = GetCellValues(-1.0, timeIdx, cellIdx);
                if (vvalues == null || vvalues[0] == null)
                {
                    timeCount = n;
                    timeIdxEnd = timeIdx - 1;
                    break;

                }
                bedElev = vld.GetBedTop(time, timeIdx, cellIdx);
                if (lyrOpts.LayerOption == -3)
                {
                    aggerBedValues = GetToxicBedTotal(vvalues, cellIdx);
                }
                else
                {
                    if (lyrOpts.LayerOption == 0 || lyrOpts.LayerOption == -2 || lyrOpts.LayerOption == -7 || lyrOpts.LayerOption == -6)
                        thick = depth.GetValues(time, timeIdx, cellIdx)[0];
                    aggerBedValues = VerticalAggregation.AggregationBed(m_model, lyrOpts.LayerOption, lyrOpts.Level, bedElev, thick, vvalues, cellIdx);
                }

                if (aggerBedValues == null)
                {
                    timeCount = n;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }
                aggerBedValues = GetClassValues(aggerBedValues, lyrOpts.ClassOption, cellIdx);

                // The bed-mass mask uses class option 0 with the same layer settings. Masking
                // follows the same rules as GetPlanViewValues, except that a null mass array sets
                // every cell to NaN.
                float[] mass = vel.GetPlanViewValues(time, timeIdx, lyrOptions2, cellIdx)[0];
                int nc = lyrOpts.LayerOption;
                if (nc < 1) nc = 1;
                if (nc > m_model.KB) nc = m_model.KB;
                for (int j = 0; j < cellCount; j++)
                {
                    if (mass != null && mass[j] >= 0)
                    {
                        if (nc <= bedElev[j] || m_model.SedimentBed.NSEDFLUME > 0)
                        {
                            values[j][n][0] = aggerBedValues[0][j];
                            continue;
                        }
                    }

                    values[j][n][0] = Single.NaN;
                }
                if (m_diag != null) m_diag.UpdateText(timeCount, n, time, totalSec, true);

            }
            if (m_out != null && !hwc) m_out.Close();
            if (waterOut != null && !hws) waterOut.Close();
            return values;
        }
    }
}
