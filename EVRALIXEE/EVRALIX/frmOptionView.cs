/*
 * Shows a set of Generic_Options as an editable grid of number, prompt and value rows, then writes
 * the edited values back into the options when OK is pressed. Load builds a three-column
 * DataTable, replaces each value cell with a combo box, check box or text cell depending on the
 * choice list and default, and resizes the form to fit. Picking from the combo box posts
 * ParseSelection, which copies the choice into the first value cell and resizes again. On OK,
 * values are stored as strings in opt.Def, and the ValidateData handler, if any, decides whether
 * the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using EVRALIX;

namespace EVRALIX
{
	public class frmOptionView : System.Windows.Forms.Form
    {
		/// <summary>
		/// The options object is edited in place; OK overwrites its Def entries.
		/// </summary>
		private Generic_Options opt;
        private Form parentForm;
        /// <summary>
        /// Optional list that turns the first value cell into a drop-down; it is used only when it
        /// holds more than one entry.
        /// </summary>
        private List<string>choiceList;

        /// <summary>
        /// When a handler is attached, OK closes the dialog only if the handler sets Result on the
        /// event args.
        /// </summary>
        public event EventHandler<ValidateDataEventArgs> ValidateData;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.DataGridView dgvData;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;

		public frmOptionView(Form frm = null)
		{
			InitializeComponent();			
			Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
			// Uses the shared options from EE_General when none are passed in.
			opt = EE_General.GenOpts;
            parentForm = frm;
		}

		public frmOptionView(Generic_Options GenOpts, Form frm = null)
		{
			InitializeComponent();
			Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
			opt = GenOpts;
            parentForm = frm;
        }

		public frmOptionView(Generic_Options GenOpts, List<string>list)
		{
			InitializeComponent();
			Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
			opt = GenOpts;
			choiceList = list;
		}
		
		/// <summary>
		/// Sizes the grid to the sum of column widths plus 2 pixels each, and its height to the
		/// header plus all rows, capped at 500 pixels.
		/// </summary>
		private void SetDgSizeAndLocation()
		{
			int dgWidth = 0;

			dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

			foreach (DataGridViewColumn column in dgvData.Columns)
				dgWidth += column.Width + 2;

			if (dgvData.RowHeadersVisible)
				dgvData.Width = dgWidth + dgvData.RowHeadersWidth - 1;
			else
				dgvData.Width = dgWidth - 1;
				
			dgvData.Height = dgvData.ColumnHeadersHeight + dgvData.Rows.GetRowsHeight(DataGridViewElementStates.None) + 2;

			if (dgvData.Height > 500)
				dgvData.Height = 500;

		}
				
		public ComboBox cbm;
				
		/// <summary>
		/// When a value cell opens a combo box editor, hooks its selection change so the choice can
		/// be written back and the form resized.
		/// </summary>
		private void dgvData_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if ((e.Control is ComboBox))
			{
				cbm = (ComboBox)e.Control;
				if (cbm != null)
					cbm.SelectedIndexChanged += new System.EventHandler(this.cbm_SelectedIndexChanged);
					
				dgrCell = dgvData.CurrentCell;

			}//end if ( e.Control is...
		}//end procedure
		
		private DataGridViewCell dgrCell;

		private void cbm_SelectedIndexChanged(object sender , EventArgs e)
		{
			// BeginInvoke runs ParseSelection after the current event has finished rather than
			// inside the combo box's own handler.
			BeginInvoke(new MethodInvoker(ParseSelection));
			
		}//end procedure
		
		private void ParseSelection()
		{
			if (cbm != null)
			{
				string s = cbm.SelectedItem.ToString();
				// The combo box exists only in the first row, so the choice always goes to the
				// first value cell.
				dgvData[2,0].Value = s;

				int dgWidth = 0;
				int dgHeight = 0;

				dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

				foreach (DataGridViewColumn column in dgvData.Columns)
					dgWidth += column.Width + 2;

				if (dgvData.RowHeadersVisible)
					dgWidth = dgWidth + dgvData.RowHeadersWidth - 1;
				else
					dgWidth--;
	
				dgHeight = dgvData.Rows[0].Height;

				dgHeight = dgvData.ColumnHeadersHeight + dgvData.Rows.GetRowsHeight(DataGridViewElementStates.None) + 2;

				dgvData.ScrollBars = ScrollBars.Both;

				// Form width adds the grid offset on both sides plus 30, but is never narrower
				// than the button panel plus 20 or the caption text.
				int w = dgWidth + (dgvData.Location.X) * 2 + 30;
				w = (w < panel1.Width + 20)?panel1.Width + 20: w;
			
				int titleW = TextRenderer.MeasureText(this.Text, SystemFonts.CaptionFont).Width;

				this.Width = Math.Max(w, titleW);
				// Height stacks the grid top, the grid height, a 50 pixel margin and the button
				// panel.
				this.Height = dgvData.Location.Y + dgHeight + 50 + panel2.Height;

			}//end if (cb)
		
		}//end procedure
		
		/// <summary>
		/// Hides column headers and the grid border; Load reads it, so it must be set before the
		/// form loads.
		/// </summary>
		public Boolean DataGridNoHeader = false;
		
		private void frmEdit_Load(object sender, System.EventArgs e)
		{//populate the dgr with values in the IO option struct
			try
			{
				System.Data.DataTable dt = new System.Data.DataTable();

				this.Text = opt.Caption;

				dt.Columns.Add("Variable");
				dt.Columns.Add("Description");
				dt.Columns.Add("Value");
				                              
					
				dgvData.ColumnHeadersVisible = !DataGridNoHeader;
				dgvData.BorderStyle = DataGridNoHeader? BorderStyle.None: BorderStyle.FixedSingle;

				dgvData.ColumnHeadersDefaultCellStyle.Font = new Font(DefaultFont, FontStyle.Bold);
				dgvData.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

				dgvData.AutoResizeColumns();

				// Each row shows its 1-based number, the prompt and a value cell; the number and
				// prompt cells take the row header colour.
				for (int row=0; row<opt.nOpts; row++)
				{
					dt.Rows.Add(new object[] {""});

					dgvData.DataSource = dt;
					dgvData.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
					dgvData.Columns[0].ReadOnly = true;
					dgvData[0,row] = new DataGridViewTextBoxCell();
					dgvData[0, row].Value = (row + 1).ToString();

					dgvData[1,row] = new DataGridViewTextBoxCell();
					dgvData[1,row].Value = opt.Prompt[row];
					
					dgvData.Rows[row].Cells[0].Style.BackColor = dgvData.RowHeadersDefaultCellStyle.BackColor;
					dgvData.Rows[row].Cells[1].Style.BackColor = dgvData.RowHeadersDefaultCellStyle.BackColor;

					dgvData[2,row] = new DataGridViewTextBoxCell();
			
					// The drop-down replaces the value cell only in row 0. It is sized to the
					// widest choice, measured with a temporary Label, and starts on the first
					// choice.
					if (choiceList != null && choiceList.Count > 1 && row == 0)
					{
						DataGridViewComboBoxCell dcb = new DataGridViewComboBoxCell();										
						dcb.DataSource = choiceList;

						Int32 maxItemWidth = 0;
						Int32 currentItemWidth = 0;
						Label lbl = new Label();
						foreach (string q in choiceList)
						{
							lbl.Text = q.ToString();
							currentItemWidth = lbl.PreferredWidth;
							if (currentItemWidth > maxItemWidth)
								maxItemWidth = currentItemWidth;
						}

						lbl.Dispose();
						dcb.DropDownWidth = maxItemWidth;
					
						dgvData[2,row] = dcb;
					
						dgvData[2,row].Value = choiceList[0];
					}
					else
					{
						// A default of "true" or "t" in any case gives a check box. Any other
						// default is parsed as a float, so text that does not parse shows as 0.
						if (!string.IsNullOrEmpty(opt.Def[row]) && (opt.Def[row].ToLower() == "true" || opt.Def[row].ToLower() == "t"))
						{
							DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
							chk.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
							dgvData[2,row] = chk;
							dgvData[2,row].Value = true;
						}//end if (opt)
						else
						{
							float val = 0;
							float.TryParse(opt.Def[row], out val);
							dgvData.Rows[row].Cells[2].Value = val.ToString();
						}
					}

					// Tooltips are optional; a null array or a null entry leaves the cell without
					// one.
					if (opt.DefToolTips != null && opt.DefToolTips[row] != null)
					{
						dgvData.Rows[row].Cells[2].ToolTipText = opt.DefToolTips[row];
					}

				}//end for (i=)

				int dgWidth = 0;
				int dgHeight = 0;

				dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

				foreach (DataGridViewColumn column in dgvData.Columns)
				{
					dgWidth += column.Width + 2;
				}

				if (dgvData.RowHeadersVisible)
					dgWidth = dgWidth + dgvData.RowHeadersWidth - 1;
				else
					dgWidth--;
	
				dgHeight = dgvData.Rows[0].Height;

				dgHeight = dgvData.ColumnHeadersHeight + dgvData.Rows.GetRowsHeight(DataGridViewElementStates.None) + 2;

				dgvData.ScrollBars = ScrollBars.Both;

				int w = dgWidth + (dgvData.Location.X) * 2 + 30;
				w = (w < panel1.Width + 20)?panel1.Width + 20: w;
			
				// The caption width is padded by 150 pixels here, unlike in ParseSelection.
				int titleW = TextRenderer.MeasureText(this.Text, SystemFonts.CaptionFont).Width + 150;

				this.Width = Math.Max(w, titleW);
				this.Height = dgvData.Location.Y + dgHeight + 50 + panel2.Height;
				this.Height += 10;

                // Sort modes must be NotSortable before SelectionMode is set to
                // ColumnHeaderSelect, which WinForms rejects while any column is automatically
                // sortable.
                dgvData.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
				dgvData.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
			}
			catch (Exception ex)
			{
				// Any failure while building the grid is shown in a message box, and the form
				// stays open with whatever was built.
				MessageBox.Show(ex.Message);
			}
            			
		}//end procedure		
				
		private void btnOK_Click(object sender, System.EventArgs e)
		{//save changes if possible and if data is valid

			// Every value is stored back as its cell's string form, so a check box cell becomes
			// "True" or "False" and numbers keep their display text.
			for (int k = 0; k < opt.nOpts; k++)
				opt.Def[k] = dgvData.Rows[k].Cells[2].Value.ToString();


			if (ValidateData != null)
			{
				ValidateDataEventArgs args = new ValidateDataEventArgs(opt, dgvData, errorProvider);
				ValidateData(sender, args);
				// Resetting DialogResult keeps the dialog open, even though btnOK's DialogResult
				// is OK, unless the handler reports success. With no handler, the button closes
				// the dialog with OK.
				DialogResult = System.Windows.Forms.DialogResult.None;
					
				if (args.Result)
					DialogResult = System.Windows.Forms.DialogResult.OK;				
			}
		}//end procedure	(btnOK_Click)
		
		/// <summary>
		/// Reapplies the row header colour to column 0 on every cell paint.
		/// </summary>
		private void dgvData_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			for (int r = 0; r < dgvData.Rows.Count; r++)
				dgvData.Rows[r].Cells[0].Style.BackColor = dgvData.RowHeadersDefaultCellStyle.BackColor;
		}//end procedure		

		private void dgvData_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
				return ;

			Control formattedValue = dgvData.EditingControl;
		}//end procedure		
		
		private void dgvData_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			DataGrid.dgvData_KeyDown(sender, e, dgvData);
		}//end procedure		
		
		private void frmEdit_HelpButtonClicked(object sender, CancelEventArgs e) {
            
            CommonLib.ShowHelp(this);

        }//end procedure		
		
		private void frmEdit_HelpRequested(object sender, HelpEventArgs e) {
            
			Control ctrl = (Control) sender;

            CommonLib.ShowHelp(this);
			// Marks the request handled so it is not passed on to the parent control.
			e.Handled = true;

        }//end procedure		

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Panel2 docks at the bottom and holds the right-docked button panel. Panel3 fills the
		/// rest and holds the grid with an 8 pixel padding.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dgvData = new System.Windows.Forms.DataGridView();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(11, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 14;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(104, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// dgvData
			// 
			this.dgvData.AllowUserToAddRows = false;
			this.dgvData.AllowUserToDeleteRows = false;
			this.dgvData.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvData.Location = new System.Drawing.Point(8, 8);
			this.dgvData.Name = "dgvData";
			this.dgvData.RowHeadersVisible = false;
			this.dgvData.Size = new System.Drawing.Size(435, 221);
			this.dgvData.TabIndex = 15;
			this.dgvData.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvData_CellPainting);
			this.dgvData.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvData_CellValidating);
			this.dgvData.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvData_EditingControlShowing);
			this.dgvData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvData_KeyDown);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 237);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(451, 33);
			this.panel2.TabIndex = 16;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(251, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(200, 33);
			this.panel1.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.dgvData);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(8);
			this.panel3.Size = new System.Drawing.Size(451, 237);
			this.panel3.TabIndex = 17;
			// 
			// frmOptionView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(451, 270);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptionView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmOptionView";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmEdit_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmEdit_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmEdit_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
