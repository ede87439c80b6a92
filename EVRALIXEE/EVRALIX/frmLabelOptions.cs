/*
 * Lets the user edit a list of text labels: the list box on the left is bound to a working copy of
 * the caller's labels, and the panel on the right shows and changes the selected ones. The
 * constructor builds the copy and picks a first label. After that, each selection change calls
 * DisplayControlsForSelected to fill the controls, and each control's change handler writes its
 * new value into all selected labels of the copy. The flag m_bEventIsLocked is the state these
 * parts share: any code that sets control values or rebinds the list must raise it first and lower
 * it after, or the handlers write those values back into the labels. The field m_label tracks the
 * label a handler touched last, usually the last selected one, and the font and symbol dialogs
 * start from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace EVRALIX
{
    /// <summary>
    /// A fixed dialog with no maximize or minimize box. cmdApply and cmdCancel carry DialogResult
    /// OK and Cancel, so either button closes the form when it is shown with ShowDialog, after its
    /// Click handler has run.
    /// </summary>
    public class frmLabelOptions : System.Windows.Forms.Form
    {
        protected LabelList m_list;  // working copy of the list
        protected TextLabel m_label; // working copy of the label
        /// <summary>
        /// Row of the label matched in the constructor. ShowPrevIndex clamps it into the list's
        /// range.
        /// </summary>
        private int m_selected = 0;
        /// <summary>
        /// While true, each change handler that checks it returns at once. Code that raises it sets
        /// it back to false afterwards rather than to its earlier value, so nested use, as in
        /// lstText_SelectedIndexChanged calling DisplayControlsForSelected, ends with it false.
        /// </summary>
        private bool m_bEventIsLocked = false;
        /// <summary>
        /// Symbol of the label last shown in the controls, or the one last chosen in the symbol
        /// dialog.
        /// </summary>
        private SymbolObject m_symbol = null;
        /// <summary>
        /// Set only in cmdRightFont_Click: the preview label's font just before the last font
        /// choice.
        /// </summary>
        private Font m_leftFont = null;
        /// <summary>
        /// The font last chosen in the font dialog.
        /// </summary>
        private Font m_rightFont = null;
        /// <summary>
        /// Set from the layer option in the constructor and by the auto-select check box, and
        /// passed to MapOperation.
        /// </summary>
        private bool m_bOneLayerOnly = false;
        public LabelList Labels = null; // the result of operation will be returned to this object
        private int m_layerOpt = 0; // 0- Normal case: all elements have labels, 1- only one layer, 2- Not all elements have labels

        /// <summary>
        /// Holds the context menu and the tooltip, so Dispose releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox gbxFonts;
        private System.Windows.Forms.ComboBox cboVerticalAlign;
        private System.Windows.Forms.ComboBox cboHorizontalAlign;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblHorizontalAlign;
        private System.Windows.Forms.Label lblVerticalAlign;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// nudRotation, nudXOffset and nudYOffset are plain text boxes. Their TextChanged handlers
        /// parse the text as numbers.
        /// </summary>
        private System.Windows.Forms.TextBox nudRotation;
        private System.Windows.Forms.TextBox txtPositionY;
        private System.Windows.Forms.TextBox txtPositionX;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdApply;
        private System.Windows.Forms.ListBox lstText;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkInclude;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox nudXOffset;
        private System.Windows.Forms.TextBox nudRight;
        private System.Windows.Forms.TextBox nudYOffset;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtPositionZ;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdRightFont;
        private System.Windows.Forms.Button cmdLeftFont;
        private ColorBox cbxFont;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblFontFamilyR;
        private ColorBox cbxBoxFill;
        private System.Windows.Forms.Label label7;
        private ColorBox cbxPuntual;
        private System.Windows.Forms.Label label13;
        private ColorBox cbxOutline;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button cmdSymbol;
        private System.Windows.Forms.CheckBox chkShowSymbol;
        private System.Windows.Forms.GroupBox gbxColor;
        private System.Windows.Forms.GroupBox gbxColorI;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.ContextMenuStrip labelContextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unSelectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkAutoSel;
        private System.Windows.Forms.ToolTip toolTip1;

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the component container, which holds the context menu and tooltip, before the
        /// base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the label list box fills the left, and a 376-pixel panel docked on
        /// the right holds the editing controls. The colour boxes are wired to handlers with other
        /// colour names: cbxFont to cbxHaloFill_ColorChanged, cbxPuntual to
        /// cbxHaloBorderColor_ColorChanged, cbxOutline to cbxBorderColor_ColorChanged and
        /// cbxBoxFill to cbxFillColor_ColorChanged. The horizontal combo goes to
        /// cboLeft_SelectedIndexChanged and the vertical one to cboRight_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.nudRotation = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.gbxColor = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.gbxFonts = new System.Windows.Forms.GroupBox();
            this.lblFontFamilyR = new System.Windows.Forms.Label();
            this.chkAutoSel = new System.Windows.Forms.CheckBox();
            this.chkShowSymbol = new System.Windows.Forms.CheckBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.gbxColorI = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdLeftFont = new System.Windows.Forms.Button();
            this.cmdApply = new System.Windows.Forms.Button();
            this.cmdSymbol = new System.Windows.Forms.Button();
            this.txtText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdRightFont = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtPositionX = new System.Windows.Forms.TextBox();
            this.txtPositionZ = new System.Windows.Forms.TextBox();
            this.txtPositionY = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.nudXOffset = new System.Windows.Forms.TextBox();
            this.nudRight = new System.Windows.Forms.TextBox();
            this.nudYOffset = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.chkInclude = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cboVerticalAlign = new System.Windows.Forms.ComboBox();
            this.cboHorizontalAlign = new System.Windows.Forms.ComboBox();
            this.lblVerticalAlign = new System.Windows.Forms.Label();
            this.lblHorizontalAlign = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lstText = new System.Windows.Forms.ListBox();
            this.labelContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unSelectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cbxBoxFill = new ColorBox();
            this.cbxOutline = new ColorBox();
            this.cbxPuntual = new ColorBox();
            this.cbxFont = new ColorBox();
            this.panel1.SuspendLayout();
            this.gbxColor.SuspendLayout();
            this.gbxFonts.SuspendLayout();
            this.gbxColorI.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.labelContextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.nudRotation);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.gbxColor);
            this.panel1.Controls.Add(this.gbxFonts);
            this.panel1.Controls.Add(this.chkAutoSel);
            this.panel1.Controls.Add(this.chkShowSymbol);
            this.panel1.Controls.Add(this.cmdCancel);
            this.panel1.Controls.Add(this.gbxColorI);
            this.panel1.Controls.Add(this.cmdRemove);
            this.panel1.Controls.Add(this.cmdLeftFont);
            this.panel1.Controls.Add(this.cmdApply);
            this.panel1.Controls.Add(this.cmdSymbol);
            this.panel1.Controls.Add(this.txtText);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmdRightFont);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.chkInclude);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(212, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(376, 448);
            this.panel1.TabIndex = 2;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // nudRotation
            // 
            this.nudRotation.Location = new System.Drawing.Point(282, 44);
            this.nudRotation.Name = "nudRotation";
            this.nudRotation.Size = new System.Drawing.Size(86, 20);
            this.nudRotation.TabIndex = 6;
            this.nudRotation.TextChanged += new System.EventHandler(this.nudRotation_ValueChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(210, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(66, 20);
            this.label11.TabIndex = 5;
            this.label11.Text = "Rotation";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbxColor
            // 
            this.gbxColor.Controls.Add(this.cbxBoxFill);
            this.gbxColor.Controls.Add(this.cbxOutline);
            this.gbxColor.Controls.Add(this.label8);
            this.gbxColor.Controls.Add(this.label7);
            this.gbxColor.Location = new System.Drawing.Point(188, 259);
            this.gbxColor.Margin = new System.Windows.Forms.Padding(2);
            this.gbxColor.Name = "gbxColor";
            this.gbxColor.Padding = new System.Windows.Forms.Padding(2);
            this.gbxColor.Size = new System.Drawing.Size(185, 72);
            this.gbxColor.TabIndex = 13;
            this.gbxColor.TabStop = false;
            this.gbxColor.Text = "Colors";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(19, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 21);
            this.label8.TabIndex = 3;
            this.label8.Text = "Box Fill:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(97, 21);
            this.label7.TabIndex = 1;
            this.label7.Text = "Label Fill:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbxFonts
            // 
            this.gbxFonts.Controls.Add(this.lblFontFamilyR);
            this.gbxFonts.Location = new System.Drawing.Point(13, 337);
            this.gbxFonts.Name = "gbxFonts";
            this.gbxFonts.Size = new System.Drawing.Size(360, 61);
            this.gbxFonts.TabIndex = 14;
            this.gbxFonts.TabStop = false;
            this.gbxFonts.Text = "Fonts";
            // 
            // lblFontFamilyR
            // 
            this.lblFontFamilyR.AutoSize = true;
            this.lblFontFamilyR.Location = new System.Drawing.Point(12, 24);
            this.lblFontFamilyR.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFontFamilyR.Name = "lblFontFamilyR";
            this.lblFontFamilyR.Size = new System.Drawing.Size(66, 13);
            this.lblFontFamilyR.TabIndex = 9;
            this.lblFontFamilyR.Text = "AaBbYy";
            // 
            // chkAutoSel
            // 
            this.chkAutoSel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAutoSel.Location = new System.Drawing.Point(231, 73);
            this.chkAutoSel.Name = "chkAutoSel";
            this.chkAutoSel.Size = new System.Drawing.Size(137, 17);
            this.chkAutoSel.TabIndex = 7;
            this.chkAutoSel.Text = "Auto Select";
            this.chkAutoSel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.chkAutoSel, "Select Label On-Click");
            this.chkAutoSel.UseVisualStyleBackColor = true;
            this.chkAutoSel.Visible = false;
            this.chkAutoSel.CheckedChanged += new System.EventHandler(this.chkAutoSel_CheckedChanged);
            // 
            // chkShowSymbol
            // 
            this.chkShowSymbol.AutoSize = true;
            this.chkShowSymbol.Location = new System.Drawing.Point(13, 73);
            this.chkShowSymbol.Name = "chkShowSymbol";
            this.chkShowSymbol.Size = new System.Drawing.Size(90, 17);
            this.chkShowSymbol.TabIndex = 7;
            this.chkShowSymbol.Text = "Show label symbol/icon";
            this.chkShowSymbol.UseVisualStyleBackColor = true;
            this.chkShowSymbol.CheckedChanged += new System.EventHandler(this.chkShowSymbol_CheckedChanged);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(273, 412);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 17;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // gbxColorI
            // 
            this.gbxColorI.Controls.Add(this.label12);
            this.gbxColorI.Controls.Add(this.cbxPuntual);
            this.gbxColorI.Controls.Add(this.label13);
            this.gbxColorI.Controls.Add(this.cbxFont);
            this.gbxColorI.Location = new System.Drawing.Point(13, 259);
            this.gbxColorI.Margin = new System.Windows.Forms.Padding(2);
            this.gbxColorI.Name = "gbxColorI";
            this.gbxColorI.Padding = new System.Windows.Forms.Padding(2);
            this.gbxColorI.Size = new System.Drawing.Size(171, 72);
            this.gbxColorI.TabIndex = 12;
            this.gbxColorI.TabStop = false;
            this.gbxColorI.Text = "Text/Line Color";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(9, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(81, 20);
            this.label12.TabIndex = 1;
            this.label12.Text = "Text Color:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(2, 43);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(88, 20);
            this.label13.TabIndex = 3;
            this.label13.Text = "Text Outline:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdRemove
            // 
            this.cmdRemove.Location = new System.Drawing.Point(94, 412);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(75, 23);
            this.cmdRemove.TabIndex = 15;
            this.cmdRemove.Text = "Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdLeftFont
            // 
            this.cmdLeftFont.Location = new System.Drawing.Point(13, 412);
            this.cmdLeftFont.Name = "cmdLeftFont";
            this.cmdLeftFont.Size = new System.Drawing.Size(75, 23);
            this.cmdLeftFont.TabIndex = 15;
            this.cmdLeftFont.Text = "No Action";
            this.cmdLeftFont.UseVisualStyleBackColor = true;
            this.cmdLeftFont.Visible = false;
            this.cmdLeftFont.Click += new System.EventHandler(this.cmdLeftFont_Click);
            // 
            // cmdApply
            // 
            this.cmdApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdApply.Location = new System.Drawing.Point(192, 412);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(75, 23);
            this.cmdApply.TabIndex = 16;
            this.cmdApply.Text = "OK";
            this.cmdApply.UseVisualStyleBackColor = true;
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            // 
            // cmdSymbol
            // 
            this.cmdSymbol.Location = new System.Drawing.Point(152, 69);
            this.cmdSymbol.Name = "cmdSymbol";
            this.cmdSymbol.Size = new System.Drawing.Size(52, 23);
            this.cmdSymbol.TabIndex = 8;
            this.cmdSymbol.Text = "Icon(star, dot,...)";
            this.cmdSymbol.UseVisualStyleBackColor = true;
            this.cmdSymbol.Click += new System.EventHandler(this.cmdSymbol_Click);
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(81, 15);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(287, 20);
            this.txtText.TabIndex = 2;
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Text Label";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdRightFont
            // 
            this.cmdRightFont.Location = new System.Drawing.Point(152, 43);
            this.cmdRightFont.Name = "cmdRightFont";
            this.cmdRightFont.Size = new System.Drawing.Size(52, 23);
            this.cmdRightFont.TabIndex = 4;
            this.cmdRightFont.Text = "Font";
            this.cmdRightFont.UseVisualStyleBackColor = true;
            this.cmdRightFont.Click += new System.EventHandler(this.cmdRightFont_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtPositionX);
            this.groupBox2.Controls.Add(this.txtPositionZ);
            this.groupBox2.Controls.Add(this.txtPositionY);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(13, 96);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(181, 105);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Position";
            // 
            // txtPositionX
            // 
            this.txtPositionX.Location = new System.Drawing.Point(76, 19);
            this.txtPositionX.Name = "txtPositionX";
            this.txtPositionX.Size = new System.Drawing.Size(97, 20);
            this.txtPositionX.TabIndex = 2;
            this.txtPositionX.TextChanged += new System.EventHandler(this.txtPositionX_TextChanged);
            // 
            // txtPositionZ
            // 
            this.txtPositionZ.Location = new System.Drawing.Point(76, 71);
            this.txtPositionZ.Name = "txtPositionZ";
            this.txtPositionZ.Size = new System.Drawing.Size(97, 20);
            this.txtPositionZ.TabIndex = 6;
            this.txtPositionZ.TextChanged += new System.EventHandler(this.txtPositionZ_TextChanged);
            // 
            // txtPositionY
            // 
            this.txtPositionY.Location = new System.Drawing.Point(76, 45);
            this.txtPositionY.Name = "txtPositionY";
            this.txtPositionY.Size = new System.Drawing.Size(97, 20);
            this.txtPositionY.TabIndex = 4;
            this.txtPositionY.TextChanged += new System.EventHandler(this.txtPositionY_TextChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(7, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 20);
            this.label6.TabIndex = 5;
            this.label6.Text = "Z Position";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 20);
            this.label5.TabIndex = 1;
            this.label5.Text = "X Position";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(7, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 20);
            this.label4.TabIndex = 3;
            this.label4.Text = "Y Position";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.nudXOffset);
            this.groupBox1.Controls.Add(this.nudRight);
            this.groupBox1.Controls.Add(this.nudYOffset);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Location = new System.Drawing.Point(200, 96);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(173, 105);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Offset";
            // 
            // nudXOffset
            // 
            this.nudXOffset.Location = new System.Drawing.Point(93, 19);
            this.nudXOffset.Name = "nudXOffset";
            this.nudXOffset.Size = new System.Drawing.Size(75, 20);
            this.nudXOffset.TabIndex = 2;
            this.nudXOffset.TextChanged += new System.EventHandler(this.nudXOffset_TextChanged);
            // 
            // nudRight
            // 
            this.nudRight.Location = new System.Drawing.Point(93, 71);
            this.nudRight.Name = "nudRight";
            this.nudRight.Size = new System.Drawing.Size(75, 20);
            this.nudRight.TabIndex = 6;
            this.nudRight.Visible = false;
            // 
            // nudYOffset
            // 
            this.nudYOffset.Location = new System.Drawing.Point(93, 45);
            this.nudYOffset.Name = "nudYOffset";
            this.nudYOffset.Size = new System.Drawing.Size(75, 20);
            this.nudYOffset.TabIndex = 4;
            this.nudYOffset.TextChanged += new System.EventHandler(this.nudYOffset_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "To Layers";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Visible = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(6, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 20);
            this.label9.TabIndex = 1;
            this.label9.Text = "Offset X";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(6, 46);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(84, 20);
            this.label10.TabIndex = 3;
            this.label10.Text = "Offset Y";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkInclude
            // 
            this.chkInclude.AutoSize = true;
            this.chkInclude.Location = new System.Drawing.Point(13, 46);
            this.chkInclude.Name = "chkInclude";
            this.chkInclude.Size = new System.Drawing.Size(77, 17);
            this.chkInclude.TabIndex = 3;
            this.chkInclude.Text = "Visible label";
            this.chkInclude.UseVisualStyleBackColor = true;
            this.chkInclude.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cboVerticalAlign);
            this.groupBox3.Controls.Add(this.cboHorizontalAlign);
            this.groupBox3.Controls.Add(this.lblVerticalAlign);
            this.groupBox3.Controls.Add(this.lblHorizontalAlign);
            this.groupBox3.Location = new System.Drawing.Point(13, 207);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(360, 46);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Placement Relative to Position";
            // 
            // cboVerticalAlign
            // 
            this.cboVerticalAlign.FormattingEnabled = true;
            this.cboVerticalAlign.Items.AddRange(new object[] {
            "Top",
            "Middle",
            "Bottom"});
            this.cboVerticalAlign.Location = new System.Drawing.Point(280, 15);
            this.cboVerticalAlign.Name = "cboVerticalAlign";
            this.cboVerticalAlign.Size = new System.Drawing.Size(75, 21);
            this.cboVerticalAlign.TabIndex = 3;
            this.cboVerticalAlign.SelectedIndexChanged += new System.EventHandler(this.cboRight_SelectedIndexChanged);
            // 
            // cboHorizontalAlign
            // 
            this.cboHorizontalAlign.FormattingEnabled = true;
            this.cboHorizontalAlign.Items.AddRange(new object[] {
            "Left",
            "Center",
            "Right"});
            this.cboHorizontalAlign.Location = new System.Drawing.Point(101, 15);
            this.cboHorizontalAlign.Name = "cboHorizontalAlign";
            this.cboHorizontalAlign.Size = new System.Drawing.Size(72, 21);
            this.cboHorizontalAlign.TabIndex = 1;
            this.cboHorizontalAlign.SelectedIndexChanged += new System.EventHandler(this.cboLeft_SelectedIndexChanged);
            // 
            // lblVerticalAlign
            // 
            this.lblVerticalAlign.Location = new System.Drawing.Point(5, 15);
            this.lblVerticalAlign.Name = "lblVerticalAlign";
            this.lblVerticalAlign.Size = new System.Drawing.Size(90, 20);
            this.lblVerticalAlign.TabIndex = 0;
            this.lblVerticalAlign.Text = "Horizontal align:";
            this.lblVerticalAlign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHorizontalAlign
            // 
            this.lblHorizontalAlign.Location = new System.Drawing.Point(182, 15);
            this.lblHorizontalAlign.Name = "lblHorizontalAlign";
            this.lblHorizontalAlign.Size = new System.Drawing.Size(95, 20);
            this.lblHorizontalAlign.TabIndex = 2;
            this.lblHorizontalAlign.Text = "Vertical align:";
            this.lblHorizontalAlign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lstText);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(212, 448);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Labels";
            // 
            // lstText
            // 
            this.lstText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstText.FormattingEnabled = true;
            this.lstText.Location = new System.Drawing.Point(3, 16);
            this.lstText.Name = "lstText";
            this.lstText.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstText.Size = new System.Drawing.Size(206, 429);
            this.lstText.TabIndex = 5;
            this.lstText.SelectedIndexChanged += new System.EventHandler(this.lstText_SelectedIndexChanged);
            this.lstText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstText_MouseUp);
            // 
            // labelContextMenuStrip1
            // 
            this.labelContextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.labelContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.clearAllToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.unSelectAllToolStripMenuItem,
            this.moveDownToolStripMenuItem});
            this.labelContextMenuStrip1.Name = "labelContextMenuStrip1";
            this.labelContextMenuStrip1.Size = new System.Drawing.Size(197, 114);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.deleteToolStripMenuItem.Text = "Delete Selected";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.clearAllToolStripMenuItem.Text = "Clear All";
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // unSelectAllToolStripMenuItem
            // 
            this.unSelectAllToolStripMenuItem.Name = "unSelectAllToolStripMenuItem";
            this.unSelectAllToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.unSelectAllToolStripMenuItem.Text = "Un-Select All";
            this.unSelectAllToolStripMenuItem.Click += new System.EventHandler(this.unSelectAllToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.moveDownToolStripMenuItem.Text = "Move to negative z (upper layers)";
            this.moveDownToolStripMenuItem.Visible = false;
            // 
            // cbxBoxFill
            // 
            this.cbxBoxFill.AnchorSize = new System.Drawing.Size(76, 21);
            this.cbxBoxFill.BackColor = System.Drawing.Color.White;
            this.cbxBoxFill.Color = System.Drawing.Color.Transparent;
            this.cbxBoxFill.DockSide = DropDownControl.DockSideStyle.Left;
            this.cbxBoxFill.Location = new System.Drawing.Point(104, 15);
            this.cbxBoxFill.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.cbxBoxFill.Name = "cbxBoxFill";
            this.cbxBoxFill.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
            this.cbxBoxFill.Size = new System.Drawing.Size(76, 21);
            this.cbxBoxFill.TabIndex = 2;
            this.cbxBoxFill.ColorChanged += new System.EventHandler(this.cbxFillColor_ColorChanged);
            // 
            // cbxOutline
            // 
            this.cbxOutline.AnchorSize = new System.Drawing.Size(76, 21);
            this.cbxOutline.BackColor = System.Drawing.Color.White;
            this.cbxOutline.Color = System.Drawing.Color.Transparent;
            this.cbxOutline.DockSide = DropDownControl.DockSideStyle.Left;
            this.cbxOutline.Location = new System.Drawing.Point(104, 42);
            this.cbxOutline.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.cbxOutline.Name = "cbxOutline";
            this.cbxOutline.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
            this.cbxOutline.Size = new System.Drawing.Size(76, 21);
            this.cbxOutline.TabIndex = 4;
            this.cbxOutline.ColorChanged += new System.EventHandler(this.cbxBorderColor_ColorChanged);
            // 
            // cbxPuntual
            // 
            this.cbxPuntual.AnchorSize = new System.Drawing.Size(72, 21);
            this.cbxPuntual.BackColor = System.Drawing.Color.White;
            this.cbxPuntual.Color = System.Drawing.Color.Transparent;
            this.cbxPuntual.DockSide = DropDownControl.DockSideStyle.Left;
            this.cbxPuntual.Location = new System.Drawing.Point(95, 43);
            this.cbxPuntual.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.cbxPuntual.Name = "cbxPuntual";
            this.cbxPuntual.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
            this.cbxPuntual.Size = new System.Drawing.Size(72, 21);
            this.cbxPuntual.TabIndex = 4;
            this.cbxPuntual.ColorChanged += new System.EventHandler(this.cbxHaloBorderColor_ColorChanged);
            // 
            // cbxFont
            // 
            this.cbxFont.AnchorSize = new System.Drawing.Size(72, 21);
            this.cbxFont.BackColor = System.Drawing.Color.White;
            this.cbxFont.Color = System.Drawing.Color.Transparent;
            this.cbxFont.DockSide = DropDownControl.DockSideStyle.Left;
            this.cbxFont.Location = new System.Drawing.Point(95, 16);
            this.cbxFont.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.cbxFont.Name = "cbxFont";
            this.cbxFont.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
            this.cbxFont.Size = new System.Drawing.Size(72, 21);
            this.cbxFont.TabIndex = 2;
            this.cbxFont.ColorChanged += new System.EventHandler(this.cbxHaloFill_ColorChanged);
            this.cbxFont.Load += new System.EventHandler(this.ColorBox4_Load);
            // 
            // frmLabelOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 448);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLabelOptions";
            this.Text = "Label Options";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbxColor.ResumeLayout(false);
            this.gbxFonts.ResumeLayout(false);
            this.gbxFonts.PerformLayout();
            this.gbxColorI.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.labelContextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Works on a copy of the list: the caller's labels stay untouched until OK puts the copy
        /// into Labels. LayerOpt is 0, 1 or 2, with the meanings given on m_layerOpt.
        /// </summary>
        public frmLabelOptions(LabelList list, TextLabel label, int LayerOpt = 0)
        {
            // The controls must exist before the list is bound and a row is selected below.
            InitializeComponent();

            // Events stay locked while the copy is built and bound, so no handler writes the
            // controls' empty or default values into the labels.
            m_bEventIsLocked = true;

            // Until a match is found below, m_label is the caller's own label, not one from the
            // copy.
            m_label = label;
            Labels = list;

            // The list box stays disabled unless there are labels to edit.
            lstText.Enabled = false;
            if (list != null && list.Count > 0)
            {
                // The copy keeps the source list's ID, so the result can stand in for the original
                // list.
                m_list = new LabelList(list.ID); // create persistent ID
                m_list.Style = list.Style.GetStyle(); // synchronize new list style

                foreach (TextLabel pTextLabel in list.Labels)
                {
                    TextLabel pNewLabel = new TextLabel();
                    // Each label is copied field by field into a new TextLabel, so edits here do
                    // not reach the caller's label objects.
                    pNewLabel.UpdateProperties(pTextLabel, false);
                    m_list.Add(pNewLabel);
                }

                // The list box items are the TextLabel objects of m_list itself, which the
                // handlers cast back to TextLabel or reach through m_list by row.
                lstText.DataSource = new BindingSource(m_list, null);

                // Binding may leave a row selected. Clearing it while still locked leaves the
                // choice of the first selected row to the code below.
                lstText.ClearSelected();

                // Unlocked before the initial selection, so the SelectedIndexChanged it raises
                // fills the controls.
                m_bEventIsLocked = false;
                if (m_label != null)
                {
                    // The passed label is found by X and Y position only, ignoring Z. The first
                    // match wins. With no match, nothing is selected and m_selected stays 0.
                    for (int i = 0; i < lstText.Items.Count; i++)
                    {
                        TextLabel pLabel = (TextLabel)lstText.Items[i];
                        if (pLabel != null && (pLabel.Position.X == m_label.Position.X && pLabel.Position.Y == m_label.Position.Y))
                        {
                            // From here m_label refers to the copy, so later edits go to the copy
                            // and not to the caller's label.
                            m_label = pLabel;
                            lstText.SelectedIndex = i;
                            m_selected = i;
                            break;
                        }
                    }
                }
                else
                {
                    // With no label given, the first label becomes the current one and is
                    // selected.
                    m_label = m_list[0];
                    lstText.SelectedIndex = 0;
                }
                lstText.Enabled = true;
            }
            else // We need Labels!!!!
            {
                // With no labels, m_list stays null, and the handlers that test m_list for null
                // then write nothing.
                m_bEventIsLocked = false;
            }

            m_layerOpt = LayerOpt;
            // One-layer mode applies for option 1, or for option 2 when the list holds more than
            // 100 labels (101 or more).
            m_bOneLayerOnly = m_layerOpt == 1 || (m_layerOpt == 2 && m_list != null && m_list.Count > 100);
        }

        /// <summary>
        /// Option 1 disables the symbol, alignment and colour controls. Option 2 shows the
        /// auto-select box only for fewer than 100 labels.
        /// </summary>
        private void LabelsByRasterLayerRules()
        {
            bool bLockForLayerRasterView = m_layerOpt == 1;

            if (m_layerOpt == 1)
            {
                // Option 1 only ever disables these controls. Nothing in this method enables them
                // again, and m_layerOpt does not change after the constructor.
                chkShowSymbol.Enabled = !bLockForLayerRasterView;
                cmdSymbol.Enabled = !bLockForLayerRasterView;

                groupBox3.Enabled = !bLockForLayerRasterView;
                gbxColorI.Enabled = !bLockForLayerRasterView;
                gbxColor.Enabled = !bLockForLayerRasterView;
            }

            bLockForLayerRasterView = m_layerOpt == 2;

            if (m_layerOpt == 2)
            {
                // The cut here is Count < 100, while the constructor's one-layer rule uses Count >
                // 100. With 99 labels the box shows, and with exactly 100 labels the box is hidden
                // and one-layer mode is off.
                chkAutoSel.Visible = m_list.Count < 100;
            }
        }

        /// <summary>
        /// Fills the controls from the focused list item. Events are locked throughout, so setting
        /// each control does not write its value back to every selected label.
        /// </summary>
        private void DisplayControlsForSelected()
        {
            m_bEventIsLocked = true;
            TextLabel pLabel = null; ;
            if (lstText.Items.Count>0 && lstText.SelectedItem is TextLabel)
            { 
                 pLabel = (TextLabel)lstText.SelectedItem;
            } 

            if (pLabel != null)
            {
                // The layer rules are applied each time a label is shown, not just once when the
                // form loads.
                LabelsByRasterLayerRules();

                txtText.Text = pLabel.Text;
                chkInclude.Checked = pLabel.Visible;
                chkShowSymbol.Checked = pLabel.ShowSymbol;

                m_symbol = pLabel.Symbol;

                // Shown rounded, for example 12.3456 as "12.346". The lock keeps this rounded text
                // from being stored back into the label.
                txtPositionX.Text = pLabel.Position.X.ToString("0.000");
                txtPositionY.Text = pLabel.Position.Y.ToString("0.000");
                txtPositionZ.Text = pLabel.Position.Z.ToString("0.000");
                // The angle is shown with one decimal, for example 45.27 as "45.3".
                nudRotation.Text = pLabel.Angle.ToString("0.0");
                nudXOffset.Text = pLabel.Offset.X.ToString("0.000");
                nudYOffset.Text = pLabel.Offset.Y.ToString("0.000");

                // A label without a style gets a default one here, so the colour and alignment
                // reads below have a style to read.
                pLabel.Style = (pLabel.Style == null)? new LabelStyle():pLabel.Style;

                LabelStyle pStyle = pLabel.Style;
                if (pStyle != null) 
                {
                    cbxFont.Color = pStyle.TextColor;
                    cbxBoxFill.Color = pStyle.FillColor;
                    cbxPuntual.Color = pStyle.TextOutline;
                    cbxOutline.Color = pStyle.BoxOutline.Color;

                    // The preview sample text takes the text colour, like the colour handler for
                    // cbxFont does.
                    lblFontFamilyR.ForeColor = pStyle.TextColor;

                    // An alignment value outside a combo's three entries throws. It is ignored,
                    // and the combo keeps its previous choice.
                    try
                    {
                        // The combo rows are Left, Center, Right, but the HorizontalAlignment enum
                        // numbers Left 0, Right 1, Center 2. Center and Right are therefore mapped
                        // by name: Right, numbered 1, selects row 2. Left uses its own number 0.
                        cboHorizontalAlign.SelectedIndex = pStyle.HAlign == HorizontalAlignment.Center ? 1 : pStyle.HAlign == HorizontalAlignment.Right ? 2 : (int)pStyle.HAlign;
                        // The enum's numeric value 0, 1 or 2 is used directly as the row.
                        cboVerticalAlign.SelectedIndex = (int)pStyle.VAlign;
                    }
                    catch { }
                }
            }
            else
            {
                // With nothing selected the text fields are blanked. The colour and alignment
                // controls keep their last values, and Z is not cleared.
                txtText.Text = string.Empty;
                txtPositionX.Text = string.Empty;
                txtPositionY.Text = string.Empty;
                nudRotation.Text = string.Empty;
                nudXOffset.Text = string.Empty;
                nudYOffset.Text = string.Empty;
            }
            m_bEventIsLocked = false;
        }

        private void MapOperation(bool bOneLayerOnly = false)
        {

        }

        /// <summary>
        /// Refreshes the controls when the user changes the selection. The lock also stops the
        /// refresh while code changes the selection.
        /// </summary>
        private void lstText_SelectedIndexChanged(object sender, System.EventArgs e)
        { 
            if (m_bEventIsLocked)
                return;

            // A negative index (no selection) falls back to item 0 before the null check.
            int i = lstText.SelectedIndex<0 || lstText.SelectedIndex > m_list.Count ? 0 : lstText.SelectedIndex;

            // The controls are refreshed only for an index inside the list whose label is not
            // null.
            if (i < m_list.Count && m_list[i] != null)
            {
                m_bEventIsLocked = true;
                DisplayControlsForSelected();
                m_bEventIsLocked = false;
            }
        }

        /// <summary>
        /// Clamps m_selected into 0..Count-1. With an empty list it becomes -1.
        /// </summary>
        private void ShowPrevIndex()
        {
            try
            {
                if (m_selected == -1)
                    m_selected = 0;
                // For example, with 3 items, an m_selected of 5 becomes 2.
                if (m_selected > lstText.Items.Count - 1)
                    m_selected = lstText.Items.Count - 1;
            }
            catch{}
        }

        /// <summary>
        /// The button starts hidden in the designer, and deleting every label through the context
        /// menu hides it again.
        /// </summary>
        private void cmdLeftFont_Click(object sender, System.EventArgs e)
        {
            MapOperation(m_bOneLayerOnly);

            if (m_label != null)
            {
               // Only m_label changes here: it ends as the last selected label.
               for(int i= 0; i< lstText.SelectedIndices.Count ;i++)
                m_label = m_list[lstText.SelectedIndices[i]];
            }
        }

        private void cmdRightFont_Click(object sender, System.EventArgs e)
        {
			 FontDialog font = new FontDialog();

            if(m_label!=null)
            {
                // The font dialog starts from the current label's font.
                font.Font = m_label.Style.Font;
            }

            // If the dialog is cancelled, no label and no preview changes.
            if (font.ShowDialog(this) == DialogResult.OK)
            {
                if (m_list!= null)
                {
                    // The chosen font goes to every selected label. m_label ends as the last one
                    // of them.
                    for (int i = 0; i < lstText.SelectedIndices.Count; i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];

                    if (m_label.Style == null)
                    {
                        m_label.Style = new LabelStyle();
                    } 
                    m_label.Style.Font = font.Font;
                }
                }
                
                
                // The preview label shows the new font. The previous preview font is kept in
                // m_leftFont.
                m_leftFont = lblFontFamilyR.Font;
                m_rightFont = font.Font;
                lblFontFamilyR.Font = font.Font;
            }
        }

        private void ColorBox4_Load(object sender, EventArgs e)
        {

        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {

        }

        private void cmdApply_Click(object sender, System.EventArgs e)
        {
            // Hands the edited copy back to the caller. This happens only on OK, because Cancel
            // leaves Labels as the list passed in.
            Labels = m_list;
        }

        private void cmdSymbol_Click(object sender, System.EventArgs e)
        {
            if (m_label == null)
                return;

            // A label with no marker settings gets new ones. The label's current symbol is cloned
            // into them, so the dialog edits a copy.
            m_label.MarkerSymbol = m_label.MarkerSymbol == null ? new MarkerSettings() : m_label.MarkerSymbol;

            // The clone comes from m_label alone, even when several labels are selected, so the
            // dialog opens with that one label's symbol.
            m_label.MarkerSymbol.Symbol = m_label.Symbol.Clone();

            frmSymbolOptions dlg = new frmSymbolOptions(m_label.MarkerSymbol, false);
            Utilities.SetControlCenter(this, dlg);

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The dialog's result replaces the marker settings of every selected label, and
                // all of them share the same MarkerSymbol object.
                for (int i = 0; i < lstText.SelectedIndices.Count; i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];
                    m_label.MarkerSymbol = dlg.MarkerSymbol;
                    m_label.Symbol = m_label.MarkerSymbol.Symbol;
                }

                // m_symbol follows the dialog's result, so it reflects the last edit rather than
                // whichever label the controls show.
                m_symbol = dlg.MarkerSymbol.Symbol;
            }
            // The dialog is disposed whether or not OK was chosen, after its result has been
            // copied out.
            dlg.Dispose();
        }

        /// <summary>
        /// Writes the check state to every selected label. m_label ends as the last of them.
        /// </summary>
        private void chkShowSymbol_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_bEventIsLocked)
                return;

            if (m_list != null)
            {
                for (int i = 0; i < lstText.SelectedIndices.Count; i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];
                    m_label.ShowSymbol = chkShowSymbol.Checked;
                }
            }

        }

        private void chkInclude_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_bEventIsLocked)
                return;

            if (m_list != null)
            {
                // Visibility is set on every selected item, then on m_label as well.
                foreach (TextLabel pLabel in lstText.SelectedItems)
                {
                    pLabel.Visible = chkInclude.Checked;
                }
            }

            // Selecting rows does not move m_label, so this can also change a label that is no
            // longer selected.
            if (m_label != null)
            {
                m_label.Visible = chkInclude.Checked;
            }
        }

        /// <summary>
        /// Each colour handler below gives a style to any selected label that has none, then sets
        /// the colour on it. m_label ends as the last selected label.
        /// </summary>
        private void cbxHaloFill_ColorChanged(object sender, System.EventArgs e)
        {
            if (m_bEventIsLocked)
                return;
            // The colour is read once before the loop, so each selected label gets the same value.
            Color c = cbxFont.Color;
            if (m_list != null)
            {
                for (int i = 0; i < lstText.SelectedIndices.Count; i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];

                    if (m_label.Style == null)
                    {
                        m_label.Style = new LabelStyle();
                    }
                    
                    m_label.Style.TextColor = c;
                }
            }
            // The preview sample shows the new text colour even when m_list is null.
            lblFontFamilyR.ForeColor = c;
        }

        private void cbxFillColor_ColorChanged(object sender, System.EventArgs e)
        {
            if (m_bEventIsLocked)
                return;
            Color c = cbxBoxFill.Color;
            if (m_list != null)
            {
                for (int i= 0; i< lstText.SelectedIndices.Count;i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];
                
                    if (m_label.Style == null)
                    {
                        m_label.Style = new LabelStyle();
                    }

                     LabelStyle ls = m_label.Style;
                     ls.FillColor = c;
                     // Transparent means no background: the fill flag is set only for an opaque
                     // choice.
                     ls.IsBgFilled = c != Color.Transparent ? true : false;
            }
            }
            // The preview's background shows the box fill, including Transparent.
            lblFontFamilyR.BackColor = c;
        }
        private void cbxHaloBorderColor_ColorChanged(object sender, System.EventArgs e)
        {
            if (m_bEventIsLocked)
                return;
            Color c = cbxPuntual.Color;
            if (m_list != null)
            {
                for (int i = 0; i < lstText.SelectedIndices.Count; i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];
                    if (m_label.Style == null)
                    {
                        m_label.Style = new LabelStyle();
                    }
                    LabelStyle ls = m_label.Style;
                    ls.TextOutline = c;
                    // The text outline is switched on only when its colour is not Transparent.
                    ls.IsOutlined = c != Color.Transparent ? true : false;
                }
            }
        }

        private void cbxBorderColor_ColorChanged(object sender, System.EventArgs e)
        {
            if (m_bEventIsLocked)
                return;

            Color c = cbxOutline.Color;
            if (m_list != null)
            {
                for (int i=0; i < lstText.SelectedIndices.Count; i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];
                if (m_label.Style == null)
                {
                    m_label.Style = new LabelStyle();
                }

                LabelStyle ls = m_label.Style;
                ls.BoxOutline.Color = c;
                // The box border is shown only when its colour is not Transparent.
                ls.IsBoxVisible = c != Color.Transparent ? true : false;
            }
            }
        }

        /// <summary>
        /// Wired to cboHorizontalAlign. It writes the chosen alignment into the style of every
        /// selected label, creating a style where one is missing.
        /// </summary>
        private void cboLeft_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_bEventIsLocked)
                return;

            LabelStyle pStyle;

            int i = cboHorizontalAlign.SelectedIndex;

            if (m_list != null)
            {
                for (int k =0; k<lstText.SelectedIndices.Count; k++)
                {
                    m_label = m_list[lstText.SelectedIndices[k]];
                if (m_label.Style == null)
                {
                    m_label.Style = new LabelStyle();
                }

                pStyle = m_label.Style;
                    // Combo index 0..2 maps by name onto the enum: Left, Center, Right. A -1
                    // index (nothing chosen) changes nothing.
                    if (i >= 0 && i < 3)
                        pStyle.HAlign = i == 1 ? HorizontalAlignment.Center : i == 2 ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            }
        }
        }

        /// <summary>
        /// Wired to cboVerticalAlign. It writes the chosen row into the VAlign of every selected
        /// label's style.
        /// </summary>
        private void cboRight_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_bEventIsLocked)
                return;

            LabelStyle pStyle;

            int i = cboVerticalAlign.SelectedIndex;

            if (m_list!= null)
            {

                for(int j= 0; j < lstText.SelectedIndices.Count; j++)
                {
                    m_label = m_list[lstText.SelectedIndices[j]];
                    if (m_label.Style == null)
                    {
                        m_label.Style = new LabelStyle();
                    }

                    pStyle = m_label.Style;
                    // Index 0..2 maps onto Top, Middle, Bottom in the enum's order.
                    if (i >= 0 && i < 3)
                        pStyle.VAlign = (System.Windows.Forms.VisualStyles.VerticalAlignment)i;
                }
            }
        }

        /// <summary>
        /// Removes every selected label from the working copy. Because of the lock check, it does
        /// nothing while code is updating the controls.
        /// </summary>
        private void cmdRemove_Click(object sender, System.EventArgs e)
        {
            if (m_bEventIsLocked) return;
            if (m_list == null) return;

            // Indices are gathered first and removed from the end backwards, so each removal
            // leaves the lower indices still valid.
            List<int> lstIdx = new List<int>();
            foreach (object item in lstText.SelectedItems)
            {
                lstIdx.Add(lstText.Items.IndexOf(item));
            }
            // For example, with rows 1 and 3 selected among 5 labels, row 3 is removed first and
            // then row 1, leaving the old rows 0, 2 and 4.
            for (int i = m_list.Count - 1 ; i>= 0 ; i--)
            {
                if (lstIdx.Contains(i))
                {
                    m_list.RemoveAt(i);
                }
            }
            if (m_list != null && m_list.Count > 0)
            {
                // Rebinding refreshes the list box after the removals. The selection is cleared,
                // so no label is current afterwards.
                lstText.DataSource = new BindingSource(m_list, null);
                lstText.ClearSelected();
            }
            else
            {
                // An empty list is unbound completely.
                lstText.DataSource = null;
            }
        }

        /// <summary>
        /// Deletes the selected rows from the working copy like cmdRemove, but rebinds under the
        /// lock and, with labels left, keeps the list bound even when it is empty.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Removed highest index first, so each removal leaves the remaining selected indices
            // still valid.
            foreach (int deleteindex in lstText.SelectedIndices.Cast<int>().Select(x => x).Reverse())
            {
                m_list.RemoveAt(deleteindex);
            }
                
            {
                // Rebound under the lock, so the selection change from rebinding does not refill
                // the controls.
                m_bEventIsLocked = true;

                lstText.DataSource = new BindingSource(m_list, null);

                m_bEventIsLocked = false;
            }

            if (m_list.Count < 1)
            {
                cmdLeftFont.Visible = false;
            }
        }


        private void clearAllToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            m_bEventIsLocked = true;

            // Empties the working copy only. The caller's list changes only if OK then hands this
            // empty copy back.
            m_list.Clear();
            // Unbinding empties the list box. The lock keeps the resulting selection change from
            // refreshing the controls, so they still show the last label's values.
            lstText.DataSource = null;
            m_bEventIsLocked = false;
        }

        private void selectAllToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            m_bEventIsLocked = true;

            // In MultiExtended mode, setting SelectedIndex adds that item to the selection, so the
            // loop ends with every item selected.
            for (int i = 0; i < lstText.Items.Count; i++)
            {
                lstText.SelectedIndex = i;
            }

            // The lock is lowered only after the loop, so no single row's selection refills the
            // controls, and they keep showing the earlier label.
            m_bEventIsLocked = false;
        }


        /// <summary>
        /// Not locked, so the SelectedIndexChanged it raises runs. The index -1 becomes row 0,
        /// which passes the check when that label exists. DisplayControlsForSelected then finds no
        /// selected item and blanks the text fields.
        /// </summary>
        private void unSelectAllToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            lstText.ClearSelected();
        }

        /// <summary>
        /// The context menu opens only when the right button is released, at the pointer's position
        /// inside the list box.
        /// </summary>
        private void lstText_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                labelContextMenuStrip1.Show(lstText, e.Location);
            }
        }
        /// <summary>
        /// Checking the box turns one-layer mode on. Unchecking turns it off, even when the layer
        /// option set it in the constructor.
        /// </summary>
        private void chkAutoSel_CheckedChanged(object sender, EventArgs e)
        {
            m_bOneLayerOnly = chkAutoSel.Checked;
        }
        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Each keystroke rewrites the text of every selected label and rebinds the list box, so
        /// the rows show the new text as it is typed.
        /// </summary>
        private void txtText_TextChanged(object sender, EventArgs e)
        {
            if (m_bEventIsLocked)
                return;

            if (m_list != null)
            {
                // The selected indices are saved because rebinding clears the selection.
                int[] idx = new int[lstText.SelectedIndices.Count];
                for (int i = 0; i < lstText.SelectedIndices.Count; i++)
                {
                    idx[i] = lstText.SelectedIndices[i];
                    m_label = m_list[idx[i]];
                    // Every selected label gets the same text, replacing its own.
                    m_label.Text = txtText.Text;
                }
                m_bEventIsLocked = true;

                // Unbinding before rebinding makes the list box show the new text. Under the lock,
                // the selection is then restored item by item, each one added to the selection.
                lstText.DataSource = null;
                lstText.DataSource = new BindingSource(m_list, null);
                lstText.ClearSelected();

                for (int i = 0; i < idx.Length; i++)
                {
                    lstText.SelectedIndex = idx[i];
                }

                m_bEventIsLocked = false;
            }
        }

        private void txtPositionX_TextChanged(object sender, EventArgs e)
        {
            if (m_bEventIsLocked)
                return;

            if (m_list != null)
            {
                double X, Y, Z;
                // Parsing here and the "0.000" display format in DisplayControlsForSelected both
                // follow the current culture, so the shown text parses back to the same number.
                for (int i = 0; i < lstText.SelectedIndices.Count; i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];
                    Y = m_label.Position.Y;
                    Z = m_label.Position.Z;
                    // A failed parse yields 0. Partial input such as "-" or an empty box therefore
                    // moves every selected label to X = 0 until the text parses.
                    double.TryParse(txtPositionX.Text, out X);

                    // Y and Z are read from each label before the new point is built, so every
                    // label keeps its own Y and Z and only X is shared.
                    m_label.Position = new Point3D( X,Y,Z);
                }
            }
        }

        private void txtPositionY_TextChanged(object sender, EventArgs e)
        {
            if (m_bEventIsLocked)
                return;

            if (m_list != null)
            {
               double  X, Y, Z;
                for (int i = 0; i < lstText.SelectedIndices.Count; i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];
                    X = m_label.Position.X;
                    Z = m_label.Position.Z;

                    // Unparsable text sets Y to 0 on every selected label, leaving X and Z as they
                    // were.
                    double.TryParse(txtPositionY.Text, out Y);

                    // Only Y is shared across the selection. Each label's own X and Z go into the
                    // new point.
                    m_label.Position = new Point3D(X, Y, Z);
                }  
            }
        }

        private void txtPositionZ_TextChanged(object sender, EventArgs e)
        {
            if (m_bEventIsLocked)
                return;

            if (m_list != null)
            {
                double X, Y, Z;
                for (int i = 0; i < lstText.SelectedIndices.Count; i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];
                    X = m_label.Position.X;
                    Y = m_label.Position.Y;

                    // Unparsable text sets Z to 0 on every selected label.
                    double.TryParse(txtPositionZ.Text, out Z);

                    // Only Z is shared across the selection. Each label's own X and Y go into the
                    // new point.
                    m_label.Position = new Point3D(X, Y, Z);
                }
            }
        }

        private void nudXOffset_TextChanged(object sender, EventArgs e)
        {
            if (m_bEventIsLocked)
                return;

            if (m_list != null)
            {
                float X,Y;
                for (int i = 0; i < lstText.SelectedIndices.Count; i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];
                    Y = (float)m_label.Offset.Y;

                    // Unparsable text sets the X offset to 0 and keeps each label's own Y offset.
                    float.TryParse(nudXOffset.Text, out X);

                    // The offset is rebuilt as a whole PointF, with the shared X and the label's
                    // own Y.
                    m_label.Offset = new PointF(X, Y);
                }
            }
        }

        private void nudYOffset_TextChanged(object sender, EventArgs e)
        {
            if (m_bEventIsLocked)
                return;

            if (m_list != null)
            {
                float X, Y;
                for (int i = 0; i < lstText.SelectedIndices.Count; i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];
                    X = (float)m_label.Offset.X;

                    // Unparsable text sets the Y offset to 0 and keeps each label's own X offset.
                    float.TryParse(nudYOffset.Text, out Y);

                    // The offset is rebuilt as a whole PointF, with the label's own X and the
                    // shared Y.
                    m_label.Offset = new PointF(X, Y);
                }
            }
        }

        /// <summary>
        /// Wired to nudRotation's TextChanged. It writes the parsed angle to every selected label.
        /// </summary>
        private void nudRotation_ValueChanged(object sender, EventArgs e)
        {
            if (m_bEventIsLocked)
                return;

            if (m_list != null)
            {
                float A;
                for (int i = 0; i < lstText.SelectedIndices.Count; i++)
                {
                    m_label = m_list[lstText.SelectedIndices[i]];

                    // Unparsable text, including an empty box, sets the angle of every selected
                    // label to 0.
                    float.TryParse(nudRotation.Text, out A);

                    // The angle is stored as parsed, with no wrap into a range, so 400 stays 400.
                    m_label.Angle = A; 
                }
            }
        }
    }
}
