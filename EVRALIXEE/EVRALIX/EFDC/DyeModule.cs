using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRALIX.EFDC
{
    public class DyeModule:WCTransportModule<DyeClass>
    {
        /// <summary>The dye series file read after the dye module's own file.</summary>
        public string DCS = Constants.FILE_DYE;

        public DyeModule(Model model) : base(model, ConstituentType.Dye)
        {
        }

        /// <summary>
        /// Setting the count resizes the class list and layer arrays, and clears ICStats so the
        /// statistics are rebuilt.
        /// </summary>
        public int NDYE { get => m_NC; set {
                ResizeClasses(value);
                ResizeWCLayers(m_model.Grid.KC);
                ICStats = null;
            } }

        // dye classes not dependent on cells like sediment module
        public override void ResizeClasses(int NC)
        {
            m_NC = NC;

            Classes = Classes ?? new List<DyeClass>();

            // Classes are trimmed from the end, so the remaining ones keep their ids and settings.
            while (Classes.Count > m_NC)
                Classes.RemoveAt(Classes.Count - 1);

            while (Classes.Count < m_NC)
                Classes.Add(new DyeClass(Classes.Count + 1));

            // Every dye series is given the new class count so it stays the same as the class
            // list.
            foreach (var ser in m_model.DSER)
                ser.ClassCnt = m_NC;
        }

        public void ResizeDyeArrays()
        {
            int cellCnt = m_model.Grid.LC;
            int kc = m_model.Grid.KC;

            ResizeClasses(m_NC);
            // IC is sized [class, cell, layer] to match the current grid.
            ArrayResize.Resize3D(ref IC, m_NC, cellCnt, kc);
        }



        /// <summary>
        /// This function adjusts the dimension of certain modules when the number of layers has changed
        /// </summary>
        public override void ResizeWCLayers(int kc)
        {
            base.ResizeWCLayers(kc);
            // Other modules' arrays are resized along with the layer change, using the current
            // class counts.
            m_model.ResizeModuleArrays(m_NC, m_model.NSED, m_model.NSND, m_model.NTOX);
        }
        public override void InitializeHeaderArray()
        {
            header.Clear();
            header.Add("C-------------------------------------------------------------------------------EE", "");
        }
    }
}
