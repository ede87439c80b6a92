/*
 * Holds small parameter containers and dialog helpers. ParameterTable and Generic_Options keep
 * label, value and tooltip rows as strings. ShowValue writes each row from a double, and the
 * GetValue overloads read it back through TryParse. EE_General.CheckTimeModel compares a date
 * range with the model's TBEGIN–TEND span. When the range exceeds that span by more than 10%, it
 * fills the shared static GenOpts and shows frmOptionView so the user can edit the range or take
 * the model span. InputBox builds a one-field modal form, EEParameter describes a bounded
 * quantity, and ControlAnchor records a control's distance to its nearest parent edges and
 * restores it later.
 */
namespace EVRALIX {
    /// <summary>
    /// Rows live inside ParameterTable's array, and ShowValue assigns through m_rows[idx] directly.
    /// That writes to the array element in place, whereas a row copied into a local variable would
    /// change only the copy.
    /// </summary>
    public struct ParameterRow {
        private string m_label;

        private string m_value;

        private string m_toolTip;

        public string Label {
            get {
                return m_label;
            }
            set {
                m_label = value;
            }
        }

        public string Value {
            get {
                return m_value;
            }
            set {
                m_value = value;
            }
        }

        public string ToolTip {
            get {
                return m_toolTip;
            }
            set {
                m_toolTip = value;
            }
        }
    }

    public class ParameterTable {
        protected int m_count;

        protected ParameterRow[] m_rows;

        /// <summary>
        /// The setter allocates a fresh array of empty rows and discards earlier contents. Count
        /// must be set before ShowValue or GetValue, since m_rows is null until then, and a
        /// negative count throws when the array is created.
        /// </summary>
        public int Count {
            get {
                return m_count;
            }
            set {
                m_count = value;
                m_rows = new ParameterRow[m_count];
            }
        }

        /// <summary>
        /// Uses the format string when it is non-empty and default ToString otherwise, both in the
        /// current culture; for example, 3.14159 with "F2" stores "3.14". An idx outside 0..Count-1
        /// throws IndexOutOfRangeException.
        /// </summary>
        public void ShowValue(int idx, string label, double value, string format = "", string tooltip = "") {
            m_rows[idx].Label = label;
            m_rows[idx].Value = ((!string.IsNullOrEmpty(format)) ? value.ToString(format) : value.ToString());
            m_rows[idx].ToolTip = tooltip;
        }

        /// <summary>
        /// The TryParse result is ignored, so a null or unparsable Value yields 0 (false in the
        /// bool overload) rather than an error. Parsing uses the current culture, matching
        /// ShowValue.
        /// </summary>
        public void GetValue(int idx, out int value) {
            int.TryParse(m_rows[idx].Value, out value);
        }

        public void GetValue(int idx, out float value) {
            float.TryParse(m_rows[idx].Value, out value);
        }

        public void GetValue(int idx, out double value) {
            double.TryParse(m_rows[idx].Value, out value);
        }

        public void GetValue(int idx, out bool value) {
            bool.TryParse(m_rows[idx].Value, out value);
        }

        public ParameterTable() {
            HiddenStrings.EFDCRuntime.Initialize();
        }
    }

    /// <summary>
    /// The arrays are reference types, so every copy of this struct shares the same Prompt, Def and
    /// DefToolTips arrays. Edits to their elements through any copy, including one passed to a form
    /// or event args, are seen by all copies.
    /// </summary>
    public struct Generic_Options {
        public int nOpts;

        public string Caption;

        public string[] Prompt;

        public string[] Def;

        public string[] DefToolTips;

        /// <summary>
        /// Reallocating all three arrays clears them. Assigning nOpts directly changes the count
        /// without reallocating, which is why CheckTimeModel allocates the arrays itself after
        /// setting it.
        /// </summary>
        public int RowCount {
            get {
                return nOpts;
            }
            set {
                nOpts = value;
                Prompt = new string[nOpts];
                Def = new string[nOpts];
                DefToolTips = new string[nOpts];
            }
        }

        /// <summary>
        /// Same formatting rule as ParameterTable.ShowValue, but writes into the three parallel
        /// arrays, which must already hold more than idx elements.
        /// </summary>
        public void ShowValue(int idx, string label, double value, string format = "", string tooltip = "") {
            Prompt[idx] = label;
            Def[idx] = ((!string.IsNullOrEmpty(format)) ? value.ToString(format) : value.ToString());
            DefToolTips[idx] = tooltip;
        }

        /// <summary>
        /// Unparsable or null Def text leaves the out value at its default of 0 (false for bool).
        /// </summary>
        public void GetValue(int idx, out int value) {
            int.TryParse(Def[idx], out value);
        }

        public void GetValue(int idx, out float value) {
            float.TryParse(Def[idx], out value);
        }

        public void GetValue(int idx, out double value) {
            double.TryParse(Def[idx], out value);
        }

        public void GetValue(int idx, out bool value) {
            bool.TryParse(Def[idx], out value);
        }
    }

    /// <summary>
    /// Bundles the options, grid and error provider for a validation handler. Result stays false
    /// until a handler sets it.
    /// </summary>
    public class ValidateDataEventArgs : System.EventArgs {
        private Generic_Options m_options;

        private System.Windows.Forms.DataGridView m_table;

        private System.Windows.Forms.ErrorProvider m_provider;

        private bool m_result;

        public Generic_Options Options {
            get {
                return m_options;
            }
            set {
                m_options = value;
            }
        }

        public System.Windows.Forms.DataGridView Table {
            get {
                return m_table;
            }
            set {
                m_table = value;
            }
        }

        public System.Windows.Forms.ErrorProvider Provider {
            get {
                return m_provider;
            }
            set {
                m_provider = value;
            }
        }

        public bool Result {
            get {
                return m_result;
            }
            set {
                m_result = value;
            }
        }

        public ValidateDataEventArgs(Generic_Options opt, System.Windows.Forms.DataGridView table, System.Windows.Forms.ErrorProvider provider) {
            HiddenStrings.EFDCRuntime.Initialize();
            Options = opt;
            Table = table;
            Provider = provider;
        }
    }

    public class EE_General {
        /// <summary>
        /// Shared static state: both CheckTimeModel overloads overwrite it, so a caller reading
        /// GenOpts afterwards sees whatever the most recent dialog left.
        /// </summary>
        public static Generic_Options GenOpts;

        /// <summary>
        /// Dates are changed only when the dialog is shown, meaning the requested range is more
        /// than 1.1 times the model duration. Errors are reported through sErr rather than thrown,
        /// and an empty sErr means success.
        /// </summary>
        public static void CheckTimeModel(EVRALIX.EFDC.Model m_model, ref double Date1, ref double Date2, out string sErr) {
            sErr = "";
            try {
                // A duration of 0.0001 or less is replaced by 1.0 to avoid dividing by zero or a
                // negative span. Example: TBEGIN 0, TEND 10, Date1 0, Date2 12 gives 12/10 = 1.2 >
                // 1.1, so the dialog opens; with Date2 10.5 the ratio is 1.05 and nothing changes.
                double num = m_model.Timing.TEND - m_model.Timing.TBEGIN;
                if (num <= 0.0001) {
                    num = 1.0;
                }
                if ((Date2 - Date1) / num > 1.1) {
                    GenOpts.Caption = HiddenStrings.EFDCStrings.Get(-621508173 ^ -621507567);
                    GenOpts.nOpts = 3;
                    GenOpts.Prompt = new string[GenOpts.nOpts];
                    GenOpts.Def = new string[GenOpts.nOpts];
                    GenOpts.DefToolTips = new string[GenOpts.nOpts];
                    GenOpts.Prompt[0] = HiddenStrings.EFDCStrings.Get(1812863419 ^ 802984910 ^ 1137872807);
                    GenOpts.Prompt[1] = HiddenStrings.EFDCStrings.Get(-621508173 ^ -621507491);
                    GenOpts.Prompt[2] = HiddenStrings.EFDCStrings.Get(-1514479675 << 3 ^ 769062944);
                    GenOpts.Def[0] = string.Format(HiddenStrings.EFDCStrings.Get(~-2130192606 ^ 2130194165), Date1);
                    GenOpts.Def[1] = string.Format(HiddenStrings.EFDCStrings.Get(368546410 >> 2 ^ 92136114), Date2);
                    GenOpts.Def[2] = HiddenStrings.EFDCStrings.Get(1384072543 ^ 1384072039);
                    // ShowDialog blocks until the form closes. DialogResult is read before Dispose
                    // because the form is unusable afterwards.
                    frmOptionView frmOptionView2 = new frmOptionView(GenOpts, (System.Windows.Forms.Form)null);
                    frmOptionView2.ShowDialog();
                    System.Windows.Forms.DialogResult dialogResult = frmOptionView2.DialogResult;
                    frmOptionView2.Dispose();
                    // On cancel, both dates become NaN and sErr is set, so callers can detect the
                    // abort from either.
                    if (dialogResult == System.Windows.Forms.DialogResult.Cancel) {
                        sErr = HiddenStrings.EFDCStrings.Get(1424425023 ^ 1424426617);
                        Date1 = double.NaN;
                        Date2 = Date1;
                        return;
                    }
                    // Row 2 is read as a flag that defaults to false. True replaces the range with
                    // the model span; otherwise rows 0 and 1 are parsed, each falling back to its
                    // incoming date.
                    if (Utilities.ParseBool(GenOpts.Def[2], false, "")) {
                        Date1 = m_model.Timing.TBEGIN;
                        Date2 = m_model.Timing.TEND;
                    } else {
                        Date1 = Utilities.ParseDbl(GenOpts.Def[0], Date1, "");
                        Date2 = Utilities.ParseDbl(GenOpts.Def[1], Date2, "");
                    }
                    // An empty or reversed range sets sErr, but Date1 and Date2 still hold the new
                    // values.
                    if (Date1 >= Date2) {
                        sErr = HiddenStrings.EFDCStrings.Get(-628761013 ^ -628762595);
                    }
                }
            } catch (System.Exception ex) {
                // Any exception becomes sErr, and the dates may already be partly updated at this
                // point.
                sErr = ex.Message;
            }
        }

        /// <summary>
        /// The initial range is the first and last entries of m_active.Times. A series with RowCnt
        /// 0 indexes -1 and throws, and nothing in this overload catches exceptions.
        /// </summary>
        public static void CheckTimeModel(EVRALIX.EFDC.Model m_model, ref EVRALIX.EFDC.ConcentrationDataSeries m_active, System.Collections.Generic.List<string> lClasses, out double Date1, out double Date2, out string sErr, out int idclass) {
            sErr = "";
            idclass = 0;
            Date1 = m_active.Times[0];
            Date2 = m_active.Times[m_active.RowCnt - 1];
            double num = m_model.Timing.TEND - m_model.Timing.TBEGIN;
            if (num <= 0.0001) {
                num = 1.0;
            }
            if ((Date2 - Date1) / num > 1.1) {
                GenOpts.Caption = HiddenStrings.EFDCStrings.Get(-36108237 ^ -36106863);
                // With more than one class, four rows are used and Def[0] stays null. The date
                // rows and the flag shift to indices 1–3, which the parsing branch below mirrors.
                if (lClasses != null && lClasses.Count > 1) {
                    GenOpts.nOpts = 4;
                    GenOpts.Prompt = new string[GenOpts.nOpts];
                    GenOpts.Def = new string[GenOpts.nOpts];
                    GenOpts.DefToolTips = new string[GenOpts.nOpts];
                    GenOpts.Prompt[0] = HiddenStrings.EFDCStrings.Get(-1657897911 ^ -1657898277);
                    GenOpts.Prompt[1] = HiddenStrings.EFDCStrings.Get(1496166135 ^ 1496165157);
                    GenOpts.Prompt[2] = HiddenStrings.EFDCStrings.Get(unchecked(1024178455 - 1987982814) ^ -963803433);
                    GenOpts.Prompt[3] = HiddenStrings.EFDCStrings.Get(-656249745 ^ -656250265);
                    GenOpts.Def[1] = string.Format(HiddenStrings.EFDCStrings.Get(-649676458 >> 6 ^ -10150707), Date1);
                    GenOpts.Def[2] = string.Format(HiddenStrings.EFDCStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074157248), Date2);
                    GenOpts.Def[3] = HiddenStrings.EFDCStrings.Get(unchecked(-814769718 + 260628345) ^ -554139781);
                } else {
                    GenOpts.nOpts = 3;
                    GenOpts.Prompt = new string[GenOpts.nOpts];
                    GenOpts.Def = new string[GenOpts.nOpts];
                    GenOpts.DefToolTips = new string[GenOpts.nOpts];
                    GenOpts.Prompt[0] = HiddenStrings.EFDCStrings.Get(-1445686252 ^ -1445686842);
                    GenOpts.Prompt[1] = HiddenStrings.EFDCStrings.Get(-142190750 ^ -142191988);
                    GenOpts.Prompt[2] = HiddenStrings.EFDCStrings.Get(1396931732 ^ 1396931228);
                    GenOpts.Def[0] = string.Format(HiddenStrings.EFDCStrings.Get(unchecked(1189073019 + 299803130) ^ 1488876637), Date1);
                    GenOpts.Def[1] = string.Format(HiddenStrings.EFDCStrings.Get(unchecked(1004306901 + -166119206) ^ 838188167), Date2);
                    GenOpts.Def[2] = HiddenStrings.EFDCStrings.Get(~204069436 ^ -204069893);
                }
                frmOptionView frmOptionView2 = new frmOptionView(GenOpts, lClasses);
                frmOptionView2.ShowDialog();
                // SelectedIndex is read before Dispose and even when the dialog is cancelled. It
                // can be -1 if nothing is selected.
                if (frmOptionView2.cbm != null && frmOptionView2.cbm.Items.Count > 0) {
                    idclass = frmOptionView2.cbm.SelectedIndex;
                }
                System.Windows.Forms.DialogResult dialogResult = frmOptionView2.DialogResult;
                frmOptionView2.Dispose();
                // Unlike the other overload, cancel leaves the dates from the series and sErr
                // empty.
                if (dialogResult == System.Windows.Forms.DialogResult.Cancel) {
                    return;
                }
                if (lClasses != null && lClasses.Count > 1) {
                    // bool.Parse accepts only "True" or "False" (case-insensitive, surrounding
                    // whitespace allowed). It throws on other text or null, which is not caught
                    // here, unlike ParseBool in the first overload.
                    if (bool.Parse(GenOpts.Def[3])) {
                        Date1 = m_model.Timing.TBEGIN;
                        Date2 = m_model.Timing.TEND;
                    } else {
                        Date1 = Utilities.ParseDbl(GenOpts.Def[1], Date1, "");
                        Date2 = Utilities.ParseDbl(GenOpts.Def[2], Date2, "");
                    }
                } else if (bool.Parse(GenOpts.Def[2])) {
                    Date1 = m_model.Timing.TBEGIN;
                    Date2 = m_model.Timing.TEND;
                } else {
                    Date1 = Utilities.ParseDbl(GenOpts.Def[0], Date1, "");
                    Date2 = Utilities.ParseDbl(GenOpts.Def[1], Date2, "");
                }
                if (Date1 >= Date2) {
                    sErr = HiddenStrings.EFDCStrings.Get(-111779355 ^ -111777869);
                }
            } else if (lClasses != null && lClasses.Count > 1) {
                GenOpts.Caption = HiddenStrings.EFDCStrings.Get(~-635665781 ^ 635665366);
                GenOpts.nOpts = 1;
                GenOpts.Prompt = new string[GenOpts.nOpts];
                GenOpts.Def = new string[GenOpts.nOpts];
                GenOpts.DefToolTips = new string[GenOpts.nOpts];
                GenOpts.Prompt[0] = HiddenStrings.EFDCStrings.Get(unchecked(669550058 - -2125352678) ^ -1500065214);
                frmOptionView frmOptionView3 = new frmOptionView(GenOpts, lClasses);
                frmOptionView3.ShowDialog();
                if (frmOptionView3.cbm != null && frmOptionView3.cbm.Items.Count > 0) {
                    idclass = frmOptionView3.cbm.SelectedIndex;
                }
                _ = frmOptionView3.DialogResult;
                frmOptionView3.Dispose();
            }
        }

        /// <summary>
        /// Builds the form in code and returns the dialog result. value is overwritten with the
        /// text box contents even on cancel, so callers must check the result.
        /// </summary>
        public static System.Windows.Forms.DialogResult InputBox(string title, string promptText, ref string value) {
            System.Windows.Forms.Form form = new System.Windows.Forms.Form();
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Button button = new System.Windows.Forms.Button();
            System.Windows.Forms.Button button2 = new System.Windows.Forms.Button();
            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            button.Text = HiddenStrings.EFDCStrings.Get(-667032687 ^ 1318815818 ^ -1767478003);
            button2.Text = HiddenStrings.EFDCStrings.Get(1258307930 ^ 1258309404);
            button.DialogResult = System.Windows.Forms.DialogResult.OK;
            button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            button.SetBounds(228, 72, 75, 23);
            button2.SetBounds(309, 72, 75, 23);
            label.AutoSize = true;
            textBox.Anchor |= System.Windows.Forms.AnchorStyles.Right;
            button.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            form.ClientSize = new System.Drawing.Size(396, 107);
            form.Controls.AddRange(new System.Windows.Forms.Control[4] {
                label,
                textBox,
                button,
                button2
            });
            // After the label auto-sizes, the client width becomes the larger of 300 and the
            // label's right edge plus 10. A 450-pixel label right edge gives 460, while a short
            // prompt shrinks the form from 396 to 300, with the right-anchored text box and
            // buttons following the right edge.
            form.ClientSize = new System.Drawing.Size(System.Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter triggers the OK button and Escape the Cancel button.
            form.AcceptButton = button;
            form.CancelButton = button2;
            System.Windows.Forms.DialogResult result = form.ShowDialog();
            value = textBox.Text;
            form.Dispose();
            return result;
        }

        public EE_General() {
            HiddenStrings.EFDCRuntime.Initialize();
        }
    }

    /// <summary>
    /// MinValue defaults to 0 and MaxValue to double.MaxValue; nothing in this class enforces them.
    /// </summary>
    public class EEParameter {
        public string Name;

        public string ShortName;

        public string Desc;

        public string Units;

        public string Format;

        public double MinValue;

        public double MaxValue;

        public EEParameter() {
            HiddenStrings.EFDCRuntime.Initialize();
            Format = HiddenStrings.EFDCStrings.Get(798384509 ^ 798386083);
        }

        public EEParameter(string name, string desc, string abbr, string units, double min = 0.0, double max = double.MaxValue) {
            HiddenStrings.EFDCRuntime.Initialize();
            Format = HiddenStrings.EFDCStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193116838);
            Name = name;
            Desc = desc;
            ShortName = abbr;
            Units = units;
            MinValue = min;
            MaxValue = max;
        }

        /// <summary>
        /// Combines Desc, not Name, with Units through a looked-up format string.
        /// </summary>
        public string NameWithUnits() {
            return string.Format(HiddenStrings.EFDCStrings.Get(-999926740 ^ -999927094), Desc, Units);
        }
    }

    /// <summary>
    /// LocateAnchor must run while the layout is as wanted, and AdjustAnchor restores that layout
    /// after the parent resizes. Both need m_control.Parent to be non-null.
    /// </summary>
    public class ControlAnchor {
        private System.Windows.Forms.Control m_control;

        private int m_vertOffset;

        private int m_horzOffset;

        private bool m_anchorTop;

        private bool m_anchorLeft;

        /// <summary>
        /// On each axis the nearer edge wins, and ties go to bottom or right. Example: parent
        /// client height 500 and control top 20, bottom 60 give distances 20 and 440, so it anchors
        /// top with offset 20.
        /// </summary>
        public void LocateAnchor() {
            System.Drawing.Rectangle clientRectangle = m_control.Parent.ClientRectangle;
            int val = m_control.Top - clientRectangle.Top;
            int val2 = m_control.Left - clientRectangle.Left;
            int val3 = clientRectangle.Right - m_control.Right;
            int val4 = clientRectangle.Bottom - m_control.Bottom;
            m_anchorTop = (System.Math.Abs(val) < System.Math.Abs(val4));
            m_anchorLeft = (System.Math.Abs(val2) < System.Math.Abs(val3));
            m_vertOffset = (m_anchorTop ? val : val4);
            m_horzOffset = (m_anchorLeft ? val2 : val3);
        }

        /// <summary>
        /// A bottom-anchored control is placed at Bottom − Height − offset. For a parent grown to
        /// height 600, height 30 and offset 15, Top becomes 555; width does not change.
        /// </summary>
        public void AdjustAnchor() {
            System.Drawing.Rectangle clientRectangle = m_control.Parent.ClientRectangle;
            m_control.Top = (m_anchorTop ? (clientRectangle.Top + m_vertOffset) : (clientRectangle.Bottom - m_control.Height - m_vertOffset));
            m_control.Left = (m_anchorLeft ? (clientRectangle.Left + m_horzOffset) : (clientRectangle.Right - m_control.Width - m_horzOffset));
        }

        /// <summary>
        /// Until LocateAnchor runs, the defaults place the control 10 pixels from the top-left
        /// corner.
        /// </summary>
        public ControlAnchor(System.Windows.Forms.Control obj) {
            HiddenStrings.EFDCRuntime.Initialize();
            m_vertOffset = 10;
            m_horzOffset = 10;
            m_anchorTop = true;
            m_anchorLeft = true;
            m_control = obj;
        }

        /// <summary>
        /// WinForms reports false here whenever any parent is hidden, even if the control's own
        /// flag is set.
        /// </summary>
        public bool Visible {
            get {
                return m_control.Visible;
            }
        }
    }
}
