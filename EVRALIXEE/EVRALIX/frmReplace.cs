/*
 * A find-and-replace dialog that replaces text without regard to case in one of three targets: the
 * cells of a DataGridView, the titles of EFDCSeries items in a ListBox, or a plain list of
 * strings. The constructor that was used decides which target is set. btnReplace_Click reads both
 * text boxes, stores them back into Search.strSearch and Search.strReplace, and hands each
 * matching value to ReplaceIgnoreCase. Because those static fields also fill the boxes when the
 * form opens, the last search carries over to the next dialog.
 */
using HiddenStrings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace EVRALIX
{
	public class frmReplace : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only by the Control constructor; the click handler treats it as a DataGridView, and
		/// otherwise as a ListBox.
		/// </summary>
		private System.Windows.Forms.Control targetControl;

		public string search;

		public string replace;

		/// <summary>
		/// Set only by the list constructor; it is edited in place, so the caller sees the changes
		/// in its own list.
		/// </summary>
		public System.Collections.Generic.List<string> ListText;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lblSearch;

		private System.Windows.Forms.TextBox txtSearch;

		private System.Windows.Forms.Label lblReplace;

		private System.Windows.Forms.TextBox txtReplace;

		private System.Windows.Forms.Button btnReplace;

		private System.Windows.Forms.Button btnCancel;

		private System.Windows.Forms.Label lblStatus;

		public frmReplace(System.Windows.Forms.Control ctrl)
		{
			// Runs before InitializeComponent, which takes every control name and caption from
			// PlotStrings.Get.
			HiddenStrings.PlotRuntime.Initialize();
			search = "";
			replace = "";
			InitializeComponent();
			// Comes after InitializeComponent so that the executable's icon replaces the one
			// loaded from resources.
			base.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
			targetControl = ctrl;
			lblStatus.Text = "";
			txtSearch.Focus();
			txtSearch.Text = Search.strSearch;
			txtReplace.Text = Search.strReplace;
		}

		public frmReplace(System.Collections.Generic.List<string> m_list)
		{
			HiddenStrings.PlotRuntime.Initialize();
			search = "";
			replace = "";
			InitializeComponent();
			base.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
			ListText = m_list;
			lblStatus.Text = "";
			txtSearch.Focus();
			txtSearch.Text = Search.strSearch;
			txtReplace.Text = Search.strReplace;
		}

		/// <summary>
		/// Checks the DataGridView first, then the Control target, then ListText. If neither target
		/// is set, a status message is shown. Any exception is caught and shown in a message box,
		/// so any edits made before the failure stay in place.
		/// </summary>
		private void btnReplace_Click(object e, System.EventArgs g)
		{
			string text = txtSearch.Text;
			string text2 = txtReplace.Text;
			Search.strSearch = text;
			Search.strReplace = text2;
			int num = 0;
			try{
				if (targetControl is System.Windows.Forms.DataGridView)
				{
					System.Windows.Forms.DataGridView dataGridView = (System.Windows.Forms.DataGridView)targetControl;
					int cellCount = dataGridView.GetCellCount(System.Windows.Forms.DataGridViewElementStates.Selected);
					// With cells selected, only those cells are changed; with no selection, every
					// cell of every row is searched.
					if (cellCount > 0)
					{
						for (int i = 0; i < cellCount; i++)
						{
							System.Windows.Forms.DataGridViewCell dataGridViewCell = dataGridView.SelectedCells[i];
							if (dataGridViewCell != null && dataGridViewCell.Value != null)
							{
								string text3 = dataGridViewCell.Value.ToString();
								if (text3.IndexOf(text, System.StringComparison.CurrentCultureIgnoreCase) >= 0)
								{
									dataGridViewCell.Value = ReplaceIgnoreCase(text3, text, text2);
									// Counts changed cells, not matches: a cell with three hits
									// still adds one.
									num++;
								}
							}
						}
					}
					else
					{
						foreach (System.Windows.Forms.DataGridViewRow item in dataGridView.Rows)
						{
							foreach (System.Windows.Forms.DataGridViewCell cell in item.Cells)
							{
								if (cell != null && cell.Value != null)
								{
									string text4 = cell.Value.ToString();
									if (text4.IndexOf(text, System.StringComparison.CurrentCultureIgnoreCase) >= 0)
									{
										cell.Value = ReplaceIgnoreCase(text4, text, text2);
										num++;
									}
								}
							}
						}
					}
					lblStatus.Text = string.Format(HiddenStrings.PlotStrings.Get(-965466887 >> 5 ^ -30204077), num);
				}
				else if (targetControl != null)
				{
					System.Windows.Forms.ListBox listBox = (System.Windows.Forms.ListBox)targetControl;
					string text5 = "";
					System.Collections.Generic.List<EVRALIX.EE.EFDCSeries> list = new System.Collections.Generic.List<EVRALIX.EE.EFDCSeries>();
					// The selection is saved first because rebinding DataSource further down
					// clears it.
					int[] array = new int[listBox.SelectedIndices.Count];
					for (int i = 0; i < array.Length; i++)
					{
						array[i] = listBox.SelectedIndices[i];
					}
					for (int i = 0; i < listBox.Items.Count; i++)
					{
						if (listBox.Items[i] is EVRALIX.EE.EFDCSeries)
						{
							list.Add((EVRALIX.EE.EFDCSeries)listBox.Items[i]);
						}
					}
					for (int i = 0; i < listBox.SelectedIndices.Count; i++)
					{
						if (listBox.SelectedItems[i] is EVRALIX.EE.EFDCSeries)
						{
							text5 = (listBox.SelectedItems[i] as EVRALIX.EE.EFDCSeries).Title;
							if (text5.IndexOf(text, System.StringComparison.CurrentCultureIgnoreCase) >= 0)
							{
								(listBox.SelectedItems[i] as EVRALIX.EE.EFDCSeries).Title = ReplaceIgnoreCase(text5, text, text2);
								num++;
							}
						}
					}
					// Clearing DataSource before setting it again forces the ListBox to rebind and
					// show the edited titles. The new source holds only the items that are
					// EFDCSeries.
					listBox.DataSource = null;
					listBox.DataSource = list;
					listBox.ClearSelected();
					listBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
					// Restores the saved positions; MultiExtended is set first so that more than
					// one index can be selected again.
					for (int i = 0; i < array.Length; i++)
					{
						listBox.SelectedIndices.Add(array[i]);
					}
				}
				else if (ListText != null)
				{
					for (int i = 0; i < ListText.Count; i++)
					{
						string text6 = ListText[i];
						// Null entries are skipped and stay null.
						if (text6 != null && text6.IndexOf(text, System.StringComparison.CurrentCultureIgnoreCase) >= 0)
						{
							ListText[i] = ReplaceIgnoreCase(text6, text, text2);
							num++;
						}
					}
					lblStatus.Text = string.Format(HiddenStrings.PlotStrings.Get(-965466887 >> 5 ^ -30204077), num);
				}
				else
				{
					lblStatus.Text = HiddenStrings.PlotStrings.Get(-276598196 >> 3 ^ -34549509);
				}
			} 
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Builds the result piece by piece: the text before each match plus newValue, then
		/// whatever is left after the last match. For example, "aXbxc" with "x" replaced by "-"
		/// gives "a-", then "b-", then the rest "c", so the result is "a-b-c".
		/// </summary>
		public static string ReplaceIgnoreCase(string source, string oldValue, string newValue)
		{
			// IndexOf with an empty value matches at 0, so without this return the loop would
			// never move forward; a null or empty source comes back unchanged.
			if (System.String.IsNullOrEmpty(source) || System.String.IsNullOrEmpty(oldValue))
			{
				return source;
			}
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			string text = source;
			int num = text.IndexOf(oldValue, System.StringComparison.InvariantCultureIgnoreCase);
			while (num >= 0)
			{
				string value = text.Substring(0, num);
				value += newValue;
				// Drops the prefix and then the matched text, so the next search starts just after
				// the match and newValue is never searched again.
				text = text.Remove(0, num);
				text = text.Remove(0, oldValue.Length);
				stringBuilder.Append(value);
				num = text.IndexOf(oldValue, System.StringComparison.InvariantCultureIgnoreCase);
			}
			if (text.Length > 0)
			{
				stringBuilder.Append(text);
			}
			return stringBuilder.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(EVRALIX.frmReplace));
			lblSearch = new System.Windows.Forms.Label();
			txtSearch = new System.Windows.Forms.TextBox();
			lblReplace = new System.Windows.Forms.Label();
			txtReplace = new System.Windows.Forms.TextBox();
			btnReplace = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			lblStatus = new System.Windows.Forms.Label();
			SuspendLayout();
			lblSearch.Location = new System.Drawing.Point(17, 11);
			lblSearch.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			lblSearch.Name = HiddenStrings.PlotStrings.Get(unchecked(-814769718 + 260628345) ^ -554144223);
			lblSearch.Size = new System.Drawing.Size(124, 20);
			lblSearch.TabIndex = 1;
			lblSearch.Text = HiddenStrings.PlotStrings.Get(unchecked(367687729 - -402334483) ^ 769992118);
			lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtSearch.Location = new System.Drawing.Point(145, 12);
			txtSearch.Margin = new System.Windows.Forms.Padding(2);
			txtSearch.Name = HiddenStrings.PlotStrings.Get(587445569 ^ -1964034138 ^ -1444135447);
			txtSearch.Size = new System.Drawing.Size(312, 20);
			txtSearch.TabIndex = 2;
			lblReplace.Location = new System.Drawing.Point(14, 38);
			lblReplace.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			lblReplace.Name = HiddenStrings.PlotStrings.Get(unchecked(367687729 - -402334483) ^ 770018406);
			lblReplace.Size = new System.Drawing.Size(127, 20);
			lblReplace.TabIndex = 3;
			lblReplace.Text = HiddenStrings.PlotStrings.Get(-1810818877 ^ -1810782233);
			lblReplace.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtReplace.Location = new System.Drawing.Point(145, 35);
			txtReplace.Margin = new System.Windows.Forms.Padding(2);
			txtReplace.Name = HiddenStrings.PlotStrings.Get(unchecked(1846382877 - -1512613015) ^ -935949578);
			txtReplace.Size = new System.Drawing.Size(312, 20);
			txtReplace.TabIndex = 4;
			btnReplace.Location = new System.Drawing.Point(264, 85);
			btnReplace.Margin = new System.Windows.Forms.Padding(2);
			btnReplace.Name = HiddenStrings.PlotStrings.Get(587445569 ^ -1964034138 ^ -1444135491);
			btnReplace.Size = new System.Drawing.Size(75, 23);
			btnReplace.TabIndex = 6;
			btnReplace.Text = HiddenStrings.PlotStrings.Get(1258307930 ^ 1258356264);
			btnReplace.UseVisualStyleBackColor = true;
			btnReplace.Click += new System.EventHandler(btnReplace_Click);
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(382, 84);
			btnCancel.Margin = new System.Windows.Forms.Padding(2);
			btnCancel.Name = HiddenStrings.PlotStrings.Get(1947294410 ^ -1481966143 ^ -742713209);
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 7;
			btnCancel.Text = HiddenStrings.PlotStrings.Get(703875731 ^ 703866223);
			btnCancel.UseVisualStyleBackColor = true;
			lblStatus.Location = new System.Drawing.Point(11, 58);
			lblStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			lblStatus.Name = HiddenStrings.PlotStrings.Get(unchecked(-(-1128854551)) ^ 1128811447);
			lblStatus.Size = new System.Drawing.Size(448, 25);
			lblStatus.TabIndex = 5;
			lblStatus.Text = HiddenStrings.PlotStrings.Get(140242155 ^ 140202845);
			lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = btnCancel;
			base.ClientSize = new System.Drawing.Size(470, 118);
			base.Controls.Add(btnCancel);
			base.Controls.Add(btnReplace);
			base.Controls.Add(txtReplace);
			base.Controls.Add(lblStatus);
			base.Controls.Add(lblReplace);
			base.Controls.Add(txtSearch);
			base.Controls.Add(lblSearch);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(HiddenStrings.PlotStrings.Get(-979539361 << 4 ^ 1507245322));
			base.Margin = new System.Windows.Forms.Padding(2);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = HiddenStrings.PlotStrings.Get(1004576597 ^ 1004544157);
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = HiddenStrings.PlotStrings.Get(-1285479248 ^ -1040590850 ^ 1922583726);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
