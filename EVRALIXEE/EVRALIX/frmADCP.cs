/*
 * Edits one ADCP layer through a dialog: the constructor copies the layer's name, visibility,
 * track and vector line styles, time-check flag and a scale derived from the screen DPI into the
 * controls, and the OK button's handler writes them back. The file list is bound to the layer's
 * Objects list; drag-drop loading, removal and clearing all change that list and then rebind it.
 * The style button opens a separate style dialog on the same layer, and the legend panel asks the
 * layer to draw a sample arrow. Every handler that touches the layer returns early or does nothing
 * when no layer was given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Common;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel;
using System.Drawing;

namespace EVRALIX
{
    public class frmADCP : Form
    {
        /// <summary>
        /// May be null when the parameterless constructor is used; every handler that reads it
        /// checks for null first.
        /// </summary>
        private ADCPLayer _layer;
        /// <summary>
        /// Starts at 96 but is replaced by the screen's effective horizontal DPI before any scale
        /// conversion uses it.
        /// </summary>
        private float _dpi = 96;
        /// <summary>
        /// Value the user edits; the layer stores its inverse, Scale = _dpi / _scale.
        /// </summary>
        private float _scale = 1;
        private ToolTip ToolTip1;
        private ContextMenu menu;
        private IContainer components;

        private CheckBox chkVisible;
        private Button btOK;
        private TextBox txtName;
        private Button btCancel;
        private Label Label1;
        private GroupBox GroupBox1;
        private ListBox lstFiles;
        private LineSettings lsLine;
        private LineSettings lsArrow;
        private GroupBox GroupBox2;
        private Label Label2;
        private Button btnStyle;
        private Panel picLegend;
        private Label Label3;
        private TextBox txtScale;
        private CheckBox chkTracking;
        private CheckBox chkCheckTime;
        public frmADCP()
        {
            _dpi = 96;
            ToolTip1 = new System.Windows.Forms.ToolTip();
            menu = new System.Windows.Forms.ContextMenu();
            InitializeComponent();
            uint x, y;
            // Effective DPI of the primary screen; read after InitializeComponent.
            ScreenExtensions.GetDpi(Screen.PrimaryScreen, DpiType.Effective, out x, out y);
            _dpi = x;
            // Handlers act on lstFiles only, so the menu is attached just to that list.
            menu.MenuItems.Add("Remove", new EventHandler(menu_RemoveObject));
            menu.MenuItems.Add("Clear all", new EventHandler(menu_ClearAll));
            lstFiles.ContextMenu = menu;
        }
        public frmADCP(ADCPLayer layer)
            : this()
        {
            _layer = layer;
            // Enabled even without a layer; the click handler returns when _layer is null.
            this.btnStyle.Enabled = true;
            // Setting chkTracking.Checked here can raise CheckedChanged, which enables or disables
            // lsLine to match.
            if (_layer != null)
            {
                txtName.Text = _layer.Name;
                chkVisible.Checked = _layer.IsVisible;
                chkTracking.Checked = _layer.ShowTransect;
                lsLine.Style = _layer.TransetStyle;
                lsArrow.Style = _layer.VectorStyle;
                this.lstFiles.DataSource = _layer.Objects;
                chkCheckTime.Checked = _layer.CheckTime;
                // A layer Scale below 1e-9 counts as unset and shows 1; otherwise dpi 96 with
                // Scale 48 shows 2.
                _scale = _layer.Scale < 1e-9 ? 1 : (_dpi / _layer.Scale);
                txtScale.Text = _scale.ToString("f4");
                    
            }
        }
        /// <summary>
        /// Accepts any offered effect; the drop handler ignores data that is not a file list.
        /// </summary>
        private void lstFiles_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
        }

        private void lstFiles_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (_layer != null && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] az = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string az_item in az)
                {
                    // Files are loaded one by one into the layer; the list is rebound only after
                    // all are read.
                    _layer.LoadFromFile(az_item, null);
                }
                // Setting null first forces the ListBox to rebind to the same list instance.
                lstFiles.DataSource = null;
                lstFiles.DataSource = _layer.Objects;
            }
        }

        /// <summary>
        /// Shows the full file name of whichever item is selected when the button goes down.
        /// </summary>
        private void lstFiles_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            object az = lstFiles.SelectedItem;
            if (az is DeploymentData)
            {
                ToolTip1.SetToolTip(lstFiles, (az as DeploymentData).FileName);
            }
        }

        private void menu_RemoveObject(object sender, System.EventArgs e)
        {
            if (_layer != null)
            {
                // Each selected object is removed by reference from the layer's list before
                // rebinding.
                foreach (object az in lstFiles.SelectedItems)
                {
                    _layer.Objects.Remove(az);
                }
                lstFiles.DataSource = null;
                lstFiles.DataSource = _layer.Objects;
            }
        }

        /// <summary>
        /// Empties the layer's list in place, so the layer and the ListBox keep sharing the same
        /// list instance.
        /// </summary>
        private void menu_ClearAll(object sender, System.EventArgs e)
        {
            if (_layer != null)
            {
                _layer.Objects.Clear();
                lstFiles.DataSource = null;
                lstFiles.DataSource = _layer.Objects;
            }
        }

        /// <summary>
        /// Wired to btOK, whose DialogResult is OK, so the form closes after this runs; Cancel
        /// closes without writing anything back because only this handler updates the layer.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            if (_layer != null)
            {
                _layer.Name = txtName.Text;
                _layer.IsVisible = chkVisible.Checked;
                _layer.ShowTransect = chkTracking.Checked;
                _layer.TransetStyle = lsLine.Style;
                _layer.VectorStyle = lsArrow.Style;
                _layer.CheckTime = chkCheckTime.Checked;
                // A failed parse leaves 0, which the check below turns into 1, giving Scale equal
                // to the DPI.
                Single.TryParse(txtScale.Text, out _scale);
                // Also catches negative input, so Scale never becomes negative or infinite.
                if (_scale < 1e-9)
                {
                    _scale = 1;
                }
                // Inverse of the constructor: 96 / 2 gives Scale 48.
                _layer.Scale = (_dpi / _scale);
            }
        }

        private void picLegend_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (_layer != null)
            {
                // Client size rather than Size, so the arrow is centred inside any border.
                float pw = picLegend.ClientSize.Width;
                float ph = picLegend.ClientSize.Height;
                // The paint DPI is used only for drawing the legend.
                float dpi = e.Graphics.DpiX;
                // Centres a one-inch arrow: width 232 at 96 DPI spans 68 to 164.
                float x = (pw - dpi) / 2;
                float y = ph / 2;
                PointF ptStart = new System.Drawing.PointF(x, y);
                // The end point mirrors the start, so the arrow is one DPI unit long and symmetric
                // about the centre.
                PointF ptEnd = new System.Drawing.PointF(pw - x, y);
                _layer.DrawArrow(e.Graphics, ptStart, ptEnd);
            }
        }

        /// <summary>
        /// The track line style is editable only while track-only display is checked.
        /// </summary>
        private void chkTracking_CheckedChanged(object sender, System.EventArgs e)
        {
            lsLine.Enabled = chkTracking.Checked;
        }

        private void btnStyle_Click(object sender, System.EventArgs e)
        {
            if (_layer == null) return;
            // The style dialog edits the same layer object, so its changes apply directly rather
            // than through this form's controls.
            frmADCPStyle frm = new frmADCPStyle(_layer);
            Utilities.SetControlCenter(_layer.Manager.Parent, frm);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // Re-reads the vector style so the lsArrow control and legend reflect what the
                // style dialog set.
                lsArrow.Style = _layer.VectorStyle;
                picLegend.Invalidate();
            }
            frm.Dispose();
            // Resetting to None keeps this form open after the style dialog returns.
            this.DialogResult = DialogResult.None;
        }//function end

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when Dispose is called explicitly, not from a finalizer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmADCP));
            this.chkVisible = new System.Windows.Forms.CheckBox();
            this.btOK = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.lstFiles = new System.Windows.Forms.ListBox();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.btnStyle = new System.Windows.Forms.Button();
            this.picLegend = new System.Windows.Forms.Panel();
            this.Label3 = new System.Windows.Forms.Label();
            this.txtScale = new System.Windows.Forms.TextBox();
            this.lsArrow = new EVRALIX.LineSettings();
            this.lsLine = new EVRALIX.LineSettings();
            this.chkTracking = new System.Windows.Forms.CheckBox();
            this.chkCheckTime = new System.Windows.Forms.CheckBox();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkVisible
            // 
            this.chkVisible.Location = new System.Drawing.Point(319, 11);
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkVisible.Size = new System.Drawing.Size(63, 17);
            this.chkVisible.TabIndex = 3;
            this.chkVisible.Text = "显示";
            this.chkVisible.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(377, 296);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 8;
            this.btOK.Text = "应用";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(107, 11);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(206, 20);
            this.txtName.TabIndex = 2;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(518, 296);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 9;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(4, 11);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(100, 20);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "图层名称";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.lstFiles);
            this.GroupBox1.Location = new System.Drawing.Point(10, 34);
            this.GroupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBox1.Size = new System.Drawing.Size(302, 284);
            this.GroupBox1.TabIndex = 4;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "数据文件";
            // 
            // lstFiles
            // 
            this.lstFiles.AllowDrop = true;
            this.lstFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFiles.FormattingEnabled = true;
            this.lstFiles.Location = new System.Drawing.Point(2, 15);
            this.lstFiles.Margin = new System.Windows.Forms.Padding(2);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new System.Drawing.Size(298, 267);
            this.lstFiles.TabIndex = 1;
            this.lstFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstFiles_DragDrop);
            this.lstFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstFiles_DragEnter);
            this.lstFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstFiles_MouseDown);
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.Label2);
            this.GroupBox2.Controls.Add(this.btnStyle);
            this.GroupBox2.Controls.Add(this.picLegend);
            this.GroupBox2.Controls.Add(this.Label3);
            this.GroupBox2.Controls.Add(this.txtScale);
            this.GroupBox2.Location = new System.Drawing.Point(326, 197);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(278, 93);
            this.GroupBox2.TabIndex = 10;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "图例";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(133, 21);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(31, 13);
            this.Label2.TabIndex = 19;
            this.Label2.Text = "m/s";
            // 
            // btnStyle
            // 
            this.btnStyle.Enabled = false;
            this.btnStyle.Location = new System.Drawing.Point(169, 16);
            this.btnStyle.Name = "btnStyle";
            this.btnStyle.Size = new System.Drawing.Size(72, 23);
            this.btnStyle.TabIndex = 18;
            this.btnStyle.Text = "样式(&S)";
            this.btnStyle.UseVisualStyleBackColor = true;
            this.btnStyle.Click += new System.EventHandler(this.btnStyle_Click);
            // 
            // picLegend
            // 
            this.picLegend.Location = new System.Drawing.Point(9, 43);
            this.picLegend.Name = "picLegend";
            this.picLegend.Size = new System.Drawing.Size(232, 41);
            this.picLegend.TabIndex = 0;
            this.picLegend.Paint += new System.Windows.Forms.PaintEventHandler(this.picLegend_Paint);
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(4, 21);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(70, 13);
            this.Label3.TabIndex = 15;
            this.Label3.Text = "图例长度(&L)";
            // 
            // txtScale
            // 
            this.txtScale.Location = new System.Drawing.Point(77, 19);
            this.txtScale.Name = "txtScale";
            this.txtScale.Size = new System.Drawing.Size(50, 20);
            this.txtScale.TabIndex = 3;
            // 
            // lsArrow
            // 
            this.lsArrow.Caption = "矢量箭头";
            this.lsArrow.Location = new System.Drawing.Point(326, 117);
            this.lsArrow.Margin = new System.Windows.Forms.Padding(4);
            this.lsArrow.Name = "lsArrow";
            this.lsArrow.SelectedIndex = -1;
            this.lsArrow.Size = new System.Drawing.Size(278, 72);
            this.lsArrow.TabIndex = 6;
            // 
            // lsLine
            // 
            this.lsLine.Caption = "运动轨迹";
            this.lsLine.Location = new System.Drawing.Point(326, 37);
            this.lsLine.Margin = new System.Windows.Forms.Padding(4);
            this.lsLine.Name = "lsLine";
            this.lsLine.SelectedIndex = -1;
            this.lsLine.Size = new System.Drawing.Size(278, 72);
            this.lsLine.TabIndex = 5;
            // 
            // chkTracking
            // 
            this.chkTracking.Location = new System.Drawing.Point(495, 11);
            this.chkTracking.Name = "chkTracking";
            this.chkTracking.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkTracking.Size = new System.Drawing.Size(110, 17);
            this.chkTracking.TabIndex = 3;
            this.chkTracking.Text = "仅显示运动轨迹";
            this.chkTracking.UseVisualStyleBackColor = true;
            this.chkTracking.CheckedChanged += new System.EventHandler(this.chkTracking_CheckedChanged);
            // 
            // chkCheckTime
            // 
            this.chkCheckTime.Location = new System.Drawing.Point(388, 11);
            this.chkCheckTime.Name = "chkCheckTime";
            this.chkCheckTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkCheckTime.Size = new System.Drawing.Size(102, 17);
            this.chkCheckTime.TabIndex = 11;
            this.chkCheckTime.Text = "按时间检索";
            this.chkCheckTime.UseVisualStyleBackColor = true;
            // 
            // frmADCP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 329);
            this.Controls.Add(this.chkCheckTime);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.lsArrow);
            this.Controls.Add(this.lsLine);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.chkTracking);
            this.Controls.Add(this.chkVisible);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.Label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmADCP";
            this.ShowIcon = false;
            this.Text = "走航测流数据导入(LADCP)";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }//class end
}//namespace end
