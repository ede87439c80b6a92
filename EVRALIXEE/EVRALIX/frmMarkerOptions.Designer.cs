using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace EVRALIX
{
    partial class frmMarkerOptions
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chkShowMarkers;
        private System.Windows.Forms.CheckBox chkVisible;
        private System.Windows.Forms.GroupBox grpText;
        private System.Windows.Forms.Button btnForeColor;
        private System.Windows.Forms.TextBox txMarkerText;
        private System.Windows.Forms.Label lbMarkerText;
        private System.Windows.Forms.GroupBox grpOrientation;
        /// <summary>
        /// The control is named rbHorizontal but its caption is "Vertical". The code sets
        /// Horizontal from this control's Checked value, not from the caption.
        /// </summary>
        private System.Windows.Forms.RadioButton rbHorizontal;
        /// <summary>
        /// The control is named rbVertical but its caption is "Horizontal". Checking it sets
        /// Horizontal to false in the code.
        /// </summary>
        private System.Windows.Forms.RadioButton rbVertical;
        private System.Windows.Forms.TextBox txMarkerLocation;
        private System.Windows.Forms.Label lbLocation;
        /// <summary>
        /// MultiExtended selection is what lets the handlers apply one edit to several markers.
        /// </summary>
        private System.Windows.Forms.ListBox lbMarkerList;
        /// <summary>
        /// This button carries DialogResult.OK, and its click handler passes the edited markers to
        /// the chart.
        /// </summary>
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// The Apply button is hidden, so SaveForm runs only when it is made visible.
        /// </summary>
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.GroupBox grpCharacter;
        private System.Windows.Forms.Panel pnlCharacter;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.CheckBox chkShowCharacter;
        private System.Windows.Forms.Label tLbl;
        private System.Windows.Forms.Button btnSaveMarkers;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnSave;
        /// <summary>
        /// This is hidden, so station markers are only created when it is made visible and CalTrack
        /// is set.
        /// </summary>
        private System.Windows.Forms.Button btnTakeStations;
        private System.Windows.Forms.Button btnLoadMarkerData;
        private System.Windows.Forms.Panel pnlLineStyle;
        private System.Windows.Forms.Button btnLine;
        private System.Windows.Forms.CheckBox chkShowLine;
        private System.Windows.Forms.Label tlblc;
        private System.Windows.Forms.TextBox tbOffset;
        private System.Windows.Forms.ComboBox cbAlignment;
        private System.Windows.Forms.Label tLbls;
        private System.Windows.Forms.CheckBox chkShowLabel;
        private System.Windows.Forms.GroupBox grpLabel;
        /// <summary>
        /// Hidden until the label background option is checked.
        /// </summary>
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.CheckBox chkMarkerFontBGColor;
        private System.Windows.Forms.Button btnFont;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMarkerOptions));
            this.chkShowMarkers = new System.Windows.Forms.CheckBox();
            this.chkVisible = new System.Windows.Forms.CheckBox();
            this.grpText = new System.Windows.Forms.GroupBox();
            this.txMarkerText = new System.Windows.Forms.TextBox();
            this.lbMarkerText = new System.Windows.Forms.Label();
            this.grpOrientation = new System.Windows.Forms.GroupBox();
            this.rbHorizontal = new System.Windows.Forms.RadioButton();
            this.rbVertical = new System.Windows.Forms.RadioButton();
            this.txMarkerLocation = new System.Windows.Forms.TextBox();
            this.lbLocation = new System.Windows.Forms.Label();
            this.grpCharacter = new System.Windows.Forms.GroupBox();
            this.pnlLineStyle = new System.Windows.Forms.Panel();
            this.btnLine = new System.Windows.Forms.Button();
            this.chkShowCharacter = new System.Windows.Forms.CheckBox();
            this.pnlCharacter = new System.Windows.Forms.Panel();
            this.chkShowLine = new System.Windows.Forms.CheckBox();
            this.tLbl = new System.Windows.Forms.Label();
            this.tbOffset = new System.Windows.Forms.TextBox();
            this.tlblc = new System.Windows.Forms.Label();
            this.btnShow = new System.Windows.Forms.Button();
            this.grpLabel = new System.Windows.Forms.GroupBox();
            this.cbAlignment = new System.Windows.Forms.ComboBox();
            this.tLbls = new System.Windows.Forms.Label();
            this.btnForeColor = new System.Windows.Forms.Button();
            this.chkShowLabel = new System.Windows.Forms.CheckBox();
            this.chkMarkerFontBGColor = new System.Windows.Forms.CheckBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.lbMarkerList = new System.Windows.Forms.ListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnTakeStations = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.contextListMarkerMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.btnSaveMarkers = new System.Windows.Forms.Button();
            this.btnLoadMarkerData = new System.Windows.Forms.Button();
            this.grpText.SuspendLayout();
            this.grpOrientation.SuspendLayout();
            this.grpCharacter.SuspendLayout();
            this.grpLabel.SuspendLayout();
            this.contextListMarkerMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkShowMarkers
            // 
            this.chkShowMarkers.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowMarkers.Location = new System.Drawing.Point(889, 15);
            this.chkShowMarkers.Margin = new System.Windows.Forms.Padding(4);
            this.chkShowMarkers.Name = "chkShowMarkers";
            this.chkShowMarkers.Size = new System.Drawing.Size(143, 25);
            this.chkShowMarkers.TabIndex = 0;
            this.chkShowMarkers.Text = "Show Markers";
            this.chkShowMarkers.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowMarkers.UseVisualStyleBackColor = true;
            // 
            // chkVisible
            // 
            this.chkVisible.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkVisible.Location = new System.Drawing.Point(684, 22);
            this.chkVisible.Margin = new System.Windows.Forms.Padding(4);
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.Size = new System.Drawing.Size(107, 25);
            this.chkVisible.TabIndex = 10;
            this.chkVisible.Text = "Visible";
            this.chkVisible.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTips.SetToolTip(this.chkVisible, "");
            this.chkVisible.UseVisualStyleBackColor = true;
            this.chkVisible.CheckedChanged += new System.EventHandler(this.chkVisible_CheckedChanged);
            // 
            // grpText
            // 
            this.grpText.Controls.Add(this.txMarkerText);
            this.grpText.Controls.Add(this.lbMarkerText);
            this.grpText.Controls.Add(this.grpOrientation);
            this.grpText.Controls.Add(this.grpCharacter);
            this.grpText.Controls.Add(this.grpLabel);
            this.grpText.Controls.Add(this.chkVisible);
            this.grpText.Location = new System.Drawing.Point(241, 50);
            this.grpText.Margin = new System.Windows.Forms.Padding(4);
            this.grpText.Name = "grpText";
            this.grpText.Padding = new System.Windows.Forms.Padding(4);
            this.grpText.Size = new System.Drawing.Size(808, 223);
            this.grpText.TabIndex = 1;
            this.grpText.TabStop = false;
            this.grpText.Text = "Item";
            // 
            // txMarkerText
            // 
            this.txMarkerText.Location = new System.Drawing.Point(84, 20);
            this.txMarkerText.Margin = new System.Windows.Forms.Padding(4);
            this.txMarkerText.Name = "txMarkerText";
            this.txMarkerText.Size = new System.Drawing.Size(204, 22);
            this.txMarkerText.TabIndex = 1;
            this.txMarkerText.TextChanged += new System.EventHandler(this.tbMarkerText_TextChanged);
            this.txMarkerText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txMarkerText_KeyDown);
            this.txMarkerText.Leave += new System.EventHandler(this.txMarkerText_Leave);
            // 
            // lbMarkerText
            // 
            this.lbMarkerText.Location = new System.Drawing.Point(8, 18);
            this.lbMarkerText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMarkerText.Name = "lbMarkerText";
            this.lbMarkerText.Size = new System.Drawing.Size(68, 25);
            this.lbMarkerText.TabIndex = 2;
            this.lbMarkerText.Text = "Font";
            this.lbMarkerText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpOrientation
            // 
            this.grpOrientation.Controls.Add(this.rbHorizontal);
            this.grpOrientation.Controls.Add(this.rbVertical);
            this.grpOrientation.Controls.Add(this.txMarkerLocation);
            this.grpOrientation.Controls.Add(this.lbLocation);
            this.grpOrientation.Location = new System.Drawing.Point(637, 54);
            this.grpOrientation.Margin = new System.Windows.Forms.Padding(4);
            this.grpOrientation.Name = "grpOrientation";
            this.grpOrientation.Padding = new System.Windows.Forms.Padding(4);
            this.grpOrientation.Size = new System.Drawing.Size(160, 156);
            this.grpOrientation.TabIndex = 1;
            this.grpOrientation.TabStop = false;
            this.grpOrientation.Text = "Orientation";
            // 
            // rbHorizontal
            // 
            this.rbHorizontal.AutoSize = true;
            this.rbHorizontal.Location = new System.Drawing.Point(23, 52);
            this.rbHorizontal.Margin = new System.Windows.Forms.Padding(4);
            this.rbHorizontal.Name = "rbHorizontal";
            this.rbHorizontal.Size = new System.Drawing.Size(78, 21);
            this.rbHorizontal.TabIndex = 9;
            this.rbHorizontal.TabStop = true;
            this.rbHorizontal.Text = "Vertical";
            this.rbHorizontal.UseVisualStyleBackColor = true;
            this.rbHorizontal.CheckedChanged += new System.EventHandler(this.rbHorizontal_CheckedChanged);
            // 
            // rbVertical
            // 
            this.rbVertical.AutoSize = true;
            this.rbVertical.Location = new System.Drawing.Point(23, 23);
            this.rbVertical.Margin = new System.Windows.Forms.Padding(4);
            this.rbVertical.Name = "rbVertical";
            this.rbVertical.Size = new System.Drawing.Size(112, 21);
            this.rbVertical.TabIndex = 8;
            this.rbVertical.TabStop = true;
            this.rbVertical.Text = "Horizontal";
            this.rbVertical.UseVisualStyleBackColor = true;
            this.rbVertical.CheckedChanged += new System.EventHandler(this.rbVertical_CheckedChanged);
            // 
            // txMarkerLocation
            // 
            this.txMarkerLocation.Location = new System.Drawing.Point(92, 88);
            this.txMarkerLocation.Margin = new System.Windows.Forms.Padding(4);
            this.txMarkerLocation.Name = "txMarkerLocation";
            this.txMarkerLocation.Size = new System.Drawing.Size(60, 22);
            this.txMarkerLocation.TabIndex = 12;
            this.txMarkerLocation.TextChanged += new System.EventHandler(this.mTitle_TextChanged);
            this.txMarkerLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbMarkerLocation_KeyDown);
            this.txMarkerLocation.Leave += new System.EventHandler(this.tbMarkerLocation_Leave);
            // 
            // lbLocation
            // 
            this.lbLocation.Location = new System.Drawing.Point(22, 87);
            this.lbLocation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbLocation.Name = "lbLocation";
            this.lbLocation.Size = new System.Drawing.Size(62, 25);
            this.lbLocation.TabIndex = 2;
            this.lbLocation.Text = "Value";
            this.lbLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpCharacter
            // 
            this.grpCharacter.Controls.Add(this.pnlLineStyle);
            this.grpCharacter.Controls.Add(this.btnLine);
            this.grpCharacter.Controls.Add(this.chkShowCharacter);
            this.grpCharacter.Controls.Add(this.pnlCharacter);
            this.grpCharacter.Controls.Add(this.chkShowLine);
            this.grpCharacter.Controls.Add(this.tLbl);
            this.grpCharacter.Controls.Add(this.tbOffset);
            this.grpCharacter.Controls.Add(this.tlblc);
            this.grpCharacter.Controls.Add(this.btnShow);
            this.grpCharacter.Location = new System.Drawing.Point(339, 54);
            this.grpCharacter.Margin = new System.Windows.Forms.Padding(4);
            this.grpCharacter.Name = "grpCharacter";
            this.grpCharacter.Padding = new System.Windows.Forms.Padding(4);
            this.grpCharacter.Size = new System.Drawing.Size(291, 156);
            this.grpCharacter.TabIndex = 1;
            this.grpCharacter.TabStop = false;
            this.grpCharacter.Text = "Symbol";
            // 
            // pnlLineStyle
            // 
            this.pnlLineStyle.Location = new System.Drawing.Point(133, 20);
            this.pnlLineStyle.Margin = new System.Windows.Forms.Padding(4);
            this.pnlLineStyle.Name = "pnlLineStyle";
            this.pnlLineStyle.Size = new System.Drawing.Size(136, 28);
            this.pnlLineStyle.TabIndex = 49;
            this.pnlLineStyle.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlLineStyle_Paint_1);
            // 
            // btnLine
            // 
            this.btnLine.Location = new System.Drawing.Point(183, 53);
            this.btnLine.Margin = new System.Windows.Forms.Padding(4);
            this.btnLine.Name = "btnLine";
            this.btnLine.Size = new System.Drawing.Size(87, 28);
            this.btnLine.TabIndex = 13;
            this.btnLine.Tag = "35";
            this.btnLine.Text = "Edit";
            this.btnLine.UseVisualStyleBackColor = true;
            this.btnLine.ClientSizeChanged += new System.EventHandler(this.btnLine_ClientSizeChanged);
            this.btnLine.Click += new System.EventHandler(this.btnLine_Click);
            // 
            // chkShowCharacter
            // 
            this.chkShowCharacter.AutoSize = true;
            this.chkShowCharacter.Location = new System.Drawing.Point(37, 124);
            this.chkShowCharacter.Margin = new System.Windows.Forms.Padding(4);
            this.chkShowCharacter.Name = "chkShowCharacter";
            this.chkShowCharacter.Size = new System.Drawing.Size(114, 21);
            this.chkShowCharacter.TabIndex = 14;
            this.chkShowCharacter.Text = "Show Symbol";
            this.toolTips.SetToolTip(this.chkShowCharacter, "Show the symbol.");
            this.chkShowCharacter.UseVisualStyleBackColor = true;
            this.chkShowCharacter.CheckedChanged += new System.EventHandler(this.chkShowCharacter_CheckedChanged);
            // 
            // pnlCharacter
            // 
            this.pnlCharacter.Location = new System.Drawing.Point(223, 86);
            this.pnlCharacter.Margin = new System.Windows.Forms.Padding(4);
            this.pnlCharacter.Name = "pnlCharacter";
            this.pnlCharacter.Size = new System.Drawing.Size(47, 28);
            this.pnlCharacter.TabIndex = 49;
            this.pnlCharacter.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCharacter_Paint);
            // 
            // chkShowLine
            // 
            this.chkShowLine.AutoSize = true;
            this.chkShowLine.Location = new System.Drawing.Point(37, 58);
            this.chkShowLine.Margin = new System.Windows.Forms.Padding(4);
            this.chkShowLine.Name = "chkShowLine";
            this.chkShowLine.Size = new System.Drawing.Size(95, 21);
            this.chkShowLine.TabIndex = 17;
            this.chkShowLine.Text = "Show Line";
            this.toolTips.SetToolTip(this.chkShowLine, "Show the line in the chart");
            this.chkShowLine.UseVisualStyleBackColor = true;
            this.chkShowLine.CheckedChanged += new System.EventHandler(this.chkShowLine_CheckedChanged);
            // 
            // tLbl
            // 
            this.tLbl.Location = new System.Drawing.Point(12, 88);
            this.tLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tLbl.Name = "tLbl";
            this.tLbl.Size = new System.Drawing.Size(100, 25);
            this.tLbl.TabIndex = 2;
            this.tLbl.Text = "Offset";
            this.tLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbOffset
            // 
            this.tbOffset.Location = new System.Drawing.Point(120, 90);
            this.tbOffset.Margin = new System.Windows.Forms.Padding(4);
            this.tbOffset.Name = "tbOffset";
            this.tbOffset.Size = new System.Drawing.Size(77, 22);
            this.tbOffset.TabIndex = 15;
            this.toolTips.SetToolTip(this.tbOffset, "Offset from left side of container where symbol and line intersection takes place." +
        " ");
            this.tbOffset.TextChanged += new System.EventHandler(this.tbOffset_TextChanged);
            this.tbOffset.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbOffset_KeyDown);
            this.tbOffset.Leave += new System.EventHandler(this.tbOffset_Leave);
            // 
            // tlblc
            // 
            this.tlblc.Location = new System.Drawing.Point(8, 21);
            this.tlblc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tlblc.Name = "tlblc";
            this.tlblc.Size = new System.Drawing.Size(100, 25);
            this.tlblc.TabIndex = 34;
            this.tlblc.Text = "Char";
            this.tlblc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnShow
            // 
            this.btnShow.Location = new System.Drawing.Point(183, 121);
            this.btnShow.Margin = new System.Windows.Forms.Padding(4);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(87, 28);
            this.btnShow.TabIndex = 16;
            this.btnShow.Tag = "32";
            this.btnShow.Text = "Edit";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // grpLabel
            // 
            this.grpLabel.Controls.Add(this.cbAlignment);
            this.grpLabel.Controls.Add(this.tLbls);
            this.grpLabel.Controls.Add(this.btnForeColor);
            this.grpLabel.Controls.Add(this.chkShowLabel);
            this.grpLabel.Controls.Add(this.chkMarkerFontBGColor);
            this.grpLabel.Controls.Add(this.btnFont);
            this.grpLabel.Controls.Add(this.btnBackColor);
            this.grpLabel.Location = new System.Drawing.Point(8, 54);
            this.grpLabel.Margin = new System.Windows.Forms.Padding(4);
            this.grpLabel.Name = "grpLabel";
            this.grpLabel.Padding = new System.Windows.Forms.Padding(4);
            this.grpLabel.Size = new System.Drawing.Size(323, 156);
            this.grpLabel.TabIndex = 1;
            this.grpLabel.TabStop = false;
            this.grpLabel.Text = "Label";
            // 
            // cbAlignment
            // 
            this.cbAlignment.FormattingEnabled = true;
            this.cbAlignment.Items.AddRange(new object[] {
            "Left",
            "Middle",
            "Right"});
            this.cbAlignment.Location = new System.Drawing.Point(136, 87);
            this.cbAlignment.Margin = new System.Windows.Forms.Padding(4);
            this.cbAlignment.Name = "cbAlignment";
            this.cbAlignment.Size = new System.Drawing.Size(164, 24);
            this.cbAlignment.TabIndex = 7;
            this.cbAlignment.SelectedIndexChanged += new System.EventHandler(this.cbAlignment_SelectedIndexChanged);
            // 
            // tLbls
            // 
            this.tLbls.Location = new System.Drawing.Point(8, 87);
            this.tLbls.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tLbls.Name = "tLbls";
            this.tLbls.Size = new System.Drawing.Size(120, 25);
            this.tLbls.TabIndex = 50;
            this.tLbls.Text = "Alignment";
            this.tLbls.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnForeColor
            // 
            this.btnForeColor.Location = new System.Drawing.Point(208, 20);
            this.btnForeColor.Margin = new System.Windows.Forms.Padding(4);
            this.btnForeColor.Name = "btnForeColor";
            this.btnForeColor.Size = new System.Drawing.Size(93, 28);
            this.btnForeColor.TabIndex = 4;
            this.btnForeColor.Text = "Text Color";
            this.btnForeColor.UseVisualStyleBackColor = true;
            this.btnForeColor.Click += new System.EventHandler(this.btnForeColor_Click);
            // 
            // chkShowLabel
            // 
            this.chkShowLabel.AutoSize = true;
            this.chkShowLabel.Location = new System.Drawing.Point(16, 23);
            this.chkShowLabel.Margin = new System.Windows.Forms.Padding(4);
            this.chkShowLabel.Name = "chkShowLabel";
            this.chkShowLabel.Size = new System.Drawing.Size(64, 21);
            this.chkShowLabel.TabIndex = 3;
            this.chkShowLabel.Text = "Show";
            this.toolTips.SetToolTip(this.chkShowLabel, "Show the Label");
            this.chkShowLabel.UseVisualStyleBackColor = true;
            this.chkShowLabel.CheckedChanged += new System.EventHandler(this.chkShowLabel_CheckedChanged);
            // 
            // chkMarkerFontBGColor
            // 
            this.chkMarkerFontBGColor.AutoSize = true;
            this.chkMarkerFontBGColor.Location = new System.Drawing.Point(16, 57);
            this.chkMarkerFontBGColor.Margin = new System.Windows.Forms.Padding(4);
            this.chkMarkerFontBGColor.Name = "chkMarkerFontBGColor";
            this.chkMarkerFontBGColor.Size = new System.Drawing.Size(135, 21);
            this.chkMarkerFontBGColor.TabIndex = 5;
            this.chkMarkerFontBGColor.Text = "BG Color of Label";
            this.chkMarkerFontBGColor.UseVisualStyleBackColor = true;
            this.chkMarkerFontBGColor.CheckedChanged += new System.EventHandler(this.chkMarkerFontBGColor_CheckChanged);
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(107, 20);
            this.btnFont.Margin = new System.Windows.Forms.Padding(4);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(93, 28);
            this.btnFont.TabIndex = 2;
            this.btnFont.Text = "Font...";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnBackColor
            // 
            this.btnBackColor.Location = new System.Drawing.Point(208, 53);
            this.btnBackColor.Margin = new System.Windows.Forms.Padding(4);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(93, 28);
            this.btnBackColor.TabIndex = 6;
            this.btnBackColor.Text = "Back Color";
            this.btnBackColor.UseVisualStyleBackColor = true;
            this.btnBackColor.Visible = false;
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(723, 281);
            this.btnApply.Margin = new System.Windows.Forms.Padding(4);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(93, 28);
            this.btnApply.TabIndex = 11;
            this.btnApply.Tag = "2";
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Visible = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lbMarkerList
            // 
            this.lbMarkerList.FormattingEnabled = true;
            this.lbMarkerList.ItemHeight = 16;
            this.lbMarkerList.Location = new System.Drawing.Point(16, 12);
            this.lbMarkerList.Margin = new System.Windows.Forms.Padding(4);
            this.lbMarkerList.Name = "lbMarkerList";
            this.lbMarkerList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbMarkerList.Size = new System.Drawing.Size(208, 260);
            this.lbMarkerList.TabIndex = 3;
            this.lbMarkerList.SelectedIndexChanged += new System.EventHandler(this.lbMarkerList_SelectedIndexChanged);
            this.lbMarkerList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbMarkerList_KeyDown);
            this.lbMarkerList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbMarkerList_MouseUp);
            this.lbMarkerList.Validating += new System.ComponentModel.CancelEventHandler(this.lbMarkerList_Validating);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(947, 281);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnTakeStations
            // 
            this.btnTakeStations.Location = new System.Drawing.Point(483, 15);
            this.btnTakeStations.Margin = new System.Windows.Forms.Padding(4);
            this.btnTakeStations.Name = "btnTakeStations";
            this.btnTakeStations.Size = new System.Drawing.Size(165, 28);
            this.btnTakeStations.TabIndex = 5;
            this.btnTakeStations.Text = "Run";
            this.btnTakeStations.UseVisualStyleBackColor = true;
            this.btnTakeStations.Visible = false;
            this.btnTakeStations.Click += new System.EventHandler(this.btnTakeStations_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(839, 281);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 28);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(169, 281);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(56, 28);
            this.btnSave.TabIndex = 19;
            this.btnSave.Text = "Export Markers";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(16, 281);
            this.btnLoad.Margin = new System.Windows.Forms.Padding(4);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(61, 28);
            this.btnLoad.TabIndex = 18;
            this.btnLoad.Text = "Import";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // contextListMarkerMenu
            // 
            this.contextListMarkerMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextListMarkerMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRemove,
            this.mnuAdd});
            this.contextListMarkerMenu.Name = "contextMenuStrip1";
            this.contextListMarkerMenu.Size = new System.Drawing.Size(123, 52);
            // 
            // mnuRemove
            // 
            this.mnuRemove.Name = "mnuRemove";
            this.mnuRemove.Size = new System.Drawing.Size(122, 24);
            this.mnuRemove.Text = "Remove";
            this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
            // 
            // mnuAdd
            // 
            this.mnuAdd.Name = "mnuAdd";
            this.mnuAdd.Size = new System.Drawing.Size(122, 24);
            this.mnuAdd.Text = "Add New";
            this.mnuAdd.Click += new System.EventHandler(this.mnuAdd_Click);
            // 
            // btnSaveMarkers
            // 
            this.btnSaveMarkers.Location = new System.Drawing.Point(356, 15);
            this.btnSaveMarkers.Margin = new System.Windows.Forms.Padding(4);
            this.btnSaveMarkers.Name = "btnSaveMarkers";
            this.btnSaveMarkers.Size = new System.Drawing.Size(107, 28);
            this.btnSaveMarkers.TabIndex = 11;
            this.btnSaveMarkers.Tag = "33";
            this.btnSaveMarkers.Text = "Export XYZ";
            this.btnSaveMarkers.UseVisualStyleBackColor = true;
            this.btnSaveMarkers.Click += new System.EventHandler(this.btnSaveMarkers_Click);
            // 
            // btnLoadMarkerData
            // 
            this.btnLoadMarkerData.Location = new System.Drawing.Point(236, 15);
            this.btnLoadMarkerData.Margin = new System.Windows.Forms.Padding(4);
            this.btnLoadMarkerData.Name = "btnLoadMarkerData";
            this.btnLoadMarkerData.Size = new System.Drawing.Size(93, 28);
            this.btnLoadMarkerData.TabIndex = 11;
            this.btnLoadMarkerData.Tag = "31";
            this.btnLoadMarkerData.Text = "Import XYZ";
            this.btnLoadMarkerData.UseVisualStyleBackColor = true;
            this.btnLoadMarkerData.Click += new System.EventHandler(this.btnLoadMarkerData_Click);
            // 
            // frmMarkerOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1063, 351);
            this.Controls.Add(this.btnTakeStations);
            this.Controls.Add(this.btnLoadMarkerData);
            this.Controls.Add(this.btnSaveMarkers);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbMarkerList);
            this.Controls.Add(this.grpText);
            this.Controls.Add(this.chkShowMarkers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMarkerOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chart Markers";
            this.grpText.ResumeLayout(false);
            this.grpText.PerformLayout();
            this.grpOrientation.ResumeLayout(false);
            this.grpOrientation.PerformLayout();
            this.grpCharacter.ResumeLayout(false);
            this.grpCharacter.PerformLayout();
            this.grpLabel.ResumeLayout(false);
            this.grpLabel.PerformLayout();
            this.contextListMarkerMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.ContextMenuStrip contextListMarkerMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuRemove;
        private System.Windows.Forms.ToolStripMenuItem mnuAdd;
    }
}
