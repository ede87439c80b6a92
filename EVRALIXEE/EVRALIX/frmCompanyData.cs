/*
 * Edits the callout list of a BeltaVia object in a WinForms dialog. Selecting an entry in
 * lstCallouts copies its text, font, colors, flags and location into the editors (RefreshPane),
 * and ApplyChanges writes the editors back into the selected Comments object and rebinds the list.
 * The list, the add and delete handlers, and the editors all work on the one List<Comments> held
 * in _cal. The Load handler preselects the callout whose index was passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX;

namespace EVRALIX
{
	public class frmCompanyData : Form
	{
		private IContainer components;

		private TabControl tabCompany;

		private TabPage tabCompanyData;

		private TabPage tabCompanyLogo;

		private Button btnWmapDn;

		private Button btnWmapUp;

		private ListBox lstCallouts;

		private Button btnFont;

		private TextBox txtText;

		private Button btnCalloutLogo;

		private TextBox txtY;

		private Button btnBGClr;

		private TextBox txtX;

		private PictureBox picLogo;

		private Button btnTxtClr;

		private CheckBox chkFilled;

		private CheckBox chkVisible;

		private Button btnCancel;

		private Button btnOk;

		private Button btnApply;

		private ContextMenuStrip mnuCallout;

		private ToolStripMenuItem mnuDelete;

		private ToolStripMenuItem mnuAdd;

		private Label label4;

		private TextBox txtwarnings;

		private Label label5;

		/// <summary>
		/// Callouts being edited; bound as the list box's DataSource and changed in place by add
		/// and delete.
		/// </summary>
		private List<Comments> _cal;

		private BeltaVia _beltaVia;

		/// <summary>
		/// Index to preselect on Load; stays 0 unless the two-argument constructor sets it.
		/// </summary>
		private int _selectCalloutIndex;

		public frmCompanyData()
		{
			_cal = new List<Comments>();
			InitializeComponent();
		}

		public frmCompanyData(BeltaVia beltavia)
			: this()
		{
			_beltaVia = beltavia;
			if (beltavia.Comments.Count > 0)
			{
				// An empty list is not bound here; mnuAdd_Click binds it once the first callout is
				// added.
				lstCallouts.DataSource = beltavia.Comments;
			}
			_cal = beltavia.Comments;
			// Removes the Logo tab, so only the Callouts tab is shown.
			tabCompany.TabPages.RemoveAt(1);
		}

		public frmCompanyData(BeltaVia beltavia, int idx)
			: this()
		{
			_beltaVia = beltavia;
			if (beltavia.Comments.Count > 0)
			{
				lstCallouts.DataSource = beltavia.Comments;
			}
			_cal = beltavia.Comments;
			_selectCalloutIndex = idx;
			tabCompany.TabPages.RemoveAt(1);
		}

		private void RefreshPane()
		{
			Comments callout = (Comments)lstCallouts.SelectedItem;
			if (callout != null)
			{
				txtX.Text = callout.Location.X.ToString();
				txtY.Text = callout.Location.Y.ToString();
				txtText.Text = callout.Text;
				txtText.Font = callout.Font;
				// Alpha is forced to 255 so the TextBox always receives an opaque back color.
				txtText.BackColor = Color.FromArgb(255, callout.BgColor);
				txtText.ForeColor = callout.TextColor;
				chkVisible.Checked = callout.Visible;
				chkFilled.Checked = callout.FillBG;
			}
		}

		private void ApplyChanges()
		{
			Comments callout = (Comments)lstCallouts.SelectedItem;
			if (callout != null)
			{
				callout.Text = txtText.Text;
				callout.Font = txtText.Font;
				callout.TextColor = txtText.ForeColor;
				callout.BgColor = txtText.BackColor;
				callout.FillBG = chkFilled.Checked;
				callout.Visible = chkVisible.Checked;
				// The callout's current coordinate is passed to Utilities.ParseFlt together with
				// the typed text.
				callout.Location.X = Utilities.ParseFlt(txtX.Text, callout.Location.X, "");
				callout.Location.Y = Utilities.ParseFlt(txtY.Text, callout.Location.Y, "");
				if (chkFilled.Checked)
				{
					callout.BgColor = txtText.BackColor;
				}
				// Clearing DataSource before setting it to the same list makes the ListBox rebuild
				// its items and show changed titles.
				lstCallouts.DataSource = null;
				lstCallouts.DataSource = _cal;
			}
		}

		private void btnTxtClr_Click(object sender, EventArgs e)
		{
			ColorDialog clrBox = new ColorDialog();
			clrBox.Color = txtText.ForeColor;
			if (clrBox.ShowDialog(this) == DialogResult.OK)
			{
				txtText.ForeColor = clrBox.Color;
			}
		}

		private void btnBGClr_Click(object sender, EventArgs e)
		{
			ColorDialog clrBox = new ColorDialog();
			clrBox.Color = txtText.BackColor;
			if (clrBox.ShowDialog(this) == DialogResult.OK)
			{
				txtText.BackColor = Color.FromArgb(255, clrBox.Color);
			}
		}

		/// <summary>
		/// When checked, shows the BG Color button and restores the selected callout's stored
		/// background; when unchecked, hides it and shows white.
		/// </summary>
		private void chkFilled_CheckedChanged(object sender, EventArgs e)
		{
			if (chkFilled.Checked)
			{
				btnBGClr.Visible = true;
				if (lstCallouts.SelectedItem != null)
				{
					Comments callout = (Comments)lstCallouts.SelectedItem;
					txtText.BackColor = Color.FromArgb(255, callout.BgColor);
				}
			}
			else
			{
				btnBGClr.Visible = false;
				txtText.BackColor = Color.White;
			}
		}

		private void lstCallouts_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// e.X and e.Y are relative to the list box, so the menu opens at the pointer.
				mnuCallout.Show(lstCallouts, new Point(e.X, e.Y));
			}
		}

		private void selIndex_Changed(object sender, EventArgs e)
		{
			// Loads the newly selected callout into the editors first, so ApplyChanges then writes
			// those same values back to it.
			RefreshPane();
			ApplyChanges();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			ApplyChanges();
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			ApplyChanges();
		}

		private void btnFont_Click(object sender, EventArgs e)
		{
			FontDialog fntBox = new FontDialog();
			fntBox.Font = txtText.Font;
			if (fntBox.ShowDialog(this) == DialogResult.OK)
			{
				txtText.Font = fntBox.Font;
			}
		}

		private void mnuDelete_Click(object sender, EventArgs e)
		{
			// Skips the delete when nothing is selected (-1) or the index lies beyond the list.
			if (lstCallouts.Items.Count > 0 && lstCallouts.SelectedIndex != -1 && lstCallouts.SelectedIndex < _cal.Count)
			{
				_cal.RemoveAt(lstCallouts.SelectedIndex);
				lstCallouts.DataSource = null;
				lstCallouts.DataSource = _cal;
			}
		}

		private void mnuAdd_Click(object sender, EventArgs e)
		{
			Comments item = new Comments(_beltaVia);
			// Title is based on the count, e.g. with 2 callouts the new one is "Callout3".
			item.Title = "Callout" + (_cal.Count + 1);
			_cal.Add(item);
			lstCallouts.DataSource = null;
			lstCallouts.DataSource = _cal;
		}

		private void frmCompanyData_Load(object sender, EventArgs e)
		{
			// An index above the item count is ignored; e.g. with 3 items, 1 selects the second
			// and 3 selects nothing.
			if (_selectCalloutIndex < 0 || _selectCalloutIndex > lstCallouts.Items.Count)
			{
				return;
			}
			if (_selectCalloutIndex != lstCallouts.Items.Count)
			{
				lstCallouts.SelectedIndex = _selectCalloutIndex;
			}
		}

		private void btnCalloutAdd_Click(object sender, EventArgs e)
		{
			mnuAdd_Click(sender, e);
		}

		private void btnCalloutDel_Click(object sender, EventArgs e)
		{
			mnuDelete_Click(sender, e);
		}

		private void label2_Click(object sender, EventArgs e)
		{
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
		/// Builds the layout. The Dn button runs the delete handler and Add runs the add handler;
		/// btnCancel, labelled OK, runs btnOK_Click, and btnOk, labelled Cancel, only closes.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EVRALIX.frmCompanyData));
			tabCompany = new System.Windows.Forms.TabControl();
			tabCompanyData = new System.Windows.Forms.TabPage();
			txtY = new System.Windows.Forms.TextBox();
			label5 = new System.Windows.Forms.Label();
			txtX = new System.Windows.Forms.TextBox();
			label4 = new System.Windows.Forms.Label();
			btnTxtClr = new System.Windows.Forms.Button();
			chkVisible = new System.Windows.Forms.CheckBox();
			chkFilled = new System.Windows.Forms.CheckBox();
			btnApply = new System.Windows.Forms.Button();
			btnBGClr = new System.Windows.Forms.Button();
			txtText = new System.Windows.Forms.TextBox();
			btnFont = new System.Windows.Forms.Button();
			btnWmapDn = new System.Windows.Forms.Button();
			btnWmapUp = new System.Windows.Forms.Button();
			lstCallouts = new System.Windows.Forms.ListBox();
			tabCompanyLogo = new System.Windows.Forms.TabPage();
			btnCalloutLogo = new System.Windows.Forms.Button();
			txtwarnings = new System.Windows.Forms.TextBox();
			picLogo = new System.Windows.Forms.PictureBox();
			btnCancel = new System.Windows.Forms.Button();
			btnOk = new System.Windows.Forms.Button();
			mnuCallout = new System.Windows.Forms.ContextMenuStrip(components);
			mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
			mnuAdd = new System.Windows.Forms.ToolStripMenuItem();
			tabCompany.SuspendLayout();
			tabCompanyData.SuspendLayout();
			tabCompanyLogo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)picLogo).BeginInit();
			mnuCallout.SuspendLayout();
			SuspendLayout();
			tabCompany.Controls.Add(tabCompanyData);
			tabCompany.Controls.Add(tabCompanyLogo);
			tabCompany.Location = new System.Drawing.Point(12, 12);
			tabCompany.Name = "tabCompany";
			tabCompany.SelectedIndex = 0;
			tabCompany.Size = new System.Drawing.Size(582, 241);
			tabCompany.TabIndex = 0;
			tabCompanyData.Controls.Add(txtY);
			tabCompanyData.Controls.Add(label5);
			tabCompanyData.Controls.Add(txtX);
			tabCompanyData.Controls.Add(label4);
			tabCompanyData.Controls.Add(btnTxtClr);
			tabCompanyData.Controls.Add(chkVisible);
			tabCompanyData.Controls.Add(chkFilled);
			tabCompanyData.Controls.Add(btnApply);
			tabCompanyData.Controls.Add(btnBGClr);
			tabCompanyData.Controls.Add(txtText);
			tabCompanyData.Controls.Add(btnFont);
			tabCompanyData.Controls.Add(btnWmapDn);
			tabCompanyData.Controls.Add(btnWmapUp);
			tabCompanyData.Controls.Add(lstCallouts);
			tabCompanyData.Location = new System.Drawing.Point(4, 22);
			tabCompanyData.Name = "tabCompanyData";
			tabCompanyData.Padding = new System.Windows.Forms.Padding(3);
			tabCompanyData.Size = new System.Drawing.Size(574, 215);
			tabCompanyData.TabIndex = 0;
			tabCompanyData.Text = "Callouts";
			tabCompanyData.UseVisualStyleBackColor = true;
			txtY.Location = new System.Drawing.Point(289, 175);
			txtY.Name = "txtY";
			txtY.Size = new System.Drawing.Size(59, 20);
			txtY.TabIndex = 51;
			label5.Location = new System.Drawing.Point(188, 175);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(95, 20);
			label5.TabIndex = 50;
			label5.Text = "Y Location";
			label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtX.Location = new System.Drawing.Point(289, 146);
			txtX.Name = "txtX";
			txtX.Size = new System.Drawing.Size(59, 20);
			txtX.TabIndex = 51;
			label4.Location = new System.Drawing.Point(188, 146);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(95, 20);
			label4.TabIndex = 50;
			label4.Text = "X Location";
			label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			label4.Click += new System.EventHandler(label2_Click);
			btnTxtClr.Location = new System.Drawing.Point(476, 116);
			btnTxtClr.Name = "btnTxtClr";
			btnTxtClr.Size = new System.Drawing.Size(91, 23);
			btnTxtClr.TabIndex = 47;
			btnTxtClr.Text = "Text Color";
			btnTxtClr.UseVisualStyleBackColor = true;
			btnTxtClr.Click += new System.EventHandler(btnTxtClr_Click);
			chkVisible.AutoSize = true;
			chkVisible.Location = new System.Drawing.Point(354, 120);
			chkVisible.Name = "chkVisible";
			chkVisible.Size = new System.Drawing.Size(56, 17);
			chkVisible.TabIndex = 49;
			chkVisible.Text = "Visible";
			chkVisible.UseVisualStyleBackColor = true;
			chkFilled.AutoSize = true;
			chkFilled.Location = new System.Drawing.Point(354, 149);
			chkFilled.Name = "chkFilled";
			chkFilled.Size = new System.Drawing.Size(106, 17);
			chkFilled.TabIndex = 49;
			chkFilled.Text = "Filled";
			chkFilled.UseVisualStyleBackColor = true;
			chkFilled.CheckedChanged += new System.EventHandler(chkFilled_CheckedChanged);
			btnApply.Location = new System.Drawing.Point(476, 174);
			btnApply.Name = "btnApply";
			btnApply.Size = new System.Drawing.Size(91, 23);
			btnApply.TabIndex = 48;
			btnApply.Text = "Apply";
			btnApply.UseVisualStyleBackColor = true;
			btnApply.Click += new System.EventHandler(btnApply_Click);
			btnBGClr.Location = new System.Drawing.Point(476, 145);
			btnBGClr.Name = "btnBGClr";
			btnBGClr.Size = new System.Drawing.Size(91, 23);
			btnBGClr.TabIndex = 48;
			btnBGClr.Text = "BG Color";
			btnBGClr.UseVisualStyleBackColor = true;
			btnBGClr.Visible = false;
			btnBGClr.Click += new System.EventHandler(btnBGClr_Click);
			txtText.Location = new System.Drawing.Point(242, 7);
			txtText.Multiline = true;
			txtText.Name = "txtText";
			txtText.Size = new System.Drawing.Size(326, 103);
			txtText.TabIndex = 33;
			btnFont.Location = new System.Drawing.Point(289, 116);
			btnFont.Name = "btnFont";
			btnFont.Size = new System.Drawing.Size(59, 23);
			btnFont.TabIndex = 32;
			btnFont.Text = "Font";
			btnFont.UseVisualStyleBackColor = true;
			btnFont.Click += new System.EventHandler(btnFont_Click);
			btnWmapDn.Location = new System.Drawing.Point(188, 36);
			btnWmapDn.Name = "btnWmapDn";
			btnWmapDn.Size = new System.Drawing.Size(34, 23);
			btnWmapDn.TabIndex = 7;
			btnWmapDn.Text = "Dn";
			btnWmapDn.UseVisualStyleBackColor = true;
			btnWmapDn.Click += new System.EventHandler(btnCalloutDel_Click);
			btnWmapUp.Location = new System.Drawing.Point(188, 7);
			btnWmapUp.Name = "btnWmapUp";
			btnWmapUp.Size = new System.Drawing.Size(34, 23);
			btnWmapUp.TabIndex = 7;
			btnWmapUp.Text = "Add";
			btnWmapUp.UseVisualStyleBackColor = true;
			btnWmapUp.Click += new System.EventHandler(btnCalloutAdd_Click);
			lstCallouts.FormattingEnabled = true;
			lstCallouts.Location = new System.Drawing.Point(6, 7);
			lstCallouts.Name = "lstCallouts";
			lstCallouts.Size = new System.Drawing.Size(167, 160);
			lstCallouts.TabIndex = 6;
			lstCallouts.SelectedIndexChanged += new System.EventHandler(selIndex_Changed);
			lstCallouts.MouseUp += new System.Windows.Forms.MouseEventHandler(lstCallouts_MouseUp);
			tabCompanyLogo.Controls.Add(btnCalloutLogo);
			tabCompanyLogo.Controls.Add(txtwarnings);
			tabCompanyLogo.Controls.Add(picLogo);
			tabCompanyLogo.Location = new System.Drawing.Point(4, 22);
			tabCompanyLogo.Name = "tabCompanyLogo";
			tabCompanyLogo.Padding = new System.Windows.Forms.Padding(3);
			tabCompanyLogo.Size = new System.Drawing.Size(574, 215);
			tabCompanyLogo.TabIndex = 1;
			tabCompanyLogo.Text = "Logo";
			tabCompanyLogo.UseVisualStyleBackColor = true;
			btnCalloutLogo.Location = new System.Drawing.Point(409, 142);
			btnCalloutLogo.Name = "btnCalloutLogo";
			btnCalloutLogo.Size = new System.Drawing.Size(100, 23);
			btnCalloutLogo.TabIndex = 35;
			btnCalloutLogo.Text = "Logo";
			btnCalloutLogo.UseVisualStyleBackColor = true;
			txtwarnings.Location = new System.Drawing.Point(6, 6);
			txtwarnings.Multiline = true;
			txtwarnings.Name = "txtwarnings";
			txtwarnings.Size = new System.Drawing.Size(360, 186);
			txtwarnings.TabIndex = 34;
			picLogo.Image = EVRALIX.Properties.Resources.EVRALIX_Logo_125;
			picLogo.Location = new System.Drawing.Point(394, 6);
			picLogo.Name = "picLogo";
			picLogo.Size = new System.Drawing.Size(127, 130);
			picLogo.TabIndex = 0;
			picLogo.TabStop = false;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnCancel.Location = new System.Drawing.Point(414, 262);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 6;
			btnCancel.Text = "OK";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnOK_Click);
			btnOk.Location = new System.Drawing.Point(514, 262);
			btnOk.Name = "btnOk";
			btnOk.Size = new System.Drawing.Size(75, 23);
			btnOk.TabIndex = 7;
			btnOk.Text = "Cancel";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new System.EventHandler(btnCancel_Click);
			mnuCallout.Items.AddRange(new System.Windows.Forms.ToolStripItem[2]
			{
				mnuDelete,
				mnuAdd
			});
			mnuCallout.Name = "mnuCallout";
			mnuCallout.Size = new System.Drawing.Size(108, 48);
			mnuDelete.Name = "mnuDelete";
			mnuDelete.Size = new System.Drawing.Size(107, 22);
			mnuDelete.Text = "Delete";
			mnuDelete.Click += new System.EventHandler(mnuDelete_Click);
			mnuAdd.Name = "mnuAdd";
			mnuAdd.Size = new System.Drawing.Size(107, 22);
			mnuAdd.Text = "Add";
			mnuAdd.Click += new System.EventHandler(mnuAdd_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(606, 293);
			base.Controls.Add(btnCancel);
			base.Controls.Add(btnOk);
			base.Controls.Add(tabCompany);
			base.Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
			base.Name = "frmCompanyData";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Callouts";
			base.Load += new System.EventHandler(frmCompanyData_Load);
			tabCompany.ResumeLayout(false);
			tabCompanyData.ResumeLayout(false);
			tabCompanyData.PerformLayout();
			tabCompanyLogo.ResumeLayout(false);
			tabCompanyLogo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)picLogo).EndInit();
			mnuCallout.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
