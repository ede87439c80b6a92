/*
 * Keeps the displayable quantities of one model in a dictionary keyed by the Parameters enum, and
 * answers queries about them. AddParameters fills the dictionary from the model's feature flags
 * and builds each parameter with the model. ActivateQuantities later brings it back in line with
 * those flags: it removes ids whose feature is off, marks present ones active with a valid range,
 * and builds missing ones whose feature is on. The query methods filter entries by Active, Group
 * and the VIEW_* bits in ViewOpt to produce group maps and parameter lists. UpdateBed binds
 * bed-related parameters to an output reader that is ready, and UpdateWQ copies parameter
 * descriptions and units into the water quality module's classes.
 */
using EVRALIX.EFDC.Parameter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// An id is either absent or maps to one Parameter object, and that object's Active flag is a
    /// second switch. The group queries and GetQuatities check the flag; GetParameters and the
    /// GetParametersView* methods do not.
    /// </summary>
    public class ParameterCollection
    {
        /// <summary>
        /// The model whose flags drive every activation decision here, and which is passed to each
        /// parameter constructor this class calls.
        /// </summary>
        protected Model m_model;
        /// <summary>
        /// Holds at most one parameter per id. ActivateQuantity turns a quantity off by removing
        /// its entry, not only by clearing Active. A later lookup of a switched-off id therefore
        /// returns null or throws, depending on the accessor used.
        /// </summary>
        protected Dictionary<EVRALIX.EFDC.Parameters, EVRALIX.EFDC.Parameter.Parameter> m_qnts;
        /// <summary>
        /// Written only by ChangeUnitSystem in this class; AddParameter does not apply it to
        /// parameters added afterwards.
        /// </summary>
        protected UnitSystem m_unit;

        /// <summary>
        /// A missing id yields null here instead of the KeyNotFoundException that GetQuantity
        /// raises; this behaves like GetParameter.
        /// </summary>
        public EVRALIX.EFDC.Parameter.Parameter this[EVRALIX.EFDC.Parameters id]
        {
            get
            {
                if (m_qnts.ContainsKey(id))
                    return m_qnts[id];
                else
                    return null;
            }

        }

        /// <summary>
        /// Stores the unit system and pushes it to the parameters present at this moment. An id
        /// added later keeps whatever unit system its constructor gave it until this is called
        /// again.
        /// </summary>
        public void ChangeUnitSystem(UnitSystem unit_system)
        {
            m_unit = unit_system;
            foreach (var q in m_qnts)
                q.Value.UnitSystem = unit_system;
        }

        /// <summary>
        /// Matches one id to a desired state and reports whether the caller still has to add it.
        /// Present and off: the entry is removed and true is returned. Present and on: Active is
        /// set, the range is applied and true is returned. Absent and off: there is nothing to do
        /// and true is returned. Absent and on: false is returned, and the pattern "if
        /// (!ActivateQuantity(...)) AddParameter(...)" uses that to create the entry. A newly added
        /// entry does not pass through SetValidRange in that pattern.
        /// </summary>
        public bool ActivateQuantity(EVRALIX.EFDC.Parameters id, bool active, float minRange = float.NaN, float maxRange = float.NaN)
        {
            if (m_qnts.ContainsKey(id))
            {
                // Turning a quantity off deletes its entry, so any range or state stored on that
                // object is lost. A later activation builds a new object.
                if (!active)
                    m_qnts.Remove(id);
                else
                {
                    var param = m_qnts[id];
                    param.Active = active;
                    // Both bounds are NaN when the caller gives no range; the parameter class
                    // decides what SetValidRange does with NaN.
                    param.SetValidRange(minRange, maxRange);
                }
                // True means the dictionary already matches the requested state and no add is
                // needed.
                return true;
            }
            else
                return !active;
        }

        /// <summary>
        /// Unlike the indexer and GetParameter, this indexes the dictionary directly, so a missing
        /// id throws KeyNotFoundException.
        /// </summary>
        public EVRALIX.EFDC.Parameter.Parameter GetQuantity(EVRALIX.EFDC.Parameters id)
        {
            return m_qnts[id];
        }

        /// <summary>
        /// Empties the map. Nothing comes back until AddParameters or ActivateQuantities runs
        /// again.
        /// </summary>
        public void Clear()
        {
            m_qnts.Clear();
        }

        /// <summary>
        /// Maps each distinct group that has at least one active, non-None, 3D-visible parameter to
        /// its description text. A parameter must pass both the View3D check and the VIEW_3D bit in
        /// ViewOpt.
        /// </summary>
        public Dictionary<Group, string> QuantityGroups3D()
        {
            Dictionary<Group, string> mapping = new Dictionary<Group, string>();
            // GroupBy with a key-only result selector reduces the matches to one key per group, so
            // Add below never meets a duplicate key. The Select(q => q) step returns its input
            // unchanged.
            var groups = m_qnts
                .Where(q => q.Value.Active && q.Value.ID != EVRALIX.EFDC.Parameters.None && ((q.Value.View3D != 0) && ((q.Value.ViewOpt & Parameter.Parameter.VIEW_3D) != 0)))
                .GroupBy(q => q.Value.Group, (k, g) => k)
                .Select(q => q)
                .ToList();
            // Each group's label comes from its enum Description attribute through
            // Utilities.GetDescription.
            foreach (var grp in groups)
                mapping.Add(grp, Utilities.GetDescription<Group>(grp));
            return mapping;
        }

        /// <summary>
        /// Same pattern as QuantityGroups3D, but the VIEW_2DH bit alone qualifies a parameter.
        /// Example: two active 2DH parameters in group A and one inactive 2DH parameter in group B
        /// produce a map with only A.
        /// </summary>
        public Dictionary<Group, string> QuantityGroups2DH()
        {
            Dictionary<Group, string> mapping = new Dictionary<Group, string>();
            var groups = m_qnts
                .Where(q => q.Value.Active && q.Value.ID != EVRALIX.EFDC.Parameters.None && (q.Value.ViewOpt & Parameter.Parameter.VIEW_2DH) != 0)
                .GroupBy(q => q.Value.Group, (k, g) => k)
                .Select(q => q)
                .ToList();
            foreach (var grp in groups)
                mapping.Add(grp, Utilities.GetDescription<Group>(grp));
            return mapping;
        }

        /// <summary>
        /// Adds an IsEditable requirement to the 2DH filter. A group appears only if it holds at
        /// least one active, editable, 2DH-visible parameter.
        /// </summary>
        public Dictionary<Group, string> QuantityGroupsEdiable2DH()
        {
            Dictionary<Group, string> mapping = new Dictionary<Group, string>();
            var groups = m_qnts
                .Where(q => q.Value.Active && q.Value.ID != EVRALIX.EFDC.Parameters.None  && q.Value.IsEditable && (q.Value.ViewOpt & Parameter.Parameter.VIEW_2DH) != 0)
                .GroupBy(q => q.Value.Group, (k, g) => k)
                .Select(q => q)
                .ToList();
            foreach (var grp in groups)
                mapping.Add(grp, Utilities.GetDescription<Group>(grp));
            return mapping;
        }

        /// <summary>
        /// Groups come from the VIEW_2DV filter, and the switch below then acts as an allow-list.
        /// Only the eight listed groups are kept; any other group with 2DV parameters is dropped
        /// without notice.
        /// </summary>
        public Dictionary<Group, string> QuantityGroupsView2DV()
        {
            Dictionary<Group, string> mapping = new Dictionary<Group, string>();
            var groups = m_qnts
                .Where(q => q.Value.Active && q.Value.ID != EVRALIX.EFDC.Parameters.None && (q.Value.ViewOpt & Parameter.Parameter.VIEW_2DV) != 0)
                .GroupBy(q => q.Value.Group, (k, g) => k)
                .Select(q => q)
                .ToList();
            foreach (var grp in groups)
            {
                // Any group that matches no case falls out of the switch and is not added.
                switch (grp)
                {
                    case Group.Grid:
                    case Group.Velocities:
                    case Group.WaterColumn:
                    case Group.Thermal:
                    case Group.SedimentBed:
                    case Group.LPT:
                    case Group.WaterQuality:
                    case Group.Toxics:
                        mapping.Add(grp, Utilities.GetDescription<Group>(grp));
                        break;
                }
            }
            return mapping;
        }

        /// <summary>
        /// Takes the groups that have VIEW_VP parameters and applies a deny-list: the seven listed
        /// groups are skipped and every other group is kept.
        /// </summary>
        public Dictionary<Group, string> QuantityGroupsVP()
        {
            Dictionary<Group, string> mapping = new Dictionary<Group, string>();
            var groups = m_qnts
                .Where(q => q.Value.Active && q.Value.ID != EVRALIX.EFDC.Parameters.None && (q.Value.ViewOpt & Parameter.Parameter.VIEW_VP) != 0)
                .GroupBy(q => q.Value.Group, (k, g) => k)
                .Select(q => q)
                .ToList();
            foreach (var grp in groups)
            {
                switch (grp)
                {
                    case Group.Grid:
                    case Group.Boundaries:
                    case Group.FixedParams:
                    case Group.Hydrodynamics:
                    case Group.Atmospheric:
                    case Group.LPT:
                    case Group.CellIndices:
                        // This continue moves to the next group without adding the current one; it
                        // does not leave the loop.
                        continue;
                    default:
                        mapping.Add(grp, Utilities.GetDescription<Group>(grp));
                        break;
                }
            }
            return mapping;
        }

        /// <summary>
        /// Builds one label per water quality variable counted by NWQV, taken from the active water
        /// quality parameters. withUnit chooses between AbbrWithUnits and Name.
        /// </summary>
        public List<string> QuantityGroupsWQ(bool withUnit=true)
        {
            // The filtered list follows the dictionary's enumeration order, and the index
            // positions used below refer to that order.
            var qnt = (from q in m_qnts where q.Value.Active && q.Value.ID != EVRALIX.EFDC.Parameters.None && q.Value.Group==Group.WaterQuality select q).ToList();
            var mapping = new List<string>();
            // The index runs from 1 to NWQV and is also capped by qnt.Count, so entry 0 of the
            // filtered list is never used. Example: NWQV = 4 with three matches gives the labels
            // of entries 1 and 2 only.
            for (Int32 i = 1; i < m_model.WQModule.NWQV + 1; ++i)
            {
                if (i<qnt.Count)
                {
                    if (withUnit)
                        mapping.Add(qnt[i].Value.AbbrWithUnits());
                    else
                        mapping.Add(qnt[i].Value.Name);
                }
            }
            return mapping;
        }

        /// <summary>
        /// Longitudinal-profile groups: groups with VIEW_LP parameters, minus Grid, Boundaries,
        /// FixedParams and CellIndices.
        /// </summary>
        public Dictionary<Group, string> QuantityGroupsLProfile()
        {
            Dictionary<Group, string> mapping = new Dictionary<Group, string>();
            var groups = m_qnts
                .Where(q => q.Value.Active && q.Value.ID != EVRALIX.EFDC.Parameters.None && (q.Value.ViewOpt & Parameter.Parameter.VIEW_LP) != 0)
                .GroupBy(q => q.Value.Group, (k, g) => k)
                .Select(q => q)
                .ToList();
            foreach (var grp in groups)
            {
                switch (grp)
                {
                    case Group.Grid:
                    case Group.Boundaries:
                    case Group.FixedParams:
                    case Group.CellIndices:
                        continue;
                    default:
                        mapping.Add(grp, Utilities.GetDescription<Group>(grp));
                        break;
                }
            }
            return mapping;
        }

        /// <summary>
        /// Time-series groups. With isCalib the first switch is an allow-list of ten groups.
        /// Without it, Grid, FixedParams and CellIndices are skipped and every other group with
        /// VIEW_TS parameters is kept. Example: a Bottom group with TS parameters appears when
        /// isCalib is false but not when it is true.
        /// </summary>
        public Dictionary<Group, string> QuantityGroupsTS(bool isCalib = false)
        {
            Dictionary<Group, string> mapping = new Dictionary<Group, string>();
            var groups = m_qnts
                .Where(q => q.Value.Active && q.Value.ID != EVRALIX.EFDC.Parameters.None && (q.Value.ViewOpt & Parameter.Parameter.VIEW_TS) != 0)
                .GroupBy(q => q.Value.Group, (k, g) => k)
                .Select(q => q)
                .ToList();
            foreach (var grp in groups)
            {
                // Calibration requests are decided wholly by this allow-list.
                if(isCalib)
                {
                    switch (grp)
                    {
                        case Group.WaterLevel:
                        case Group.Boundaries:
                        case Group.Velocities:
                        case Group.WaterColumn:
                        case Group.Thermal:
                        case Group.SedimentDiagenesis:
                        case Group.WaterQuality:
                        case Group.Toxics:
                        case Group.RPEM:
                        case Group.SedimentFlux:
                            mapping.Add(grp, Utilities.GetDescription<Group>(grp));
                            break;
                        default:
                            break;
                    }
                    // Skips the second switch, so a calibration request never reaches the
                    // non-calibration deny-list.
                    continue;
                }
                // Non-calibration deny-list. Groups such as Boundaries and Hydrodynamics stay in,
                // although other views drop them.
                switch (grp)
                {
                    case Group.Grid:
                    case Group.FixedParams:
                    case Group.CellIndices:
                        continue;
                    default:
                        mapping.Add(grp, Utilities.GetDescription<Group>(grp));
                        break;
                }
            }
            return mapping;
        }

        /// <summary>
        /// Returns null for a missing key, like the indexer.
        /// </summary>
        public Parameter.Parameter GetParameter(Parameters key)
        {
            if (!m_qnts.ContainsKey(key))
                return null;
            return m_qnts[key];
        }

        /// <summary>
        /// Filters by group only, so inactive entries and entries with id None are included, unlike
        /// GetQuantityByGroup.
        /// </summary>
        public List<Parameter.Parameter> GetParameters(Group group)
        {
            return m_qnts.Select(p => p.Value).Where(v => v.Group == group).ToList();
        }

        /// <summary>
        /// Each GetParametersView* method tests one VIEW_* bit in ViewOpt and nothing else, so
        /// inactive parameters and entries of any group are returned as well.
        /// </summary>
        public List<Parameter.Parameter> GetParametersView3D()
        {
            return (from p in m_qnts select p.Value).Where(v => ((v.ViewOpt & Parameter.Parameter.VIEW_3D) != 0)).ToList();
        }
        public List<Parameter.Parameter> GetParametersView2DV()
        {
            return (from p in m_qnts select p.Value).Where(v => ((v.ViewOpt & Parameter.Parameter.VIEW_2DV) != 0)).ToList();
        }
        public List<Parameter.Parameter> GetParametersView2DH()
        {
            return (from p in m_qnts select p.Value).Where(v => ((v.ViewOpt & Parameter.Parameter.VIEW_2DH) != 0)).ToList();
        }

        public List<Parameter.Parameter> GetParametersViewLP()
        {
            return (from p in m_qnts select p.Value).Where(v => ((v.ViewOpt & Parameter.Parameter.VIEW_LP) != 0)).ToList();
        }

        public List<Parameter.Parameter> GetParametersViewVP()
        {
            return (from p in m_qnts select p.Value).Where(v => ((v.ViewOpt & Parameter.Parameter.VIEW_VP) != 0)).ToList();
        }

        public List<Parameter.Parameter> GetParametersViewTS()
        {
            return (from p in m_qnts select p.Value).Where(v => ((v.ViewOpt & Parameter.Parameter.VIEW_TS) != 0)).ToList();
        }

        /// <summary>
        /// Returns the active parameters of one group whose ViewOpt shares any bit with viewOpt,
        /// with exclusions that depend on the group. The filters treat viewOpt as a mask, but
        /// several branches compare it with == against a single VIEW_* constant. Those special
        /// cases therefore apply only when exactly that constant is passed. isEdiable adds an
        /// IsEditable test in the branches that read it; only Toxics reads isCalib and only
        /// Velocities reads isFlux.
        /// </summary>
        public List<Parameter.Parameter> GetQuatities(Group group, int viewOpt, bool isCalib = false, bool isFlux=false, bool isEdiable=false)
        {
            List<Parameter.Parameter> parameters;
            switch (group)
            {
                case Group.Velocities:
                    if(!isFlux)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    else
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    break;
                // The umbrella WaterQuality entry is left out in both variants; with isEdiable,
                // only editable entries are kept.
                case Group.WaterQuality:
                    if(isEdiable)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && (q.Value.IsEditable && q.Value.ID != EVRALIX.EFDC.Parameters.WaterQuality && ((q.Value.ViewOpt & viewOpt) != 0) ) select q.Value).ToList();
                    else
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && (q.Value.ID != EVRALIX.EFDC.Parameters.WaterQuality && ((q.Value.ViewOpt & viewOpt) != 0)) select q.Value).ToList();
                    break;
                // These ids are kept out of SedimentBed lists. A request for VIEW_2DH alone leaves
                // Bed_Map out of the array, so Bed_Map can appear there. Any other viewOpt value,
                // a combined mask included, also excludes Bed_Map.
                case Group.SedimentBed:
                    Parameters[] arr3D;
                    if(viewOpt == EVRALIX.EFDC.Parameter.Parameter.VIEW_2DH)
                        arr3D = new Parameters[] { Parameters.Bottom_Elevation, Parameters.Bed_MassSed, Parameters.Bed_MassSnd, Parameters.Bed_FracSed, Parameters.Bed_FracSnd, Parameters.Bed_Load, Parameters.Bed_LoadX, Parameters.Bed_LoadY };
                    else
                        arr3D = new Parameters[] { Parameters.Bottom_Elevation, Parameters.Bed_MassSed, Parameters.Bed_MassSnd, Parameters.Bed_FracSed, Parameters.Bed_FracSnd, Parameters.Bed_Load, Parameters.Bed_LoadX, Parameters.Bed_LoadY, Parameters.Bed_Map };
                    if (isEdiable)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && !arr3D.Contains(q.Value.ID) && (q.Value.IsEditable && ((q.Value.ViewOpt & viewOpt) != 0)) select q.Value).ToList();
                    else
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && !arr3D.Contains(q.Value.ID) && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    break;
                // These twelve diagenesis ids are excluded whatever viewOpt is. The other active
                // members of the group that match the mask are returned.
                case Group.SedimentDiagenesis:
                    Parameters[] arrD = { Parameters.SD_SM1NH4, Parameters.SD_SM2NH4, Parameters.SD_SM1NO3, Parameters.SD_SM2NO3, Parameters.SD_SM1PO4, Parameters.SD_SM2PO4, Parameters.SD_SM1H2S, Parameters.SD_SM2H2S, Parameters.SD_SM1SI, Parameters.SD_SM2SI,  Parameters.SD_SMCSOD, Parameters.SD_SMNSOD };
                    if (isEdiable)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && !arrD.Contains(q.Value.ID) && (q.Value.IsEditable && ((q.Value.ViewOpt & viewOpt) != 0)) select q.Value).ToList();
                    else
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && !arrD.Contains(q.Value.ID) && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    break;
                // In oil mode, returns the active entries among the ten listed LPT ids that match
                // viewOpt, selected by dictionary key.
                case Group.LPT:
                    if (m_model.LPTModule.IsOil())
                    {
                        Parameters[] arr = { Parameters.LPT_Count, Parameters.LPT_LLA, Parameters.LPT_X, Parameters.LPT_Y, Parameters.LPT_Z, Parameters.LPT_Density, Parameters.LPT_Thickness, Parameters.LPT_Volume, Parameters.LPT_Weight, Parameters.LPT_Volume_Thickness };
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && arr.Contains(q.Key) && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    }
                    else
                    {
                        // Without oil mode only the particle count can be returned. Only its
                        // ViewOpt is checked, not Active, and LPT_Count must be in the dictionary
                        // or the indexer throws KeyNotFoundException.
                        parameters = new List<Parameter.Parameter> ();
                        if ((m_qnts[Parameters.LPT_Count].ViewOpt & viewOpt)!=0)
                            parameters.Add(m_qnts[Parameters.LPT_Count]);
                    }
                    break;
                // A request for VIEW_2DV alone ignores isEdiable; other masks apply it.
                case Group.WaterLevel:
                    if (viewOpt == EVRALIX.EFDC.Parameter.Parameter.VIEW_2DV)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    else if (isEdiable)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && (q.Value.IsEditable && ((q.Value.ViewOpt & viewOpt) != 0)) select q.Value).ToList();
                    else
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    break;
                // For requests of VIEW_2DV or VIEW_TS alone, the Bottom group is reduced to
                // Bottom_Elevation and isEdiable is ignored.
                case Group.Bottom:
                    if (viewOpt == EVRALIX.EFDC.Parameter.Parameter.VIEW_2DV)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && q.Value.ID == Parameters.Bottom_Elevation && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    else if (viewOpt == EVRALIX.EFDC.Parameter.Parameter.VIEW_TS)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && q.Value.ID == Parameters.Bottom_Elevation && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    else if (isEdiable)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && (q.Value.IsEditable && ((q.Value.ViewOpt & viewOpt) != 0)) select q.Value).ToList();
                    else
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    break;
                // A request for VIEW_2DV alone keeps only Grid and GridMask from the Grid group.
                case Group.Grid:
                    if (viewOpt == EVRALIX.EFDC.Parameter.Parameter.VIEW_2DV)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && (q.Value.ID == Parameters.Grid || q.Value.ID == Parameters.GridMask) && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    else
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    break;
                // A request for VIEW_2DH alone drops TimeStep from the metrics list; other masks
                // keep it if it matches.
                case Group.ModelMetrics:
                    if (viewOpt == EVRALIX.EFDC.Parameter.Parameter.VIEW_2DH)
                    {
                        Parameters[] arrMetrics = { Parameters.TimeStep };
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && !arrMetrics.Contains(q.Value.ID) && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    }
                    else
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    break;
                // isCalib takes precedence over isEdiable. A calibration request excludes
                // Bed_Toxics and does not filter on IsEditable.
                case Group.Toxics:
                    if (isCalib)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && q.Value.ID != Parameters.Bed_Toxics && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    else if (isEdiable)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && (q.Value.IsEditable && ((q.Value.ViewOpt & viewOpt) != 0)) select q.Value).ToList();
                    else
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    break;
                // Every other group uses the plain active-and-mask filter, with IsEditable added
                // when isEdiable is set.
                default:
                    if(isEdiable)
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && (q.Value.IsEditable && ((q.Value.ViewOpt & viewOpt) != 0) ) select q.Value).ToList();
                    else
                        parameters = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && ((q.Value.ViewOpt & viewOpt) != 0) select q.Value).ToList();
                    // For a PropWash request of VIEW_3D alone, the mesh entry is taken out of a
                    // non-empty result. The indexer requires PropWashMesh to be in the dictionary.
                    // List.Remove returns false without error if that object is not in the list.
                    if (group == Group.PropWash && viewOpt == Parameter.Parameter.VIEW_3D && parameters.Count > 0)
                        parameters.Remove(m_qnts[EVRALIX.EFDC.Parameters.PropWashMesh]);
                    break;
            }
            // WaterQuality keeps the dictionary's enumeration order; every other group is sorted
            // by Name. OrderBy keeps equal names in their prior relative order.
            if (group != Group.WaterQuality)
                parameters = parameters.OrderBy(q => q.Name).ToList();
            return parameters;
        }

        /// <summary>
        /// Returns the active, non-None parameters of a group with no view filter. The exception is
        /// LPT, which is limited to the particle count and position entries.
        /// </summary>
        public List<Parameter.Parameter> GetQuantityByGroup(Group group)
            {
                List<Parameter.Parameter> qnts;
                if (group != Group.LPT)
                    qnts = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && q.Value.ID != EVRALIX.EFDC.Parameters.None select q.Value).ToList();
                else
                {
                    // Outside oil mode the count entry is returned without checking Active, and an
                    // absent LPT_Count throws KeyNotFoundException.
                    if(!m_model.LPTModule.IsOil())
                    {
                        qnts = new List<Parameter.Parameter>();
                        qnts.Add(this.m_qnts[Parameters.LPT_Count]);
                    }
                    else
                    {
                        // In oil mode, the five count and position ids are taken from active
                        // entries. Unlike GetQuatities, density, thickness, volume and weight are
                        // not offered here.
                        Parameters[] arr = { Parameters.LPT_Count, Parameters.LPT_LLA, Parameters.LPT_X, Parameters.LPT_Y, Parameters.LPT_Z };
                        qnts = (from q in m_qnts where q.Value.Group == @group && q.Value.Active && arr.Contains(q.Key) select q.Value).ToList();
                    }
 
                }
                return qnts;
            }

        /// <summary>
        /// Starts with an empty dictionary. Until AddParameters or ActivateQuantities runs, the
        /// group and list queries return empty results, while GetQuantity and the non-oil LPT paths
        /// throw.
        /// </summary>
        public ParameterCollection(Model model)
        {
            m_qnts = new Dictionary<EVRALIX.EFDC.Parameters, EVRALIX.EFDC.Parameter.Parameter>();
            m_model = model;
        }

        /// <summary>
        /// True only when temperature is simulated and the atmospheric module's IEvap exceeds 1.
        /// Example: IEvap = 1 gives false even with temperature on. AtmModule is read only after
        /// the temperature check passes.
        /// </summary>
        private Boolean IsEvapRainfallOn()
        {
            if (!m_model.IsTemperatureOn)
                return false;
            return (m_model.AtmModule.IEvap > 1);
        }

        /// <summary>
        /// Bed load counts as on only when noncohesive sediment is on, the water-column output file
        /// exists in the work folder, and the reader reports IsBdldBc &gt; 0.
        /// </summary>
        private Boolean IsBedLoadOn()
        {
            if (m_model.IsNoncohesiveOn)
            {
                var wcFilePath = Path.Combine(m_model.WorkPath, FileOut.WC);
                if (File.Exists(wcFilePath))
                {
                    var outputWC = m_model.Results.OutputWC;
                    // Uses the model's own OutputWC reader rather than a separate one, opening it
                    // around the single flag read and calling Close afterwards; the second Open
                    // argument is false.
                    outputWC.Open(wcFilePath, false);
                    var hasBdld = (outputWC.IsBdldBc > 0);
                    outputWC.Close();
                    return hasBdld;
                }
            }
            return false;
        }

        /// <summary>
        /// Brings the dictionary in line with the model's current feature flags. Each block works
        /// out an on/off flag from model settings and calls ActivateQuantity for each id. Present
        /// ids are removed when off or marked active when on, and missing ids are built and added
        /// only when on. Entries added only by AddParameters, such as the grid and Courant entries,
        /// are not touched here.
        /// </summary>
        public void ActivateQuantities()
        {
            // This starting value is overwritten before its first read.
            Boolean active = true;

            // Fixed parameters ===============
            // Vertical grid spacing, optional, default = nonexistent
            active = m_model.Grid.IGRIDV > 0;
            // Both SGZ entries follow IGRIDV > 0; with IGRIDV = 0 they are removed if present.
            if (!ActivateQuantity(Parameters.SGZBottom, active))
                AddParameter(Parameters.SGZBottom, new Parameter.BottomLayerSGZ(m_model));
            if (!ActivateQuantity(Parameters.SGZLayers, active))
                AddParameter(Parameters.SGZLayers, new Parameter.GridLayersSGZ(m_model));

            // Marine Hydrokinetic devices, optional, default = nonexistent
            if (!ActivateQuantity(Parameters.MHK, m_model.IsMHKOn))
                AddParameter(Parameters.MHK, new Parameter.MHKClass(m_model));

            // Dynamic vegetation, optional, default = nonexistent
            if (!ActivateQuantity(Parameters.VegClass, m_model.IsVegetationOn))
            {
                // Only VegClass decides here. When VegClass is missing and vegetation is on, all
                // six vegetation entries are created, replacing any that exist. When VegClass is
                // present, the other five are neither activated nor removed by this code.
                AddParameter(Parameters.VegClass, new Parameter.VegetationClass(m_model));
                AddParameter(Parameters.VegDensity, new Parameter.VegetationDensity(m_model));
                AddParameter(Parameters.VegDiameter, new Parameter.VegetationDiameter(m_model));
                AddParameter(Parameters.VegHeight, new Parameter.VegetationHeight(m_model));
                AddParameter(Parameters.VegDepth, new Parameter.VegetationDepth(m_model));
                AddParameter(Parameters.VegDrag, new Parameter.VegetationDrag(m_model));
            }

            // Horizontal eddy viscosity, optional, default = nonexistent (see Utility > AHM)                    
            if (!ActivateQuantity(Parameters.AHO, m_model.HydroModule.MapAHO != null))
                AddParameter(Parameters.AHO, new Parameter.HorizontalEddyViscosity(m_model));
            // Each eddy-viscosity and diffusivity entry is on only when its own map in the hydro
            // module is non-null.
            if (!ActivateQuantity(Parameters.AHD, m_model.HydroModule.MapAHD != null))
                AddParameter(Parameters.AHD, new Parameter.SmagorinskyCoefficient(m_model));

            // Vertical eddy viscosity, optional, default = nonexistent (see Utility > AVM)
            if (!ActivateQuantity(Parameters.AVO, m_model.HydroModule.MapAVO != null))
                AddParameter(Parameters.AVO, new Parameter.VerticalEddyViscosity(m_model));

            // Vertical molecular diffusion, optional
            if (!ActivateQuantity(Parameters.ABO, m_model.HydroModule.MapABO != null))
                AddParameter(Parameters.ABO, new Parameter.VerticalMolecularDiffusivity(m_model));

            // Atmospheric pressure, optional, default = nonexistent 
            active = m_model.NASER > 0;
            // All atmospheric entries in this run follow NASER > 0. AtmStation is created only
            // together with AtmWeight; this method never activates or removes it by its own id.
            if (!ActivateQuantity(Parameters.AtmWeight, active))
            {
                AddParameter(Parameters.AtmWeight, new Parameter.AtmosphericWeight(m_model));
                AddParameter(Parameters.AtmStation, new Parameter.AtmStation(m_model));
            }
            if (!ActivateQuantity(Parameters.AtmShading, active))
                AddParameter(Parameters.AtmShading, new Parameter.AtmosphericShading(m_model));
            if (!ActivateQuantity(Parameters.AtmPressure, active))
                AddParameter(Parameters.AtmPressure, new Parameter.AirPressure(m_model));
            if (!ActivateQuantity(Parameters.AtmTemp, active))
                AddParameter(Parameters.AtmTemp, new Parameter.AirTemperature(m_model));
            if (!ActivateQuantity(Parameters.AtmHumidity, active))
                AddParameter(Parameters.AtmHumidity, new Parameter.RelativeHumidity(m_model));

            // Here the atmospheric rainfall and evaporation entries follow NASER. AddParameters
            // adds them only when temperature is on and IEvap > 1.
            if (!ActivateQuantity(Parameters.AtmRainfall, active))
                AddParameter(Parameters.AtmRainfall, new Parameter.Rainfall(m_model));
            if (!ActivateQuantity(Parameters.AtmEvaporation, active))
                AddParameter(Parameters.AtmEvaporation, new Parameter.Evaporation(m_model));
            if (!ActivateQuantity(Parameters.AtmSolarRadiation, active))
                AddParameter(Parameters.AtmSolarRadiation, new Parameter.SolarRadiation(m_model));
            if (!ActivateQuantity(Parameters.AtmCloudCover, active))
                AddParameter(Parameters.AtmCloudCover, new Parameter.CloudCover(m_model));
            if (!ActivateQuantity(Parameters.ASER, active))
                AddParameter(Parameters.ASER, new Parameter.ASER(m_model));

            // Wind, optional, default = nonexistent          
            active = (m_model.NWSER > 0);
            // Wind entries follow NWSER > 0. Like AtmStation, WindStation is created only together
            // with WindWeight.
            if (!ActivateQuantity(Parameters.WindWeight, active))
            {
                AddParameter(Parameters.WindWeight, new Parameter.WindWeight(m_model));
                AddParameter(Parameters.WindStation, new Parameter.WindStation(m_model));
            }
            if (!ActivateQuantity(Parameters.WindShelter, active))
                AddParameter(Parameters.WindShelter, new Parameter.WindShelter(m_model));
            if (!ActivateQuantity(Parameters.WindVector, active))
                AddParameter(Parameters.WindVector, new Parameter.WindVector(m_model));
            if (!ActivateQuantity(Parameters.WindSpeed, active))
                AddParameter(Parameters.WindSpeed, new Parameter.WindSpeed(m_model));
            if (!ActivateQuantity(Parameters.WindDirection, active))
                AddParameter(Parameters.WindDirection, new Parameter.WindDirection(m_model));
            if (!ActivateQuantity(Parameters.WSER, active))
                AddParameter(Parameters.WSER, new Parameter.WSER(m_model));


            // Velocities, optional
            active = m_model.Results.IsOutputVelReady;
            // Velocity entries depend on whether Results reports velocity output as ready.
            if (!ActivateQuantity(Parameters.VelVec, active))
                AddParameter(Parameters.VelVec, new Parameter.VelocityVector(m_model));
            if (!ActivateQuantity(Parameters.VelMag, active))
                AddParameter(Parameters.VelMag, new Parameter.VelocityMagnitude(m_model));
            if (!ActivateQuantity(Parameters.VelDir, active))
                AddParameter(Parameters.VelDir, new Parameter.VelocityDirection(m_model));
            if (!ActivateQuantity(Parameters.VelMagXYZ, active))
                AddParameter(Parameters.VelMagXYZ, new Parameter.VelocityMagnitudeXYZ(m_model));
            if (!ActivateQuantity(Parameters.VelX, active))
                AddParameter(Parameters.VelX, new Parameter.X_Velocity(m_model));
            if (!ActivateQuantity(Parameters.VelY, active))
                AddParameter(Parameters.VelY, new Parameter.Y_Velocity(m_model));
            if (!ActivateQuantity(Parameters.VelZ, active))
                AddParameter(Parameters.VelZ, new Parameter.Z_Velocity(m_model));
            if (!ActivateQuantity(Parameters.VelFlow, active))
                AddParameter(Parameters.VelFlow, new Parameter.FlowDischarge(m_model));

            //DYE DISCHARGES, optional, default = nonexistent 
            active = (m_model.IsDyeOn);
            if (!ActivateQuantity(Parameters.Dye, active))
                AddParameter(Parameters.Dye, new Parameter.Dye(m_model));

            //SHELLFISH DISCHARGES (LARVAE), optional, default = nonexistent 
            active = (m_model.IsShellfishOn);
            if (!ActivateQuantity(Parameters.SFL, active))
                AddParameter(Parameters.SFL, new Parameter.ShellfishLarvae(m_model));


            // Salinity, optional, default = nonexistent
            active = m_model.IsSalinityOn;
            // A Salinity entry that is present and stays on gets the valid range 0 to 50. A newly
            // added Salinity entry keeps its constructor's range.
            if (!ActivateQuantity(Parameters.Salinity, active, 0.0f, 50.0f))
                AddParameter(Parameters.Salinity, new Parameter.Salinity(m_model));
            // Temperature, optional
            active = m_model.IsTemperatureOn;
            // The conditional lower bound matters only with temperature on, because with it off
            // the entry is removed before any range is set. A present Temperature entry therefore
            // always receives -2.5 to 50.
            if (!ActivateQuantity(Parameters.Temperature, active, m_model.IsTemperatureOn ? -2.5f : 0.0f, 50.0f))
                AddParameter(Parameters.Temperature, new Parameter.Temperature(m_model));

            // Thermal options, optional
            if (!ActivateQuantity(Parameters.ExtinctionCoeff, active))
                AddParameter(Parameters.ExtinctionCoeff, new Parameter.ExtinctionCoeff(m_model));
            // The thermal entries reuse the temperature flag, so turning temperature off removes
            // all of them.
            if (!ActivateQuantity(Parameters.BACKE, active))
                AddParameter(Parameters.BACKE, new Parameter.BackgroundExtinctionCoeff(m_model));
            if (!ActivateQuantity(Parameters.SecchiDepth, active))
                AddParameter(Parameters.SecchiDepth, new Parameter.SecchiDepth(m_model));
            if (!ActivateQuantity(Parameters.IrradWater, active))
                AddParameter(Parameters.IrradWater, new Parameter.IrradiatedWater(m_model));
            if (!ActivateQuantity(Parameters.IrradBed, active))
                AddParameter(Parameters.IrradBed, new Parameter.IrradiatedBed(m_model));
            if (!ActivateQuantity(Parameters.BedHeat, active))
                AddParameter(Parameters.BedHeat, new Parameter.BedTemperature(m_model));
            if (!ActivateQuantity(Parameters.REVC, active))
                AddParameter(Parameters.REVC, new Parameter.EvaporativeCoef(m_model));
            if (!ActivateQuantity(Parameters.RCHC, active))
                AddParameter(Parameters.RCHC, new Parameter.ConvectiveCoef(m_model));
            if (!ActivateQuantity(Parameters.Thermal_Thick, active))  
                AddParameter(Parameters.Thermal_Thick, new Parameter.ThermalThickness(m_model));
            // Water-column evaporation and rainfall are handled only when IsEvapRainfallOn is
            // true; otherwise both ids are left as they are. Inside the block, active
            // (temperature) is always true, because IsEvapRainfallOn already requires temperature.
            if (IsEvapRainfallOn())
            {
                if (!ActivateQuantity(Parameters.Evaporation, active))  
                    AddParameter(Parameters.Evaporation, new Parameter.EvaporationWC(m_model));
                if (!ActivateQuantity(Parameters.Rainfall, active))  
                    AddParameter(Parameters.Rainfall, new Parameter.RainfallWC(m_model));
            }

            // Sediment transport, optional
            active = m_model.IsSedimentOn;
            if (!ActivateQuantity(Parameters.TSS, active))  
                AddParameter(Parameters.TSS, new Parameter.SuspendedSediment(m_model));

            // Cohesive sediment concentration , optional, default = nonexistent
            active = m_model.IsCohesiveOn;
            // The cohesive and noncohesive concentrations get the range 0 to 100000 when present
            // and on.
            if (!ActivateQuantity(Parameters.SED, active, 0.0f, 100000.0f))  
                AddParameter(Parameters.SED, new Parameter.CohesiveSedimentWC(m_model));

            // Noncohesive sediment concentration
            active = m_model.IsNoncohesiveOn;
            if (!ActivateQuantity(Parameters.SND, active, 0.0f, 100000.0f))  
                AddParameter(Parameters.SND, new Parameter.NoncohesiveSedimentWC(m_model));

            // Bedload
            active = IsBedLoadOn();
            // IsBedLoadOn can open and close the water-column output file as part of this check.
            if (!ActivateQuantity(Parameters.Bed_Load, active))
                AddParameter(Parameters.Bed_Load, new Parameter.BedLoadWC(m_model));

            // Bed_LoadX and Bed_LoadY are only activated or removed here, never created. If they
            // are absent and the flag is true, the false return is ignored and they stay absent.
            active = (m_model.IsNoncohesiveOn && m_model.SedimentModule.IsBedload);
            ActivateQuantity(Parameters.Bed_LoadX, active);
            ActivateQuantity(Parameters.Bed_LoadY, active);

            // SedimentBed type
            active = (m_model.SedimentBed.ISBEDMAP > 0);
            // The bed map depends on ISBEDMAP > 0 alone, not on IsSedimentOn.
            if (!ActivateQuantity(Parameters.Bed_Map, active))
                AddParameter(Parameters.Bed_Map, new Parameter.BedSedimentMap(m_model));

            // Bed sediment
            active = m_model.IsSedimentOn;
            if (!ActivateQuantity(Parameters.Bed_Top, active))
                AddParameter(Parameters.Bed_Top, new Parameter.BedSedimentTop(m_model));

            // ISBEDSTR is read from SedORG whether or not sediment is on. AddParameters uses 0
            // when sediment is off.
            Int32 isbedstr = m_model.SedORG.ISBEDSTR;
            if (!ActivateQuantity(Parameters.Bed_Change, active))
                AddParameter(Parameters.Bed_Change, new Parameter.BedSedimentChange(m_model));
            if (!ActivateQuantity(Parameters.Bed_Thick, active))
                AddParameter(Parameters.Bed_Thick, new Parameter.BedSedimentThickness(m_model));
            if (!ActivateQuantity(Parameters.Bed_Mass, active))
                AddParameter(Parameters.Bed_Mass, new Parameter.BedSedimentMass(m_model));
            if (!ActivateQuantity(Parameters.Bed_Frac, active))
                AddParameter(Parameters.Bed_Frac, new Parameter.BedSedimentFraction(m_model));
            if (!ActivateQuantity(Parameters.Bed_WetDensity, active))
                AddParameter(Parameters.Bed_WetDensity, new Parameter.BedSedimentDensity(m_model));
            if (!ActivateQuantity(Parameters.Bed_Porosity, active))
                AddParameter(Parameters.Bed_Porosity, new Parameter.BedSedimentPorosity(m_model));
            if (!ActivateQuantity(Parameters.Bed_D50, active))
                AddParameter(Parameters.Bed_D50, new Parameter.BedSedimentD50(m_model));

            // Sediment ZLJ
            active = (m_model.IsSedimentOn && m_model.SedimentModule.IsSedZLJ);
            // SedZLJ entries are created, replacing existing ones, only when the flag is true.
            // When it is false, nothing here removes them.
            if (active)
            {
                AddParameter(Parameters.Bed_CoreZone, new Parameter.SedZLJCoreZone(m_model));
                AddParameter(Parameters.Bed_TAU, new Parameter.SEDZLJShearStress(m_model));
                AddParameter(Parameters.Bed_D50Active, new Parameter.SEDZLJD50Active(m_model));
                AddParameter(Parameters.Bed_ErosionRate, new Parameter.SedZLJErosionRate(m_model));
                AddParameter(Parameters.Bed_DepositionRate, new Parameter.SedZLJDepositionRate(m_model));
                AddParameter(Parameters.Bed_NetRate, new Parameter.SedZLJNetRate(m_model));
                AddParameter(Parameters.Bed_ToxicLoad, new Parameter.SedZLJToxicLoad(m_model));
                AddParameter(Parameters.Bed_LoadFlux, new Parameter.SedZLJBedloadFlux(m_model));
                AddParameter(Parameters.Bed_LoadVector, new Parameter.SedZLJBedLoadVector(m_model));
                AddParameter(Parameters.Bed_LoadMass, new Parameter.SedZLJBedLoadMass(m_model));
            }

            // Bed snd and sed total shear stress, optional, default = nonexistent   
            active = (isbedstr != 1);
            // ISBEDSTR chooses the shears: total shear for any value other than 1, grain shears
            // only for 1. Example: ISBEDSTR = 2 keeps ShearTot and removes ShearSed and ShearSnd
            // if present; ISBEDSTR = 1 does the reverse.
            if (!ActivateQuantity(Parameters.ShearTot, active))
                AddParameter(Parameters.ShearTot, new Parameter.TotalBedShear(m_model));
            active = (isbedstr == 1);
            if (!ActivateQuantity(Parameters.ShearSed, active))
                AddParameter(Parameters.ShearSed, new Parameter.CohesiveGrainShear(m_model));
            if (!ActivateQuantity(Parameters.ShearSnd, active))
                AddParameter(Parameters.ShearSnd, new Parameter.NoncohesiveGrainShear(m_model));

            // Toxic contaminants, optional, default = nonexistent
            active = m_model.IsToxicsOn;
            if (!ActivateQuantity(Parameters.Toxics, active))  
                AddParameter(Parameters.Toxics, new Parameter.ToxicWC(m_model));
            // Bed toxics need both toxics and sediment. AddParameters adds Bed_Toxics with toxics
            // alone, so this call removes it when sediment is off.
            active= (m_model.IsToxicsOn && m_model.IsSedimentOn);
            if (!ActivateQuantity(Parameters.Bed_Toxics, active))  
                AddParameter(Parameters.Bed_Toxics, new Parameter.ToxicBed(m_model));

            // WAVE FIELDS, optional, default = nonexistent
            active = m_model.IsWaveOn;
            // Wave field entries follow IsWaveOn.
            if (!ActivateQuantity(Parameters.ShearCurr, active))
                AddParameter(Parameters.ShearCurr, new Parameter.CurrentShearStress(m_model));
            if (!ActivateQuantity(Parameters.ShearWave, active))
                AddParameter(Parameters.ShearWave, new Parameter.WaveShearStress(m_model));
            if (!ActivateQuantity(Parameters.WaveHeight, active))
                AddParameter(Parameters.WaveHeight, new Parameter.WaveHeight(m_model));
            if (!ActivateQuantity(Parameters.WavePeriod, active))
                AddParameter(Parameters.WavePeriod, new Parameter.WavePeriod(m_model));
            if (!ActivateQuantity(Parameters.WaveDirection, active))
                AddParameter(Parameters.WaveDirection, new Parameter.WaveDirection(m_model));
            if (!ActivateQuantity(Parameters.WaveLength, active))
                AddParameter(Parameters.WaveLength, new Parameter.WaveLength(m_model));
            if (!ActivateQuantity(Parameters.WaveVector, active))
                AddParameter(Parameters.WaveVector, new Parameter.WaveVector(m_model));
            if (!ActivateQuantity(Parameters.WaveCell, active))
                AddParameter(Parameters.WaveCell, new Parameter.WaveCell(m_model));

            //WAVE STRESS PARAMETERS
            active = (m_model.IsWaveOn && m_model.WaveModule != null && m_model.ISWAVE == 4);
            // The dissipation and stress entries also need a wave module and ISWAVE == 4. With any
            // other ISWAVE they are removed, even though AddParameters adds them whenever waves
            // are on.
            if (!ActivateQuantity(Parameters.WaveDiss, active))  
                AddParameter(Parameters.WaveDiss, new Parameter.WaveDissipation(m_model));
            if (!ActivateQuantity(Parameters.WaveSxx, active))  
                AddParameter(Parameters.WaveSxx, new Parameter.WaveStressSxx(m_model));
            if (!ActivateQuantity(Parameters.WaveSyy, active))  
                AddParameter(Parameters.WaveSyy, new Parameter.WaveStressSyy(m_model));
            if (!ActivateQuantity(Parameters.WaveSxy, active))  
                AddParameter(Parameters.WaveSxy, new Parameter.WaveStressSxy(m_model));

            // Special options, optional
            active = m_model.IsIceOn;
            // Ice entries follow IsIceOn alone, whereas AddParameters adds them only inside its
            // temperature block.
            if (!ActivateQuantity(Parameters.IceThickness, active))
                AddParameter(Parameters.IceThickness, new Parameter.IceThickness(m_model));
            if (!ActivateQuantity(Parameters.IceTemp, active))
                AddParameter(Parameters.IceTemp, new Parameter.IceTemperature(m_model));


            //Water Quality
            active = m_model.IsWaterQualityOn;
            // Water quality entries are found by reflection rather than listed, and each object's
            // ID picks the rule in the switch below.
            var wqsType = typeof(Parameter.WaterQuality);
            // The per-algae limitation entries are used when this is true: water quality on, not
            // the WQ102 variant, and at least one algae group. Example: NALGAE = 0 makes it false,
            // so the fixed CH and Lim entries are used instead.
            Boolean hasLimiting = active && !m_model.WQModule.IsWQ102 && m_model.NALGAE > 0;
            // Zooplankton needs water quality on, not WQ102, zooplankton enabled and NZOOP > 0.
            Boolean hasResource = active && !m_model.WQModule.IsWQ102 && m_model.IsZooplanktonOn && m_model.NZOOP > 0;
            // Matches every concrete class in the assembly that defines WaterQuality which is
            // WaterQuality itself or derives from it.
            var wqList = Assembly.GetAssembly(wqsType).GetTypes().Where(t => t.IsClass && !t.IsAbstract && (t.IsSubclassOf(wqsType) || t == wqsType));
            foreach (var t in wqList)
            {
                // Activator.CreateInstance needs a public constructor on each matched type that
                // takes the model, and throws MissingMethodException otherwise. An object is built
                // for every type even when its id is already present; in that case
                // ActivateQuantity returns true and the object is discarded.
                var obj = (Parameter.WaterQuality)Activator.CreateInstance(t, m_model);
                switch (obj.ID)
                {
                    case Parameters.WQ_CHC:
                    case Parameters.WQ_CHD:
                    case Parameters.WQ_CHG:

                    case Parameters.WQ_LimPC:
                    case Parameters.WQ_LimPD:
                    case Parameters.WQ_LimPG:

                    case Parameters.WQ_LimNC:
                    case Parameters.WQ_LimND:
                    case Parameters.WQ_LimNG:

                    case Parameters.WQ_LimNPC:
                    case Parameters.WQ_LimNPD:
                    case Parameters.WQ_LimNPG:

                    case Parameters.WQ_LimLC:
                    case Parameters.WQ_LimLD:
                    case Parameters.WQ_LimLG:

                    case Parameters.WQ_LimTC:
                    case Parameters.WQ_LimTD:
                    case Parameters.WQ_LimTG:

                    case Parameters.WQ_LimAC:
                    case Parameters.WQ_LimAD:
                    case Parameters.WQ_LimAG:
                        // The fixed CH and Lim variants are the counterpart of the per-algae
                        // entries: on only when water quality is on and hasLimiting is false.
                        // Example: water quality on with NALGAE = 2 removes these and turns on the
                        // _Alg and biota entries instead.
                        if (!ActivateQuantity(obj.ID, !hasLimiting && active))
                            AddParameter(obj.ID, obj);
                        break;
                    case Parameters.WQ_Growth_Factor:
                    case Parameters.WQ_Bio_Density:
                    case Parameters.WQ_Bio:
                        // Growth factor, biota density and biota follow hasLimiting alone.
                        if (!ActivateQuantity(obj.ID, hasLimiting))
                            AddParameter(obj.ID, obj);
                        break;
                    case Parameters.WQ_LimP_Alg:
                    case Parameters.WQ_LimN_Alg:
                    case Parameters.WQ_LimNP_Alg:
                    case Parameters.WQ_LimL_Alg:
                    case Parameters.WQ_LimT_Alg:
                    case Parameters.WQ_LimA_Alg:
                        // The per-algae limitation entries follow hasLimiting, which already
                        // includes the water quality flag.
                        if (!ActivateQuantity(obj.ID, hasLimiting))
                            AddParameter(obj.ID, obj);
                        break;
                    case Parameters.WQ_Zoo:
                        // Zooplankton follows hasResource.
                        if (!ActivateQuantity(obj.ID, hasResource))
                            AddParameter(obj.ID, obj);
                        break;
                    default:
                        // Any other water quality type follows the plain water quality flag.
                        if (!ActivateQuantity(obj.ID, active))
                            AddParameter(obj.ID, obj);
                        break;
                }
            }

            // Local helper: root-plant entries need water quality on and ISRPEM equal to 1, a
            // stricter test than ISRPEM > 0 in AddParameters.
            bool IsRPEMOn()
            {
                return m_model.IsWaterQualityOn && m_model.WQModule.ISRPEM == 1;
            }
            active = IsRPEMOn();
            wqsType = typeof(Parameter.RootCarbon);
            // Same reflection scan as above, rooted at RootCarbon. Each concrete RootCarbon type
            // or subclass follows the RPEM flag.
            wqList = Assembly.GetAssembly(wqsType).GetTypes().Where(t => t.IsClass && !t.IsAbstract && (t.IsSubclassOf(wqsType) || t == wqsType));
            foreach (var t in wqList)
            {
                var obj = (Parameter.RootCarbon)Activator.CreateInstance(t, m_model);
                if (!ActivateQuantity(obj.ID, active))
                    AddParameter(obj.ID, obj);
            }

            active = m_model.IsDiagenesisOn;
            wqsType = typeof(Parameter.SedimentDiagenesis);
            wqList = Assembly.GetAssembly(wqsType).GetTypes().Where(t => t.IsClass && !t.IsAbstract && (t.IsSubclassOf(wqsType) || t == wqsType));
            foreach (var t in wqList)
            {
                var obj = (Parameter.SedimentDiagenesis)Activator.CreateInstance(t, m_model);
                // Diagenesis types whose ID is None are skipped, so they are never activated or
                // added.
                if (obj.ID != Parameters.None)
                {
                    if (!ActivateQuantity(obj.ID, active))
                        AddParameter(obj.ID, obj);
                }
            }

            active = m_model.IsWaterQualityOn && m_model.IsFluxOn;
            // The mud, sand and percent-mud flux entries are handled only when IWQBEN == 2;
            // otherwise they are left as they are.
            if (m_model.WQModule.IWQBEN == 2)
            {
                ActivateQuantity(Parameters.SF_Mud, active);
                ActivateQuantity(Parameters.SF_Sand, active);
                ActivateQuantity(Parameters.SF_PercentMud, active);
            }
            // Flux entries are activated or removed here but not created; in this class only
            // AddParameters adds them.
            ActivateQuantity(Parameters.SF_SOD, active);
            ActivateQuantity(Parameters.SF_COD, active);
            ActivateQuantity(Parameters.SF_SAD, active);
            ActivateQuantity(Parameters.SF_NO3, active);
            ActivateQuantity(Parameters.SF_NH4, active);
            ActivateQuantity(Parameters.SF_PO4, active);

            active = m_model.IsShellfishFarmOn;
            wqsType = typeof(Parameter.Shellfish);
            // Shellfish farm types are found by the same reflection scan and follow
            // IsShellfishFarmOn.
            wqList = Assembly.GetAssembly(wqsType).GetTypes().Where(t => t.IsClass && !t.IsAbstract && (t.IsSubclassOf(wqsType) || t == wqsType));
            foreach (var t in wqList)
            {
                var obj = (Parameter.Shellfish)Activator.CreateInstance(t, m_model);
                if (!ActivateQuantity(obj.ID, active))
                    AddParameter(obj.ID, obj);
            }

            // particle tracking
            active = m_model.IsLPTOn;
            // All ten LPT entries follow IsLPTOn whether or not the LPT module is in oil mode. The
            // query methods make the oil distinction.
            if (!ActivateQuantity(Parameters.LPT_Count, active))
                AddParameter(Parameters.LPT_Count, new Parameter.ParticleCount(m_model));
            if (!ActivateQuantity(Parameters.LPT_Density, active))
                AddParameter(Parameters.LPT_Density, new Parameter.OilDensity(m_model));
            if (!ActivateQuantity(Parameters.LPT_Thickness, active))
                AddParameter(Parameters.LPT_Thickness, new Parameter.OilThickness(m_model));
            if (!ActivateQuantity(Parameters.LPT_Volume_Thickness, active))
                AddParameter(Parameters.LPT_Volume_Thickness, new Parameter.OilVolume_Thickness(m_model));
            if (!ActivateQuantity(Parameters.LPT_Volume, active))
                AddParameter(Parameters.LPT_Volume, new Parameter.OilVolume(m_model));
            if (!ActivateQuantity(Parameters.LPT_Weight, active))
                AddParameter(Parameters.LPT_Weight, new Parameter.OilWeight(m_model));
            if (!ActivateQuantity(Parameters.LPT_LLA, active))
                AddParameter(Parameters.LPT_LLA, new Parameter.ParticlePosition(m_model));
            if (!ActivateQuantity(Parameters.LPT_X, active))
                AddParameter(Parameters.LPT_X, new Parameter.ParticlePositionX(m_model));
            if (!ActivateQuantity(Parameters.LPT_Y, active))
                AddParameter(Parameters.LPT_Y, new Parameter.ParticlePositionY(m_model));
            if (!ActivateQuantity(Parameters.LPT_Z, active))
                AddParameter(Parameters.LPT_Z, new Parameter.ParticlePositionZ(m_model));

            // Groundwater evapotranspiration, optional, default = 0

            // Groundwater active
            active = m_model.GroundwaterModule!= null && m_model.GroundwaterModule.ISGWIE > 0;
            // The transpiration, evaporation, flow and elevation entries need a groundwater module
            // with ISGWIE > 0.
            if (!ActivateQuantity(Parameters.EVAPSW, active))
                AddParameter(Parameters.EVAPSW, new Parameter.GroundwaterTranspirationRate(m_model));
            if (!ActivateQuantity(Parameters.EVAPGW, active))
                AddParameter(Parameters.EVAPGW, new Parameter.GroundwaterEvaporationRate(m_model));
            if (!ActivateQuantity(Parameters.QGW, active))
                AddParameter(Parameters.QGW, new Parameter.GroundwaterFlow(m_model));
            if (!ActivateQuantity(Parameters.AGWELV, active))
                AddParameter(Parameters.AGWELV, new Parameter.GroundwaterElevation(m_model));

            // Groundwater temperature
            active = m_model.GroundwaterModule != null && m_model.ISGWIT > 0;
            // Zone and factor need the groundwater module to exist and the model-level ISGWIT to
            // be above zero.
            if (!ActivateQuantity(Parameters.GWZone, active))
                AddParameter(Parameters.GWZone, new Parameter.GroundwaterZone(m_model));
            if (!ActivateQuantity(Parameters.GWFactor, active))
                AddParameter(Parameters.GWFactor, new Parameter.GroundwaterFactor(m_model));

            // Groundwater heat qflx
            active = m_model.GroundwaterModule != null && (m_model.GroundwaterModule.ISGWIE > 0 || m_model.ISGWIT != 0);
            // Fluxes are on when ISGWIE > 0 or ISGWIT is nonzero. Example: ISGWIT = -1 with ISGWIE
            // = 0 turns fluxes on but leaves zone and factor off.
            if (!ActivateQuantity(Parameters.GWFluxes, active))
                AddParameter(Parameters.GWFluxes, new Parameter.GroundwaterFluxes(m_model));

            // Spatially Varying Field Topography Data (flag default = 0)

            if (!ActivateQuantity(Parameters.Topography, m_model.TopoFlag > 0))
                AddParameter(Parameters.Topography, new Parameter.TopographyField(m_model));
            // Each spatial field entry follows its own flag being above zero.
            if (!ActivateQuantity(Parameters.Roughness, m_model.RoughnessFlag > 0))
                AddParameter(Parameters.Roughness, new Parameter.RoughnessField(m_model));
            if (!ActivateQuantity(Parameters.Vegetation, m_model.VegetationFlag > 0))
                AddParameter(Parameters.Vegetation, new Parameter.VegetationField(m_model));
            if (!ActivateQuantity(Parameters.Groundwater, m_model.SeepageFlag > 0))
                AddParameter(Parameters.Groundwater, new Parameter.GroundwaterField(m_model));
            if (!ActivateQuantity(Parameters.WindField, m_model.WindFlag > 0))
                AddParameter(Parameters.WindField, new Parameter.WindField(m_model));
            if (!ActivateQuantity(Parameters.PressureField, m_model.PressureFlag > 0))
                AddParameter(Parameters.PressureField, new Parameter.PressureField(m_model));

            // Precipitation over the Inundation Extent (flag default = 0)

            if (!ActivateQuantity(Parameters.Precipitation, m_model.RainfallFlag > 0))
                AddParameter(Parameters.Precipitation, new Parameter.PrecipitationField(m_model));

            // Evapotranspiration over the Inundation Extent (flag default = 0)

            if (!ActivateQuantity(Parameters.Evapotranspiration, m_model.EvaporationFlag > 0))
                AddParameter(Parameters.Evapotranspiration, new Parameter.EvapotranspirationField(m_model));

            // Local Wind Shelter Multiplier (flag default = 0)
            if (!ActivateQuantity(Parameters.WindShelterField, m_model.WindShelterFlag > 0))
                AddParameter(Parameters.WindShelterField, new Parameter.WindShelterField(m_model));

            // Local Atmospheric Shading (flag default = 0)
            if (!ActivateQuantity(Parameters.ShadingField, m_model.AtmShadingFlag > 0))
                AddParameter(Parameters.ShadingField, new Parameter.AtmosphericShadingField(m_model));

            // SnowFall
            active = m_model.IsIceOn;
            // Snow and ice-thickness fields need ice on as well as their own flag.
            if (!ActivateQuantity(Parameters.SnowDepthField, active && m_model.SnowFlag > 0))
                AddParameter(Parameters.SnowDepthField, new Parameter.SnowDepthField(m_model));
            if (!ActivateQuantity(Parameters.SnowfallField, active && m_model.SnowfallFlag > 0))
                AddParameter(Parameters.SnowfallField, new Parameter.SnowfallField(m_model));
            if (!ActivateQuantity(Parameters.IceThicknessField, active && m_model.IceThicknessFlag > 0))
                AddParameter(Parameters.IceThicknessField, new Parameter.IceThicknessField(m_model));

            // Sediment ZLJ
            if (m_model.IsSedimentOn && m_model.SedimentModule.IsSedZLJ)
            {
                // SedZLJ_A and SedZLJ_N are only activated or removed, never created, and only
                // while SedZLJ is in use. Otherwise they are left untouched.
                ActivateQuantity(Parameters.SedZLJ_A, m_model.SedZLJ_ERateFlag > 0);
                ActivateQuantity(Parameters.SedZLJ_N, m_model.SedZLJ_ERateFlag > 0);
            }

            // Array outputs
            active = m_model.Results.IsOutputArrayReady;
            // The array output entry follows whether Results reports array output as ready.
            if (!ActivateQuantity(Parameters.EFDCArrays, active))
                AddParameter(Parameters.EFDCArrays, new Parameter.EFDCArrays(m_model));

            // PROPELLER WASHING BOTTOM STRESSES
            active = (m_model.IsPropWashOn);
            // Prop-wash entries follow IsPropWashOn.
            if (!ActivateQuantity(Parameters.Ship_Track, active))
                AddParameter(Parameters.Ship_Track, new Parameter.PropWash_ShipTrack(m_model));
            if (!ActivateQuantity(Parameters.PropWashMesh, active))
                AddParameter(Parameters.PropWashMesh, new Parameter.PropWash_Mesh(m_model));

        }

        /// <summary>
        /// Binds the layered bed parameters to one output reader. The base list holds Bed_Mass,
        /// Bed_Frac and Bed_D50, and the item keys of the chosen reader are appended to it. Each id
        /// the model resolves to a parameter gets that reader as its Output. Readers are tried in
        /// the order SedZLJ, bed output, water column; only the first ready one is used, and if
        /// none is ready no Output changes.
        /// </summary>
        public void UpdateBed()
        {
            Parameters[] LayerBedParams = { Parameters.Bed_Mass, Parameters.Bed_Frac, Parameters.Bed_D50 };
            List<Parameters> layerPropsToChange = new List<Parameters>();

            foreach (Parameters p in LayerBedParams)
                layerPropsToChange.Add(p);

            Parameter.Parameter prm;

            if (m_model.Results.IsOutputSedZLJReady)
            {
                // Keys from the reader can repeat the base ids; a repeat just assigns the same
                // Output twice.
                foreach (KeyValuePair<Parameters, OutputItem> kvp in m_model.Results.OutputBedZLJ.Items)
                    layerPropsToChange.Add(kvp.Key);

                foreach (Parameters p in layerPropsToChange)
                {
                    // The lookup goes through the model, not directly through this dictionary. A
                    // null result is skipped, so ids with no parameter are ignored.
                    prm = m_model.GetParameter(p);
                    if (prm != null)
                        prm.Output = m_model.Results.OutputBedZLJ;
                }
            }
            else if (m_model.Results.IsOutputBedReady)
            {
                // Same step as the SedZLJ branch, run only when SedZLJ output is not ready.
                foreach (KeyValuePair<Parameters, OutputItem> kvp in m_model.Results.OutputBedORG.Items)
                    layerPropsToChange.Add(kvp.Key);

                foreach (Parameters p in layerPropsToChange)
                {
                    prm = m_model.GetParameter(p);
                    if (prm != null)
                        prm.Output = m_model.Results.OutputBedORG;
                }
            }
            else if (m_model.Results.IsOutputWCReady)
            {
                // Water-column output is used only when neither SedZLJ nor bed output is ready.
                foreach (KeyValuePair<Parameters, OutputItem> kvp in m_model.Results.OutputWC.Items)
                    layerPropsToChange.Add(kvp.Key);

                foreach (Parameters p in layerPropsToChange)
                {
                    prm = m_model.GetParameter(p);
                    if (prm != null)
                        prm.Output = m_model.Results.OutputWC;
                }
            }

            if ((m_model.IsCohesiveOn) && (!m_model.IsNoncohesiveOn))
            {
                Parameter.Parameter ps = m_model.GetParameter(Parameters.ShearSed);
            }
            else if ((!m_model.IsCohesiveOn) && (m_model.IsNoncohesiveOn))
            {
                Parameter.Parameter ps = m_model.GetParameter(Parameters.ShearSnd);
            }
        }

        /// <summary>
        /// Copies each water quality class's display name and units from its parameter's Desc and
        /// ModelUnits. Nothing happens when water quality is off.
        /// </summary>
        public void UpdateWQ()
        {
            if (m_model.IsWaterQualityOn)
            {
                foreach (var wqClass in m_model.WQModule.Classes)
                {
                    Parameters id = wqClass.ParID;
                    // If the lookup returns null for a class's ParID, reading ps.Desc below throws
                    // NullReferenceException.
                    Parameter.Parameter ps = m_model.GetParameter(id);
                    wqClass.Name = ps.Desc;
                    wqClass.Units = ps.ModelUnits;
                }
            }
        }
 
        /// <summary>
        /// Removal goes by the value's ID, so whatever object is stored under that id is removed,
        /// even a different instance. An absent id is ignored.
        /// </summary>
        public void RemoveParameter(Parameter.Parameter value)
        {
            Parameters key = value.ID;
            if (m_qnts.ContainsKey(key))
                m_qnts.Remove(key);
        }

        /// <summary>
        /// Add a new parameter
        /// </summary>
        /// <param name="key">EVRALIX.EFDC.Parameters</param>
        /// <param name="value">Parameter</param>
        public void AddParameter(Parameters key, Parameter.Parameter value)
        {
            // Insert or replace: a later call with the same key overwrites the earlier object.
            if (m_qnts.ContainsKey(key))
            {
                m_qnts[key] = value;
                return;
            }
            m_qnts.Add(key, value);
        }

        /// <summary>
        /// Add default parameters
        /// </summary>
        public void AddParameters()
        {
            // Builds the first dictionary contents from the model's flags. The MPI, grid, depth,
            // head, extent and boundary entries are added whatever the flags; the others depend on
            // module flags. Every add goes through AddParameter, so running this again replaces
            // existing objects with new ones but does not remove ids whose flag has since turned
            // off; ActivateQuantities handles removal.
            AddParameter(Parameters.MPISubdomain, new Parameter.MPISubDomain(m_model));
            AddParameter(Parameters.MPIActiveCells, new Parameter.MPIActiveCells(m_model));

            //Grid parameters, required
            AddParameter(Parameters.Grid, new Parameter.ModelGrid(m_model));
            AddParameter(Parameters.GridMask, new Parameter.GridMask(m_model));
            AddParameter(Parameters.GridConnection, new Parameter.GridConnection(m_model));
            AddParameter(Parameters.ChannelModifier, new Parameter.ChannelModifier(m_model));
            AddParameter(Parameters.GridOrtho, new Parameter.GridOrthogonal(m_model));
            AddParameter(Parameters.GridAngle, new Parameter.GridCellRotation(m_model));
            // The SGZ entries need IGRIDV > 0, the same test ActivateQuantities uses.
            if (m_model.Grid.IGRIDV > 0)
            {
                AddParameter(Parameters.SGZBottom, new Parameter.BottomLayerSGZ(m_model));
                AddParameter(Parameters.SGZLayers, new Parameter.GridLayersSGZ(m_model));
            }
            // GVC layers need both the GVC build and optGVC > 0; ActivateQuantities does not touch
            // this id.
            if (m_model.IsEFDC_GVC && m_model.Grid.optGVC > 0)
                AddParameter(Parameters.GVCLayers, new Parameter.GridLayersGVC(m_model));
            AddParameter(Parameters.CellIndices, new Parameter.GridCellIndices(m_model));
            AddParameter(Parameters.Bottom_Elevation, new Parameter.BottomElevation(m_model));
            AddParameter(Parameters.WaterElevation, new Parameter.WaterElevation(m_model));
            // Unlike its neighbours, WaterDepth's constructor also receives its own id.
            AddParameter(Parameters.WaterDepth, new Parameter.WaterDepth(m_model, Parameters.WaterDepth));
            AddParameter(Parameters.WetDryCell, new Parameter.WetDryCell(m_model));
            AddParameter(Parameters.TotalHead, new Parameter.TotalHead(m_model));
            AddParameter(Parameters.OvertoppingHead, new Parameter.OvertoppingHead(m_model));
            AddParameter(Parameters.OvertoppingFlow, new Parameter.OvertoppingFlow(m_model));
            AddParameter(Parameters.HazardAreaExtents, new Parameter.HazardAreaExtents(m_model));
            AddParameter(Parameters.AreaExtents, new Parameter.AreaExtents(m_model));
            AddParameter(Parameters.Boundaries, new Parameter.ModelBoundaries(m_model));
            // The plots' axis quantities that are no model result.
            foreach (Parameters axis in new[] { Parameters.Segment, Parameters.Rmile, Parameters.TimeFunction, Parameters.Y })
                AddParameter(axis, new Parameter.AxisQuantity(m_model, axis));

            // Atmospheric (flag default = 0)
            if (m_model.NASER > 0)
            {
                // Atmospheric entries need NASER > 0. AtmRainfall and AtmEvaporation are not in
                // this block; they are added in the temperature section.
                AddParameter(Parameters.AtmWeight, new Parameter.AtmosphericWeight(m_model));
                AddParameter(Parameters.AtmStation, new Parameter.AtmStation(m_model));
                AddParameter(Parameters.AtmShading, new Parameter.AtmosphericShading(m_model));
                AddParameter(Parameters.AtmPressure, new Parameter.AirPressure(m_model));
                AddParameter(Parameters.AtmTemp, new Parameter.AirTemperature(m_model));
                AddParameter(Parameters.AtmHumidity, new Parameter.RelativeHumidity(m_model));
                AddParameter(Parameters.AtmSolarRadiation, new Parameter.SolarRadiation(m_model));
                AddParameter(Parameters.AtmCloudCover, new Parameter.CloudCover(m_model));
                AddParameter(Parameters.ASER, new Parameter.ASER(m_model));
            }

            // WIND FIELDS, optional, default = nonexistent
            if (m_model.NWSER > 0)
            {
                // Wind entries need NWSER > 0.
                AddParameter(Parameters.WindWeight, new Parameter.WindWeight(m_model));
                AddParameter(Parameters.WindStation, new Parameter.WindStation(m_model));
                AddParameter(Parameters.WindShelter, new Parameter.WindShelter(m_model));
                AddParameter(Parameters.WindVector, new Parameter.WindVector(m_model));
                AddParameter(Parameters.WindSpeed, new Parameter.WindSpeed(m_model));
                AddParameter(Parameters.WindDirection, new Parameter.WindDirection(m_model));
                AddParameter(Parameters.WSER, new Parameter.WSER(m_model));
            }

            //Marine Hydrokinetic devices
            if (m_model.IsMHKOn)
                AddParameter(Parameters.MHK, new Parameter.MHKClass(m_model));

            // Hydrodynamics

            AddParameter(Parameters.BotRough, new Parameter.Roughness(m_model));
            // Dynamic vegetation, optional, default = nonexistent
            if (m_model.IsVegetationOn)
            {
                AddParameter(Parameters.VegClass, new Parameter.VegetationClass(m_model));
                AddParameter(Parameters.VegDensity, new Parameter.VegetationDensity(m_model));
                AddParameter(Parameters.VegDiameter, new Parameter.VegetationDiameter(m_model));
                AddParameter(Parameters.VegHeight, new Parameter.VegetationHeight(m_model));
                AddParameter(Parameters.VegDepth, new Parameter.VegetationDepth(m_model));
                AddParameter(Parameters.VegDrag, new Parameter.VegetationDrag(m_model));
            }

            // Horizontal eddy viscosity, optional, default = nonexistent (see Utility > AHM)                    
            if (m_model.HydroModule.MapAHO != null)
                AddParameter(Parameters.AHO, new Parameter.HorizontalEddyViscosity(m_model));
            // Each eddy-viscosity and diffusivity entry is added only when its map in the hydro
            // module is non-null, the same tests ActivateQuantities uses.
            if (m_model.HydroModule.MapAHD != null)
                AddParameter(Parameters.AHD, new Parameter.SmagorinskyCoefficient(m_model));

            if (m_model.HydroModule.MapAVO != null)
                AddParameter(Parameters.AVO, new Parameter.VerticalEddyViscosity(m_model));
            if (m_model.HydroModule.MapABO != null)
            AddParameter(Parameters.ABO, new Parameter.VerticalMolecularDiffusivity(m_model));

            // ISBEDSTR is read only when sediment is on; otherwise it stays 0, which selects total
            // shear.
            var isbedstr = 0;
            if (m_model.IsSedimentOn)
                isbedstr = m_model.SedORG.ISBEDSTR;

            // 0 adds ShearTot, 1 adds ShearSed and ShearSnd, and any other value adds all three.
            // Example: sediment off gives ShearTot only; ISBEDSTR = 3 gives all three, of which
            // ActivateQuantities later keeps only ShearTot.
            switch (isbedstr)
            {
                case 0:
                    AddParameter(Parameters.ShearTot, new Parameter.TotalBedShear(m_model));
                    break;
                case 1:
                    AddParameter(Parameters.ShearSed, new Parameter.CohesiveGrainShear(m_model));
                    AddParameter(Parameters.ShearSnd, new Parameter.NoncohesiveGrainShear(m_model));
                    break;
                default:
                    AddParameter(Parameters.ShearTot, new Parameter.TotalBedShear(m_model));
                    AddParameter(Parameters.ShearSed, new Parameter.CohesiveGrainShear(m_model));
                    AddParameter(Parameters.ShearSnd, new Parameter.NoncohesiveGrainShear(m_model));
                    break;
            }

            //Hydro diag
            if (m_model.Results.IsOutputWSReady)
                 AddParameter(Parameters.TimeStep, new Parameter.TimeStep(m_model));
            // The Courant, celerity, CFL step, Froude, Richardson, density and Reynolds entries
            // are added whatever the flags; only TimeStep above needs WS output ready.
            AddParameter(Parameters.Courant, new Parameter.CourantNumber(m_model));
            AddParameter(Parameters.Celerity, new Parameter.Celerity(m_model));
            AddParameter(Parameters.CFLDeltaT, new Parameter.TimeStepCFL(m_model));
            AddParameter(Parameters.Froude, new Parameter.FroudeNumber(m_model));
            AddParameter(Parameters.Richardson, new Parameter.RichardsonNumber(m_model));

            // Density
            AddParameter(Parameters.Density, new Parameter.FroudeDensity(m_model));

            // Reynolds number
            AddParameter(Parameters.ReynoldsNumber, new Parameter.ReynoldsNumber(m_model));

            // Velocities, optional
            if (m_model.Results.IsOutputVelReady)
            {
                // Velocity entries need velocity output to be ready.
                AddParameter(Parameters.VelVec, new Parameter.VelocityVector(m_model));
                AddParameter(Parameters.VelMag, new Parameter.VelocityMagnitude(m_model));
                AddParameter(Parameters.VelDir, new Parameter.VelocityDirection(m_model));
                AddParameter(Parameters.VelMagXYZ, new Parameter.VelocityMagnitudeXYZ(m_model));
                AddParameter(Parameters.VelFlow, new Parameter.FlowDischarge(m_model));
                AddParameter(Parameters.VelX, new Parameter.X_Velocity(m_model));
                AddParameter(Parameters.VelY, new Parameter.Y_Velocity(m_model));
                AddParameter(Parameters.VelZ, new Parameter.Z_Velocity(m_model));
            }

            // WAVE FIELDS, optional, default = nonexistent
            if (m_model.IsWaveOn)
            {
                // All twelve wave entries, the stress and dissipation terms included, are added
                // whenever waves are on. ActivateQuantities applies the stricter ISWAVE == 4 test
                // to the stress and dissipation entries.
                AddParameter(Parameters.ShearCurr, new Parameter.CurrentShearStress(m_model));
                AddParameter(Parameters.ShearWave, new Parameter.WaveShearStress(m_model));
                AddParameter(Parameters.WaveHeight, new Parameter.WaveHeight(m_model));
                AddParameter(Parameters.WavePeriod, new Parameter.WavePeriod(m_model));
                AddParameter(Parameters.WaveDirection, new Parameter.WaveDirection(m_model));
                AddParameter(Parameters.WaveLength, new Parameter.WaveLength(m_model));
                AddParameter(Parameters.WaveVector, new Parameter.WaveVector(m_model));
                AddParameter(Parameters.WaveDiss, new Parameter.WaveDissipation(m_model));
                AddParameter(Parameters.WaveSxx, new Parameter.WaveStressSxx(m_model));
                AddParameter(Parameters.WaveSyy, new Parameter.WaveStressSyy(m_model));
                AddParameter(Parameters.WaveSxy, new Parameter.WaveStressSxy(m_model));
                AddParameter(Parameters.WaveCell, new Parameter.WaveCell(m_model));
            }

            //THERMAL PARAMETERS
            if (m_model.IsSalinityOn)
                AddParameter(Parameters.Salinity, new Parameter.Salinity(m_model));

            // Thermal entries are added only with temperature on.
            if (m_model.IsTemperatureOn)
            {
                AddParameter(Parameters.Temperature, new Parameter.Temperature(m_model));

                // Thermal options, optional
                AddParameter(Parameters.ExtinctionCoeff, new Parameter.ExtinctionCoeff(m_model));
                AddParameter(Parameters.BACKE, new Parameter.BackgroundExtinctionCoeff(m_model));
                AddParameter(Parameters.SecchiDepth, new Parameter.SecchiDepth(m_model));
                AddParameter(Parameters.IrradWater, new Parameter.IrradiatedWater(m_model));
                AddParameter(Parameters.IrradBed, new Parameter.IrradiatedBed(m_model));
                // BedHeat also needs an atmospheric module with TEMBO > 0, a condition
                // ActivateQuantities does not check.
                if (m_model.AtmModule != null && m_model.AtmModule.TEMBO > 0)
                    AddParameter(Parameters.BedHeat, new Parameter.BedTemperature(m_model));

                AddParameter(Parameters.REVC, new Parameter.EvaporativeCoef(m_model));
                AddParameter(Parameters.RCHC, new Parameter.ConvectiveCoef(m_model));
                AddParameter(Parameters.Thermal_Thick, new Parameter.ThermalThickness(m_model));

                // Here the atmospheric rainfall and evaporation entries depend on IEvap > 1, not
                // on NASER as in ActivateQuantities.
                if (m_model.AtmModule.IEvap > 1)
                {
                    AddParameter(Parameters.AtmRainfall, new Parameter.Rainfall(m_model));
                    AddParameter(Parameters.AtmEvaporation, new Parameter.Evaporation(m_model));
                }

                //Ice Cover parameters, optional:
                if (m_model.IsIceOn)
                {
                    // Ice entries are added only inside the temperature block, whereas
                    // ActivateQuantities ties them to IsIceOn alone.
                    AddParameter(Parameters.IceThickness, new Parameter.IceThickness(m_model));
                    AddParameter(Parameters.IceTemp, new Parameter.IceTemperature(m_model));
                }

                // Temperature is already on in this block, so this test reduces to IEvap > 1, the
                // same as above. The water-column entries are therefore added together with the
                // atmospheric ones.
                if (IsEvapRainfallOn())
                {
                    AddParameter(Parameters.Evaporation, new Parameter.EvaporationWC(m_model));
                    AddParameter(Parameters.Rainfall, new Parameter.RainfallWC(m_model));
                }
            }

            // Dye, optional
            if (m_model.IsDyeOn)
                AddParameter(Parameters.Dye, new Parameter.Dye(m_model));

            // Shellfish Larvae, optional
            if (m_model.IsShellfishOn)
                AddParameter(Parameters.SFL, new Parameter.ShellfishLarvae(m_model));

            // Sediment transport, optional
            if (m_model.IsSedimentOn)
            {
                // The bed sediment family is added with sediment on; SED and SND below also need
                // their own fractions on.
                AddParameter(Parameters.TSS, new Parameter.SuspendedSediment(m_model));
                AddParameter(Parameters.Bed_Top, new Parameter.BedSedimentTop(m_model));
                AddParameter(Parameters.Bed_Thick, new Parameter.BedSedimentThickness(m_model));
                AddParameter(Parameters.Bed_WetDensity, new Parameter.BedSedimentDensity(m_model));
                AddParameter(Parameters.Bed_Porosity, new Parameter.BedSedimentPorosity(m_model));
                AddParameter(Parameters.Bed_Mass, new Parameter.BedSedimentMass(m_model));
                AddParameter(Parameters.Bed_Frac, new Parameter.BedSedimentFraction(m_model));
                AddParameter(Parameters.Bed_D50, new Parameter.BedSedimentD50(m_model));

                // Cohesive sediment concentration , optional, default = nonexistent
                if (m_model.IsCohesiveOn)
                    AddParameter(Parameters.SED, new Parameter.CohesiveSedimentWC(m_model));

                // Noncohesive sediment concentration
                if (m_model.IsNoncohesiveOn)
                    AddParameter(Parameters.SND, new Parameter.NoncohesiveSedimentWC(m_model));

                //SedimentBed type
                if (m_model.SedimentBed.ISBEDMAP > 0)
                    AddParameter(Parameters.Bed_Map, new Parameter.BedSedimentMap(m_model));

                // Bed change is added with sediment on, with no further condition.
                AddParameter(Parameters.Bed_Change, new Parameter.BedSedimentChange(m_model));

                //Sediment ZLJ
                if (m_model.IsSedimentOn && m_model.SedimentModule.IsSedZLJ)
                {
                    // Nine SedZLJ entries are added here; Bed_LoadMass is added only by
                    // ActivateQuantities. The repeated IsSedimentOn test is always true inside
                    // this block.
                    AddParameter(Parameters.Bed_CoreZone, new Parameter.SedZLJCoreZone(m_model));
                    AddParameter(Parameters.Bed_TAU, new Parameter.SEDZLJShearStress(m_model));
                    AddParameter(Parameters.Bed_D50Active, new Parameter.SEDZLJD50Active(m_model));
                    AddParameter(Parameters.Bed_ErosionRate, new Parameter.SedZLJErosionRate(m_model));
                    AddParameter(Parameters.Bed_DepositionRate, new Parameter.SedZLJDepositionRate(m_model));
                    AddParameter(Parameters.Bed_NetRate, new Parameter.SedZLJNetRate(m_model));
                    AddParameter(Parameters.Bed_ToxicLoad, new Parameter.SedZLJToxicLoad(m_model));
                    AddParameter(Parameters.Bed_LoadFlux, new Parameter.SedZLJBedloadFlux(m_model));
                    AddParameter(Parameters.Bed_LoadVector, new Parameter.SedZLJBedLoadVector(m_model));
                }
            }

            // Toxic contaminants, optional, default = nonexistent
            if (m_model.IsToxicsOn)
            {
                // Bed_Toxics is added with toxics on even without sediment; ActivateQuantities
                // removes it in that case.
                AddParameter(Parameters.Toxics, new Parameter.ToxicWC(m_model));
                AddParameter(Parameters.Bed_Toxics, new Parameter.ToxicBed(m_model));
            }

            // Water quality entries are listed one by one here, while ActivateQuantities finds
            // them by reflection. The umbrella WaterQuality entry is added first.
            if (m_model.IsWaterQualityOn)
            {
                //=========================== Water Parameters
                AddParameter(Parameters.WaterQuality, new Parameter.WaterQuality(m_model));

                AddParameter(Parameters.WQ_ROC, new Parameter.RefractoryPOC(m_model));
                AddParameter(Parameters.WQ_LOC, new Parameter.LabilePOC(m_model));
                AddParameter(Parameters.WQ_DOC, new Parameter.DissolvedOrganicCarbon(m_model));
                AddParameter(Parameters.WQ_ROP, new Parameter.RefPartOrgPhosphorus(m_model));
                AddParameter(Parameters.WQ_LOP, new Parameter.LabPartOrgPhosphorus(m_model));
                AddParameter(Parameters.WQ_DOP, new Parameter.DissolvedOrganicPhosphorus(m_model));
                AddParameter(Parameters.WQ_P4D, new Parameter.Phosphate(m_model));
                AddParameter(Parameters.WQ_RON, new Parameter.RefPartOrgNitrogen(m_model));
                AddParameter(Parameters.WQ_LON, new Parameter.LabPartOrgNitrogen(m_model));
                AddParameter(Parameters.WQ_DON, new Parameter.DissolvedOrganicNitrogen(m_model));
                AddParameter(Parameters.WQ_NHX, new Parameter.Ammonia(m_model));
                AddParameter(Parameters.WQ_NOX, new Parameter.Nitrate(m_model));
                AddParameter(Parameters.WQ_SUU, new Parameter.ParticulateSilica(m_model));
                AddParameter(Parameters.WQ_SAA, new Parameter.DissolvedSilica(m_model));
                AddParameter(Parameters.WQ_COD, new Parameter.ChemicalOxygenDemand(m_model));
                AddParameter(Parameters.WQ_DOX, new Parameter.DissolvedOxygen(m_model));
                AddParameter(Parameters.WQ_TAM, new Parameter.TotalActiveMetal(m_model));
                AddParameter(Parameters.WQ_FCB, new Parameter.FecalColiform(m_model));
                AddParameter(Parameters.WQ_CO2, new Parameter.CarbonDioxide(m_model));

                AddParameter(Parameters.WQ_POC, new Parameter.ParticulateOrganicCarbon(m_model));
                AddParameter(Parameters.WQ_POP, new Parameter.ParticulateOrganicPhosphorus(m_model));
                AddParameter(Parameters.WQ_PON, new Parameter.ParticulateOrganicNitrogen(m_model));
                AddParameter(Parameters.WQ_TOC, new Parameter.TotalOrganicCarbon(m_model));
                AddParameter(Parameters.WQ_TN, new Parameter.TotalNitrogen(m_model));
                AddParameter(Parameters.WQ_TP, new Parameter.TotalPhosphorus(m_model));
                AddParameter(Parameters.WQ_TORN, new Parameter.TotalOrganicNitrogen(m_model));
                AddParameter(Parameters.WQ_TION, new Parameter.TotalInorganicNitrogen(m_model));
                AddParameter(Parameters.WQ_TORP, new Parameter.TotalOrganicPhosphorus(m_model));
                AddParameter(Parameters.WQ_TSI, new Parameter.TrophicStateIndex(m_model));
                AddParameter(Parameters.WQ_TSS_io, new Parameter.TSSio(m_model));

                AddParameter(Parameters.WQ_TKN, new Parameter.TotalKjeldahlNitrogen(m_model));
                AddParameter(Parameters.WQ_TDP, new Parameter.TotalDissolvedPhosphorus(m_model));
                AddParameter(Parameters.WQ_RHO, new Parameter.WaterDensity(m_model));
                AddParameter(Parameters.WQ_Zone, new Parameter.WaterQualityZone(m_model));

                // Biota entries need a phytoplankton module with at least one class.
                if (m_model.PhytoModule != null && m_model.PhytoModule.Classes.Count > 0)
                {
                    AddParameter(Parameters.WQ_Bio, new Parameter.Biota(m_model));
                    AddParameter(Parameters.WQ_Bio_Density, new Parameter.BiotaDensity(m_model));
                    AddParameter(Parameters.WQ_Growth_Factor, new Parameter.BiotaGrowthFactor(m_model));
                }
                // Zooplankton is added with water quality on and no zooplankton check;
                // ActivateQuantities removes it unless hasResource holds.
                AddParameter(Parameters.WQ_Zoo, new Parameter.ZooPL(m_model));

                // This uses ISRPEM > 0, while ActivateQuantities turns on root-carbon types only
                // for ISRPEM == 1.
                if (m_model.WQModule.ISRPEM > 0)
                {
                    AddParameter(Parameters.RP_Shoot, new Parameter.ShootCarbon(m_model));
                    AddParameter(Parameters.RP_Root, new Parameter.RootCarbon(m_model));
                    AddParameter(Parameters.RP_Epiphyte, new Parameter.EpiphyteCarbon(m_model));
                    AddParameter(Parameters.RP_Detritus, new Parameter.DetritusCarbon(m_model));
                }

            }

            // Diagenesis entries need diagenesis on.
            if (m_model.IsDiagenesisOn)
            {
                //sediment diagenesis model
                AddParameter(Parameters.SD_SMPON, new Parameter.SD_SMPON(m_model));
                AddParameter(Parameters.SD_SMPOP, new Parameter.SD_SMPOP(m_model));
                AddParameter(Parameters.SD_SMPOC, new Parameter.SD_SMPOC(m_model));
                AddParameter(Parameters.SD_SMDFN, new Parameter.SD_SMDFN(m_model));
                AddParameter(Parameters.SD_SMDFP, new Parameter.SD_SMDFP(m_model));
                AddParameter(Parameters.SD_SMDFC, new Parameter.SD_SMDFC(m_model));
                AddParameter(Parameters.SD_SM_NH4, new Parameter.SD_SM_NH4(m_model));
                AddParameter(Parameters.SD_SM1NH4, new Parameter.SD_SM1NH4(m_model));
                AddParameter(Parameters.SD_SM2NH4, new Parameter.SD_SM2NH4(m_model));
                AddParameter(Parameters.SD_SM_NO3, new Parameter.SD_SM_NO3(m_model));
                AddParameter(Parameters.SD_SM1NO3, new Parameter.SD_SM1NO3(m_model));
                AddParameter(Parameters.SD_SM2NO3, new Parameter.SD_SM2NO3(m_model));
                AddParameter(Parameters.SD_SM_PO4, new Parameter.SD_SM_PO4(m_model));
                AddParameter(Parameters.SD_SM1PO4, new Parameter.SD_SM1PO4(m_model));
                AddParameter(Parameters.SD_SM2PO4, new Parameter.SD_SM2PO4(m_model));
                AddParameter(Parameters.SD_SM_H2S, new Parameter.SD_SM_H2S(m_model));
                AddParameter(Parameters.SD_SM1H2S, new Parameter.SD_SM1H2S(m_model));
                AddParameter(Parameters.SD_SM2H2S, new Parameter.SD_SM2H2S(m_model));
                AddParameter(Parameters.SD_SM_SI, new Parameter.SD_SM_SI(m_model));
                AddParameter(Parameters.SD_SM1SI, new Parameter.SD_SM1SI(m_model));
                AddParameter(Parameters.SD_SM2SI, new Parameter.SD_SM2SI(m_model));
                AddParameter(Parameters.SD_SMPSI, new Parameter.SD_SMPSI(m_model));
                AddParameter(Parameters.SD_SMBST, new Parameter.SD_SMBST(m_model));
                AddParameter(Parameters.SD_SMT, new Parameter.SD_SMT(m_model));
                AddParameter(Parameters.SD_SM_SOD, new Parameter.SD_SM_SOD(m_model));
                AddParameter(Parameters.SD_SMCSOD, new Parameter.SD_SMCSOD(m_model));
                AddParameter(Parameters.SD_SMNSOD, new Parameter.SD_SMNSOD(m_model));
                AddParameter(Parameters.SD_WQBFNH4, new Parameter.SD_WQBFNH4(m_model));
                AddParameter(Parameters.SD_WQBFNO3, new Parameter.SD_WQBFNO3(m_model));
                AddParameter(Parameters.SD_WQBFO2, new Parameter.SD_WQBFO2(m_model));
                AddParameter(Parameters.SD_WQBFCOD, new Parameter.SD_WQBFCOD(m_model));
                AddParameter(Parameters.SD_WQBFPO4D, new Parameter.SD_WQBFPO4D(m_model));
                AddParameter(Parameters.SD_WQBFSAD, new Parameter.SD_WQBFSAD(m_model));
                AddParameter(Parameters.SD_Zone, new Parameter.SD_Zone(m_model));
            }

            // Flux entries need both water quality and flux on; the mud and sand split also needs
            // IWQBEN == 2.
            if (m_model.IsWaterQualityOn && m_model.IsFluxOn)
            {
                AddParameter(Parameters.SF_SOD, new Parameter.SF_SOD(m_model));
                AddParameter(Parameters.SF_COD, new Parameter.SF_COD(m_model));
                AddParameter(Parameters.SF_SAD, new Parameter.SF_SAD(m_model));
                AddParameter(Parameters.SF_NO3, new Parameter.SF_NO3(m_model));
                AddParameter(Parameters.SF_NH4, new Parameter.SF_NH4(m_model));
                AddParameter(Parameters.SF_PO4, new Parameter.SF_PO4(m_model));
                if (m_model.WQModule.IWQBEN == 2)
                {
                    AddParameter(Parameters.SF_Mud, new Parameter.SF_Mud(m_model));
                    AddParameter(Parameters.SF_Sand, new Parameter.SF_Sand(m_model));
                    AddParameter(Parameters.SF_PercentMud, new Parameter.SF_PercentMud(m_model));
                }
            }

            // Shellfish farm entries need IsShellfishFarmOn.
            if (m_model.IsShellfishFarmOn)
            {
                AddParameter(Parameters.SHF_CELL_C, new Parameter.ShellfishCellWeight(m_model));
                AddParameter(Parameters.SHF_INDI_C, new Parameter.ShellfishIndividualCarbonWeight(m_model));
                AddParameter(Parameters.SHF_DW, new Parameter.ShellfishIndividualDryWeight(m_model));
                AddParameter(Parameters.SHF_INDI, new Parameter.ShellfishIndividuals(m_model));
                AddParameter(Parameters.SHF_INDI_D, new Parameter.ShellfishDeathIndividuals(m_model));
                AddParameter(Parameters.SHF_INDI_H, new Parameter.ShellfishHarvestedIndividuals(m_model));
                AddParameter(Parameters.SHF_HARV_C, new Parameter.ShellfishHarvestedWeight(m_model));
                AddParameter(Parameters.SHF_WQAQ, new Parameter.ShellfishCellDryMeatWeight(m_model));
                AddParameter(Parameters.SHF_WQEA, new Parameter.ShellfishCellIndividuals(m_model));
                AddParameter(Parameters.SHF_FR, new Parameter.ShellfishFiltrationRate(m_model));
                AddParameter(Parameters.SHF_BMG, new Parameter.ShellfishBasalMetabolicRate(m_model));
                AddParameter(Parameters.SHF_RESPI, new Parameter.ShellfishRespiration(m_model));
                AddParameter(Parameters.SHF_GRAZI, new Parameter.ShellfishIngestion(m_model));
                AddParameter(Parameters.SHF_DEATH, new Parameter.ShellfishDeath(m_model));
                AddParameter(Parameters.SHF_FECAL, new Parameter.ShellfishFeces(m_model));
                AddParameter(Parameters.SHF_URINE, new Parameter.ShellfishUrine(m_model));
                AddParameter(Parameters.SHF_RPOC, new Parameter.ShellfishRPOC(m_model));
                AddParameter(Parameters.SHF_LPOC, new Parameter.ShellfishLPOC(m_model));
                AddParameter(Parameters.SHF_DOC, new Parameter.ShellfishDOC(m_model));
                AddParameter(Parameters.SHF_DENS, new Parameter.ShellfishStokingDensity(m_model));
                AddParameter(Parameters.SHF_Zone, new Parameter.ShellfishFarmGroup(m_model));
            }

            // LPT
            if (m_model.IsLPTOn)
            {
                // All ten LPT entries are added when LPT is on, whether or not oil mode is set.
                // GetQuatities and GetQuantityByGroup apply the oil filter.
                AddParameter(Parameters.LPT_Count, new Parameter.ParticleCount(m_model));
                AddParameter(Parameters.LPT_Density, new Parameter.OilDensity(m_model));
                AddParameter(Parameters.LPT_Thickness, new Parameter.OilThickness(m_model));
                AddParameter(Parameters.LPT_Volume_Thickness, new Parameter.OilVolume_Thickness(m_model));
                AddParameter(Parameters.LPT_Volume, new Parameter.OilVolume(m_model));
                AddParameter(Parameters.LPT_Weight, new Parameter.OilWeight(m_model));
                AddParameter(Parameters.LPT_LLA, new Parameter.ParticlePosition(m_model));
                AddParameter(Parameters.LPT_X, new Parameter.ParticlePositionX(m_model));
                AddParameter(Parameters.LPT_Y, new Parameter.ParticlePositionY(m_model));
                AddParameter(Parameters.LPT_Z, new Parameter.ParticlePositionZ(m_model));
            }

            // Groundwater evapotranspiration, optional, default = 0
            if (m_model.GroundwaterModule != null)
            {
                // ISGWIE > 0 adds the transpiration, evaporation, flow and elevation entries.
                if (m_model.GroundwaterModule.ISGWIE > 0)
                {
                    AddParameter(Parameters.EVAPSW, new Parameter.GroundwaterTranspirationRate(m_model));
                    AddParameter(Parameters.EVAPGW, new Parameter.GroundwaterEvaporationRate(m_model));
                    AddParameter(Parameters.QGW, new Parameter.GroundwaterFlow(m_model));
                    AddParameter(Parameters.AGWELV, new Parameter.GroundwaterElevation(m_model));
                }
                // ISGWIT > 0 adds zone and factor.
                if (m_model.ISGWIT > 0)
                {
                    AddParameter(Parameters.GWZone, new Parameter.GroundwaterZone(m_model));
                    AddParameter(Parameters.GWFactor, new Parameter.GroundwaterFactor(m_model));
                }
                // Fluxes need either ISGWIE > 0 or ISGWIT != 0, the same test ActivateQuantities
                // uses.
                if (m_model.GroundwaterModule.ISGWIE > 0 || m_model.ISGWIT != 0)
                    AddParameter(Parameters.GWFluxes, new Parameter.GroundwaterFluxes(m_model));
            }

            //Spatially Varying Field Topography Data (flag default = 0)

            if (m_model.TopoFlag > 0)
                AddParameter(Parameters.Topography, new Parameter.TopographyField(m_model));
            // Each spatial field is added when its flag is above zero, matching the tests in
            // ActivateQuantities.
            if (m_model.RoughnessFlag > 0)
                AddParameter(Parameters.Roughness, new Parameter.RoughnessField(m_model));
            if (m_model.VegetationFlag > 0)
                AddParameter(Parameters.Vegetation, new Parameter.VegetationField(m_model));
            if (m_model.SeepageFlag > 0)
                AddParameter(Parameters.Groundwater, new Parameter.GroundwaterField(m_model));
            if (m_model.WindFlag > 0)
                AddParameter(Parameters.WindField, new Parameter.WindField(m_model));
            if (m_model.PressureFlag > 0)
                AddParameter(Parameters.PressureField, new Parameter.PressureField(m_model));

            //Precipitation over the Inundation Extent (flag default = 0)
            if (m_model.RainfallFlag > 0)
                AddParameter(Parameters.Precipitation, new Parameter.PrecipitationField(m_model));

            //Evapotranspiration over the Inundation Extent (flag default = 0)
            if (m_model.EvaporationFlag > 0)
                AddParameter(Parameters.Evapotranspiration, new Parameter.EvapotranspirationField(m_model));

            // Local Wind Shelter Multiplier (flag default = 0)
            if (m_model.WindShelterFlag > 0)
                AddParameter(Parameters.WindShelterField, new Parameter.WindShelterField(m_model));

            // Local Atmospheric Shading (flag default = 0)
            if (m_model.AtmShadingFlag > 0)
                AddParameter(Parameters.ShadingField, new Parameter.AtmosphericShadingField(m_model));

            // Snow and ice-thickness fields need ice on plus their own flag.
            if (m_model.IsIceOn)
            {
                if (m_model.SnowFlag > 0)
                    AddParameter(Parameters.SnowDepthField, new Parameter.SnowDepthField(m_model));
                if (m_model.SnowfallFlag > 0)
                    AddParameter(Parameters.SnowfallField, new Parameter.SnowfallField(m_model));
                if (m_model.IceThicknessFlag > 0)
                    AddParameter(Parameters.IceThicknessField, new Parameter.IceThicknessField(m_model));
            }

            // PROPELLER WASHING BOTTOM STRESSES
            if (m_model.IsPropWashOn)
            {
                // GetQuatities removes the mesh from PropWash lists requested for VIEW_3D alone.
                AddParameter(Parameters.Ship_Track, new Parameter.PropWash_ShipTrack(m_model));
                AddParameter(Parameters.PropWashMesh, new Parameter.PropWash_Mesh(m_model));
            }
        }

    }
}
