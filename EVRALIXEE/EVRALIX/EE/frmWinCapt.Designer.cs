using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
	/// <summary>
	/// Windows Form for generating into a bitmap file
	/// </summary>
	public class frmWinCapt : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rectangle area of entire scope control
		/// </summary>
		public System.Drawing.Rectangle Rect
		{
			get {return m_rect;}
		}
		/// <summary>
		/// Type of capture: image (0, 1) or AVI (2)
		/// </summary>
		public int CapType
		{
			get {return m_captype;}
		}
		public string ExportFile
		{
			get {return m_exportfile;}
		}
		public List<object> ExportForms
		{
			get {return m_forms;}
		}
		public AviOptions AVI
		{
			get {return m_avi;}
		}
		protected Form m_parent;
		protected System.Drawing.Rectangle m_rect;
		protected int m_captype = 0;
		protected List<object> m_forms = new List<object>();
		protected List<Form> m_mainforms = new List<Form>();
		protected List<Form> m_subforms = new List<Form>();
		protected string m_exportfile="";
		protected AviOptions m_avi = null;
		protected EVRALIX.EFDC.Model m_model;
		protected EVRALIX.TimeArray timearray;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox grpFile;
		private System.Windows.Forms.RadioButton rdImageSelect;
		private System.Windows.Forms.GroupBox grpWindows;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox grpTime;
		private System.Windows.Forms.Label lblStartTime;
		private System.Windows.Forms.TextBox txtStartTime;
		private System.Windows.Forms.TextBox txtEndTime;
		private System.Windows.Forms.Label lblEndTime;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.Label lblFilename;
		private System.Windows.Forms.TextBox txtSkip;
		private System.Windows.Forms.Label lblSkip;
		private System.Windows.Forms.GroupBox grpAviOptions;
		private System.Windows.Forms.Label lblFrameRate;
		private System.Windows.Forms.TextBox txtFRate;
		private System.Windows.Forms.GroupBox grpAvi;
		private System.Windows.Forms.CheckBox chkCompress;
		private System.Windows.Forms.RadioButton rdAltSelect;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.CheckBox chkAll;
		private System.Windows.Forms.TextBox lbStart;
		private System.Windows.Forms.TextBox lblEnd;
		private System.Windows.Forms.DataGridViewTextBoxColumn colWindow;
		private frmViewSeriesOptions.GridViewCheckBoxColumn colSelect;
		private System.Windows.Forms.GroupBox grpInitial;
		private System.Windows.Forms.CheckBox chkShowLabel;
		private System.Windows.Forms.CheckBox chkShowAxes;
		private System.Windows.Forms.Label lblStart0index;
		private System.Windows.Forms.TextBox txtStart0index;
		private System.Windows.Forms.CheckBox chkShowBackground;

		public frmWinCapt(Form parent, Model model, TimeArray times, int captype=0,
			double start=0, double end=0)
		{
			InitializeComponent();
      
			this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
			int both = 3; //sizes for screen
			int winsize = this.Height-this.ClientRectangle.Height;            
			int gap = 5;
			int ytop = 0;

			m_model = model;
			m_parent = parent;
			m_captype = captype;
			this.rdAltSelect.Visible = captype !=2;
			this.rdImageSelect.Visible = captype !=2;
			this.timearray = times;

			LoadAllWindows();

			if (captype < 2)
			{
				//image capture
				this.Text = "Save as Image";
				this.grpAvi.Visible = false;

				// sizes
				ytop = position(this.grpFile,null,gap,0);				
				ytop = position(this.grpWindows,grpFile,gap);
                
				this.btnOK.Top = ytop;  this.btnCancel.Top = ytop; this.button2.Top = ytop; this.chkAll.Top = ytop;
				this.Height = winsize + ytop + this.btnOK.Height + gap + both;
               
			}
			else if (captype == 2)
			{
				//avi output
				this.Text = "Save as AVI";
				this.grpAvi.Visible = true;

				ytop = position(this.grpFile,null,gap,0);				
				ytop = position(this.grpWindows,grpFile, gap);
				ytop = position(this.grpAvi,grpWindows, gap);
				this.btnOK.Top = ytop;  this.btnCancel.Top = ytop; this.button2.Top = ytop; this.chkAll.Top = ytop;
				this.Height = winsize + ytop + this.btnOK.Height + gap + both;

				if (model!=null)
				{
					string demofolder = Path.Combine(model.WorkPath, "Demo");
					if (!Directory.Exists(demofolder))
						Directory.CreateDirectory(demofolder);
				}

				m_avi = new AviOptions();  //sets default properties
				if (start == 0 && end == 0)
				{
					start = times.Times[0].ToOADate() - times.BaseDate.ToOADate();
					end = times.Times[times.Times.Length-1].ToOADate() - times.BaseDate.ToOADate();
				}
				
				string avistart = EVRALIX.CommonLib.GetSetting("FRMWINCAPT_START_TIME","");
				string aviend = EVRALIX.CommonLib.GetSetting("FRMWINCAPT_END_TIME","");
				start = EVRALIX.Utilities.ParseDbl(avistart, start);
				end = EVRALIX.Utilities.ParseDbl(aviend, end);

				m_avi.StartTime = start; m_avi.EndTime = end;
				txtStartTime.Text = start.ToString("F6");
				txtEndTime.Text = end.ToString("F6");

				lbStart.Text = m_model.Timing.DateBase.AddDays(start).ToString(EVRALIX.StringConstants.FormatDateTime);
				lblEnd.Text = m_model.Timing.DateBase.AddDays(end).ToString(EVRALIX.StringConstants.FormatDateTime);

				txtFRate.Text = EVRALIX.CommonLib.GetSetting("FRMWINCAPT_FRATE", m_avi.FrameRate.ToString());
				txtSkip.Text = EVRALIX.CommonLib.GetSetting("FRMWINCAPT_SKIP", m_avi.TimeSkip.ToString());

			}

			// output filename
			this.txtFilename.Text = GetDefaultFileName(captype==2);
		}

		private string GetDefaultFileName(bool avi)
		{
			string filebase = "";

			string docfolder = avi ? FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, 3) : FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, 2);
			if(!Directory.Exists(docfolder))
				Directory.CreateDirectory(docfolder);

			string ext = avi ? ".avi" : ".png";

			// find first activated map in the list
			bool found = false;
			bool checkme = false;
			int numstartviews = 0;
			// LC-4328 find the first checked form and use as filename
			for (int i = 0; i < m_mainforms.Count; i++)
			{
				if (dataGridView1.Rows[i].Cells[1].Value!=null)
					bool.TryParse(dataGridView1.Rows[i].Cells[1].Value.ToString(),out checkme);
				if (checkme && ! found)
				{
					if (m_mainforms[i] as frmPlotEEChart != null)
						filebase = Path.GetFileNameWithoutExtension((m_mainforms[i] as frmPlotEEChart).EFDC_Chart.FileName);
					found = true;
					numstartviews++;
				}
			}

			if (m_mainforms.Count == 1)
			{
				if (m_mainforms[0] as frmCellMap != null)
					return Path.Combine(docfolder, "celldata" + ext);
				else if (m_mainforms[0] as frmView2D != null)
				{
					filebase = (m_mainforms[0] as frmView2D).GetExportFileName();
					return Path.Combine(docfolder, filebase + ext);
				}
				else if (m_mainforms[0] as frmView3D != null)
					return Path.Combine(docfolder, "3dview" + ext);
				else if (m_mainforms[0] as frmPlotEEChart != null)
				{
					filebase = Path.GetFileNameWithoutExtension((m_mainforms[0] as frmPlotEEChart).EFDC_Chart.FileName);
					return Path.Combine(docfolder, filebase + ext);
				}
			}
			if (numstartviews <= 1 && filebase != "")
				return Path.Combine(docfolder, filebase + ext);
			return Path.Combine(docfolder, "WinCapture" + ext);
		}

		// right below start point
		private int position(System.Windows.Forms.GroupBox src, System.Windows.Forms.GroupBox dest, int gap, int height=0)
		{
			src.Visible = true;
			if (height>0)
				src.Height = height;
			src.Top = dest==null? gap : dest.Top + dest.Height + gap;
			return src.Top + src.Height + gap;
		}

		/// <summary>
		/// Fill grid with window options
		/// </summary>
		private void LoadAllWindows()
		{
			int j = 0;
			m_rect = (Rectangle) m_parent.ClientRectangle;
			dataGridView1.RowCount = m_parent.MdiChildren.Length;
			var forms = EVRALIX.ControlsHelper.GetChildrenSortedByZOrder(m_parent);
			foreach (System.Windows.Forms.Form i in forms)
			{
				if (i.Visible && ((i as frmCellMap!=null && m_captype < 2)
					||(i as frmView2D != null || i as frmView3D != null || i as frmPlotEEChart != null)))
				{
					m_mainforms.Add(i);
					dataGridView1.Rows[j].Cells[0].Value = i;
					if (m_parent.ActiveMdiChild == i)
						dataGridView1.Rows[j].Cells[1].Value = true;
					j++;
				}
				else if (i.Visible)
					m_subforms.Add(i);

				if (i as frmPlotVP != null)
					EVRALIX.TrackLogs.InsertCode(31013,"");
				else if (i as frmPlotLP != null)
					EVRALIX.TrackLogs.InsertCode(35013,"");
			}
			dataGridView1.RowCount = m_mainforms.Count;
		}

		//OK
		private void btnOK_Click(object sender, EventArgs e)
		{
			// delete current file so that can check if written
			EVRALIX.Utilities.DeleteFile(txtFilename.Text);
			if (System.IO.File.Exists(this.txtFilename.Text))
			{
				MessageBox.Show("Unable to delete file " + txtFilename.Text + ".  Record in use by other application.  Make sure it's closed.");
				this.DialogResult = DialogResult.No;
				return;
			}

			this.m_exportfile = this.txtFilename.Text;
			if (this.m_captype == 2)
			{
				if (!double.TryParse(this.txtStartTime.Text, out m_avi.StartTime))
				{
					MessageBox.Show("Specify a valid start time");
					txtStartTime.Focus();
					this.DialogResult = DialogResult.None;
					return;
				}
				if (!double.TryParse(this.txtEndTime.Text, out m_avi.EndTime))
				{
					MessageBox.Show("Specify a valid end time");
					txtEndTime.Focus();
					this.DialogResult = DialogResult.None;
					return;
				}
				if (txtSkip.Text.Trim() != "")
					int.TryParse(this.txtSkip.Text, out m_avi.TimeSkip);
				if (m_avi.TimeSkip<1) m_avi.TimeSkip = 1;
				if (txtFRate.Text.Trim() != "")
					int.TryParse(this.txtFRate.Text, out m_avi.FrameRate);
				if (m_avi.FrameRate<1) m_avi.FrameRate = 1;

				m_avi.AviCompressed = chkCompress.Checked;
				m_avi.InitShowGrid = chkShowAxes.Checked;
				m_avi.InitShowLabel = chkShowLabel.Checked;
				m_avi.InitShowBackground = chkShowBackground.Checked;
				int.TryParse(txtStart0index.Text, out m_avi.InitStart);
                
				EVRALIX.CommonLib.SaveSetting("FRMWINCAPT_START_TIME", txtStartTime.Text);
				EVRALIX.CommonLib.SaveSetting("FRMWINCAPT_END_TIME", txtEndTime.Text);
				EVRALIX.CommonLib.SaveSetting("FRMWINCAPT_FRATE", txtFRate.Text);
				EVRALIX.CommonLib.SaveSetting("FRMWINCAPT_SKIP", txtSkip.Text);

			}
			else
			{
				if (rdImageSelect.Checked)  //image is selected
					this.m_captype = 0;
				else
					this.m_captype = 1;
			}
			// After the checks, so an OK retried after a refused time lists each form once.
			CalcRect();
			this.DialogResult = DialogResult.OK;
		}

		//This routine calculates the window selected (based on the rectangle around
		// all the selected view) including any associated descriptors (frmViewDescriptor)
		private void CalcRect()
		{
			int minx = int.MaxValue;
			int miny = int.MaxValue;
			int maxx = 0;
			int maxy = 0;

			foreach (DataGridViewRow r in dataGridView1.Rows)
			{
				if (System.Convert.ToBoolean(((DataGridViewCheckBoxCell)r.Cells[1]).Value) )
				{
					m_forms.Add(r.Cells[0].Value);
					Form i = (Form) r.Cells[0].Value;

					System.Drawing.Point xy = EVRALIX.WinCapture.PointToCurrentScreen(i, Point.Empty);
					// LC-5589 contents are slightly smaller.  Probably because caption not counted on width/height
					int border = (i.Width - i.ClientSize.Width)/2;
					int captionheight = i.Height - i.ClientSize.Height - border;
					xy.Offset(-border, -captionheight);
					
					Point xy2 = new Point(xy.X+i.Width, xy.Y+i.Height);

					if (minx > xy.X)
						minx = xy.X;
					if (maxx < xy2.X)
						maxx = xy2.X;
					if (miny > xy.Y)
						miny = xy.Y;
					if (maxy < xy2.Y)
						maxy = xy2.Y;
				}
			}

			// if nothing selected (all were hidden)
			if (maxx==0 && maxy==0)
			{
				m_rect = (Rectangle)m_parent.ClientRectangle;
				return;
			}
			else
			{
				int keepx = (maxx - minx);
				int keepy = (maxy - miny);
				// was giving a perfered size of w/h that was odd
				if ((keepx % 2)!=0)
					keepx += 1;
				if ((keepy % 2)!=0)
					keepy += 1;
				this.m_rect = new Rectangle(minx,miny, keepx, keepy);
			}
		}

		// figure out a good file name to save as
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			string file = "";
			if (m_captype < 2)
				file = GetSaveFileName(EVRALIX.FilterString.BitmapImages);
			else if (m_captype == 2)
				file = GetSaveFileName("AVI Files (*.avi)|*.avi");

			if (file!=null)
				txtFilename.Text = file;
		}

		private string GetSaveFileName(string filetype)
		{
			try
			{
				//Create a new SaveFileDialog object for saving file
				System.Windows.Forms.SaveFileDialog dlgSave = new System.Windows.Forms.SaveFileDialog();
				dlgSave.Filter = filetype;
				dlgSave.FilterIndex =1;
				dlgSave.RestoreDirectory = true;
				if (CapType < 2)
					dlgSave.InitialDirectory = FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, 2);
				else if (CapType == 2)
					dlgSave.InitialDirectory = FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, 3);

				if (txtFilename.Text.Length > 0)
				{	
					dlgSave.InitialDirectory = GetInitialFolder();
					dlgSave.FileName = Path.GetFileName(txtFilename.Text);
				}

				if (dlgSave.ShowDialog(this) == DialogResult.OK)
				{
					if (CapType < 2)
						FolderSettings.SetWorkingFolderByGroup(m_model.MD5Hash, 2, Path.GetDirectoryName(dlgSave.FileName));
					else if (CapType == 2)
						FolderSettings.SetWorkingFolderByGroup(m_model.MD5Hash, 3, Path.GetDirectoryName(dlgSave.FileName));

					return dlgSave.FileName;
				}
				else
					return null;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "File Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}

		private string GetInitialFolder()
		{
			string workingpath = "";
			if (CapType < 2)
			{
				//image capture
				workingpath = FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, 2);
				if (workingpath!="")
					return workingpath;
			}
			else if (CapType==2)
			{
				//avi output
				workingpath = FolderSettings.GetWorkingFolderByGroup(m_model.MD5Hash, 3);
				if (workingpath!="")
					return workingpath;
			}
			// add the slash to get going from the root
			return txtFilename.Text.Substring(0, txtFilename.Text.LastIndexOf("\\")+1);  
		}

		// arrange the selected windows
		private void button2_Click(object sender, EventArgs e)
		{
			List<object> list = new List<object>();
			foreach (DataGridViewRow r in dataGridView1.Rows)
			{
				if (System.Convert.ToBoolean(((DataGridViewCheckBoxCell)r.Cells[1]).Value) )
				{
					list.Add(r.Cells[0].Value);
				}
			}
			(this.m_parent as frmMain).mnuArrangeWindows_Click(list, null);
		}

		// if multiple forms are selected then enable/disable controls accordingly
		private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			int cnt = 0;
			foreach (DataGridViewRow r in dataGridView1.Rows)
			{
				if (System.Convert.ToBoolean(((DataGridViewCheckBoxCell)r.Cells[1]).Value))
					cnt++;
			}
			if (cnt>1)
				button2.Enabled = true;  // arrange windows button
			else
				button2.Enabled = false;

			if (cnt>0)
				this.btnOK.Enabled = true;
			else
				this.btnOK.Enabled = false;
		}

		// to force value changed event to occur since it was not
		private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (dataGridView1.IsCurrentCellDirty)
				dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		// capture all windows including subforms
		private void chkAll_CheckedChanged(object sender, EventArgs e)
		{
			if (chkAll.Checked)
			{
				dataGridView1.RowCount = m_subforms.Count + m_mainforms.Count;
				int j = m_mainforms.Count;
				foreach(Form i in m_subforms)
				{
					dataGridView1.Rows[j].Cells[0].Value = i;
					j++;
				}
			}
			else
				dataGridView1.RowCount = m_mainforms.Count;
		}

		private void lnkFfmpeg_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("http://www.ffmpeg.org/");  // download string
		}

		// convert start time (in days) into date string
		private void txtStartTime_TextChanged(object sender, EventArgs e)
		{
			double days = 0;
			double.TryParse(txtStartTime.Text, out days);
			lbStart.Text = m_model.Timing.DateBase.AddDays(days).ToString(EVRALIX.StringConstants.FormatDateTime);
		}

		private void txtEndTime_TextChanged(object sender, EventArgs e)
		{
			double days = 0;
			double.TryParse(txtEndTime.Text, out days);
			lblEnd.Text = m_model.Timing.DateBase.AddDays(days).ToString(EVRALIX.StringConstants.FormatDateTime);
		}

		private void lbStart_TextChanged(object sender, EventArgs e)
		{

		}

		private void lblEnd_TextChanged(object sender, EventArgs e)
		{

		}

		// enter valid date, put update the time box
		private void lbStart_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				DateTime start = m_model.Timing.DateBase;
				if (DateTime.TryParse(lbStart.Text, out start))
					txtStartTime.Text = start.Subtract(m_model.Timing.DateBase).TotalDays.ToString();
			}
		}

		private void lblEnd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				DateTime start = m_model.Timing.DateBase;
				if (DateTime.TryParse(lblEnd.Text, out start))
					txtEndTime.Text = start.Subtract(m_model.Timing.DateBase).TotalDays.ToString();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.grpFile = new System.Windows.Forms.GroupBox();
			this.rdAltSelect = new System.Windows.Forms.RadioButton();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.rdImageSelect = new System.Windows.Forms.RadioButton();
			this.lblFilename = new System.Windows.Forms.Label();
			this.grpTime = new System.Windows.Forms.GroupBox();
			this.lbStart = new System.Windows.Forms.TextBox();
			this.lblEnd = new System.Windows.Forms.TextBox();
			this.txtSkip = new System.Windows.Forms.TextBox();
			this.lblSkip = new System.Windows.Forms.Label();
			this.txtEndTime = new System.Windows.Forms.TextBox();
			this.lblEndTime = new System.Windows.Forms.Label();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.txtStartTime = new System.Windows.Forms.TextBox();
			this.grpWindows = new System.Windows.Forms.GroupBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.colWindow = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSelect = new frmViewSeriesOptions.GridViewCheckBoxColumn();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.grpAviOptions = new System.Windows.Forms.GroupBox();
			this.chkCompress = new System.Windows.Forms.CheckBox();
			this.lblFrameRate = new System.Windows.Forms.Label();
			this.txtFRate = new System.Windows.Forms.TextBox();
			this.grpAvi = new System.Windows.Forms.GroupBox();
			this.grpInitial = new System.Windows.Forms.GroupBox();
			this.chkShowBackground = new System.Windows.Forms.CheckBox();
			this.chkShowLabel = new System.Windows.Forms.CheckBox();
			this.chkShowAxes = new System.Windows.Forms.CheckBox();
			this.lblStart0index = new System.Windows.Forms.Label();
			this.txtStart0index = new System.Windows.Forms.TextBox();
			this.button2 = new System.Windows.Forms.Button();
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.grpFile.SuspendLayout();
			this.grpTime.SuspendLayout();
			this.grpWindows.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.grpAviOptions.SuspendLayout();
			this.grpAvi.SuspendLayout();
			this.grpInitial.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpFile
			// 
			this.grpFile.Controls.Add(this.rdAltSelect);
			this.grpFile.Controls.Add(this.btnBrowse);
			this.grpFile.Controls.Add(this.txtFilename);
			this.grpFile.Controls.Add(this.rdImageSelect);
			this.grpFile.Controls.Add(this.lblFilename);
			this.grpFile.Location = new System.Drawing.Point(12, 12);
			this.grpFile.Name = "grpFile";
			this.grpFile.Size = new System.Drawing.Size(613, 73);
			this.grpFile.TabIndex = 1;
			this.grpFile.TabStop = false;
			this.grpFile.Text = "";
			// 
			// rdAltSelect
			// 
			this.rdAltSelect.AutoSize = true;
			this.rdAltSelect.Checked = true;
			this.rdAltSelect.Location = new System.Drawing.Point(97, 50);
			this.rdAltSelect.Name = "rdAltSelect";
			this.rdAltSelect.Size = new System.Drawing.Size(111, 17);
			this.rdAltSelect.TabIndex = 4;
			this.rdAltSelect.TabStop = true;
			this.rdAltSelect.Text = "";
			this.rdAltSelect.UseVisualStyleBackColor = true;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(545, 24);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(62, 20);
			this.btnBrowse.TabIndex = 3;
			this.btnBrowse.Text = "";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// txtFilename
			// 
			this.txtFilename.Location = new System.Drawing.Point(97, 24);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(442, 20);
			this.txtFilename.TabIndex = 2;
			// 
			// rdImageSelect
			// 
			this.rdImageSelect.AutoSize = true;
			this.rdImageSelect.Location = new System.Drawing.Point(323, 50);
			this.rdImageSelect.Name = "rdImageSelect";
			this.rdImageSelect.Size = new System.Drawing.Size(86, 17);
			this.rdImageSelect.TabIndex = 5;
			this.rdImageSelect.Text = "";
			this.rdImageSelect.UseVisualStyleBackColor = true;
			// 
			// lblFilename
			// 
			this.lblFilename.Location = new System.Drawing.Point(2, 24);
			this.lblFilename.Name = "lblFilename";
			this.lblFilename.Size = new System.Drawing.Size(96, 20);
			this.lblFilename.TabIndex = 1;
			this.lblFilename.Text = "";
			this.lblFilename.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpTime
			// 
			this.grpTime.Controls.Add(this.lbStart);
			this.grpTime.Controls.Add(this.lblEnd);
			this.grpTime.Controls.Add(this.txtSkip);
			this.grpTime.Controls.Add(this.lblSkip);
			this.grpTime.Controls.Add(this.txtEndTime);
			this.grpTime.Controls.Add(this.lblEndTime);
			this.grpTime.Controls.Add(this.lblStartTime);
			this.grpTime.Controls.Add(this.txtStartTime);
			this.grpTime.Location = new System.Drawing.Point(6, 19);
			this.grpTime.Name = "grpTime";
			this.grpTime.Size = new System.Drawing.Size(403, 98);
			this.grpTime.TabIndex = 1;
			this.grpTime.TabStop = false;
			this.grpTime.Text = "";
			// 
			// lbStart
			// 
			this.lbStart.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbStart.Location = new System.Drawing.Point(255, 22);
			this.lbStart.Name = "lbStart";
			this.lbStart.Size = new System.Drawing.Size(143, 20);
			this.lbStart.TabIndex = 7;
			this.lbStart.Text = "";
			this.lbStart.TextChanged += new System.EventHandler(this.lbStart_TextChanged);
			this.lbStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbStart_KeyDown);
			// 
			// lblEnd
			// 
			this.lblEnd.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEnd.Location = new System.Drawing.Point(255, 46);
			this.lblEnd.Name = "lblEnd";
			this.lblEnd.Size = new System.Drawing.Size(143, 20);
			this.lblEnd.TabIndex = 8;
			this.lblEnd.Text = "";
			this.lblEnd.TextChanged += new System.EventHandler(this.lblEnd_TextChanged);
			this.lblEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lblEnd_KeyDown);
			// 
			// txtSkip
			// 
			this.txtSkip.Location = new System.Drawing.Point(209, 72);
			this.txtSkip.Name = "txtSkip";
			this.txtSkip.Size = new System.Drawing.Size(40, 20);
			this.txtSkip.TabIndex = 6;
			this.txtSkip.Text = "";
			// 
			// lblSkip
			// 
			this.lblSkip.Location = new System.Drawing.Point(6, 72);
			this.lblSkip.Name = "lblSkip";
			this.lblSkip.Size = new System.Drawing.Size(197, 20);
			this.lblSkip.TabIndex = 5;
			this.lblSkip.Text = "";
			this.lblSkip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtEndTime
			// 
			this.txtEndTime.Location = new System.Drawing.Point(163, 46);
			this.txtEndTime.Name = "txtEndTime";
			this.txtEndTime.Size = new System.Drawing.Size(86, 20);
			this.txtEndTime.TabIndex = 4;
			this.txtEndTime.TextChanged += new System.EventHandler(this.txtEndTime_TextChanged);
			// 
			// lblEndTime
			// 
			this.lblEndTime.Location = new System.Drawing.Point(7, 46);
			this.lblEndTime.Name = "lblEndTime";
			this.lblEndTime.Size = new System.Drawing.Size(150, 20);
			this.lblEndTime.TabIndex = 3;
			this.lblEndTime.Text = "";
			this.lblEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblStartTime
			// 
			this.lblStartTime.Location = new System.Drawing.Point(7, 20);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(150, 20);
			this.lblStartTime.TabIndex = 1;
			this.lblStartTime.Text = "";
			this.lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtStartTime
			// 
			this.txtStartTime.Location = new System.Drawing.Point(163, 20);
			this.txtStartTime.Name = "txtStartTime";
			this.txtStartTime.Size = new System.Drawing.Size(86, 20);
			this.txtStartTime.TabIndex = 2;
			this.txtStartTime.TextChanged += new System.EventHandler(this.txtStartTime_TextChanged);
			// 
			// grpWindows
			// 
			this.grpWindows.Controls.Add(this.dataGridView1);
			this.grpWindows.Location = new System.Drawing.Point(12, 91);
			this.grpWindows.Name = "grpWindows";
			this.grpWindows.Size = new System.Drawing.Size(613, 158);
			this.grpWindows.TabIndex = 2;
			this.grpWindows.TabStop = false;
			this.grpWindows.Text = "";
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colWindow,
			this.colSelect});
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(3, 16);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridView1.Size = new System.Drawing.Size(607, 139);
			this.dataGridView1.TabIndex = 0;
			this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
			this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
			// 
			// colWindow
			// 
			this.colWindow.HeaderText = "";
			this.colWindow.Name = "colWindow";
			this.colWindow.Width = 71;
			// 
			// colSelect
			// 
			this.colSelect.HeaderText = "";
			this.colSelect.Name = "colSelect";
			this.colSelect.Width = 5;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(550, 441);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(468, 441);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// grpAviOptions
			// 
			this.grpAviOptions.Controls.Add(this.chkCompress);
			this.grpAviOptions.Controls.Add(this.lblFrameRate);
			this.grpAviOptions.Controls.Add(this.txtFRate);
			this.grpAviOptions.Location = new System.Drawing.Point(411, 19);
			this.grpAviOptions.Name = "grpAviOptions";
			this.grpAviOptions.Size = new System.Drawing.Size(193, 98);
			this.grpAviOptions.TabIndex = 2;
			this.grpAviOptions.TabStop = false;
			this.grpAviOptions.Text = "";
			// 
			// chkCompress
			// 
			this.chkCompress.AutoSize = true;
			this.chkCompress.Checked = true;
			this.chkCompress.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkCompress.Location = new System.Drawing.Point(13, 70);
			this.chkCompress.Name = "chkCompress";
			this.chkCompress.Size = new System.Drawing.Size(107, 17);
			this.chkCompress.TabIndex = 3;
			this.chkCompress.Text = "";
			this.chkCompress.UseVisualStyleBackColor = true;
			// 
			// lblFrameRate
			// 
			this.lblFrameRate.Location = new System.Drawing.Point(10, 19);
			this.lblFrameRate.Name = "lblFrameRate";
			this.lblFrameRate.Size = new System.Drawing.Size(138, 20);
			this.lblFrameRate.TabIndex = 1;
			this.lblFrameRate.Text = "";
			this.lblFrameRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFRate
			// 
			this.txtFRate.Location = new System.Drawing.Point(149, 19);
			this.txtFRate.Name = "txtFRate";
			this.txtFRate.Size = new System.Drawing.Size(41, 20);
			this.txtFRate.TabIndex = 2;
			this.txtFRate.Tag = "";
			this.txtFRate.Text = "";
			// 
			// grpAvi
			// 
			this.grpAvi.Controls.Add(this.grpInitial);
			this.grpAvi.Controls.Add(this.grpTime);
			this.grpAvi.Controls.Add(this.grpAviOptions);
			this.grpAvi.Location = new System.Drawing.Point(12, 255);
			this.grpAvi.Name = "grpAvi";
			this.grpAvi.Size = new System.Drawing.Size(613, 180);
			this.grpAvi.TabIndex = 3;
			this.grpAvi.TabStop = false;
			this.grpAvi.Text = "";
			// 
			// grpInitial
			// 
			this.grpInitial.Controls.Add(this.chkShowBackground);
			this.grpInitial.Controls.Add(this.chkShowLabel);
			this.grpInitial.Controls.Add(this.chkShowAxes);
			this.grpInitial.Controls.Add(this.lblStart0index);
			this.grpInitial.Controls.Add(this.txtStart0index);
			this.grpInitial.Location = new System.Drawing.Point(7, 123);
			this.grpInitial.Name = "grpInitial";
			this.grpInitial.Size = new System.Drawing.Size(600, 48);
			this.grpInitial.TabIndex = 3;
			this.grpInitial.TabStop = false;
			this.grpInitial.Text = "";
			// 
			// chkShowBackground
			// 
			this.chkShowBackground.AutoSize = true;
			this.chkShowBackground.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkShowBackground.Location = new System.Drawing.Point(233, 20);
			this.chkShowBackground.Name = "chkShowBackground";
			this.chkShowBackground.Size = new System.Drawing.Size(115, 17);
			this.chkShowBackground.TabIndex = 5;
			this.chkShowBackground.Text = "";
			this.chkShowBackground.UseVisualStyleBackColor = true;
			// 
			// chkShowLabel
			// 
			this.chkShowLabel.AutoSize = true;
			this.chkShowLabel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkShowLabel.Location = new System.Drawing.Point(81, 20);
			this.chkShowLabel.Name = "chkShowLabel";
			this.chkShowLabel.Size = new System.Drawing.Size(120, 17);
			this.chkShowLabel.TabIndex = 4;
			this.chkShowLabel.Text = "";
			this.chkShowLabel.UseVisualStyleBackColor = true;
			// 
			// chkShowAxes
			// 
			this.chkShowAxes.AutoSize = true;
			this.chkShowAxes.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkShowAxes.Location = new System.Drawing.Point(9, 20);
			this.chkShowAxes.Name = "chkShowAxes";
			this.chkShowAxes.Size = new System.Drawing.Size(45, 17);
			this.chkShowAxes.TabIndex = 3;
			this.chkShowAxes.Text = "";
			this.chkShowAxes.UseVisualStyleBackColor = true;
			// 
			// lblStart0index
			// 
			this.lblStart0index.Location = new System.Drawing.Point(354, 19);
			this.lblStart0index.Name = "lblStart0index";
			this.lblStart0index.Size = new System.Drawing.Size(193, 20);
			this.lblStart0index.TabIndex = 1;
			this.lblStart0index.Text = "";
			this.lblStart0index.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtStart0index
			// 
			this.txtStart0index.Location = new System.Drawing.Point(553, 17);
			this.txtStart0index.Name = "txtStart0index";
			this.txtStart0index.Size = new System.Drawing.Size(41, 20);
			this.txtStart0index.TabIndex = 2;
			this.txtStart0index.Tag = "";
			this.txtStart0index.Text = "";
			// 
			// button2
			// 
			this.button2.Enabled = false;
			this.button2.Location = new System.Drawing.Point(16, 441);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(108, 23);
			this.button2.TabIndex = 4;
			this.button2.Text = "";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// chkAll
			// 
			this.chkAll.AutoSize = true;
			this.chkAll.Location = new System.Drawing.Point(133, 445);
			this.chkAll.Name = "chkAll";
			this.chkAll.Size = new System.Drawing.Size(103, 17);
			this.chkAll.TabIndex = 5;
			this.chkAll.Text = "";
			this.chkAll.UseVisualStyleBackColor = true;
			this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
			// 
			// frmWinCapt
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(634, 473);
			this.Controls.Add(this.chkAll);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpWindows);
			this.Controls.Add(this.grpFile);
			this.Controls.Add(this.grpAvi);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWinCapt";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "";
			this.grpFile.ResumeLayout(false);
			this.grpFile.PerformLayout();
			this.grpTime.ResumeLayout(false);
			this.grpTime.PerformLayout();
			this.grpWindows.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.grpAviOptions.ResumeLayout(false);
			this.grpAviOptions.PerformLayout();
			this.grpAvi.ResumeLayout(false);
			this.grpInitial.ResumeLayout(false);
			this.grpInitial.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
