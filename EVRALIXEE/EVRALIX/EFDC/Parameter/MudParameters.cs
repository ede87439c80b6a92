/*
 * Provides viewer parameters for sediment flux, zero-layer bed-sediment results and shellfish farm
 * data. SedZLJParameter reads one value per cell from the bed output reader at a time index and
 * blanks cells whose water depth is at or below HOFF. Its time-series and layered methods both
 * call GetPlanViewValues, so a subclass that overrides only that method changes all three views.
 * Subclasses combine several stored records, such as summing sediment or toxic classes or
 * subtracting erosion from deposition. The shellfish classes read stored results after the first
 * time index and otherwise build starting arrays from the shellfish module.
 */
using System;
using System.Linq;

namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Each SF_ class only binds a Parameters id and display labels to SedimentFlux, with no
    /// overrides, so value retrieval and views all come from that base.
    /// </summary>
    public class SF_SAD : SedimentFlux
    {
        public SF_SAD(Model model) : base(model, Parameters.SF_SAD)
        {
            Name = "Flux, sand";
            Desc = "Sediment Flux, Sand";
            Abbr = "SF_SAD";
        }
    }

    public class SF_NO3 : SedimentFlux
    {
        public SF_NO3(Model model) : base(model, Parameters.SF_NO3)
        {
            Name = "Flux, NO3";
            Desc = "Sediment Flux, Nitrogen";
            Abbr = "SF_NO3";
        }
    }

    public class SF_NH4 : SedimentFlux
    {
        public SF_NH4(Model model) : base(model, Parameters.SF_NH4)
        {
            Name = "Flux, NH4";
            Desc = "Sediment Flux, Autmonia";
            Abbr = "SF_NH4";
        }
    }

    public class SF_PO4 : SedimentFlux
    {
        public SF_PO4(Model model) : base(model, Parameters.SF_PO4)
        {
            Name = "Flux, PO4";
            Desc = "Sediment Flux, Phosphorus";
            Abbr = "SF_PO4";
        }
    }

    #region Zero Layer Bed-Sediment Parameter Classes
    public class SedZLJParameter : Parameter
    {
        /// <summary>
        /// Zero-layer bed results hold one class and one layer per cell, so m_NC and m_NK are fixed
        /// at 1 here, and m_ValidMin 0 sets the lower bound of valid values.
        /// </summary>
        public SedZLJParameter(Model model, Parameters parId) : base(model, parId)
        {
            this.Group = Group.SedimentBed;
            m_NC = 1;
            m_NK = 1;
            m_ValidMin = 0;

            // Every subclass shares this bed output reader. The net-rate, mass, flux, vector,
            // grain-size and toxic subclasses read other Parameters ids from it instead of their
            // own ID.
            m_out = m_model.Results.OutputBedZLJ;
            // Bed values are drawn as a bottom gradient in 3D. The bed-load vector subclass
            // replaces this with a vector style.
            m_3D = View3DType.BottomGradient;

            ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Builds a placeholder bound to Parameters.None that is inactive and offers no views.
        /// </summary>
        public SedZLJParameter(Model model) : this(model, Parameters.None)
        {
            Active = false;
            ViewOpt = 0;
        }

        /// <summary>
        /// Returns one row of LC values for the requested cells. When cellIdx is null every grid
        /// cell is returned in grid order, and otherwise one value per listed cell in the order
        /// given.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] output = ArrayResize.New<float>(1, LC);

            // For a time index of 0 or below nothing is read, and the array comes back exactly as
            // ArrayResize.New created it.
            if (timeIdx > 0)
            {
                float[] det = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                // The record is indexed by class, then cell, then layer. Only class 0 and layer 0
                // are used because this parameter has one of each.
                float[][][] array = m_out.ReadData(ID, timeIdx, cellIdx);
                if (array == null)
                    return null;

                for (int l = 0; l < LC; l++)
                {
                    // Cells at or below the dry-depth threshold become NaN. With HOFF 0.05 and a
                    // depth of 0.03 the cell is NaN, while a depth of 0.2 takes the stored value.
                    // A null depth array disables blanking.
                    output[0][l] = det != null && det[l] <= m_model.HOFF ? float.NaN : array[0][l][0];
                }
            }
            return output;
        }

        /// <summary>
        /// Builds an array indexed by cell, then time step, then a single slot, by calling
        /// GetPlanViewValues once per time index. cellIdx must not be null because its length sizes
        /// the result.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            int i, j;
            float[][][] output = null;
            int LC = cellIdx.Length;
            bool isOpened;
            float[][] data = null;

            // Records whether the reader was already open, so that only a reader opened here is
            // closed at the end.
            isOpened = m_out != null && m_out.IsOpened;
            if (m_out != null && !isOpened)
                m_out.Open();

            double[] f = m_model.GetTimes(ID, false, null);
            // The end index is clamped to the last stored time. For example, with 10 stored times
            // a request for 0..20 becomes 0..9 and n is 10.
            timeIdxEnd = f != null ? Math.Min(timeIdxEnd, f.Length - 1) : timeIdxEnd;
            int n = timeIdxEnd - timeIdxBegin + 1;
            ArrayResize.Resize3D(ref output, LC, n, 1);
            // t and t1 are used only for progress text. Without stored times they fall back to the
            // model's begin and end times.
            double t = f == null ? m_model.Timing.TBEGIN : f[timeIdxBegin];
            double t1 = f == null ? m_model.Timing.TEND : f[timeIdxEnd];

            if (m_diag != null)
                m_diag.Reset(n);

            Utilities.isEscape = false;
            for (i = 0; i < n; i++)
            {
                j = i + timeIdxBegin;
                if (Utilities.AskToESC("side-bank elevation") || Utilities.isEscape)
                {
                    // When the user cancels, n and timeIdxEnd are cut back to the last completed
                    // step so the caller knows how many entries were filled. Slots already
                    // allocated past that point stay unfilled.
                    n = i;
                    timeIdxEnd = j - 1;
                    break;
                }
                t = f == null ? m_model.Timing.TBEGIN : f[j];

                // A time of -1 is passed because the plan view readers in this file select data by
                // time index. A null result ends the series the same way a cancel does.
                data = GetPlanViewValues(-1, j, lyrOpts, cellIdx);
                if (data == null)
                {
                    n = i;
                    timeIdxEnd = j - 1;
                    break;
                }
                // Only row 0 of the plan view result is copied, so a two-row vector result keeps
                // just its x component here.
                for (int l = 0; l < LC; l++)
                    output[l][i][0] = data[0][l];

                if (m_diag != null)
                    m_diag.UpdateText(n, i, t, t1, true);
            }
            if (m_out != null && !isOpened)
                m_out.Close();
            return output;
        }

        /// <summary>
        /// Returns one array of m_NK values per cell. Any ClassOption above m_NC gives null; with
        /// m_NC of 1, only options 0 and 1 pass.
        /// </summary>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            if (lyrOpts.ClassOption > m_NC) return null;

            int i, j, k;
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] output = new float[LC][];

            // A fresh LayerOptions with layer option 0 is passed, so the caller's layer choice
            // does not affect the values read.
            LayerOptions lopt = new LayerOptions();
            lopt.LayerOption = 0;
            float[][] data = GetPlanViewValues(time, timeIdx, lopt, cellIdx);
            if (data == null)
                return null;

            for (k = 0; k < LC; k++)
            {
                j = cellIdx == null ? k : cellIdx[k];
                int LIJ = m_model.Grid.Cells[j].ID;
                output[k] = new float[m_NK];
                for (i = 0; i < m_NK; i++)
                {
                    // NaN entries are skipped and keep the array's default of 0, so dry cells
                    // appear as 0 in this view rather than NaN.
                    if (!float.IsNaN(data[i][k]))  // inactive cells/layers are NaN outside model, exclude/keep the NaNs
                        output[k][i] = data[i][k];
                }
            }
            return output;
        }
    }

    public class SedZLJCoreZone : SedZLJParameter
    {
        /// <summary>
        /// The core zone is editable input, so its views drop time series and vertical profile, and
        /// its values do not depend on time.
        /// </summary>
        public SedZLJCoreZone(Model model) : base(model, Parameters.Bed_CoreZone)
        {

            Abbr = "";
            Name = "Core Zone";
            Desc = "Sediment Core Zone";
            
            m_editable = true;

            ViewOpt = VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }


        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] output = ArrayResize.New<float>(1, LC);

            for (int l = 0; l < LC; l++)
            {
                // Core numbers are looked up through cellIdx when a cell subset is given, so
                // each entry belongs to the requested cell. Index 0 is not special
                // here, and no dry-cell blanking is applied.
                output[0][l] = m_model.SedZLJ.LCORENO[cellIdx == null ? l : cellIdx[l]];
            }
            return output;
        }

    }

    public class SedZLJErosionRate : SedZLJParameter
    {
        public SedZLJErosionRate(Model model) : base(model, Parameters.Bed_ErosionRate)
        {
            Abbr = "G-F";
            Name = "Gross Erosion Rate";
            Desc = "Sediment Bed Gross Erosion Rate";

            // Both units are g/cm²/s, and they also apply to the subclasses below that reuse this
            // unit pair.
            m_units = new Units[] { new UnitFluxGramPerSqCentimeterPerSec(), new UnitFluxGramPerSqCentimeterPerSec() };

            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
    }

    public class SedZLJDepositionRate : SedZLJParameter
    {
        public SedZLJDepositionRate(Model model) : base(model, Parameters.Bed_DepositionRate)
        {
            Abbr = "H-F";
            Name = "Gross Deposition Rate";
            Desc = "Sediment Bed Gross Deposition Rate";

            m_units = new Units[] { new UnitFluxGramPerSqCentimeterPerSec(), new UnitFluxGramPerSqCentimeterPerSec() };

            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
    }

    public class SedZLJNetRate : SedZLJParameter
    {
        public SedZLJNetRate(Model model) : base(model, Parameters.Bed_NetRate)
        {
            Abbr = "D-F";
            Name = "Net Deposition Rate";
            Desc = "Sediment Bed Net Deposition Rate";

            m_units = new Units[] { new UnitFluxGramPerSqCentimeterPerSec(), new UnitFluxGramPerSqCentimeterPerSec() };

            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Combines two stored records instead of reading one under this parameter's own ID.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] output = ArrayResize.New<float>(1, LC);

            if (timeIdx > 0)
            {
                float[] det = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                // arrayD holds the erosion record and arrayP the deposition record. If either is
                // missing, the whole result is null.
                float[][][] arrayD = m_out.ReadData(Parameters.Bed_ErosionRate, timeIdx, cellIdx);
                float[][][] arrayP = m_out.ReadData(Parameters.Bed_DepositionRate, timeIdx, cellIdx);
                if (arrayD == null || arrayP == null)
                    return null;

                for (int l = 0; l < LC; l++)
                {
                    // Gives deposition minus erosion scaled by 86400, the number of seconds in a
                    // day. For example, a deposition of 2e-6 and an erosion of 5e-7 give 1.5e-6 ×
                    // 86400 = 0.1296, and a negative value means net erosion.
                    output[0][l] = det != null && det[l] <= m_model.HOFF ? float.NaN : (arrayP[0][l][0] - arrayD[0][l][0])*86400;
                }
            }
            return output;
        }
    }

    public class SedZLJBedLoadMass : SedZLJParameter
    {
        public SedZLJBedLoadMass(Model model) : base(model, Parameters.Bed_LoadMass)
        {
            Abbr = "MASS";
            Name = "Sediment Bed Load Mass";
            Desc = "Sediment Bed Load Total Mass of All Sediment Classes";

            m_units = new Units[] { new ArealDensityGramPerSqMeter(), new ArealDensityGramPerSqMeter() };

            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Sums the per-class bed-load records into one total per cell.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] output = ArrayResize.New<float>(1, LC);

            if (timeIdx > 0)
            {
                float[] det = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                float[][][] array = m_out.ReadData(Parameters.Bed_Load, timeIdx, cellIdx);
                if (array == null)
                    return null;

                for (int l = 0; l < LC; l++)
                {
                    if (det != null && det[l] <= m_model.HOFF)
                        output[0][l] = float.NaN;
                    else
                    {
                        // The += accumulation assumes the row starts at zero as allocated. The
                        // record must hold at least NSED classes, or indexing fails.
                        for (int k = 0; k < m_model.NSED; k++)
                            output[0][l] += array[k][l][0];
                    }
                }
            }
            return output;
        }
    }

    public class SedZLJBedloadFlux : SedZLJParameter
    {
        public SedZLJBedloadFlux(Model model) : base(model, Parameters.Bed_LoadFlux)
        {
            Abbr = "Q";
            Name = "Sediment Bed Load Flux";
            Desc = "Sediment Bed Load Total Flux";

            m_units = new Units[] { new UnitMassFluxGramPerSec(), new UnitMassFluxGramPerSec() };

            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Gives the total bed-load flux as a scalar by adding up the magnitude of each class's x/y
        /// vector.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] output = ArrayResize.New<float>(1, LC);

            if (timeIdx > 0)
            {
                float[] det = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                float[][][] arrayX = m_out.ReadData(Parameters.Bed_LoadX, timeIdx, cellIdx);
                float[][][] arrayY = m_out.ReadData(Parameters.Bed_LoadY, timeIdx, cellIdx);
                if (arrayX == null || arrayY == null)
                    return null;

                for (int l = 0; l < LC; l++)
                {
                    if (det != null && det[l] <= m_model.HOFF)
                        output[0][l] = float.NaN;
                    else
                    {
                        // The magnitudes are summed, not the summed vector's length. Class vectors
                        // (3,4) and (-3,-4) give 5 + 5 = 10 here, while the vector parameter below
                        // nets them to (0,0).
                        for (int k = 0; k < m_model.NSED; k++)
                            output[0][l] += (float)Math.Sqrt(Math.Pow(arrayX[k][l][0],2) + Math.Pow(arrayY[k][l][0],2));
                    }
                }
            }
            return output;
        }
    }
    public class SedZLJBedLoadVector: SedZLJParameter
    {
        public SedZLJBedLoadVector(Model model) : base(model, Parameters.Bed_LoadVector)
        {
            Abbr = "Q-V";
            Name = "Sediment Bed Load Vector";
            Desc = "Sediment Bed Load Total Vector";

            m_units = new Units[] { new UnitMassFluxGramPerSec(), new UnitMassFluxKgPerSec() };
            m_3D = View3DType.VectorBed;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }


        /// <summary>
        /// Returns two rows, the x and y bed-load components each summed over NSED classes. The
        /// drawing code uses these as the vector for each cell.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] output = ArrayResize.New<float>(2, LC);

            if (timeIdx > 0)
            {
                float[] det = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                float[][][] arrayX = m_out.ReadData(Parameters.Bed_LoadX, timeIdx, cellIdx);
                float[][][] arrayY = m_out.ReadData(Parameters.Bed_LoadY, timeIdx, cellIdx);
                if (arrayX == null || arrayY == null)
                    return null;

                for (int l = 0; l < LC; l++)
                {
                    if (det != null && det[l] <= m_model.HOFF)
                    {
                        // Both components are set to NaN for a dry cell so that no arrow is drawn
                        // there.
                        output[0][l] = float.NaN;
                        output[1][l] = float.NaN;
                    }
                    else
                    {
                        for (int k = 0; k < m_model.NSED; k++)
                        {
                            output[0][l] += arrayX[k][l][0];
                            output[1][l] += arrayY[k][l][0];
                        }
                    }
                }

            }
            return output;
        }

        /// <summary>
        /// Defers layer construction to the base and then sets a default arrow scale only on a
        /// layer that was just created.
        /// </summary>
        public override void BuildVector2DH(ref EFDC_Layer layer, double time, int timeIdx, int lyrOpt, object fixedLevel)
        {
            // Whether the layer was null must be captured before the base call, because that call
            // can fill in the layer.
            bool isnull = layer == null;
            base.BuildVector2DH(ref layer, time, timeIdx, lyrOpt, fixedLevel);

            // An existing layer keeps its current scale. A new layer whose arrows are not
            // fixed-length gets 0.096.
            if (isnull && !(layer as EE_Vector2D).isFixedLegth)
                (layer as EE_Vector2D).Scale = 0.096f;

        }

    }



    public class SEDZLJD50Active : SedZLJParameter
    {
        public SEDZLJD50Active(Model model) : base(model, Parameters.Bed_D50Active)
        {
            Abbr = "DSV";
            Name = "Bed Grain Size";
            Desc = "Sediment Bed Grain Size";

            m_units = new Units[] { new UnitLengthMicrometer(), new UnitLengthMicrometer() };
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Reads the Bed_D50 record rather than this parameter's own ID and copies class 0 for
        /// every requested cell, with no depth-based blanking.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] output = ArrayResize.New<float>(1, LC);

            if (timeIdx > 0)
            {
                float[] det = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                float[][][] array = m_out.ReadData(Parameters.Bed_D50, timeIdx, cellIdx);
                if (array == null)
                    return null;

                for (int l = 0; l < LC; l++)
                    output[0][l] = array[0][l][0];
            }
            return output;
        }

    }



    public class SEDZLJShearStress : SedZLJParameter
    {
        public SEDZLJShearStress(Model model) : base(model, Parameters.Bed_TAU)
        {
            Abbr = "TAU";
            Name = "Bed-Shear-Stress";
            Desc = "Sediment Bed Bottom Bed-Shear-Stress";

            m_units = new Units[] { new UnitPressureDynPerSqCm(), new UnitPressureDynPerSqCm() };

            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }
    }

    public class SEDZLJToxConc : SedZLJParameter
    {
        public SEDZLJToxConc(Model model) : base(model, Parameters.Bed_Toxics)
        {
            Abbr = "TOXB";
            Name = "Toxic Concentration";
            Desc = "Sediment Bed Toxic Concentration";

            m_units = new Units[] { new ArealDensityMilligramPerSqMeter(), new ArealDensityMilligramPerSqMeter() };
        }

        /// <summary>
        /// Sums the stored toxic record over NTOX classes per cell and blanks dry cells as NaN.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] output = ArrayResize.New<float>(1, LC);

            if (timeIdx > 0)
            {
                float[] det = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                float[][][] array = m_out.ReadData(Parameters.Bed_Toxics, timeIdx, cellIdx);
                if (array == null)
                    return null;

                for (int l = 0; l < LC; l++)
                {
                    if (det != null && det[l] <= m_model.HOFF)
                        output[0][l] = float.NaN;
                    else
                    {
                        // The += accumulation relies on the row starting at zero as allocated. The
                        // record must hold at least NTOX entries.
                        for (int k = 0; k < m_model.NTOX; k++)
                            output[0][l] += array[k][l][0];
                    }
                }
            }
            return output;
        }
    }

    public class SedZLJToxicLoad : SedZLJParameter
    {
        public SedZLJToxicLoad(Model model) : base(model, Parameters.Bed_ToxicLoad)
        {
            Abbr = "TOXL";
            Name = "Bed Toxic Load";
            Desc = "Sediment Bed Toxic Load";

            m_units = new Units[] { new ArealDensityMilligramPerSqMeter(), new ArealDensityMilligramPerSqMeter() };
        }

        /// <summary>
        /// Sums the stored toxic load over sediment classes per cell.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] output = ArrayResize.New<float>(1, LC);

            if (timeIdx > 0)
            {
                float[] det = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                float[][][] array = m_out.ReadData(Parameters.Bed_ToxicLoad, timeIdx, cellIdx);
                // The record must have exactly NSED classes. Any other count returns null so that
                // the loop below never indexes past the record or skips classes.
                if (array == null || array.Length != m_model.NSED)
                    return null;

                for (int l = 0; l < LC; l++)
                {
                    if (det != null && det[l] <= m_model.HOFF)
                        output[0][l] = float.NaN;
                    else
                    {
                        for (int k = 0; k < m_model.NSED; k++)
                            output[0][l] += array[k][l][0];
                    }
                }
            }
            return output;
        }
    }
    #endregion


    #region Shellfish Farm Group Classes
    /// <summary>
    /// Base for shellfish farm parameters. It sizes the classes from the shellfish module's NSF
    /// count and the layers from the grid's KC, and reads stored results from the shellfish output
    /// reader.
    /// </summary>
    public abstract class Shellfish : Parameter
    {
        public Shellfish(Model model, Parameters parId) : base(model, parId)
        {
            Name = "Zone";
            Desc = "Shellfish Farm Zone";
            Abbr = "SHFZN";
            this.Group = Group.ShellfishFarm;
            m_NC = model.SFLModule.NSF;
            m_NK = model.Grid.KC;

            m_units = new Units[] { new UnitWeightGram(), new UnitWeightGram() };

            m_out = model.Results.OutputSHF;
            // There is no second output reader and no name prefix for this group.
            m_outHF = null;
            m_prefixNameHF = "";

            m_ValidMin = 0;
            m_3D = View3DType.VolumeWC;

            ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Supplies a starting value per layer for one cell, which here is NaN in every layer.
        /// </summary>
        public virtual float[] GetCellIC(ShellfishModule SHF, int L)
        {
            int LIJ = SHF.CellMap[L];
            float[] output = new float[m_NK];
            for (int k = 0; k < m_NK; k++)
                output[k] = float.NaN;

            return output;
        }

        /// <summary>
        /// Returns stored results indexed by class, cell and layer after the first time index. For
        /// timeIdx 0 or below it builds an NSF × LC × KC array filled with NaN, meaning there is no
        /// starting value.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] list = null;

            // if model already run then return model set values 
            if (timeIdx > 0)
            {
                list = base.GetValues(time, timeIdx, cellIdx);
                return list;
            }

            ShellfishModule SHF = m_model.SFLModule;
            int LC = cellIdx != null ? cellIdx.Length : m_model.Grid.LC;
            list = new float[m_NC][][];
            for (int n = 0; n < m_NC; n++)
            {
                list[n] = new float[LC][];
                for (int l = 0; l < LC; l++)
                {
                    // L is the grid cell index, taken from cellIdx when a subset is requested and
                    // otherwise equal to the loop position.
                    int L = cellIdx != null ? cellIdx[l] : l;
                    int LIJ = SHF.CellMap[L];
                    list[n][l] = new float[m_NK];
                    for (int k = 0; k < m_NK; k++)
                        list[n][l][k] = float.NaN;
                }
            }
            return list;
        }
    }

    /// <summary>
    /// Zone map for shellfish farms, with one dimensionless value per cell, overriding the base's
    /// class and layer counts to 1.
    /// </summary>
    public class ShellfishFarmGroup : Shellfish
    {
        public ShellfishFarmGroup(Model model) : base(model, Parameters.SHF_Zone)
        {
            Name = "Zone";
            Desc = "Shellfish Farm Zone";
            Abbr = "SHFZN";
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };

            // These counts are set after the base constructor, which already used NSF and KC, so
            // the later value-building code sees 1 and 1.
            m_NC = 1;
            m_NK = 1;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// After the first time index this returns the stored zone record. Otherwise it builds the
        /// zone number for each cell from the module's cell map.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            // if model already run then return model set values 
            if (timeIdx > 0)
            {
                return base.GetValues(time, timeIdx, cellIdx);
            }

            ShellfishModule SHF = m_model.SFLModule;
            int LC = cellIdx != null ? cellIdx.Length : m_model.Grid.LC;
            float[][][] list = new float[m_NC][][];
            for (int n = 0; n < m_NC; n++)
            {
                list[n] = new float[LC][];
                for (int l = 0; l < LC; l++)
                {
                    int L = cellIdx != null ? cellIdx[l] : l;
                    list[n][l] = new float[m_NK];
                    // NaN is the default, so cells the map does not link to a shellfish cell show
                    // no zone.
                    list[n][l][0] = float.NaN;
                    int LIJ = SHF.CellMap[L];
                    // A negative map entry means no shellfish cell. For example, CellMap[5] = 2
                    // shows Cells[2].zone, while CellMap[6] = -1 stays NaN.
                    if (LIJ >= 0)
                        list[n][l][0] = SHF.Cells[LIJ].zone;
                }
            }
            return list;
        }
    }
    #endregion
}
