using System;
using System.Windows.Forms;

namespace EVRALIX
{
    public class DataValid
    {
        public static bool NumericTextValid(ErrorProvider err, TextBox txt, string msg, TabControl tab = null, int tabidx = 0, float minvalue = float.MinValue, float maxvalue = float.MaxValue)
        {
            bool ret = true;
            double v = 0;

            // Blank text passes and counts as 0 for the range check.
            if (txt.Text.Trim() != ""
                    && !double.TryParse(txt.Text, out v))
            {
                err.SetError(txt, msg);
                txt.Focus();
                if (tab != null && tabidx >= 0)
                {
                    // Sets the tab's tab order, not the selected page.
                    tab.TabIndex = tabidx;
                }
                ret = false;
            }
            else
            {
                // The range is checked only when a minimum is given; a maximum alone is ignored.
                if (minvalue != float.MinValue && (v < (double)minvalue || v > (double)maxvalue))
                {
                    err.SetError(txt, String.Format("Value must be between {0} and {1}.", minvalue, maxvalue));
                    ret = false;
                }
                else
                {
                    err.SetError(txt, "");
                }
            }
            return ret;
        }

        public static bool CellValid(DataGridViewCell obj, string msg, TabControl tab = null, int tabidx = 0, float minvalue = float.MinValue, float maxvalue = float.MaxValue)
        {
            bool ret = true;

            double v = 0.0;
            // A null cell value throws here; blank text passes as 0.
            if (obj.Value.ToString().Trim() != "" && !double.TryParse(obj.Value.ToString(), out v))
            {
                obj.ErrorText = msg;
                if (tab != null && tabidx >= 0)
                {
                    tab.TabIndex = tabidx;
                }
                ret = false;
            }
            else if (minvalue != float.MinValue)
            {
                if (v < (double)minvalue || v > (double)maxvalue)
                {
                    obj.ErrorText = String.Format("Value must be between {0} and {1}.", minvalue, maxvalue);
                    ret = false;
                }
            }
           

            return ret;
        }
    }
}
