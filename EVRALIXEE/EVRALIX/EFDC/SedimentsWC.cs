/*
 * Manages the model's water-column sediment results: Open opens the model's OutputWC on the result
 * file in the work path only when that file exists, and Close releases it. Generate_Uniform_WC
 * sets every sediment class's concentration to that class's SEDO value in each cell from layer
 * KL-1 up.
 */
using System.IO;

namespace EVRALIX.EFDC
{
    public class SedimentsWC
    {
        protected Model m_model;
        protected OutputWC m_output;

        public string ErrorMessage;

        public SedimentsWC(Model model)
        {
            ErrorMessage = "";
            if (model == null) return;
            m_model = model;
            var results = m_model.Results;
        }

        public void Open()
        {
            if (string.IsNullOrEmpty(m_model.WorkPath)) return;
            string filename = System.IO.Path.Combine(m_model.WorkPath, Constants.FILE_PRO_PREFIX + Constants.FILE_WC + Constants.FILE_RES_EXT);
            if (File.Exists(filename) == false) return;

            m_output = m_model.Results.OutputWC;
            // m_output stays null when the file is missing or the model has no OutputWC, and Close
            // allows for that.
            if (m_output == null) return;
            m_output.Open(filename,false);
        }
        public void Close()
        {
            if (m_output != null) m_output.Close();
        }

        public void Generate_Uniform_WC()
        {
            // set the sediment concentration arrays 
            // This does not set the settling flux for dmu and dml

            SedimentModule SEDModule = m_model.SedimentModule;
            int lc = m_model.Grid.LC;
            int kc = m_model.Grid.KC;

            for ( int nx = 0; nx < m_model.NSXD; nx++)
            {
                for ( int l=0; l< lc; l++)
                {
                    // Layers below index KL-1 keep their current values; with KC of 3 and KL of 2,
                    // indices 1 and 2 are set.
                    for ( int k=m_model.Grid.Cells[l].KL-1; k<kc; k++)
                    {
                        SEDModule.IC[nx][l][k] = (float)SEDModule.Classes[nx].SEDO;
                    }
                }
            }
                  
        }
    }
}
