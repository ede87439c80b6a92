/*
 * Runs a modal unit converter dialog. Choosing a category fills both unit lists with that
 * category's units. Convert parses the typed value, takes it to the base unit with the input unit
 * and back out with the output unit, then shows the result rounded to the chosen number of
 * decimals. A caller may pass a starting unit, which Load preselects, and a tseries flag, which
 * makes a successful conversion close the dialog with OK. The last result stays in Factor and the
 * chosen target unit in OutputUnit for the caller to read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Linq;

namespace EVRALIX
{
	public class frmUnitConvert : Form
	{
		private Units _inputUnit;

		private Units _outputUnit;

		private bool tseries;

		private int decimals;

		/// <summary>
		/// Starts at 1, so a dialog closed before any conversion reports an unchanged scale; each
		/// successful Convert overwrites it with the converted value as a float.
		/// </summary>
		public float Factor;

		private IContainer components;

		private Label label1;

		private ComboBox cboCategory;

		private Label label2;

		private ComboBox cboInputUnit;

		private ComboBox cboOutputUnit;

		private Label label4;

		private TextBox txtInput;

		private TextBox txtOutput;

		private Label label3;

		private Label label6;

		private Button btnConvert;

		private Button btnClose;

		private NumericUpDown nudDecimals;

		private Label label7;

		/// <summary>
		/// Holds the output unit chosen at the last Convert that had both units selected; it stays
		/// null until then unless the caller sets it.
		/// </summary>
		public Units OutputUnit
		{
			get
			{
				return _outputUnit;
			}
			set
			{
				_outputUnit = value;
			}
		}

		/// <summary>
		/// A call with no arguments reaches this overload rather than the one with optional
		/// parameters, so tseries stays false and no unit is preselected.
		/// </summary>
		public frmUnitConvert()
		{
			decimals = 3;
			Factor = 1f;
			InitializeComponent();
		}

		public frmUnitConvert(Units inpUnit = null, bool tseries = false)
		{
			decimals = 3;
			Factor = 1f;
			InitializeComponent();
			this.tseries = tseries;
			_inputUnit = inpUnit;
		}

		private void frmUnitConvert_Load(object sender, EventArgs e)
		{
			// Only enum values 1 to 15 are offered; 0 and anything from 16 up are left out, so
			// categories such as Angle or Flux that sit outside that range never appear in the
			// list.
			int[] source = Enum.GetValues(typeof(UnitCategory)).Cast<int>().Where((int v) => v > 0 && v < 16).ToArray();
			System.Collections.Generic.List<UnitCategory> list = new System.Collections.Generic.List<UnitCategory>();
			foreach (int num in source)
			{
				list.Add((UnitCategory)num);
			}
			// Binding the list raises SelectedIndexChanged, which fills both unit boxes for the
			// first category before the preselection below runs.
			cboCategory.DataSource = list;
			// Any exception during preselection is swallowed, so the form still opens with the
			// default selections.
			try
			{
				// The input unit's category is selected first; its unit boxes hold new instances,
				// so the input unit is found among them by its ID.
				if (_inputUnit != null)
				{
					cboCategory.SelectedItem = _inputUnit.Category;
					_inputUnit = cboInputUnit.Items.Cast<Units>().FirstOrDefault(u => u.ID == _inputUnit.ID) ?? _inputUnit;
				}
				cboInputUnit.SelectedItem = _inputUnit;
			}
			catch (Exception)
			{
			}
			// Setting the spinner here shows the default of 3 decimals.
			nudDecimals.Value = decimals;
		}

		private void cboCategory_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Runs each time the category changes, including when Load first binds the category
			// list.
			UnitCategory unitCategory = (UnitCategory)cboCategory.SelectedItem;
			System.Collections.Generic.IEnumerable<Units> enumerable = null;
			switch (unitCategory)
			{
				case UnitCategory.Length:
					enumerable = Utilities.GetEnumerableOfType<UnitLength>();
					break;
				case UnitCategory.Area:
					enumerable = Utilities.GetEnumerableOfType<UnitArea>();
					break;
				case UnitCategory.Volume:
					enumerable = Utilities.GetEnumerableOfType<UnitVolume>();
					break;
				case UnitCategory.Time:
					enumerable = Utilities.GetEnumerableOfType<UnitTime>();
					break;
				case UnitCategory.Speed:
					enumerable = Utilities.GetEnumerableOfType<UnitSpeed>();
					break;
				case UnitCategory.Flow:
					enumerable = Utilities.GetEnumerableOfType<UnitFlow>();
					break;
				case UnitCategory.Salinity:
					enumerable = Utilities.GetEnumerableOfType<UnitSalinity>();
					break;
				case UnitCategory.Temperature:
					enumerable = Utilities.GetEnumerableOfType<UnitTemperature>();
					break;
				case UnitCategory.Weight:
					enumerable = Utilities.GetEnumerableOfType<UnitWeight>();
					break;
				case UnitCategory.Density:
					enumerable = Utilities.GetEnumerableOfType<UnitDensity>();
					break;
				case UnitCategory.Force:
					enumerable = Utilities.GetEnumerableOfType<UnitForce>();
					break;
				case UnitCategory.Pressure:
					enumerable = Utilities.GetEnumerableOfType<UnitPressure>();
					break;
				case UnitCategory.Power:
					enumerable = Utilities.GetEnumerableOfType<UnitPower>();
					break;
				case UnitCategory.Energy:
					enumerable = Utilities.GetEnumerableOfType<UnitEnergy>();
					break;
				case UnitCategory.Radiation:
					enumerable = Utilities.GetEnumerableOfType<UnitRadiation>();
					break;
				case UnitCategory.Angle:
					enumerable = Utilities.GetEnumerableOfType<UnitAngle>();
					break;
				case UnitCategory.Flux:
					enumerable = Utilities.GetEnumerableOfType<UnitFlux>();
					break;
			}
			// A category with no case above leaves both unit boxes bound to their previous lists.
			if (enumerable != null)
			{
				cboInputUnit.DataSource = enumerable;
				// A separate BindingContext keeps the output combo from sharing the input combo's
				// currency manager; without it both lists bound to the same enumerable would move
				// their selection together.
				cboOutputUnit.BindingContext = new BindingContext();
				cboOutputUnit.DataSource = enumerable;
			}
		}

		private void btnConvert_Click(object sender, EventArgs e)
		{
			_inputUnit = (Units)cboInputUnit.SelectedItem;
			_outputUnit = (Units)cboOutputUnit.SelectedItem;
			if (_inputUnit != null && _outputUnit != null)
			{
				double num = 1d;
				// If parsing fails, TryParse sets num to 0, so bad text converts as zero rather
				// than as the initial 1.
				double.TryParse(txtInput.Text, out num);
				// The value passes through the category's base unit, so each unit needs only its
				// own to-base and from-base rules to convert to any other unit in the same
				// category.
				double num2 = _inputUnit.ToBase(num);
				double num3 = _outputUnit.FromBase(num2);
				// With the default input value of 1, Factor is the number of output units in one
				// input unit.
				Factor = (float)num3;
				decimals = (int)nudDecimals.Value;
				// The inner Format builds the pattern, e.g. decimals 3 gives "{0:N3}", so
				// 1234.5678 shows as "1,234.568" before separators are stripped.
				string text = string.Format(string.Format("{{0:N{0}}}", decimals), num3);
				// Removing the culture's group separator leaves "1234.568", a number that can be
				// read back as typed.
				string text2 = text.Replace(NumberFormatInfo.CurrentInfo.NumberGroupSeparator, "");
				txtOutput.Text = text2;
				// In tseries mode a successful conversion closes the dialog with OK so the caller
				// can read Factor.
				if (tseries)
				{
					DialogResult = DialogResult.OK;
				}
			}
			else
			{
				txtOutput.Text = "Select input and output units";
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// txtInput starts at "1", which is what lets Factor read as a per-unit scale. The Load
		/// handler is attached here, so preselection runs when the form is first shown.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUnitConvert));
			label1 = new Label();
			cboCategory = new ComboBox();
			label2 = new Label();
			cboInputUnit = new ComboBox();
			cboOutputUnit = new ComboBox();
			label4 = new Label();
			txtInput = new TextBox();
			txtOutput = new TextBox();
			label3 = new Label();
			label6 = new Label();
			btnConvert = new Button();
			btnClose = new Button();
			nudDecimals = new NumericUpDown();
			label7 = new Label();
			((ISupportInitialize)nudDecimals).BeginInit();
			SuspendLayout();
			label1.Location = new Point(12, 12);
			label1.Name = "label1";
			label1.Size = new Size(100, 20);
			label1.TabIndex = 1;
			label1.Text = "Category:";
			label1.TextAlign = ContentAlignment.MiddleRight;
			cboCategory.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cboCategory.FormattingEnabled = true;
			cboCategory.Location = new Point(115, 12);
			cboCategory.Name = "cboCategory";
			cboCategory.Size = new Size(223, 21);
			cboCategory.TabIndex = 2;
			cboCategory.SelectedIndexChanged += cboCategory_SelectedIndexChanged;
			label2.Location = new Point(15, 45);
			label2.Name = "label2";
			label2.Size = new Size(97, 20);
			label2.TabIndex = 3;
			label2.Text = "Input unit:";
			label2.TextAlign = ContentAlignment.MiddleRight;
			cboInputUnit.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cboInputUnit.FormattingEnabled = true;
			cboInputUnit.Location = new Point(115, 45);
			cboInputUnit.Name = "cboInputUnit";
			cboInputUnit.Size = new Size(223, 21);
			cboInputUnit.TabIndex = 4;
			cboOutputUnit.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cboOutputUnit.FormattingEnabled = true;
			cboOutputUnit.Location = new Point(115, 110);
			cboOutputUnit.Name = "cboOutputUnit";
			cboOutputUnit.Size = new Size(223, 21);
			cboOutputUnit.TabIndex = 8;
			label4.Location = new Point(15, 77);
			label4.Name = "label4";
			label4.Size = new Size(97, 20);
			label4.TabIndex = 5;
			label4.Text = "Input value:";
			label4.TextAlign = ContentAlignment.MiddleRight;
			txtInput.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			txtInput.Location = new Point(115, 77);
			txtInput.Name = "txtInput";
			txtInput.Size = new Size(223, 20);
			txtInput.TabIndex = 6;
			txtInput.Text = "1";
			txtInput.TextAlign = HorizontalAlignment.Center;
			txtOutput.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			txtOutput.Location = new Point(115, 162);
			txtOutput.Name = "txtOutput";
			txtOutput.ReadOnly = true;
			txtOutput.Size = new Size(223, 20);
			txtOutput.TabIndex = 14;
			txtOutput.TextAlign = HorizontalAlignment.Center;
			label3.Location = new Point(15, 110);
			label3.Name = "label3";
			label3.Size = new Size(97, 20);
			label3.TabIndex = 7;
			label3.Text = "Output unit:";
			label3.TextAlign = ContentAlignment.MiddleRight;
			label6.Location = new Point(0, 162);
			label6.Name = "label6";
			label6.Size = new Size(112, 20);
			label6.TabIndex = 13;
			label6.Text = "Output value:";
			label6.TextAlign = ContentAlignment.MiddleRight;
			btnConvert.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnConvert.Location = new Point(115, 188);
			btnConvert.Name = "btnConvert";
			btnConvert.Size = new Size(75, 23);
			btnConvert.TabIndex = 20;
			btnConvert.Text = "Convert";
			btnConvert.UseVisualStyleBackColor = true;
			btnConvert.Click += btnConvert_Click;
			btnClose.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnClose.Location = new Point(262, 188);
			btnClose.Name = "btnClose";
			btnClose.Size = new Size(75, 23);
			btnClose.TabIndex = 21;
			btnClose.Text = "Close";
			btnClose.UseVisualStyleBackColor = true;
			btnClose.Click += btnClose_Click;
			nudDecimals.Location = new Point(277, 137);
			nudDecimals.Margin = new Padding(2);
			nudDecimals.Name = "nudDecimals";
			nudDecimals.Size = new Size(60, 20);
			nudDecimals.TabIndex = 12;
			label7.Location = new Point(54, 137);
			label7.Name = "label7";
			label7.Size = new Size(218, 20);
			label7.TabIndex = 9;
			label7.Text = "Decimals:";
			label7.TextAlign = ContentAlignment.MiddleRight;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(357, 237);
			Controls.Add(nudDecimals);
			Controls.Add(btnClose);
			Controls.Add(btnConvert);
			Controls.Add(label7);
			Controls.Add(label6);
			Controls.Add(label3);
			Controls.Add(txtOutput);
			Controls.Add(txtInput);
			Controls.Add(cboOutputUnit);
			Controls.Add(label4);
			Controls.Add(cboInputUnit);
			Controls.Add(label2);
			Controls.Add(cboCategory);
			Controls.Add(label1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmUnitConvert";
			Text = "Unit Converter";
			Load += frmUnitConvert_Load;
			((ISupportInitialize)nudDecimals).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
