/*
 * Exposes component 1 of the velocity output as a one-component layered parameter. Full-grid
 * requests take the second component of VelocityVector's GetValues. Cell subsets read VelVec from
 * m_out and keep component 1. GetValuesHF does the same from a subset's HF file.
 */
using System.IO;

namespace EVRALIX.EFDC.Parameter
{
    public class Y_Velocity : VelocityVector
    {
        public Y_Velocity(Model model)
            : base(model, Parameters.VelY)
        {
            this.Name = "Y_Velocity";
            this.Desc = "Y-Velocity";
            this.Abbr = "";
            this.m_NC = 1;
            this.m_3D = View3DType.VolumeWC;
            this.ViewOpt = Parameter.VIEW_TS | Parameter.VIEW_VP | Parameter.VIEW_LP | Parameter.VIEW_2DV | Parameter.VIEW_2DH | Parameter.VIEW_3D;
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {


            if (cellIdx != null)
            {
                return this.GetCellValues(time, timeIdx, cellIdx);
            }


            // Takes the second component of the base result and wraps it as this parameter's
            // single component.
            float[][] rv = base.GetValues(time, timeIdx, cellIdx)[1];

            if (rv == null)
                return null;

            return new float[][][] { rv };
        }

        /// <summary>
        /// Record 0, a clamped negative index, or a missing output file all yield a fresh cells ×
        /// KC array instead of a read. A failed read leaves the single component null. cellIdx must
        /// not be null.
        /// </summary>
        public override float[][][] GetCellValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][] x = null;
            int icsz = cellIdx.Length;
            if (time >= 0) timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
            if (timeIdx < 0) timeIdx = 0;
            if (timeIdx <= 0 || m_out == null)
                x = ArrayResize.New<float>(icsz, m_model.Grid.KC);
            else
                if (timeIdx > 0)
            {
                float[][][] tmp = m_out.ReadCellData(Parameters.VelVec, timeIdx, cellIdx);
                if (tmp != null) x = tmp[1];
            }

            return new float[][][] { x };
        }

        public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
        {
            // A reader is created only when none exists and the prefix is "EE". The file is closed
            // again only if it was opened here. Returns null when the file or the data is missing.
            float[][] x = new float[1][];


            string fileName;



            fileName = GetFileNameHF(isub);
            if (!File.Exists(fileName)) return null;

            if (m_outHF == null) if (m_prefixNameHF == "EE") m_outHF = new OutputHF_WC(m_model, fileName);
            bool isOpenedOpen = m_outHF.IsOpened;
            if (!isOpenedOpen) m_outHF.Open(fileName, true);

            float[][] rv = m_outHF.ReadDataHF(Parameters.VelVec, timeIdx, nPts, iPt, cell);
            if (!isOpenedOpen) m_outHF.Close();
            if (rv != null)
                x[0] = rv[1];
            else
                return null;

            return x;
        }
    }
}
