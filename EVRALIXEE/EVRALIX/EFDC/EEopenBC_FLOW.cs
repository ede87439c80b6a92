/*
 * Defines the boundary group kinds. Each constructor sets the group Type and sizes the group's
 * constituent arrays. Open boundary groups get two slots per constituent; flow, withdrawal/return
 * and jet plume groups get one; structure groups allocate none here. DYE always gets at least one
 * column, and CWQ gets one column when water quality is off. A group the base constructor leaves
 * without a name receives a default made from a type prefix and its index.
 */
using System;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
namespace EVRALIX.EFDC
{
    //===============================================================================================================================
    /// <summary>
    /// Class for Open Boundary Condition Group
    /// </summary>
    //===============================================================================================================================
    public class OpenBcGroup : BoundaryGroup
    {
        public int NTSCR;

        public OpenBcGroup(Model model, int idx) : base(model, idx)
        {
            int nsize = model.NDYE > 0 ? model.NDYE : 1;
            // East is only the starting type of a new open boundary group.
            Type = BoundaryType.East;
            // Two slots per constituent, matching the two slots each BcLevelCell allocates.
            SAL = new float[2];
            TEM = new float[2];
            DYE = new float[2, nsize];
            SFL = new float[2];
            SED = new float[2, model.NSED];
            SND = new float[2, model.NSND];
            TOX = new float[2, model.NTOX];
            // With water quality off, CWQ still gets a single column, so it is never left null.
            CWQ = new float[2, !m_model.IsWaterQualityOn ? 1 : model.WQModule.NWQV];

            // Name is tested after the base constructor has run, so only a null or empty name is
            // replaced. For example, index 3 gives "OBC_3".
            if (Name == null || Name == "") Name = "OBC_" + idx.ToString();
        }
    }
    //===============================================================================================================================

    //===============================================================================================================================
    /// <summary>
    /// Class for Flow Boundary Condition Group
    /// </summary>
    //===============================================================================================================================
    public class FlowBcGroup : BoundaryGroup
    {
        public int NQSMUL;
        public int NQSMFF;
        public int IQSERQ;

        public FlowBcGroup(Model model, int idx) : base(model, idx)
        {
            int nsize = model.NDYE > 0 ? model.NDYE : 1;
            Type = BoundaryType.Flow;
            // One slot per constituent; BcFlowCell.ReadFromEFDC_EE writes its values into slot 0
            // of these arrays.
            SAL = new float[1];
            TEM = new float[1];
            DYE = new float[1, nsize];
            SFL = new float[1];
            SED = new float[1, model.NSED];
            SND = new float[1, model.NSND];
            TOX = new float[1, model.NTOX];
            CWQ = new float[1, !model.IsWaterQualityOn ? 1 : model.WQModule.NWQV];

            // For example, index 2 gives "BcFlow_2" when no name was set.
            if (Name == null || Name == "") Name = "BcFlow_" + idx.ToString();
        }
    }
    //===============================================================================================================================

    //===============================================================================================================================
    /// <summary>
    /// Class for Withdrawal/Return Boundary Condition Group
    /// </summary>
    //===============================================================================================================================
    public class WithdrawalReturnBcGroup : BoundaryGroup
    {
        public double QWRE;
        public int NQW_RQ;
        public int NQWR_U;
        public int NQWR_D;
        public double BQWR_U;
        public double BQWR_D;
        public double ANG_D;

        public WithdrawalReturnBcGroup(Model model, int idx) : base(model, idx)
        {
            int nsize = model.NDYE > 0 ? model.NDYE : 1;
            Type = BoundaryType.WR;
            // One slot per constituent, sized the same way as a flow group.
            SAL = new float[1];
            TEM = new float[1];
            DYE = new float[1, nsize];
            SFL = new float[1];
            SED = new float[1, model.NSED];
            SND = new float[1, model.NSND];
            TOX = new float[1, model.NTOX];
            CWQ = new float[1, !model.IsWaterQualityOn ? 1 : model.WQModule.NWQV];

            // For example, index 4 gives "BcWR_4" when no name was set.
            if (Name == null || Name == "") Name = "BcWR_" + idx.ToString();
        }
    }
    //===============================================================================================================================

    //===============================================================================================================================
    /// <summary>
    /// Class for Hydraulic Structure Boundary Condition Group
    /// </summary>
    //===============================================================================================================================
    public class StructureBcGroup : BoundaryGroup
    {
        public StructureBcGroup(Model model, int idx) : base(model, idx)
        {
            // No constituent arrays are allocated here; only Type and a default name are set.
            Type = BoundaryType.Struct;

            if (Name == null || Name == "") Name = "BcStruct_" + idx.ToString();
        }
    }
    //===============================================================================================================================

    //===============================================================================================================================
    /// <summary>
    /// Class for Jet Plume Boundary Condition Group
    /// </summary>
    //===============================================================================================================================
    public class JetPlumeBcGroup : BoundaryGroup
    {
        public JetPlumeBcGroup(Model model, int idx) : base(model, idx)
        {
            int nsize = model.NDYE > 0 ? model.NDYE : 1;
            Type = BoundaryType.JetPlume;
            // One slot per constituent, the same sizing as flow and withdrawal/return groups.
            SAL = new float[1];
            TEM = new float[1];
            DYE = new float[1, nsize];
            SFL = new float[1];
            SED = new float[1, model.NSED];
            SND = new float[1, model.NSND];
            TOX = new float[1, model.NTOX];
            CWQ = new float[1, !model.IsWaterQualityOn ? 1 : model.WQModule.NWQV];

            // For example, index 1 gives "JetPlume_1" when no name was set.
            if (Name == null || Name == "") Name = "JetPlume_" + idx.ToString();
        }
    }
    //===============================================================================================================================

}
