/*
 * Checks that typed input is a number, parsing it as a double and, when a bound is given, testing
 * it against a float range. The text box check reports through an ErrorProvider and moves focus,
 * while the cell check writes the cell's own ErrorText. Both return false on failure and can
 * switch a tab control to the page that holds the field.
 */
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
                    // Selects the tab page that holds the field.
                    tab.SelectedIndex = tabidx;
                }
                ret = false;
            }
            else
            {
                // The range is checked when a minimum or a maximum is given.
                if ((minvalue != float.MinValue || maxvalue != float.MaxValue) && (v < (double)minvalue || v > (double)maxvalue))
                {
                    // Only the range message is set here; focus and the tab page stay as they are,
                    // unlike on a parse failure.
                    err.SetError(txt, String.Format("Value must be between {0} and {1}.", minvalue, maxvalue));
                    ret = false;
                }
                else
                {
                    // An empty message clears any error mark left on the box by an earlier check.
                    err.SetError(txt, "");
                }
            }
            return ret;
        }

        public static bool CellValid(DataGridViewCell obj, string msg, TabControl tab = null, int tabidx = 0, float minvalue = float.MinValue, float maxvalue = float.MaxValue)
        {
            bool ret = true;

            double v = 0.0;
            // Clearing first means a value that passes drops any message left by an earlier check.
            obj.ErrorText = "";
            // A null cell value counts as blank; blank text passes as 0.
            if (Convert.ToString(obj.Value).Trim() != "" && !double.TryParse(Convert.ToString(obj.Value), out v))
            {
                obj.ErrorText = msg;
                if (tab != null && tabidx >= 0)
                {
                    tab.SelectedIndex = tabidx;
                }
                ret = false;
            }
            else if (minvalue != float.MinValue || maxvalue != float.MaxValue)
            {
                // With minvalue 0 and maxvalue 10, blank text gives v = 0 and passes, while 12
                // fails.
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
