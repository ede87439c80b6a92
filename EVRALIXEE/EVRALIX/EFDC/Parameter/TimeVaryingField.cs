/*
 * Map parameters whose values come from model fields rather than saved results. TidalAmplitude and
 * TidalPhase only set metadata and offer plan view alone. TimeVaryingField wraps an EfdcField held
 * in m_field: GetValues returns the field's data for a time, TimeIndex locates that time in the
 * field's own time list, and GetPlanViewValues reduces the data to one value per requested cell
 * and component. Most subclasses bind m_field to one model field in their constructor and then
 * call UpdateUnits, so the metric unit slot follows the field's settings. WindShelterField skips
 * that call.
 */
using System;
using EVRALIX.EFDC.Fields;

namespace EVRALIX.EFDC.Parameter
{
    public class TidalAmplitude : Parameter
    {
        public TidalAmplitude(Model model) : base(model, Parameters.TidalAmplitude)
        {
            Name = "Tidal Amplitude";
            Desc = "Tidal Amplitude";
            Abbr = "MG";

            Group = Group.WaterLevel;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
            m_ValidMin = 0;

            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_2DH;
        }
    }

    public class TidalPhase : Parameter
    {
        public TidalPhase(Model model) : base(model, Parameters.TidalPhase)
        {
            Name = "Tidal Phase";
            Desc = "Tidal Phase";
            Abbr = "JG";

            Group = Group.WaterLevel;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitArcDegree(), new UnitArcDegree() };
            m_ValidMin = 0;
            m_ValidMax = 360;
            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_2DH;
        }
    }

    public class TimeVaryingField : Parameter
    {
        /// <summary>
        /// Set by each subclass constructor after the base constructor has run. In a bare
        /// TimeVaryingField it is null, and GetValues and GetPlanViewValues then return null.
        /// </summary>
        protected EfdcField m_field;

        public TimeVaryingField(Model model, Parameters id) : base(model, id)
        {
            Name = "Time Varying Field";
            Desc = "Time Varying Field";
            Abbr = "";

            Group = Group.Fields;
            Format = "F6";
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
            m_out = null;

            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
            // m_field is still null at this point, so this call returns at once, and subclasses
            // call it again after binding their field.
            UpdateUnits();
        }

        /// <summary>
        /// Only slot 0 is replaced, with the unit EfdcField derives from the field's Type, VScale
        /// and IDIST, and a null unit leaves the array as it was. It must run after m_units is
        /// assigned, because a later assignment would overwrite the derived unit.
        /// </summary>
        protected void UpdateUnits()
        {
            if (m_field == null)
                return;

            Units u = EfdcField.GetUnits(m_field.Type, m_field.VScale, m_field.IDIST);

            if (u != null)
                m_units[0] = u;
        }

        public override int TimeIndex(double time, int timeIdx)
        {

            // A field with no times has no index, which is reported as -1.
            if (m_field.Times == null || m_field.Times.Length == 0)
                return -1;

            // The caller's index is kept only if it lies inside Times and its time matches the
            // requested time within the time array's tolerance. Otherwise FindTime searches the
            // field's times with that same tolerance.
            if (timeIdx >= 0 && timeIdx < m_field.Times.Length && Math.Abs(m_field.Times[timeIdx] - time) <= m_model.Manager.TimeArray.Tolerance)
                return timeIdx;

            return m_model.Results.FindTime(m_field.Times, time, m_model.Manager.TimeArray.Tolerance);
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            if (m_field == null || m_field.Times == null)
                return null;

            // The data is looked up by time alone, ignoring timeIdx and cellIdx. GetPlanViewValues
            // therefore indexes the result by grid index l, not by position in cellIdx.
            return m_field.GetData(time);
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[][][] values = GetValues(time, timeIdx, cellIdx);

            if (values == null)
                return null;

            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            // One output row per component (m_NC), each holding n values in cellIdx order.
            float[][] newVals = new float[m_NC][];

            float height = 0;
            float bottom = 0;


            // When the field holds a value for every layer, each cell's column is reduced by
            // VerticalAggregation using the chosen layer option and level. Otherwise layer 0 of
            // grid cell l is copied to position ll.
            if (m_NK == m_model.Grid.KC)
            {
                float[] wsel = null;
                float[] bottomE = null;

                // Height is the water depth and bottom the bottom elevation; the cell's Depth and
                // BELV are used only when those reads return null.
                wsel = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                bottomE = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx);

                for (int k = 0; k < m_NC; k++)
                {
                    newVals[k] = new float[n];

                    for (int ll = 0; ll < n; ll++)
                    {
                        int l = cellIdx == null ? ll : cellIdx[ll];
                        Cell C = m_model.Grid.Cells[l];

                        height = wsel != null ? wsel[ll] : C.Depth;
                        bottom = bottomE != null ? bottomE[ll] : C.BELV;

                        // The whole column values[k][l] is passed in, and only the first element
                        // of the aggregation result is kept.
                        float[] result = VerticalAggregation.AggregationWCbyCell(m_model, C, lyrOpts.LayerOption, values[k][l], height, bottom, lyrOpts.Level);
                        newVals[k][ll] = result[0];
                    }
                }
            }
            else
            {
                for (int k = 0; k < m_NC; k++)
                {
                    newVals[k] = new float[n];

                    for (int ll = 0; ll < n; ll++)
                    {
                        int l = cellIdx == null ? ll : cellIdx[ll];
                        Cell C = m_model.Grid.Cells[l];
                        newVals[k][ll] = values[k][l][0];
                    }
                }
            }

            return newVals;
        }
    }

    public class TopographyField : TimeVaryingField
    {
        public TopographyField(Model model) : base(model, Parameters.Topography)
        {
            Name = "Bottom";
            Desc = "Bottom";
            Abbr = "";

            // The field is bound before UpdateUnits so that the derived unit comes from this field
            // rather than from a null one.
            m_field = m_model.Topo;
            m_format = "F3";
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };

            UpdateUnits();

            m_3D = View3DType.BottomGradient;
        }
    }

    public class RoughnessField : TimeVaryingField
    {
        public RoughnessField(Model model) : base(model, Parameters.Roughness)
        {
            Name = "Roughness";
            Desc = "Roughness";
            Abbr = "";

            m_field = m_model.Roughness;
            m_format = "F3";
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };

            UpdateUnits();

            m_3D = View3DType.BottomGradient;
        }
    }

    public class VegetationField : TimeVaryingField
    {
        public VegetationField(Model model) : base(model, Parameters.Vegetation)
        {
            Name = "Vegetation";
            Desc = "Vegetation";
            Abbr = "";

            m_field = m_model.Vegetation;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };

            UpdateUnits();

            m_3D = View3DType.BottomShade;
        }
    }

    public class GroundwaterField : TimeVaryingField
    {
        public GroundwaterField(Model model) : base(model, Parameters.Groundwater)
        {
            Name = "Groundwater";
            Desc = "Groundwater";
            Abbr = "";

            m_field = m_model.Seepage;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitSpeedMeterPerSecond(), new UnitSpeedFootPerSecond() };

            UpdateUnits();

            m_3D = View3DType.BottomGradient;
        }
    }

    public class WindField : TimeVaryingField
    {
        public WindField(Model model) : base(model, Parameters.WindField)
        {
            Name = "Wind";
            Desc = "Wind";
            Abbr = "";

            m_field = m_model.Wind;
            m_format = "F5";
            // Two components, so GetPlanViewValues returns two rows, shown as a surface vector in
            // 3D.
            m_NC = 2;
            m_NK = 1;
            m_units = new Units[] { new UnitSpeedMeterPerSecond(), new UnitSpeedFootPerSecond() };

            UpdateUnits();

            m_3D = View3DType.VectorSurface;
        }
    }

    public class PressureField : TimeVaryingField
    {
        public PressureField(Model model) : base(model, Parameters.PressureField)
        {
            Name = "Pressure";
            Desc = "Pressure";
            Abbr = "";

            m_field = m_model.Pressure;
            m_format = "F5";
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitPressureHectoPascal(), new UnitPressureHectoPascal() };

            UpdateUnits();

            m_3D = View3DType.SurfaceGradient;
        }
    }

    public class PrecipitationField : TimeVaryingField
    {
        public PrecipitationField(Model model) : base(model, Parameters.Precipitation)
        {
            Name = "Precipitation";
            Desc = "Precipitation";
            Abbr = "";

            m_field = m_model.Rainfall;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitSpeedMeterPerDay(), new UnitSpeedMeterPerDay() };

            UpdateUnits();

            m_3D = View3DType.SurfaceGradient;
        }
    }

    public class EvapotranspirationField : TimeVaryingField
    {
        public EvapotranspirationField(Model model) : base(model, Parameters.Evapotranspiration)
        {
            Name = "Evapotranspiration";
            Desc = "Evapotranspiration";
            Abbr = "";

            m_field = m_model.Evaporation;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitSpeedMeterPerDay(), new UnitSpeedMeterPerDay() };

            UpdateUnits();

            m_3D = View3DType.SurfaceGradient;
        }
    }

    public class WindShelterField : TimeVaryingField
    {
        public WindShelterField(Model model) : base(model, Parameters.WindShelterField)
        {
            Name = "Wind Shelter";
            Desc = "Wind Shelter";
            Abbr = "";

            // With no UpdateUnits call, the dimensionless pair set here is kept whatever units the
            // field carries.
            m_field = m_model.WindShelter;
            m_NC = 1;
            m_NK = 1;
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };

            m_3D = View3DType.SurfaceGradient;
        }
    }
}
