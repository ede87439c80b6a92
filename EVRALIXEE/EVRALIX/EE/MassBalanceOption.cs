/*
 * Extends the inherited computational options with a chart reference, a show-plot flag and three
 * parse-command integers; it only stores these values and does no plotting or parsing itself.
 */
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class MassBalanceOption : EVRALIX.EFDC.ComputationalOptions
    {
        private EFDCChart _chart;
        public EFDCChart Chart
        {
            get
            {
                return _chart;
            }
            set
            {
                _chart = value;
            }
        }
        // The parse-command values each new option starts with (nothing else reads them yet).
        public int OptionPreParseStartCommand, OptionPreParseEndCommand, OptionPostParseEndCommand;
        private bool _ShowPlot;
        public bool ShowPlot
        {
            get
            {
                return _ShowPlot;
            }
            set
            {
                _ShowPlot = value;
            }
        }

        /// <summary>
        /// Both pre-parse values start at 1 and the post-parse end at 2; Chart stays null and
        /// ShowPlot false until a caller sets them.
        /// </summary>
        public MassBalanceOption()
        {
            OptionPreParseStartCommand = 1;
            OptionPreParseEndCommand = 1;
            OptionPostParseEndCommand = 2;
        }
    }
}
