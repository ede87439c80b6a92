/*
 * Lets the user pick a signed zone from two combo boxes: a category (Earth, North, South) and, for
 * North or South, one of 60 zones labelled with their longitude span. The constructor and the
 * UtmZone setter both go through SetUtmZone, which splits the signed value into category and list
 * index and selects both. Selecting the category triggers CategoryChange, which rebuilds the zone
 * list. Clicking the OK-labelled button runs btnOkClick, which turns the selections back into the
 * signed value that UtmZone returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
public class frmProjection : System.Windows.Forms.Form {

	protected int m_zone;
	protected int m_catId;
	/// <summary>
	/// Zero-based position in cboCode, kept so CategoryChange can restore it after refilling the
	/// list.
	/// </summary>
	protected int m_zoneIdx;
	
	public int UtmZone
	{
		get { return m_zone; }
		set { SetUtmZone(value); }
	}
	
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.ComboBox cboCategory;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.ComboBox cboCode;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Button btnOk;
	
	public frmProjection( int zone = 0) {
		// The controls must exist before SetUtmZone selects items in them.
		InitializeComponent();
		SetUtmZone(zone);
	}
	
	/// <summary>
	/// Encodes the hemisphere in the sign: positive is North (category 1), negative is South
	/// (category 2), and 0 is Earth. For example, -33 gives category 2 and index 32.
	/// </summary>
	public void SetUtmZone( int zone ) {
		m_zone = zone;
		if( m_zone > 0 )
		{
			m_catId = 1;
			m_zoneIdx = m_zone - 1;
		}else if( m_zone < 0 ){
			m_catId = 2;
			m_zoneIdx = -(m_zone + 1);
		}else
		{
			m_catId = 0;
			m_zoneIdx = m_zone;
		}
		// Invalid indices are swallowed, so a zone outside 1..60 leaves the previous selection.
		try{
			// Changing the category fires CategoryChange, which refills cboCode before the zone
			// index is set below.
			cboCategory.SelectedIndex = m_catId;
		}catch{}
		try{
			cboCode.SelectedIndex = m_zoneIdx;
		}catch{}
	}
	void CategoryChange(object sender, EventArgs e)
	{
		m_catId = cboCategory.SelectedIndex;
		cboCode.Items.Clear();
		string hs;
		int lon0, lon1;
		switch( m_catId )
		{
			case 0:
				cboCode.Items.Add( "0 (EARTH)" );
				cboCode.SelectedIndex = 0;
				break;
			case 1:
			case 2:
				for( int i = 1; i <= 60; i += 1 )
				{
					hs = "E";
					// Each zone covers 6 degrees starting at -180. For zone 1, lon0 is -180 and
					// lon1 is -174, and the negative values are then shown as positive numbers
					// with "W".
					lon0 = (i - 31) * 6;
					// Zone 31 gives lon0 0 and lon1 6, listed as "31  0-6E".
					lon1 = lon0 + 6;
					if( lon0 < 0 )
					{
						hs = "W";
						lon0 = -lon0;
						lon1 = -lon1;
					}
					string item = String.Format( "{0}  {1}-{2}{3}", i, lon0, lon1, hs );
					cboCode.Items.Add( item );
				}
				// SetUtmZone stores m_zoneIdx before changing the category, so the new zone is
				// selected here.
				try{ cboCode.SelectedIndex = m_zoneIdx; }catch{}
				break;
		}
	}
	/// <summary>
	/// Only runs for the button that closes with DialogResult.OK. It rebuilds the signed zone from
	/// the two combo selections.
	/// </summary>
	void btnOkClick(object sender, EventArgs e)
	{
		m_catId = cboCategory.SelectedIndex;
		m_zoneIdx = cboCode.SelectedIndex;
		switch( m_catId )
		{
			case 0:
				m_zone = 0;
				break;
			case 1:
				m_zone = m_zoneIdx + 1;
				break;
			case 2:
				// Index 32 gives -33, which inverts SetUtmZone.
				m_zone = -(m_zoneIdx + 1);
				break;
		}
	}
	void Label1Click(object sender, EventArgs e)
	{
		
	}
	#region Windows Forms
	
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	#endregion
	/// <summary>
	/// The control named btnCancel is labelled OK, returns DialogResult.OK and calls btnOkClick,
	/// while btnOk is the Cancel button.
	/// </summary>
	void InitializeComponent() {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProjection));
		this.label1 = new System.Windows.Forms.Label();
		this.cboCategory = new System.Windows.Forms.ComboBox();
		this.label2 = new System.Windows.Forms.Label();
		this.cboCode = new System.Windows.Forms.ComboBox();
		this.btnOk = new System.Windows.Forms.Button();
		this.btnCancel = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(11, 20);
		this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(103, 20);
		this.label1.TabIndex = 0;
		this.label1.Text = "Projection Category";
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.label1.Click += new System.EventHandler(this.Label1Click);
		// 
		// cboCategory
		// 
		this.cboCategory.FormattingEnabled = true;
		this.cboCategory.Items.AddRange(new object[] {
			"Earth",
			"North",
			"South"});
		this.cboCategory.Location = new System.Drawing.Point(118, 20);
		this.cboCategory.Margin = new System.Windows.Forms.Padding(2);
		this.cboCategory.Name = "cboCategory";
		this.cboCategory.Size = new System.Drawing.Size(211, 21);
		this.cboCategory.TabIndex = 1;
		this.cboCategory.SelectedIndexChanged += new System.EventHandler(this.CategoryChange);
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point(11, 44);
		this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(103, 20);
		this.label2.TabIndex = 0;
		this.label2.Text = "UTM Zone Number";
		this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// cboCode
		// 
		this.cboCode.FormattingEnabled = true;
		this.cboCode.Location = new System.Drawing.Point(118, 44);
		this.cboCode.Margin = new System.Windows.Forms.Padding(2);
		this.cboCode.Name = "cboCode";
		this.cboCode.Size = new System.Drawing.Size(211, 21);
		this.cboCode.TabIndex = 1;
		// 
		// btnOk
		// 
		this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.btnOk.Location = new System.Drawing.Point(252, 83);
		this.btnOk.Name = "btnOk";
		this.btnOk.Size = new System.Drawing.Size(75, 23);
		this.btnOk.TabIndex = 6;
		this.btnOk.Text = "Cancel";
		this.btnOk.UseVisualStyleBackColor = true;
		// 
		// btnCancel
		// 
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.btnCancel.Location = new System.Drawing.Point(118, 83);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(75, 23);
		this.btnCancel.TabIndex = 5;
		this.btnCancel.Text = "OK";
		this.btnCancel.UseVisualStyleBackColor = true;
		this.btnCancel.Click += new System.EventHandler(this.btnOkClick);
		// 
		// frmProjection
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(340, 121);
		this.Controls.Add(this.btnOk);
		this.Controls.Add(this.btnCancel);
		this.Controls.Add(this.cboCode);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.cboCategory);
		this.Controls.Add(this.label1);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.Margin = new System.Windows.Forms.Padding(2);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frmProjection";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Select UTM Zone";
		this.ResumeLayout(false);
	}
}
}//end namespace EVRALIX
