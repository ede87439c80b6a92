/*
 * A modal dialog edits a CVL_Grid's name, visibility, grid-line and grid-value flags. The
 * constructor copies the grid's values into the controls, and edits stay there until OK, whose
 * click handler writes all four back. Cancel writes nothing back to the grid. Unchecking
 * visibility disables the two dependent boxes, and a separate button opens a nested line-options
 * dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EVRALIX
{
    public class frmGridOptions : Form
    {
        #region Utilities

        /// <summary>
        /// The grid is held by reference and is changed only in cmdOK_Click.
        /// </summary>
        private CVL_Grid Grid;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private Panel pnlMain;
        private Label lblName;
        private TextBox txtName;
        private CheckBox chkValue;
        private CheckBox chkGrid;
        private CheckBox chkVisible;
        private Button cmdCancel;
        private GroupBox grpGrid;
        private Button cmdLine;
        private Button cmdOK;

        #endregion

        #region Constructors

        public frmGridOptions(CVL_Grid Grid)
        {
            #region Main

            InitializeComponent();

            this.Grid = Grid;

            this.txtName.Text = this.Grid.Name;
            // Setting Checked raises CheckedChanged only when the value changes from the default
            // false, so Control_Changed is called directly after.
            this.chkVisible.Checked = this.Grid.IsVisible;
            this.chkGrid.Checked = this.Grid.ShowGridLine;
            this.chkValue.Checked = this.Grid.ShowGridValue;
            Control_Changed(this, EventArgs.Empty);

            #endregion
        }

        #endregion

        #region Event Handlers

        private void Control_Changed(Object a, EventArgs b)
        {
            // Disabled boxes keep their checked state, so OK still writes them even when the grid
            // is hidden.
            this.chkGrid.Enabled = this.chkVisible.Checked;
            this.chkValue.Enabled = this.chkVisible.Checked;
        }

        private void cmdOK_Click(Object a, EventArgs b)
        {
            this.Grid.Name = this.txtName.Text;
            this.Grid.IsVisible = this.chkVisible.Checked;
            this.Grid.ShowGridLine = this.chkGrid.Checked;
            this.Grid.ShowGridValue = this.chkValue.Checked;
        }

        private void cmdLine_Click(Object a, EventArgs b)
        {
            // This passes the grid's saved IsVisible, not the unconfirmed checkbox state.
            var Line = new frmLineOptions(Grid.LineStyle, Grid.IsVisible);

            Utilities.SetControlCenter(this,Line);

            Line.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            Line.Dispose();
        }

        #endregion

        #region State Management

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Because OK and Cancel set DialogResult, a click closes the dialog after any Click
        /// handler runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new Panel();
            this.cmdCancel = new Button();
            this.grpGrid = new GroupBox();
            this.chkVisible = new CheckBox();
            this.chkGrid = new CheckBox();
            this.chkValue = new CheckBox();
            this.cmdLine = new Button();
            this.cmdOK = new Button();
            this.txtName = new TextBox();
            this.lblName = new Label();
            this.pnlMain.SuspendLayout();
            this.grpGrid.SuspendLayout();
            this.SuspendLayout();

            this.pnlMain.Controls.Add(this.cmdCancel);
            this.pnlMain.Controls.Add(this.grpGrid);
            this.pnlMain.Controls.Add(this.cmdOK);
            this.pnlMain.Controls.Add(this.txtName);
            this.pnlMain.Controls.Add(this.lblName);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "";
            this.pnlMain.Size = new Size(387, 143);
            this.pnlMain.TabIndex = 0;

            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(302, 98);
            this.cmdCancel.Name = "";
            this.cmdCancel.Size = new Size(75, 23);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "";
            this.cmdCancel.UseVisualStyleBackColor = true;

            this.grpGrid.Controls.Add(this.chkVisible);
            this.grpGrid.Controls.Add(this.chkGrid);
            this.grpGrid.Controls.Add(this.chkValue);
            this.grpGrid.Controls.Add(this.cmdLine);
            this.grpGrid.Location = new Point(8, 38);
            this.grpGrid.Name = "";
            this.grpGrid.Size = new Size(288, 95);
            this.grpGrid.TabIndex = 4;
            this.grpGrid.TabStop = false;
            this.grpGrid.Text = "";

            this.chkVisible.Location = new Point(16, 19);
            this.chkVisible.Name = "";
            this.chkVisible.Size = new Size(127, 21);
            this.chkVisible.TabIndex = 1;
            this.chkVisible.Text = "";
            this.chkVisible.UseVisualStyleBackColor = true;
            this.chkVisible.CheckedChanged += new EventHandler(this.Control_Changed);

            this.chkGrid.Location = new Point(16, 46);
            this.chkGrid.Name = "";
            this.chkGrid.Size = new Size(127, 17);
            this.chkGrid.TabIndex = 2;
            this.chkGrid.Text = "";
            this.chkGrid.UseVisualStyleBackColor = true;

            this.chkValue.Location = new Point(16, 69);
            this.chkValue.Name = "";
            this.chkValue.Size = new Size(178, 17);
            this.chkValue.TabIndex = 3;
            this.chkValue.Text = "";
            this.chkValue.UseVisualStyleBackColor = true;

            this.cmdLine.Location = new Point(152, 19);
            this.cmdLine.Name = "";
            this.cmdLine.Size = new Size(130, 23);
            this.cmdLine.TabIndex = 6;
            this.cmdLine.Text = "";
            this.cmdLine.UseVisualStyleBackColor = true;
            this.cmdLine.Click += new EventHandler(this.cmdLine_Click);

            this.cmdOK.DialogResult = DialogResult.OK;
            this.cmdOK.Location = new Point(302, 55);
            this.cmdOK.Name = "";
            this.cmdOK.Size = new Size(75, 23);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);

            this.txtName.Location = new Point(106, 12);
            this.txtName.Name = "";
            this.txtName.Size = new Size(190, 20);
            this.txtName.TabIndex = 2;

            this.lblName.Location = new Point(5, 12);
            this.lblName.Name = "";
            this.lblName.Size = new Size(95, 20);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "";
            this.lblName.TextAlign = ContentAlignment.MiddleRight;

            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(387, 143);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "";
            this.Text = "";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.grpGrid.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
