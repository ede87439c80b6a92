/*
 * Edits a Pen through a user control: an owner-drawn combo box picks the dash style, a ColorBox
 * the color and a numeric box the width. Each edit writes straight into the held pen and raises
 * SettingChanged; style and width edits also set PropertiesChanged. Style returns and adopts the
 * pen by reference, so a caller's pen changes as the user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EVRALIX
{
public class LineSettings : System.Windows.Forms.UserControl {

	private int m_index;
	private System.Drawing.Pen m_style;
	private System.EventHandler m_stylechange;
	public bool PropertiesChanged;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.GroupBox grpLine;
	private System.Windows.Forms.ComboBox cboLineStyle;
	private System.Windows.Forms.Label lblLineStyle;
	private System.Windows.Forms.NumericUpDown numWeight;
	private System.Windows.Forms.Label lblWeight;
	private System.Windows.Forms.Label lblColor;

	private ColorBox picColor;
	
	public event System.EventHandler SettingChanged
	{
		add
		{
			m_stylechange = (EventHandler)System.Delegate.Combine(m_stylechange, value);
		}
		remove
		{
			m_stylechange = (EventHandler)System.Delegate.Remove(m_stylechange, value);
		}
	}

	
	public LineSettings() {

		// The pen must exist before InitializeComponent, whose wired handlers read m_style;
		// ColorChanged is subscribed afterwards, so the designer's White for picColor never
		// reaches the pen.
		m_style = new Pen(Color.Black);
		
		InitializeComponent();

		// Item positions are cast to DashStyle, so the descriptions must come in enum order.
		IEnumerable<string> styles = Utilities.GetDescriptionOfType(typeof(System.Drawing.Drawing2D.DashStyle));
		cboLineStyle.Items.Clear();
		foreach( string style in styles )
		{
			cboLineStyle.Items.Add(style);
		}
		picColor.ColorChanged += ColorChanged;
	}
	
	public string Caption {
		get { return grpLine.Text; }
		set { grpLine.Text = value; }
	}

	

    public ColorBox ColorBox {
        get { return picColor; }
        set { picColor = value; }
    }

    public int SelectedIndex {
		get { return cboLineStyle.SelectedIndex; }
		// An out-of-range value is kept in m_index but leaves the combo alone; otherwise
		// SelectedIndexChanged runs with null sender and args, besides any event the combo raises
		// itself.
		set {
			m_index = value;
			if (m_index >= 0 && m_index < cboLineStyle.Items.Count) {
				cboLineStyle.SelectedIndex = m_index;
				SelectedIndexChanged(null, null);
			}
		}
	}
	
	public System.Drawing.Pen Style {
		// Color and width are copied from the controls here; the dash style is already kept on the
		// pen by SelectedIndexChanged.
		get {
			m_style.Color = picColor.Color;
			m_index = cboLineStyle.SelectedIndex;
			m_style.Width = (float)numWeight.Value;
			return m_style;
		}
		// A DashStyle outside the item range selects item 0; a width outside numWeight's 0 to 10
		// range makes NumericUpDown throw.
		set {
			if (value != null) {
				m_style = value;
				m_index = (int)m_style.DashStyle;
				ChangePenColor(m_style.Color);
				cboLineStyle.SelectedIndex = ((m_index >= 0) && (m_index < cboLineStyle.Items.Count)) ? m_index : 0;
				numWeight.Value = (decimal)m_style.Width;
			}
		}
	}

	public void ChangePenColor(System.Drawing.Color color) {
		m_style.Color = color;
		picColor.Color = m_style.Color;
		cboLineStyle.Invalidate();
	}
	
	private void SelectedIndexChanged(object sender, System.EventArgs e) {
		m_index = cboLineStyle.SelectedIndex;
		PropertiesChanged = true;
		// A cleared selection (-1) leaves the pen's dash style unchanged but still marks a change
		// and notifies.
		if (m_index >= 0) {
			if( m_style != null ) m_style.DashStyle = (DashStyle)(m_index);
		}
		if (m_stylechange != null) {
			m_stylechange(sender, e);
		}
	}

	private void ColorChanged(object sender, System.EventArgs e)
	{
		if( m_style != null ) m_style.Color = picColor.Color;
		cboLineStyle.Invalidate();
		if (m_stylechange != null) {
			m_stylechange(sender, e);
		}
	}

	private void RaiseSettingChanged(object sender, System.EventArgs e) {
		if (m_stylechange != null) {
			m_stylechange(sender, e);
		}
	}
	
	private void ColorClick(object sender, System.EventArgs e) {
		System.Windows.Forms.ColorDialog new_color = new System.Windows.Forms.ColorDialog();
		new_color.Color = ((System.Windows.Forms.TextBox)sender).BackColor;
		if (new_color.ShowDialog(this) == DialogResult.OK) {
			this.ChangePenColor(new_color.Color);
		}
	}

	private void numWeight_ValueChanged(object sender, System.EventArgs e) {
		m_style.Width = (float)numWeight.Value;
		PropertiesChanged = true;
		cboLineStyle.Invalidate();
		if (m_stylechange != null) {
			m_stylechange(sender, e);
		}
	}
	
	/// <summary>
	/// Draws a sample line in the current color, width and dash style across the left half of the
	/// item, then the description in the right half.
	/// </summary>
	private void cboLineStyle_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
		int i = e.Index;

		if (i < 0) {
			return;
		}
		
		Rectangle rect = e.Bounds;
		int width = e.Bounds.Width / 2;
		int split = rect.Top + (rect.Height / 2);
		rect.Width = width;
		ComboBox cbo = (System.Windows.Forms.ComboBox)sender;
		
		e.DrawBackground();
		
		if (i >= 0) {
			System.Drawing.Pen pen = new Pen(picColor.Color, 1);
			pen.Width = (float)numWeight.Value;
			pen.DashStyle = (DashStyle)i;
			e.Graphics.DrawLine(pen, rect.Left + 2, split, width, split);
		}
		rect.Offset(width, 0);
		e.Graphics.DrawString(cbo.Items[i].ToString(), cbo.Font, Brushes.Black, rect);
		
		e.DrawFocusRectangle();
	}

	private void RefreshStyle(object sender, System.EventArgs e) {
		cboLineStyle.Invalidate();
		if (m_stylechange != null) {
			m_stylechange(sender, e);
		}
	}
	
	/// <summary>
	/// Shows the pen's color, black for a new control, in place of the designer's White.
	/// </summary>
	private void picColor_Load(object sender, System.EventArgs e) {
		picColor.Color = m_style.Color;
		if (picColor.PropertiesChanged) {
			PropertiesChanged = true;
		}
	}
	
	private void lblLineStyle_Click(object sender, System.EventArgs e) { }
	
	private void lblColor_Click(object sender, System.EventArgs e) { }
	
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) {
				this.components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The combo is owner-drawn so cboLineStyle_DrawItem paints its items; weights run from 0 to 10
	/// with one decimal place.
	/// </summary>
	private void InitializeComponent() {
        this.grpLine = new System.Windows.Forms.GroupBox();
        this.picColor = new EVRALIX.ColorBox();
        this.cboLineStyle = new System.Windows.Forms.ComboBox();
        this.lblLineStyle = new System.Windows.Forms.Label();
        this.numWeight = new System.Windows.Forms.NumericUpDown();
        this.lblWeight = new System.Windows.Forms.Label();
        this.lblColor = new System.Windows.Forms.Label();
        this.grpLine.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numWeight)).BeginInit();
        this.SuspendLayout();

        this.grpLine.Controls.Add(this.picColor);
        this.grpLine.Controls.Add(this.cboLineStyle);
        this.grpLine.Controls.Add(this.lblLineStyle);
        this.grpLine.Controls.Add(this.numWeight);
        this.grpLine.Controls.Add(this.lblWeight);
        this.grpLine.Controls.Add(this.lblColor);
        this.grpLine.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grpLine.Location = new System.Drawing.Point(0, 0);
        this.grpLine.Name = "grpLine";
        this.grpLine.Size = new System.Drawing.Size(257, 72);
        this.grpLine.TabIndex = 4;
        this.grpLine.TabStop = false;
        this.grpLine.Text = "Line";

        this.picColor.AnchorSize = new System.Drawing.Size(56, 21);
        this.picColor.BackColor = System.Drawing.Color.White;
        this.picColor.Color = System.Drawing.Color.White;
        this.picColor.DockSide = EVRALIX.DropDownControl.DockSideStyle.Left;
        this.picColor.Location = new System.Drawing.Point(67, 43);
        this.picColor.Margin = new System.Windows.Forms.Padding(2, 2, 2, 3);
        this.picColor.Name = "picColor";
        this.picColor.Size = new System.Drawing.Size(56, 21);
        this.picColor.TabIndex = 10;
        this.picColor.Load += new System.EventHandler(this.picColor_Load);

        this.cboLineStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        this.cboLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboLineStyle.FormattingEnabled = true;
        this.cboLineStyle.Location = new System.Drawing.Point(68, 19);
        this.cboLineStyle.Name = "cboLineStyle";
        this.cboLineStyle.Size = new System.Drawing.Size(186, 21);
        this.cboLineStyle.TabIndex = 9;
        this.cboLineStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboLineStyle_DrawItem);
        this.cboLineStyle.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);

        this.lblLineStyle.Location = new System.Drawing.Point(9, 19);
        this.lblLineStyle.Name = "lblLineStyle";
        this.lblLineStyle.Size = new System.Drawing.Size(56, 20);
        this.lblLineStyle.TabIndex = 8;
        this.lblLineStyle.Text = "Style";
        this.lblLineStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.lblLineStyle.Click += new System.EventHandler(this.lblLineStyle_Click);

        this.numWeight.DecimalPlaces = 1;
        this.numWeight.Location = new System.Drawing.Point(198, 45);
        this.numWeight.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
        this.numWeight.Name = "numWeight";
        this.numWeight.Size = new System.Drawing.Size(56, 20);
        this.numWeight.TabIndex = 7;
        this.numWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.numWeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.numWeight.ValueChanged += new System.EventHandler(this.numWeight_ValueChanged);

        this.lblWeight.Location = new System.Drawing.Point(128, 44);
        this.lblWeight.Name = "lblWeight";
        this.lblWeight.Size = new System.Drawing.Size(68, 20);
        this.lblWeight.TabIndex = 5;
        this.lblWeight.Text = "Weight (mm)";
        this.lblWeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.lblColor.Location = new System.Drawing.Point(6, 44);
        this.lblColor.Name = "lblColor";
        this.lblColor.Size = new System.Drawing.Size(59, 20);
        this.lblColor.TabIndex = 3;
        this.lblColor.Text = "Color";
        this.lblColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.lblColor.Click += new System.EventHandler(this.lblColor_Click);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.grpLine);
        this.Name = "LineSettings";
        this.Size = new System.Drawing.Size(257, 72);
        this.grpLine.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.numWeight)).EndInit();
        this.ResumeLayout(false);
	}
}


}//end namespace EVRALIX
