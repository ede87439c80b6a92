using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVRALIX.EE.Hydrodynamics
{
    /// <summary>
    /// Implements a dialog to set the wind drag coefficients. For the most part this uses the
    /// data provided in EPA's EFDC manual for values and formulations.
    /// </summary>
    public partial class frmWindDrag : Form
    {
        /// <summary>
        /// Stores the predefined wind drag equations provided in the EFDC manual.
        /// </summary>
        Dictionary<string, double[]> _preDefinedWDE;

        /// <summary>
        /// Stores the values for the equation selected by the user.
        /// </summary>
        double[] _values;

        /// <summary>
        /// Initializes a new instance of the <see cref="frmWindDrag"/> class.
        /// </summary>
        public frmWindDrag()
        {
            // initialize with the EFDC default coefficients
            _preDefinedWDE = new Dictionary<string, double[]>()
            {
                // W_b W_c C_b C_c
                { "Nominal Air/Water Interface", new double[]{ 0.0, 100.0, 0.00063, 0.00723} },
                { "Zigrang and Sylvester 1982", new double[]{ 2.8, 20.0, 0.00110, 0.00260 } },
                { "Amorocho and DeVries 1980",new double[]{ 5.00, 19.22, 0.000565, 0.002513} },
                { "Swanson 1974", new double[]{ 0.0, 20.00, 0.00075, 0.00745} },
                { "Hicks 1972", new double[]{ 15.0, 20.00, 0.00170, 0.00250} },
            };

            // build the controls
            InitializeComponent();

            // bind the pre-defined values to the combo box
            cmbEqn.DataSource = new BindingSource(_preDefinedWDE.Keys, null);
        }

        /// <summary>
        /// Null until the combo box has fired a selection. This returns the dictionary's own array,
        /// not a copy, so a caller that writes into it changes the predefined set for this dialog
        /// instance.
        /// </summary>
        public double[] Values
        {
            get { return _values; }
        }

        /// <summary>
        /// Handles the <see cref="cmbEqn"/> selected index changed event.
        /// </summary>
        void cmbEqn_SelectedIndexChanged(object sender, EventArgs e)
        {
            var eqnName = (string)cmbEqn.SelectedItem;
            // Only names present in the dictionary load coefficients. Any other selection leaves
            // both the values and the text boxes as they were.
            if (_preDefinedWDE.ContainsKey(eqnName))
            {
                // This is assigned before the length check, so a short array becomes Values even
                // though the text boxes keep showing the previous set.
                _values = _preDefinedWDE[eqnName];
                if (_values == null || _values.Length < 4) { return; }
                // The array order is W_b, W_c, C_b, C_c. The boxes stand beside the labels Wb,
                // Wc, Cc and Cb from top to bottom: tbWb, tbCc, tbWc, then tbCb.
                tbWb.Text = _values[0].ToString();
                tbCc.Text = _values[1].ToString();
                tbWc.Text = _values[3].ToString();
                tbCb.Text = _values[2].ToString();
            }
        }
    }
}
