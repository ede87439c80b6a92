/*
 * Dialog that lists a container's child controls in a grid by name, text and visibility, and
 * writes the visibility checkboxes back to those controls. Rows and controls are matched by index,
 * so the container's child order must not change while the dialog is open.
 */
using System;
using System.Windows.Forms;

namespace EVRALIX
{
	public class frmWinCtrl : Form
	{
		Control m_container = null;
		public event EventHandler OnApply;
		public frmWinCtrl(Control parent) : base()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			m_container = parent;
			InitControls();
		}
		/// <summary>
		/// Fills one row per child, once, at construction. row.Tag keeps the control, but Apply and
		/// the click handler go by index.
		/// </summary>
		private void InitControls()
		{
			if (m_container != null)
			{
				dataGridView.RowCount = m_container.Controls.Count;
				for (int i = 0; i < m_container.Controls.Count; ++i)
				{
					Control child = m_container.Controls[i];
					DataGridViewRow row = dataGridView.Rows[i];
					row.Tag = child;
					row.Cells[0].Value = child.Name;
					row.Cells[1].Value = child.Text;
					row.Cells[2].Value = child.Visible;
				}
			}
		}

		private void Apply()
		{
			if (m_container != null)
			{
				// Stops at the shorter of the two counts in case the container's children changed
				// since the grid was filled.
				for (int i = 0; i < m_container.Controls.Count && i < dataGridView.RowCount; ++i)
				{
					Control child = m_container.Controls[i];
					DataGridViewRow row = dataGridView.Rows[i];
					child.Visible = (bool)row.Cells[2].Value;
				}
			}
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			Apply();
		}

		/// <summary>
		/// Does nothing, not even Apply, when no one subscribes to OnApply.
		/// </summary>
		private void OnOK(object sender, EventArgs e)
		{
			if (OnApply != null)
			{
				Apply();
				OnApply(this, e);
			}
		}

		private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{

		}

		/// <summary>
		/// The change is applied at once only when OnApply has a subscriber. EditedFormattedValue
		/// is read because the checkbox's Value is not yet committed while the click is being
		/// handled.
		/// </summary>
		private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if ((OnApply != null) && (e.ColumnIndex == 2) && (e.RowIndex != -1))
			{
				bool visible = (bool)dataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue;
				if (e.RowIndex < m_container.Controls.Count)
				{
					m_container.Controls[e.RowIndex].Visible = visible;
					OnApply(this, e);
				}
			}
		}

		private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWinCtrl));
			this.groupBox1 = new GroupBox();
			this.dataGridView = new DataGridView();
			this.columnCaption = new DataGridViewTextBoxColumn();
			this.columnName = new DataGridViewTextBoxColumn();
			this.columnVisible = new DataGridViewCheckBoxColumn();
			this.btnCancel = new Button();
			this.btnApply = new Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dataGridView).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dataGridView);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(414, 258);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Контроллы на форме";
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToDeleteRows = false;
			this.dataGridView.AllowUserToResizeRows = false;
			this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.columnCaption,
            this.columnName,
            this.columnVisible});
			this.dataGridView.Dock = DockStyle.Fill;
			this.dataGridView.Location = new System.Drawing.Point(3, 16);
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.Size = new System.Drawing.Size(408, 239);
			this.dataGridView.TabIndex = 0;
			this.dataGridView.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
			this.dataGridView.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
			this.dataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
			// 
			// columnCaption
			// 
			this.columnCaption.DataPropertyName = "Name";
			this.columnCaption.HeaderText = "Имя";
			this.columnCaption.Name = "columnCaption";
			this.columnCaption.ReadOnly = true;
			this.columnCaption.Width = 65;
			// 
			// columnName
			// 
			this.columnName.DataPropertyName = "Id";
			this.columnName.HeaderText = "Название";
			this.columnName.Name = "columnName";
			this.columnName.ReadOnly = true;
			this.columnName.Width = 85;
			// 
			// columnVisible
			// 
			this.columnVisible.HeaderText = "Вкл.";
			this.columnVisible.Name = "columnVisible";
			this.columnVisible.Width = 40;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 276);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Отмена";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnApply
			// 
			this.btnApply.DialogResult = DialogResult.OK;
			this.btnApply.Location = new System.Drawing.Point(129, 276);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 5;
			this.btnApply.Text = "OK";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new EventHandler(this.btnApply_Click);
			// 
			// frmWinCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(439, 309);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmWinCtrl";
			this.ShowIcon = false;
			this.Text = "Список контроллов на форме";
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.dataGridView).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		private System.ComponentModel.IContainer components;

		private GroupBox groupBox1;
		private DataGridView dataGridView;
		private DataGridViewTextBoxColumn columnCaption;
		private DataGridViewTextBoxColumn columnName;
		private DataGridViewCheckBoxColumn columnVisible;
		private Button btnCancel;
		private Button btnApply;
	}
}
