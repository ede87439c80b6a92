using System;
using EVRALIX.EFDC;

namespace EVRALIX
{
    /// <summary>
    /// EventArgs for EFDC data.
    /// </summary>
    public class EFDCDataEventArgs : System.EventArgs
    {
        #region Fields

        /// <summary>
        /// All fields are protected and have only getters, so values can change after construction
        /// only through a derived class.
        /// </summary>
        protected object m_data;
        protected int[] m_cells;
        protected Model m_model;
        protected EFDC.Parameter.Parameter m_par;
        protected double m_timeVal;
        /// <summary>
        /// The time index is kept as given, with no bounds check against the model's time steps.
        /// </summary>
        protected int m_timeIdx;
        protected int m_clsOpt;
        protected int m_lyrOpt;

        #endregion

        #region Properties

        /// <summary>
        /// Gets data;
        /// </summary>
        public object Data
        {
            // Data is typed as object, so handlers must cast it to whatever type the sender placed
            // in it.
            get { return m_data; }
        }

        /// <summary>
        /// Gets selected cell indexes.
        /// </summary>
        public int[] SelectedCells
        {
            get { return m_cells; }
        }

        /// <summary>
        /// Gets Model object.
        /// </summary>
        public Model Model
        {
            get { return m_model; }
        }

        /// <summary>
        /// Gets Parameter object.
        /// </summary>
        public EFDC.Parameter.Parameter Quantity
        {
            get { return m_par; }
        }

        /// <summary>
        /// Gets time index.
        /// </summary>
        public int TimeIndex
        {
            get { return m_timeIdx; }
        }

        /// <summary>
        /// Gets time value.
        /// </summary>
        public double TimeValue
        {
            get { return m_timeVal; }
        }

        /// <summary>
        /// Gets class option.
        /// </summary>
        public int ClassOption
        {
            get { return m_clsOpt; }
        }

        /// <summary>
        /// Gets layer option. 
        /// </summary>
        public int LayerOption
        {
            get { return m_lyrOpt; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="model">EFDC model object.</param>
        /// <param name="par">Parameter object.</param>
        /// <param name="data">Data object.</param>
        /// <param name="timeIdx">Time index.</param>
        /// <param name="cells">Selected cells.</param>
        /// <param name="clsOpt">Class option.</param>
        /// <param name="lyrOpt">Layer option.</param>
        public EFDCDataEventArgs(Model model, EFDC.Parameter.Parameter par, object data, int timeIdx, int[] cells, int clsOpt, int lyrOpt)
        {
            // No argument is checked here; null model, parameter, data or cells pass straight
            // through, so handlers must test for null before use.
            m_data = data;
            // The caller's array is stored as is, not copied, so later changes to it by the sender
            // show through SelectedCells for every handler.
            m_cells = cells;
            m_model = model;
            m_par = par;
            m_timeIdx = timeIdx;
            double[] times = (model != null && par != null) ? model.GetTimes(par.ID, false, null, clsOpt) : null;
            m_timeVal = (times != null && timeIdx >= 0 && timeIdx < times.Length) ? times[timeIdx] : 0;
            m_clsOpt = clsOpt;
            m_lyrOpt = lyrOpt;
        }

        #endregion

    }
}
