/*
 * Edits a ChartTitle in a modal dialog: the constructors copy the title's text, font, colors,
 * frame and visibility into the controls, the font button holds a pending font, and OK writes
 * every control back into the same title object. Cancel and Load do nothing, but load1231 already
 * sets BgColor to transparent on a title whose fill is off, even if the dialog is later cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace EVRALIX
{
	public partial class frmChartTitle : System.Windows.Forms.Form
	{
		/// <summary>
		/// The instance being edited; OK writes straight back into it.
		/// </summary>
		ChartTitle _title = null;
		/// <summary>
		/// Starts as a copy of the title's font and is replaced by the font dialog's choice; it
		/// reaches the title only on OK.
		/// </summary>
		Font _newFont;
		ChartTitle _cloneTitle;
		public frmChartTitle(ChartTitle title, string caption)
		{
			InitializeComponent();
			_title = title;
			this._newFont = new Font(this._title.Font, this._title.Font.Style);
			// Runs after InitializeComponent because it writes into the designer-created controls.
			load1231(caption);
		}

		private void load1231(string e)
		{
			#region Load
			if (!string.IsNullOrWhiteSpace(e))
				this.Text = e;
			if (this._title != null)
			{
				try 
				{
					this.cb_DspFrame.Checked = this._title.ShowFrame;
					this.txt_Tilte.Text = this._title.Text;
					// The preview keeps the font's face and style at size 8; the chosen size lives
					// only in _newFont.
					this.txt_Tilte.Font = new Font(this._title.Font.Name, 8, this._title.Font.Style);
					this.txt_Tilte.ForeColor = this._title.Color;
					// Forcing transparent here makes the color box show no fill, so OK will keep
					// fill off.
					if (!this._title.IsFillBgColor)
						this._title.BgColor = Color.Transparent;

					if (this._title.BgColor != Color.Transparent)
					{
						// Alpha is forced to 255, so a background with alpha 128 previews as
						// opaque.
						this.txt_Tilte.BackColor = Color.FromArgb(255, this._title.BgColor);
					}
					// Setting Checked raises cb_Display_CheckedChanged, which for a visible title
					// checks and locks the frame box, overriding the ShowFrame value set above.
					this.cb_Display.Checked =  this._title.Visible;
					this.cb_BGColor.Color = this._title.BgColor;
					this.cb_FColor.Color = this._title.Color;
				}
				catch (Exception ex)
				{
					// A title that cannot be shown is reported, and OK is turned off so the
					// half-filled controls are not written back to it.
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.button2.Enabled = false;
				}
			}
			#endregion
		}

		public frmChartTitle(object title, string caption)
		{
			InitializeComponent();
			// A non-ChartTitle argument throws here; null passes, and load1231 then leaves the
			// controls empty.
			_title = (ChartTitle)title;
			if (_title != null && _title.Font != null)
				this._newFont = new Font(this._title.Font, this._title.Font.Style);
			load1231(caption);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.FontDialog dlg = new System.Windows.Forms.FontDialog();
			dlg.Font = _title.Font;
			if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				this.txt_Tilte.Font = new Font(dlg.Font.Name, 8, dlg.Font.Style);
				// Keeps the full dialog font, size included, for OK.
				this._newFont = dlg.Font;
				TrackLogs.InsertCode(27006, "");
			}
		}

		private void btnFColor_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.ColorDialog dlg = new System.Windows.Forms.ColorDialog();
			dlg.Color = this.txt_Tilte.ForeColor;
			if(dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				this.txt_Tilte.ForeColor = dlg.Color;
			}
		}

		private void btnBackColor_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.ColorDialog dlg = new System.Windows.Forms.ColorDialog();
			dlg.Color = this.txt_Tilte.BackColor;
			if(dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				this.txt_Tilte.BackColor = Color.FromArgb(255, dlg.Color);
			}
		}
		/// <summary>
		/// 确定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button2_Click(object sender, EventArgs e)
		{
			if (this._title != null)
			{
				this._title.Text = this.txt_Tilte.Text;
				this._title.Font = _newFont;
				this._title.Color = this.cb_FColor.Color;
				this._title.BgColor = this.cb_BGColor.Color;
				this._title.Visible = this.cb_Display.Checked;
				// Fill follows the color: transparent means no fill, any other color turns fill
				// on.
				this._title.IsFillBgColor = (this._title.BgColor == Color.Transparent) ? false : true;
				this._title.ShowFrame = this.cb_DspFrame.Checked;				
			}
		}

		/// <summary>
		/// 取消
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button4_Click(object sender, EventArgs e)
		{
			
		}

		private void frmChartTitle_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Display forces Display Frame checked and locked; unchecking Display only unlocks it.
		/// </summary>
		private void cb_Display_CheckedChanged(object sender, EventArgs e)
		{
			if (this.cb_Display.Checked)
			{
				this.cb_DspFrame.Enabled = false;
				this.cb_DspFrame.Checked = true;
			}
			else
			{
				this.cb_DspFrame.Enabled = true;
			}
		}
	}
}
