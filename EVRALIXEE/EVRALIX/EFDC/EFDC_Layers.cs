/*
 * Creates, reuses and configures display layers for a model's parameters, and extracts the arrays
 * behind time-series and vertical-profile plots. The ChangeViewOptions and ChangeViewOptions3D
 * entry points first look up the Parameters value with Model.GetParameter. When the model supplies
 * a parameter object, they push the view options onto it and let it build the layer. When it does
 * not, they fall back to the grid, boundary, mask and surface builders defined here. Each builder
 * takes the layer by ref and creates it only when null, so a caller can pass the same variable
 * back to refresh it in place. Several methods set option fields on the shared parameter object
 * before building or reading, so those settings stay on the parameter for later callers.
 */
using EVRALIX.EFDC.Parameter;
using HiddenStrings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Holds only static members; every layer, option and data array reaches the methods through
    /// arguments, ref and out parameters, or the model.
    /// </summary>
    public class EFDC_Layers
    {
        /// <summary>
        /// Copies level, parameter, group, layer option and time onto an existing surface layer. It
        /// returns with nothing changed when the layer is null or the model has no parameter for
        /// parId, so BuildLayerSurface calls for grid-derived IDs without a parameter object keep
        /// the layer's earlier metadata. The title and color ramp replace current values only when
        /// supplied, so an empty title or a null scheme keeps what the layer already has.
        /// </summary>
        public static void UpdateSurfaceLayer(int id, Model model, Parameters parId, double time, int timeIdx, int lyrIdx, object fixedLevel, ColorRamp scheme, string title, ref EE_Surface layer)
        {
            EVRALIX.EFDC.Parameter.Parameter parameter = model.GetParameter(parId);
            if (layer == null || parameter == null)
            {
                return;
            }
            // The group always comes from the looked-up parameter, so it follows parId rather than
            // any group the layer held before.
            Group group = parameter.Group;
            layer.Level = fixedLevel;
            layer.Parameter = parameter;
            layer.Group = group;
            layer.LayerOption = lyrIdx;
            layer.TimeIdx = timeIdx;
            layer.Time = time;
            if (!string.IsNullOrEmpty(title))
            {
                layer.Name = title;
            }

            if (scheme != null)
            {
                layer.ColorRamp = scheme;
            }
        }
        /// <summary>
        /// Unlike the other builders, this one replaces the ref layer with a new EE_CellIndices on
        /// every call where the parameter exists, so settings on a previous instance are not
        /// carried over. If the model has no parameter for parId, the ref is left untouched.
        /// </summary>
        public static void UpdateIndicesLayer(int id, Model model, Parameters parId, ref EE_CellIndices layer, CellIndices displayMode, int skipI, int skipJ, bool showEast, bool showSouth)
        {
            EVRALIX.EFDC.Parameter.Parameter parameter = model.GetParameter(parId);
            if (parameter == null)
            {
                return;
            }
            layer = new EE_CellIndices(id, model.Grid, parameter);
            layer.DisplayMode = displayMode;
            layer.SkipI = skipI;
            layer.SkipJ = skipJ;
            layer.ShowEast = showEast;
            layer.ShowSouth = showSouth;
            // The default name from EFDCStrings is applied only while IsUserChanged is false, so a
            // name given by the user survives this call.
            if (!layer.IsUserChanged)
            {
                layer.Name = HiddenStrings.EFDCStrings.Get(2104714646 ^ 2104930762);
            }
        }
        /// <summary>
        /// Builds a display name for a sediment quantity. The base name comes from EFDCStrings for
        /// TSS, SED and SND, and from defaulName for any other ID. That base name is then placed in
        /// a format string that also takes the class index when clsIdx is positive. For example,
        /// SED with clsIdx 2 formats the indexed template with 2 and the SED name. TSS with clsIdx
        /// 0 instead uses an argument-free TSS text. Unless noLayer is true, the vertical suffix
        /// from VerticalAggregation.LayerName is appended.
        /// </summary>
        public static string GetBedCohesiveLayerName(int KC, int lyrIdx, object level, int clsIdx, Parameters parId, string defaulName, bool noLayer = false)
        {
            string layerName = "";
            if (parId == Parameters.TSS)
            {
                layerName = HiddenStrings.EFDCStrings.Get(279283912 ^ 279153678);
            }
            else if (parId == Parameters.SED)
            {
                layerName = HiddenStrings.EFDCStrings.Get(-1662198512 ^ -1662330422);
            }
            else if (parId == Parameters.SND)
            {
                layerName = HiddenStrings.EFDCStrings.Get(-111779355 ^ -112171767);
            }
            else
            {
                layerName = defaulName;
            }

            // A class index of zero or below falls through to one of the two unindexed forms.
            if (clsIdx > 0)
            {
                layerName = string.Format(HiddenStrings.EFDCStrings.Get(54768780 ^ 54899080), clsIdx, layerName);
            }
            else if (parId == Parameters.TSS)
            {
                // This format call receives no arguments, so the TSS base name chosen above is not
                // inserted into the result.
                layerName = string.Format(HiddenStrings.EFDCStrings.Get(-963804359 ^ -963934689));
            }
            else
            {
                layerName = string.Format(HiddenStrings.EFDCStrings.Get(-1717593296 ^ 1486974028 ^ -1053232608), layerName);
            }
            // The suffix depends on lyrIdx, KC and level together, so callers must pass the same
            // vertical selection the layer uses.
            if (!noLayer)
                layerName = layerName + VerticalAggregation.LayerName(lyrIdx, KC, level);

            return layerName;
        }
        /// <summary>
        /// Creates or refreshes a 2D surface layer from a per-cell float array. A null layer
        /// produces a new EE_Surface built from data. Otherwise the existing layer is cast to
        /// EE_Surface and its values are replaced through Update2DH. UpdateSurfaceLayer then copies
        /// time and level metadata. Finally the ref is pointed at the surface, and the units label
        /// and 3D flag are set on it.
        /// </summary>
        public static void BuildLayerSurface(int id, Model model, Parameters parId, double time, int timeIdx, int lyrIdx, float[] data, object fixedLevel, ref EFDC_Layer layer, ColorRamp scheme, string title, bool isInterp, bool isView3D = false)
        {
            EE_Surface eE_Surface = layer as EE_Surface;
            // An existing layer keeps its own parameter object, so units come from the layer being
            // refreshed. A lookup by parId happens only when a new layer is built.
            EVRALIX.EFDC.Parameter.Parameter parameter = layer != null ? layer.Parameter : model.GetParameter(parId);
            if (layer == null)
            {
                eE_Surface = new EE_Surface(id, model, parameter, data, isInterp, View3DType.None);
                if (scheme != null)
                {
                    // A new layer always fits the supplied ramp to the data range; data spanning
                    // 0.5 to 12 gives ramp limits 0.5 and 12.
                    scheme.SetLimits(eE_Surface.Min, eE_Surface.Max);
                }
            }
            else
            {
                eE_Surface.Update2DH(data);
                // On refresh, SetLimits runs only when IsAuto is false, so a scheme whose IsAuto
                // is true keeps its current limits.
                if (scheme != null && !scheme.IsAuto)
                {
                    scheme.SetLimits(eE_Surface.Min, eE_Surface.Max);
                }
            }
            // Metadata is applied after the data step, so the surface exists even when it was
            // created just above.
            UpdateSurfaceLayer(id, model, parId, time, timeIdx, lyrIdx, fixedLevel, scheme, title, ref eE_Surface);
            layer = eE_Surface;
            // Without a parameter or its display units, the label falls back to a fixed string
            // from EFDCStrings.
            if (parameter != null && parameter.DisplayUnits != null)
                layer.UnitsLabel = parameter.DisplayUnits.Abbr;
            else
                layer.UnitsLabel = HiddenStrings.EFDCStrings.Get(1926056488 ^ 1925926750);
            // The 3D flag is written last and on every call, so a layer reused between 2D and 3D
            // views takes the caller's current choice.
            layer.IsView3D = isView3D;
        }
        /// <summary>
        /// Configures a station layer for the wind, atmospheric and ice weighting parameters,
        /// creating a StationLayer only when the ref is null. The group is assigned only for those
        /// three IDs; any other ID keeps the layer's existing group. The layer is pinned to layer
        /// option 0 and time index 0 with FixedLayer and FixedTime set. It takes its name from the
        /// Parameters description unless the user renamed it.
        /// </summary>
        public static void BuildLayerWeightingStation(int id, Model model, EVRALIX.EFDC.Parameter.Parameter par, ref EFDC_Layer layer, bool isView3D = false)
        {
            if (layer == null)
            {
                layer = new StationLayer(id, model);
            }
            layer.Parameter = par;
            // par is dereferenced here and above, so callers must pass a non-null parameter.
            if(par.ID == Parameters.WindStation)
                layer.Group = Group.Wind;
            else if (par.ID == Parameters.AtmStation)
                layer.Group = Group.Atmospheric;
            else if (par.ID == Parameters.IceWeight)
                layer.Group = Group.Thermal;

            layer.FixedLayer = true;
            if (!layer.IsUserChanged)
                layer.Name = Utilities.GetDescription<Parameters>(par.ID);
            layer.LayerOption = 0;
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsLegendOn = true;
            layer.IsView3D = isView3D;
        }
        /// <summary>
        /// Configures a calibration station layer in the same fixed, legend-on way as the weighting
        /// stations. The name is picked from EFDCStrings by the layer's ClassOption: values 1, 4
        /// and 3 each select their own text, and any other value keeps the current name. No group
        /// is assigned, and IsUserChanged is not consulted, so a matching ClassOption overwrites a
        /// user-given name.
        /// </summary>
        public static void BuildLayerCalStation(int id, Model model, EVRALIX.EFDC.Parameter.Parameter par, ref EFDC_Layer layer, bool isView3D = false)
        {
            if (layer == null)
            {
                layer = new StationLayer(id, model);
            }
            layer.Parameter = par;
            if (layer.ClassOption == 1)
                layer.Name = HiddenStrings.EFDCStrings.Get(802676743 ^ 802284929);
            else if (layer.ClassOption == 4)
                layer.Name = HiddenStrings.EFDCStrings.Get(1142169957 ^ 1142039773);
            else if (layer.ClassOption == 3)
                layer.Name = HiddenStrings.EFDCStrings.Get(1451493529 ^ 1451363691);

            layer.FixedLayer = true;
            layer.LayerOption = 0;
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsLegendOn = true;
            layer.IsView3D = isView3D;
        }
        /// <summary>
        /// Sets up the grid outline layer: a GridLayer created when the ref is null, with no
        /// parameter, the Grid group, layer option and time index fixed at 0, and the legend on.
        /// </summary>
        public static void BuildLayerModelGrid(int id, Model model, ref EFDC_Layer layer, bool isView3D = false)
        {
            if (layer == null)
            {
                layer = new GridLayer(id, model, false);
            }
            // Parameter is cleared on every call. The 3D Grid branch of ChangeViewOptions3D sets
            // it again right after calling this builder.
            layer.Parameter = null;
            layer.Group = Group.Grid;
            layer.FixedLayer = true;
            if (!layer.IsUserChanged)
            {
                layer.Name = HiddenStrings.EFDCStrings.Get(-1500064560 ^ -1500293948);
            }
            layer.LayerOption = 0;
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsLegendOn = true;
            layer.IsView3D = isView3D;
        }
        /// <summary>
        /// Sets up an MHKLayer with the model's MHK parameter, the Hydrodynamics group and the
        /// legend off, and stores the viewer on it. In a 3D view it also loads geometry:
        /// LoadTurbines when model.MHK.UseDeviceSettings is true, and LoadObjects otherwise. In 2D
        /// neither load runs, and the 2D caller passes a null viewer.
        /// </summary>
        public static void BuildLayerMHK(Viewer view, int id, Model model, ref EFDC_Layer layer, bool isView3D = false)
        {
            if (layer == null)
            {
                layer = new MHKLayer(id, model);
            }
            layer.Parameter = model.GetParameter(Parameters.MHK);
            layer.Group = Group.Hydrodynamics;
            layer.FixedLayer = true;
            if (!layer.IsUserChanged)
            {
                layer.Name = HiddenStrings.EFDCStrings.Get(-1810818877 ^ -1810424083);
            }
            layer.LayerOption = 0;
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsLegendOn = false;
            layer.IsView3D = isView3D;
            // The viewer is assigned before either load call below.
            layer.Viewer = view;
            if (isView3D)
            {
                if (model.MHK.UseDeviceSettings)
                {
                    (layer as MHKLayer).LoadTurbines();
                    return;
                }
                (layer as MHKLayer).LoadObjects();
            }
        }
        /// <summary>
        /// Sets up the boundary layer: created only when the ref is null, with no parameter, the
        /// Boundaries group, legend off, and layer option and time fixed at 0. It is renamed only
        /// while the user has not changed the name.
        /// </summary>
        public static void BuildLayerModelBoundaries(int id, Model model, ref EFDC_Layer layer, bool isView3D = false)
        {
            if (layer == null)
            {
                layer = new BoundaryLayer(id, model);
            }
            layer.Parameter = null;
            layer.Group = Group.Boundaries;
            layer.FixedLayer = true;
            if (!layer.IsUserChanged)
            {
                layer.Name = HiddenStrings.EFDCStrings.Get(-402020454 ^ -401628766);
            }
            layer.LayerOption = 0;
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsLegendOn = false;
            layer.IsView3D = isView3D;
        }
        /// <summary>
        /// Follows the same pattern for cell connections, in the Grid group. Labels and legend are
        /// both switched off on every call.
        /// </summary>
        public static void BuildLayerCellConnection(int id, Model model, ref EFDC_Layer layer, bool isView3D = false)
        {
            if (layer == null)
            {
                layer = new ConnectionLayer(id, model);
            }
            layer.Parameter = null;
            layer.Group = Group.Grid;
            layer.FixedLayer = true;
            if (!layer.IsUserChanged)
            {
                layer.Name = HiddenStrings.EFDCStrings.Get(1488876149 ^ 1488483369);
            }
            layer.LayerOption = 0;
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsLabeled = false;
            layer.IsLegendOn = false;
            layer.IsView3D = isView3D;
        }
        /// <summary>
        /// Follows the same pattern for the cell mask, in the Grid group with the legend off.
        /// Unlike the connection layer, it leaves IsLabeled as it was.
        /// </summary>
        public static void BuildLayerCellMask(int id, Model model, ref EFDC_Layer layer, bool isView3D = false)
        {
            if (layer == null)
            {
                layer = new MaskLayer(id, model);
            }
            layer.Parameter = null;
            layer.Group = Group.Grid;
            layer.FixedLayer = true;
            if (!layer.IsUserChanged)
            {
                layer.Name = HiddenStrings.EFDCStrings.Get(1247486763 ^ 1247618475);
            }
            layer.LayerOption = 0;
            layer.IsLegendOn = false;
            layer.FixedTime = true;
            layer.TimeIdx = 0;
            layer.IsView3D = isView3D;
        }
        /// <summary>
        /// Builds or refreshes a layer for the 3D view. All options are packed into one
        /// LayerOptions. When the model has a parameter for parId, vector and field IDs build
        /// straight away, MHK uses the local builder, and certain IDs first push option values onto
        /// the parameter before BuildLayer3D runs. When there is no parameter object, grid-derived
        /// IDs go to the local builders and BuildLayerSurface with the 3D flag set. A null level
        /// with lyrIdx -2 or -3 ends the call before any layer is touched.
        /// </summary>
        public static void ChangeViewOptions3D(View3D viewer, int id, Model model, Parameters parId, double time, int timeIdx, int lyrIdx, object level, ref EFDC_Layer layer,
                                             int clsIdx, int stnIdx = 0, int blockIdx = 0, int toxOpt = 0, int DOOpt = 0, float DOCutOff = 0f, int timeOpt = 0, float timeLen = 0f, IODiagnostic diag = null, bool checkLayer = false, bool isAnimate = false)
        {
            LayerOptions options = new LayerOptions();
            options.ClassOption = clsIdx;
            options.LayerOption = lyrIdx;
            options.WQOption = DOOpt;
            options.DOCutoff = DOCutOff;
            options.TimeOption = timeOpt;
            options.TimeLen = timeLen;
            options.StationId = stnIdx;
            options.BlockTimeId = blockIdx;
            options.ToxicOption = toxOpt;
            options.Level = level;

            // fixedDepth encodes the vertical selection: float 0 for a concrete layer index, the
            // caller's level for codes -2 and -3, or one weight per layer for -4. Any other
            // negative code leaves it null.
            object fixedDepth = null;
            if (lyrIdx >= 0)
                fixedDepth = (float)0;
            else if (lyrIdx == -2 || lyrIdx == -3)
            {
                // Codes -2 and -3 need a level, so a null level returns with the ref layer
                // unchanged.
                if (level == null)
                    return;
                fixedDepth = level;
            }
            else if (lyrIdx == -4)
            {
                //Equally Averaged Over Whole Depth
                float[] array = new float[model.Grid.KC];
                // With KC = 4, each weight is 1/4 = 0.25, so the weights sum to 1 over the full
                // depth.
                for (int k = 0; k < model.Grid.KC; k++)
                {
                    array[k] = 1.0f / model.Grid.KC;
                }
                fixedDepth = array;
            }

            double[] times = null;

            EVRALIX.EFDC.Parameter.Parameter parameter = model.GetParameter(parId);
            if (parameter != null)
            {
                switch (parId)
                {
                    // Velocity vectors use their own 3D builder and do not receive the options
                    // object.
                    case Parameters.VelVec:
                        parameter.BuildVector3D(viewer, ref layer, time, timeIdx);
                        return;
                    case Parameters.WindVector:
                    case Parameters.Bed_LoadVector:
                    case Parameters.WaveVector:
                    case Parameters.WindField:
                        // These vector and field IDs build immediately with the options and skip
                        // the per-type setup below.
                        parameter.BuildLayer3D(viewer, ref layer, time, timeIdx, options);
                        return;

                    case Parameters.MHK:
                        BuildLayerMHK(viewer, id, model, ref layer, true);
                        return;
                    // From here through Grid, each case breaks out to the shared BuildLayer3D call
                    // after the switch. The option values written onto the parameter object
                    // persist for later calls that use the same parameter.
                    case Parameters.WQ_DOX:
                        ((DissolvedOxygen)parameter).DOOpt = DOOpt;
                        ((DissolvedOxygen)parameter).DOCutOff = DOCutOff;
                        break;
                    case Parameters.WindWeight:
                        WindWeight sparam = (WindWeight)parameter;
                        sparam.StationId = stnIdx;
                        sparam.BlockTimeIdex = blockIdx;
                        break;
                    case Parameters.AtmWeight:
                        AtmosphericWeight apMam = (AtmosphericWeight)parameter;
                        apMam.StationId = stnIdx;
                        apMam.BlockTimeIdex = blockIdx;
                        break;
                    case Parameters.Toxics:
                        ((ToxicWC)parameter).ToxOpt = toxOpt;
                        break;
                    case Parameters.Bed_Toxics:
                        ((ToxicBed)parameter).ToxOpt = toxOpt;
                        break;
                    // The Grid parameter first gets the plain grid layer. Water depth and bottom
                    // elevation for the current time are then attached, and FixedTime is cleared
                    // so the layer is tied to a time step. BuildLayer3D still runs on it after the
                    // switch.
                    case Parameters.Grid:
                        BuildLayerModelGrid(id, model, ref layer, true);
                        float[] waterDepth = model.Results.GetWaterDepth(time, timeIdx);
                        float[] bottomElevation = model.Results.GetBottomElevation(time, timeIdx);
                        layer.Parameter = model.GetParameter(Parameters.Grid);
                        layer.FixedTime = false;
                        ((GridLayer)layer).SetData3D(viewer, waterDepth, bottomElevation);
                        break;
                    default:
                        //special parameters
                        switch (parameter.Group)
                        {
                            case Group.LPT:
                                clsIdx = timeOpt;
                                fixedDepth = timeLen;
                                break;
                            case Group.Velocities:
                            case Group.SedimentDiagenesis:
                            case Group.RPEM:
                                // These groups keep their own time arrays. timeIdx is therefore
                                // re-found by matching time against this parameter's times within
                                // the manager's tolerance, so the index passed on refers to that
                                // series.
                                times = model.GetTimes(parId, forced: false);
                                timeIdx = model.Results.FindTime(times, time, model.Manager.TimeArray.Tolerance);
                                break;
                        }
                        break;
                }
                parameter.BuildLayer3D(viewer, ref layer, time, timeIdx, options);
                // For LPT_Count outside animation, the diagnostic text reports the time and the
                // particle count read from the built layer, which is cast to LPTLayer.
                if (diag != null && parameter.ID == Parameters.LPT_Count && !isAnimate)
                {
                    string format = HiddenStrings.EFDCStrings.Get(-402020454 ^ -401628926);
                    diag.Text = string.Format(format, time, ((LPTLayer)layer).ParticleCount);
                }

                return;
            }

            // Without a parameter object, only the IDs listed here build a layer; any other ID
            // leaves the ref unchanged.
            switch (parId)
            {
                case Parameters.Boundaries:
                    BuildLayerModelBoundaries(id, model, ref layer, true);
                    break;
                case Parameters.GridConnection:
                    BuildLayerCellConnection(id, model, ref layer, true);
                    break;
                case Parameters.GridMask:
                    BuildLayerCellMask(id, model, ref layer, true);
                    break;
                case Parameters.Grid:
                    BuildLayerModelGrid(id, model, ref layer, true);
                    break;
                case Parameters.GridOrtho:
                    // Orthogonal deviation and cell angle get an AngularColorScheme. The
                    // grid-level IDs below pass a null scheme, so their existing ramp is kept.
                    // Interpolation is off and the 3D flag is on.
                    BuildLayerSurface(id, model, parId, time, timeIdx, lyrIdx, model.Grid.OrthogonalDeviation, fixedDepth, ref layer, new AngularColorScheme(), HiddenStrings.EFDCStrings.Get(902842452 ^ 903237252), false, true);
                    break;
                case Parameters.GridAngle:
                    BuildLayerSurface(id, model, parId, time, timeIdx, lyrIdx, model.Grid.CellAngle, fixedDepth, ref layer, new AngularColorScheme(), HiddenStrings.EFDCStrings.Get(770022212 ^ 769891768), false, true);
                    break;
                case Parameters.SGZBottom:
                    BuildLayerSurface(id, model, parId, time, timeIdx, lyrIdx, model.Grid.SGZBottom, fixedDepth, ref layer, null, HiddenStrings.EFDCStrings.Get(140242155 ^ 140372977), false, true);
                    break;
                case Parameters.SGZLayers:
                    BuildLayerSurface(id, model, parId, time, timeIdx, lyrIdx, model.Grid.SGZLayers, fixedDepth, ref layer, null, HiddenStrings.EFDCStrings.Get(-942801692 << 5 ^ -105276494), false, true);
                    break;
                case Parameters.GVCLayers:
                    BuildLayerSurface(id, model, parId, time, timeIdx, lyrIdx, model.Grid.GVCLayers, fixedDepth, ref layer, null, HiddenStrings.EFDCStrings.Get(2001387665 ^ 2001520603), false, true);
                    break;
            }
        }
        /// <summary>
        /// Builds or refreshes a layer for the 2D view, mirroring ChangeViewOptions3D. It first
        /// writes the options onto an existing layer and builds the same LayerOptions, then routes
        /// by parId. Vector and field IDs go to BuildVector2DH, MHK and the station IDs go to the
        /// local builders, and everything else reaches parameter.BuildLayer2DH after any per-type
        /// setup. Unlike the 3D path, every negative lyrIdx passes level straight through as
        /// fixedDepth, with no -4 weighting and no null check.
        /// </summary>
        public static void ChangeViewOptions(int id, Model model, Parameters parId, double time, int timeIdx, int lyrIdx, object level, ref EFDC_Layer layer,
                                             int clsIdx, int stnIdx = 0, int blockIdx = 0, int toxOpt = 0, int DOOpt = 0, float DOCutOff = 0f, int timeOpt = 0, float timeLen = 0f, IODiagnostic diag = null, bool checkLayer = false, bool isAnimate = false)
        {
            object fixedDepth = null;
            if (lyrIdx >= 0)
                fixedDepth = (float)0;
            else
                fixedDepth = level;

            // A reused layer gets the same option values as the options object below; a null layer
            // is left for the builders to create.
            if (layer != null)
            {
                layer.ClassOption = clsIdx;
                layer.LayerOption = lyrIdx;
                layer.WQOption = DOOpt;
                layer.DOCutoff = DOCutOff;
                layer.TimeOption = timeOpt;
                layer.TimeLen = timeLen;
                layer.StationId = stnIdx;
                layer.BlockTimeId = blockIdx;
                layer.ToxicOption = toxOpt;
                layer.Level = level;
            }

            LayerOptions options = new LayerOptions();
            options.ClassOption = clsIdx;
            options.LayerOption = lyrIdx;
            options.WQOption = DOOpt;
            options.DOCutoff = DOCutOff;
            options.TimeOption = timeOpt;
            options.TimeLen = timeLen;
            options.StationId = stnIdx;
            options.BlockTimeId = blockIdx;
            options.ToxicOption = toxOpt;
            options.Level = level;

            double[] times = null;
            
            EVRALIX.EFDC.Parameter.Parameter parameter = model.GetParameter(parId);
            if (parameter != null)
            {
                switch (parId)
                {
                    case Parameters.WindVector:
                    case Parameters.VelVec:
                    case Parameters.Bed_LoadVector:
                    case Parameters.WaveVector:
                    case Parameters.WindField:
                        // BuildVector2DH takes lyrIdx and fixedDepth directly rather than
                        // LayerOptions, so vectors rely on the depth selector computed above.
                        parameter.BuildVector2DH(ref layer, time, timeIdx, lyrIdx, fixedDepth);
                        return;
                    case Parameters.MHK:
                        BuildLayerMHK(null, id, model, ref layer, false);
                        return;
                    case Parameters.WQ_DOX:
                        ((DissolvedOxygen)parameter).DOOpt = DOOpt;
                        ((DissolvedOxygen)parameter).DOCutOff = DOCutOff;
                        break;
                    case Parameters.WindWeight:
                        WindWeight sparam = (WindWeight)parameter;
                        sparam.StationId = stnIdx;
                        sparam.BlockTimeIdex = blockIdx;
                        break;
                    case Parameters.AtmWeight:
                        AtmosphericWeight apMam = (AtmosphericWeight)parameter;
                        apMam.StationId = stnIdx;
                        apMam.BlockTimeIdex = blockIdx;
                        break;
                    case Parameters.Toxics:
                        ((ToxicWC)parameter).ToxOpt = toxOpt;
                        break;
                    case Parameters.Bed_Toxics:
                        ((ToxicBed)parameter).ToxOpt = toxOpt;
                        break;
                    case Parameters.AtmStation:
                    case Parameters.WindStation:
                    case Parameters.IceWeight:
                        // Station weighting IDs become fixed station layers and return before
                        // BuildLayer2DH runs.
                        BuildLayerWeightingStation(id, model, parameter, ref layer);
                        return;
                    default:
                        //special parameters
                        switch (parameter.Group)
                        {
                            case Group.LPT:
                                clsIdx = timeOpt;
                                fixedDepth = timeLen;
                                break;
                            case Group.Velocities:
                            case Group.SedimentDiagenesis:
                            case Group.RPEM:
                                // As in the 3D path, timeIdx is re-found in this parameter's own
                                // time array within the manager's tolerance.
                                times = model.GetTimes(parId, forced: false);
                                timeIdx = model.Results.FindTime(times, time, model.Manager.TimeArray.Tolerance);
                                break;
                        }
                        break;
                }
                parameter.BuildLayer2DH(ref layer, time, timeIdx, options);
                // Here the layer is also checked for null before it is cast to LPTLayer for the
                // particle count.
                if (diag != null && layer != null && parameter.ID == Parameters.LPT_Count && !isAnimate)
                {
                    string format = HiddenStrings.EFDCStrings.Get(-2060809114 ^ -2060678402);
                    diag.Text = string.Format(format, time, ((LPTLayer)layer).ParticleCount);
                }
                return;
            }
            // Handles grid-derived IDs that have no parameter object, as in the 3D path but with
            // the 3D flag off.
            switch (parId)
            {
                case Parameters.Boundaries:
                    BuildLayerModelBoundaries(id, model, ref layer, false);
                    break;
                case Parameters.GridConnection:
                    BuildLayerCellConnection(id, model, ref layer);
                    break;
                case Parameters.GridMask:
                    BuildLayerCellMask(id, model, ref layer);
                    break;
                case Parameters.Grid:
                    BuildLayerModelGrid(id, model, ref layer, false);
                    break;
                case Parameters.GridOrtho:
                    BuildLayerSurface(id, model, parId, time, timeIdx, lyrIdx, model.Grid.OrthogonalDeviation, fixedDepth, ref layer, new AngularColorScheme(), HiddenStrings.EFDCStrings.Get(-649676458 >> 6 ^ -10281931), false, false);
                    break;
                case Parameters.GridAngle:
                    BuildLayerSurface(id, model, parId, time, timeIdx, lyrIdx, model.Grid.CellAngle, fixedDepth, ref layer, new AngularColorScheme(), HiddenStrings.EFDCStrings.Get(993408909 ^ 993014129), false, false);
                    break;
                case Parameters.SGZBottom:
                    BuildLayerSurface(id, model, parId, time, timeIdx, lyrIdx, model.Grid.SGZBottom, fixedDepth, ref layer, null, HiddenStrings.EFDCStrings.Get(-1310625283 ^ -1310230809), false, false);
                    break;
                case Parameters.SGZLayers:
                    BuildLayerSurface(id, model, parId, time, timeIdx, lyrIdx, model.Grid.SGZLayers, fixedDepth, ref layer, null, HiddenStrings.EFDCStrings.Get(785308945 >> 5 ^ 24146394), false, false);
                    break;
                case Parameters.GVCLayers:
                    BuildLayerSurface(id, model, parId, time, timeIdx, lyrIdx, model.Grid.GVCLayers, fixedDepth, ref layer, null, HiddenStrings.EFDCStrings.Get(-1130842100 >> 6 ^ -17537622), false, false);
                    break;
            }
        }

        /// <summary>
        /// Reads time-series values for the given cells from timeIdxBegin to timeIdxEnd. It
        /// resolves the vertical selection, converts the cells to zero-based indices, pushes option
        /// values onto the shared parameter, and calls GetTimeSeriesValues. Null is returned when
        /// the model or parameter is missing, or when a depth-based code has no fixedDepth. Data
        /// also stays null when the parameter lacks the VIEW_TS flag. The diagnostic log is
        /// suspended during the read.
        /// </summary>
        public static float[][][] GetDataTS(List<Cell> cells, Model model, Parameters parId, double[] times, int timeIdxBegin, ref int timeIdxEnd, int lyrIdx, object fixedDepth, EFDC_Layer layer,
            int clsIdx = 0, int stnIdx = 0, int blockIdx = 0, int toxOpt = 0, int DOOpt = 0, float DOCutOff = 0f, int timeOpt = 0, float timeLen = 0f, IODiagnostic diag = null)
        {
            if (model == null)
            {
                return null;
            }
            
            object level = (float)0;
            float[][][] data = null;
            EVRALIX.EFDC.Parameter.Parameter parameter = model.GetParameter(parId);
            if (parameter == null)
                return null;
            // Depth-based codes -2, -3, -6, -7 and -8 need fixedDepth and return null without it.
            // Code -4 becomes equal weights, and any other negative code keeps level at float 0.
            if (lyrIdx >= 0)
                level = (float)0;
            else if (lyrIdx == -2 || lyrIdx == -3 || lyrIdx == -6 || lyrIdx == -7 || lyrIdx == -8)
            {
                if (fixedDepth == null)
                    return null;
                level = fixedDepth;
            }
            else if (lyrIdx == -4)
            {
                //Equally Averaged Over Whole Depth
                float[] array = new float[model.Grid.KC];

                // With KC = 10, each of the ten weights is 0.1.
                for (int k = 0; k < model.Grid.KC; k++)
                {
                    array[k] = 1.0f / model.Grid.KC;
                }
                level = array;
            }
            // The caller's log flag is saved and cleared for the read. Below, it is turned back on
            // only if it was set before.
            bool isWriting = false;
            if (diag != null)
            {
                isWriting = diag.isWriteLog;
                diag.Text = diag.Prefix + HiddenStrings.EFDCStrings.Get(1258307930 ^ 1258702392);
                diag.isWriteLog = false;
            }
            // Cell IDs are turned into zero-based indices, so cell ID 7 becomes index 6. A null
            // entry leaves 0 in its slot but still advances i, so slots stay aligned with list
            // positions.
            int[] iCells = new int[cells == null ? 0 : cells.Count];
            int i = 0;

            if(cells != null)
                foreach (Cell c in cells)
                {
                    if (c != null)
                        iCells[i] = c.ID - 1;
                    i++;
                }
            if (parameter != null)
            {
                // VIEW_TS is a bit in ViewOpt; the same test drives isPlottingTS.
                if ((parameter.ViewOpt & Parameter.Parameter.VIEW_TS) != 0)
                {
                    //special parameters
                    switch (parId)
                    {
                        case Parameters.WQ_DOX:
                            ((DissolvedOxygen)parameter).DOOpt = DOOpt;
                            ((DissolvedOxygen)parameter).DOCutOff = DOCutOff;
                            break;
                        case Parameters.WindWeight:
                            ((WindWeight)parameter).StationId = stnIdx;
                            break;
                        case Parameters.AtmWeight:
                            ((AtmosphericWeight)parameter).StationId = stnIdx;
                            break;
                        case Parameters.Toxics:
                            ((ToxicWC)parameter).ToxOpt = toxOpt;
                            break;
                        case Parameters.Bed_Toxics:
                            ((ToxicBed)parameter).ToxOpt = toxOpt;
                            break;
                        default:
                            // LPT parameters take their class index and level from the passed
                            // layer's time settings, so layer is dereferenced in this case.
                            if (parameter.Group == Group.LPT)
                            {
                                clsIdx = layer.TimeOption;
                                level = layer.TimeLen;
                            }
                            break;
                    }
                    LayerOptions options = new LayerOptions();
                    options.ClassOption = clsIdx;
                    options.LayerOption = lyrIdx;
                    options.WQOption = DOOpt;
                    options.DOCutoff = DOCutOff;
                    options.TimeOption = timeOpt;
                    options.TimeLen = timeLen;
                    options.StationId = stnIdx;
                    options.BlockTimeId = blockIdx;
                    options.ToxicOption = toxOpt;
                    options.Level = level;
                    // timeIdxEnd is passed on by ref, so any change the parameter makes to it
                    // reaches this method's caller.
                    data = parameter.GetTimeSeriesValues(timeIdxBegin, ref timeIdxEnd, options, iCells, diag);
                    if (parameter.Group == Group.SedimentDiagenesis)
                    {
                        // For SedimentDiagenesis, the passed layer is renamed from the class and
                        // layer indices after the read.
                        layer.Name = ((SedimentDiagenesis)parameter).NameWithLayer(clsIdx, lyrIdx);
                    }
                }
            }
            if (diag != null && isWriting)
            {
                diag.isWriteLog = true;
                diag.Text = diag.Prefix + HiddenStrings.EFDCStrings.Get(-1662198512 ^ -1662330214);
            }
            return data;
        }

        /// <summary>
        /// Searches each linkage subset in order for the first location that falls inside cell. It
        /// returns that location's index within its subset and sets idSubset to the subset index; a
        /// hit at the third location of the second subset returns 2 and sets idSubset to 1. With no
        /// hit it returns int.MinValue and idSubset stays 0, so callers must test the return value
        /// rather than idSubset.
        /// </summary>
        private static int FindStationIndex(Cell cell, Model sedcal, out int idSubset)
        {
            int result = int.MinValue;
            idSubset = 0;
            for (int i = 0; i < sedcal.Linkage.Subsets.Count; i++)
            {
                for (int j = 0; j < sedcal.Linkage.Subsets[i].Locations.Count; j++)
                {
                    if (cell.Contains(sedcal.Linkage.Subsets[i].Locations[j].X, sedcal.Linkage.Subsets[i].Locations[j].Y,false))
                    {
                        idSubset = i;
                        return j;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Prepares a high-frequency time-series read for one cell. The out range is set first, the
        /// diagnostic is attached to the parameter, and, when the parameter has VIEW_TS, option
        /// values are pushed onto it. A null model, a missing parameter, or a water-column code -2
        /// or -3 without fixedDepth returns null.
        /// </summary>
        public static float[][] GetDataTS_HF(Cell cell, Model model, Parameters parId, ref double[] times, int TimeLen, float Tolerence, double timeBegin, double timeEnd, out int iB, out int iE, int lyrIdx, object fixedDepth, EFDC_Layer layer,
            int clsIdx, int stnIdx = 0, int blockIdx = 0, int toxOpt = 0, int DOOpt = 0, float DOCutOff = 0f, IODiagnostic diag = null)
        {
            // The out values are assigned before any early return, as C# requires on every path.
            // With TimeLen = 100, they are 0 and 99.
            iB = 0;
            iE = TimeLen - 1;
            if (model == null)
            {
                return null;
            }
            EVRALIX.EFDC.Parameter.Parameter parameter = model.GetParameter(parId);
            if (parameter == null)
                return null;
            // Diag is stored on the parameter object itself, so it remains attached after this
            // call returns.
            parameter.Diag = diag;
            // Only water-column parameters with a negative layer code check the depth selector
            // here.
            if (parameter.Group == Group.WaterColumn && lyrIdx < 0)
            {
                if (lyrIdx == -2 || lyrIdx == -3)
                {
                    if (fixedDepth == null)
                        return null;
                }
                else if (lyrIdx == -4)
                {
                    //Equally Averaged Over Whole Depth
                    float[] array = new float[model.Grid.KC];

                    for (int k = 0; k < model.Grid.KC; k++)
                    {
                        array[k] = 1.0f / model.Grid.KC;
                    }
                }
            }
            // The log flag is saved and cleared, and it is restored below only when it was set.
            bool isWriting = false;
            if (diag != null)
            {
                isWriting = diag.isWriteLog;
                diag.Text = diag.Prefix + HiddenStrings.EFDCStrings.Get(~1867380183 ^ -1867248310);
                diag.isWriteLog = false;
            }
            float[][] data = null;
            if (parameter != null)
            {
                if ((parameter.ViewOpt & Parameter.Parameter.VIEW_TS) != 0)
                {
                    switch (parId)
                    {
                        case Parameters.WQ_DOX:
                            ((DissolvedOxygen)parameter).DOOpt = DOOpt;
                            ((DissolvedOxygen)parameter).DOCutOff = DOCutOff;
                            break;
                        case Parameters.WindWeight:
                            ((WindWeight)parameter).StationId = stnIdx;
                            break;
                        case Parameters.AtmWeight:
                            ((AtmosphericWeight)parameter).StationId = stnIdx;
                            break;
                        case Parameters.Toxics:
                            ((ToxicWC)parameter).ToxOpt = toxOpt;
                            break;
                        case Parameters.Bed_Toxics:
                            ((ToxicBed)parameter).ToxOpt = toxOpt;
                            break;
                        default:
                            if (parameter.Group == Group.LPT)
                            {
                                clsIdx = layer.TimeOption;
                            }
                            break;
                    }
                }
            }
            if (diag != null && isWriting)
            {
                diag.Text = diag.Prefix + HiddenStrings.EFDCStrings.Get(-111779355 ^ -112171409);
                diag.isWriteLog = true;
            }
            return data;
        }
        /// <summary>
        /// Builds vertical-profile values for the selected cells at one time. When AskToESC returns
        /// true, it returns null before any work. Otherwise it maps cells to zero-based indices,
        /// fills a LayerOptions, pushes options onto the parameter, and returns what BuildLayer2DV
        /// gives, which may also replace the layer through the ref. The out data is set to null at
        /// the start and not assigned again. The diagnostic log is suspended during the build.
        /// </summary>
        public static float[][] GetDataVP(List<Cell> SelCells, out float[][][] data, Model model, Parameters parId, double time, int timeIdx, bool isIC, ref EFDC_Layer layer,
            int clsIdx = 0, int stnIdx = 0, int blockIdx = 0, int toxOpt = 0, int DOOpt = 0, float DOCutOff = 0f, int timeOpt = 0, float timeLen = 0f, IODiagnostic diag = null)
        {
            data = null;
            if (model == null)
            {
                return null;
            }
            if (Utilities.AskToESC(HiddenStrings.EFDCStrings.Get(~-1144502855 ^ 1144493986)))
            {
                return null;
            }

            bool isWriting = false;
            if (diag != null)
            {
                isWriting = diag.isWriteLog;
                diag.isWriteLog = false;
                diag.Text = diag.Prefix + string.Format(HiddenStrings.EFDCStrings.Get(91990982 ^ 92122206), time);
            }
            int i = 0;
            // With a selection, the index array is as long as the selection. With no selection, it
            // has Grid.LC entries, all left at 0.
            int[] array = new int[SelCells == null ? model.Grid.LC : SelCells.Count];
            int kC = model.Grid.KC;
            object fixedDepth = 0;
            float[][] arr = null;
            EVRALIX.EFDC.Parameter.Parameter parameter = model.GetParameter(parId);
            if (SelCells != null)
            {
                foreach (Cell cell in SelCells)
                {
                    array[i] = cell.ID - 1;
                    i++;
                }
            }
            if (parameter != null)
            {
                LayerOptions options = new LayerOptions();
                options.ClassOption = clsIdx;
                options.WQOption = DOOpt;
                options.DOCutoff = DOCutOff;
                options.TimeOption = timeOpt;
                options.TimeLen = timeLen;
                options.StationId = stnIdx;
                options.BlockTimeId = blockIdx;
                options.ToxicOption = toxOpt;
                // options.Level is the boxed int 0 from fixedDepth, whereas the other readers use
                // float 0.
                options.Level = fixedDepth;
                switch (parId)
                {
                    case Parameters.WQ_DOX:
                        ((DissolvedOxygen)parameter).DOOpt = DOOpt;
                        ((DissolvedOxygen)parameter).DOCutOff = DOCutOff;
                        break;
                    case Parameters.WindWeight:
                        ((WindWeight)parameter).StationId = stnIdx;
                        break;
                    case Parameters.AtmWeight:
                        ((AtmosphericWeight)parameter).StationId = stnIdx;
                        break;
                    case Parameters.Toxics:
                        ((ToxicWC)parameter).ToxOpt = toxOpt;
                        break;
                    case Parameters.Bed_Toxics:
                        ((ToxicBed)parameter).ToxOpt = toxOpt;
                        break;
                    default:
                        if (parameter.Group == Group.LPT)
                        {
                            clsIdx = layer.TimeOption;
                            fixedDepth = layer.TimeLen;
                        }
                        break;
                }
                arr = parameter.BuildLayer2DV(ref layer, time, timeIdx, options, array);
            }
            // The saved log flag is restored whenever diag exists, so a log that was off stays
            // off.
            if (diag != null)
            {
                diag.Text = diag.Prefix + HiddenStrings.EFDCStrings.Get(1926056488 ^ 1925926306);
                diag.isWriteLog = isWriting;
            }
            if ((diag != null && parameter.ID == Parameters.LPT_Count) && isWriting)
            {
                diag.Text = string.Format(HiddenStrings.EFDCStrings.Get(-2049530230 ^ -2049925102), time, ((LPTLayer)layer).ParticleCount);
            }
            return arr;
        }
        /// <summary>
        /// Returns true only for the Velocities, WaterColumn and WaterQuality groups. A missing
        /// model or parameter yields false.
        /// </summary>
        public static bool isPlottingVP(Model model, Parameters parId)
        {
            if (model == null)
            {
                return false;
            }
            EVRALIX.EFDC.Parameter.Parameter parameter = model.GetParameter(parId);
            if (parameter == null)
                return false;
            switch (parameter.Group)
            {
                case Group.Velocities:
                case Group.WaterColumn:
                case Group.WaterQuality:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Accepts five groups outright. For any other group it accepts five specific IDs: water
        /// elevation, depth, density, ice thickness and bottom elevation.
        /// </summary>
        public static bool isPlottingLP(Model model, Parameters parId)
        {
            if (model == null)
            {
                return false;
            }
            EVRALIX.EFDC.Parameter.Parameter parameter = model.GetParameter(parId);
            switch (parameter.Group)
            {
                case Group.Velocities:
                case Group.WaterColumn:
                case Group.SedimentBed:
                case Group.WaterQuality:
                case Group.Toxics:
                    return true;
                default:
                    switch (parId)
                    {
                        case Parameters.WaterElevation:
                        case Parameters.WaterDepth:
                        case Parameters.Density:
                        case Parameters.IceThickness:
                        case Parameters.Bottom_Elevation:
                            return true;
                        default:
                            return false;
                    }
            }
        }
        /// <summary>
        /// Time-series plotting depends only on the VIEW_TS bit of the parameter's ViewOpt, the
        /// same test GetDataTS applies before reading.
        /// </summary>
        public static bool isPlottingTS(Model model, Parameters parId)
        {
            if (model == null)
            {
                return false;
            }
            EVRALIX.EFDC.Parameter.Parameter parameter = model.GetParameter(parId);
            return parameter != null && (parameter.ViewOpt & Parameter.Parameter.VIEW_TS) != 0;
        }
    }
}
