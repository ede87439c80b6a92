/*
 * Shows a small dialog that reads or writes a chart window's layout settings file, while the
 * parent chart form does the actual parsing or writing. The constructor stores the mode, parent,
 * filter and model. InitializeFrom then picks a caption, checkbox labels and a starting path from
 * the exact filter string and the shared TS_General.LayoutSettingsFile value. The browse button
 * picks a path through a file dialog. OK opens that path as an IniFile for loading or as a Unicode
 * StreamWriter for saving, and passes it to the parent's ReadIniFile or WriteIniFile.
 * TS_General.LayoutSettingsFile and the FolderSettings working folders are shared state that both
 * handlers update, so a later dialog starts from the last chosen path.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX
{
	/// <summary>
	/// Dialog that loads or saves the layout settings of a chart window.
	/// </summary>
	public class frmSaveLoadSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProject;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox m_Folder;
		private System.Windows.Forms.Button m_CancelButton;
		private System.Windows.Forms.Button m_OKButton;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True for load mode and false for save mode. It is fixed at construction and checked by
		/// each handler to choose dialogs, labels and the read or write path.
		/// </summary>
		private bool	m_LoadSettings;
		private bool	m_ConvertToAbsolutePath;
		private System.Windows.Forms.CheckBox m_cbIncludeMetaData;
		private System.Windows.Forms.CheckBox m_cbIncludeExtSource;
		/// <summary>
		/// The chart window whose settings are read or written. Its runtime type, together with
		/// m_Filter, decides which ReadIniFile or WriteIniFile runs, and nothing is read or written
		/// for any other type.
		/// </summary>
		private Form m_Parent;
		private string m_AppPath;
		/// <summary>
		/// Built in InitializeFrom as name + "_EVRALIX_SaveLoad." + extension. In save mode it is
		/// the proposed file name, and the save browse dialog ignores a result equal to it.
		/// </summary>
		private string m_DefaultFileName;
		/// <summary>
		/// Used as the file dialog filter. It is also compared as a whole string against values
		/// such as "*.chart" or "*.tschart", so a filter with any other text matches no branch.
		/// </summary>
		private string m_Filter;
		private EVRALIX.EFDC.Model m_Model;
		public EVRALIX.EFDC.ModelManager Manager;
		/// <summary>
		/// Passed to the ReadIniFile calls of the 2D, longitudinal, vertical profile and time plot
		/// windows when loading.
		/// </summary>
		public EVRALIX.EFDC.IODiagnostic Diag;
		private System.Windows.Forms.ToolTip m_ToolTip;

		public frmSaveLoadSettings(EVRALIX.EFDC.Model model, Form parent, string filter, bool loadSettings = true)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The window icon is taken from the icon associated with the running executable.
			this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

			m_LoadSettings			=	loadSettings;
			m_Parent				=	parent;
			m_Filter				=	filter;
			m_Model					=	model;

			// All four fields must be set before this call, because InitializeFrom reads the mode,
			// filter, parent and model.
			InitializeFrom();
		}

		/// <summary>
		/// A filter with a description such as "Time series charts (*.tschart)|*.tschart" gives
		/// "tschart". A bare filter like "*.chart" has no "|", so it gives "txt".
		/// </summary>
		string	GetFilterByString()
		{
			int	pos1	=	m_Filter.IndexOf("*.");
			int	pos2	=	m_Filter.IndexOf("|");

			if(pos1 != -1 && pos2 != -1)
			{
				// The extension is read as the text from two characters past the first "*." up
				// to the first "|", without any closing bracket, and is lowercased.
				return m_Filter.Substring(pos1+2, pos2-pos1-2).TrimEnd(')').ToLower();	
			}
			else
				return "txt";
		}

		void InitializeFrom()
		{
			// The extension is used three ways: for the default file name, for the rewritten
			// remembered path, and for the metadata check in load mode.
			string	fileExt			=	GetFilterByString();

			// The metadata and external source checkboxes are shown only in load mode, unless a
			// filter branch below overrides the metadata one.
			this.m_cbIncludeMetaData.Visible	=	m_LoadSettings;
			m_cbIncludeMetaData.Text	=	m_LoadSettings ? "Load Metadata" : "Save Metadata";

			string	name			=	"BrLoadSaveDataSetting";

			m_cbIncludeExtSource.Visible	=	m_LoadSettings;

			// Each filter branch sets the caption. The 2D, vertical profile, longitudinal and time
			// plot branches also replace the generic name with the chart's file base name when the
			// parent has the matching form type.
			if(this.m_Filter == "*.chart")
			{
				name						=	"Time Series Chart";

				m_cbIncludeMetaData.Text	=	"Load All Panels";

				this.Text					=	(m_LoadSettings ? "Loading" : "Saving") + " Time Series Chart";
			}
			else if(this.m_Filter == "*.mlist")
			{
				name						=	"Monitoring Locations";
				// Monitoring location lists hide the metadata option in both modes.
				this.m_cbIncludeMetaData.Visible		=	false;

				this.Text					=	(m_LoadSettings ? "Loading" : "Saving") + " Monitoring Locations";
			}
			else if(this.m_Filter == "*.chart_2d")
			{
				name						=	"Boundary Condition Chart";

				frmPlot2DVView	frm2D		=	this.m_Parent as frmPlot2DVView;

				if(frm2D != null)
				{
					name					=	Path.GetFileNameWithoutExtension(frm2D.EFDC_Chart.FileName);
				}

				this.Text					=	(m_LoadSettings ? "Loading" : "Saving") + " Boundary Condition Chart";

			}
			else if(this.m_Filter == "*.vpchart")
			{
				name						=	"Vertical Profile Chart";

				frmPlotVP	frmVP		=	this.m_Parent as frmPlotVP;

				if(frmVP != null)
				{
					name					=	Path.GetFileNameWithoutExtension(frmVP.EFDC_Chart.FileName);
				}

				// These chart kinds show the metadata option even in save mode, where checking it
				// also makes btnOK_Click export a PNG.
				m_cbIncludeMetaData.Visible = true;
				m_cbIncludeMetaData.Text	=	m_LoadSettings ? "Load Metadata" : "Save Metadata";
				this.Text					=	(m_LoadSettings ? "Loading" : "Saving") + " Vertical Profile Chart";
			}
			else if(this.m_Filter == "*.chart_lp")
			{
				name						=	"Longitudinal Profile Chart";

				frmPlotLP	frmLP		=	this.m_Parent as frmPlotLP;

				if(frmLP != null)
				{
					name					=	Path.GetFileNameWithoutExtension(frmLP.EFDC_Chart.FileName);
				}

				m_cbIncludeMetaData.Visible = true;
				m_cbIncludeMetaData.Text	=	m_LoadSettings ? "Load Metadata" : "Save Metadata";
				this.Text					=	(m_LoadSettings ? "Loading" : "Saving") + " Longitudinal Profile Chart";
			}
			else if(this.m_Filter == "*.tschart")
			{
				name						=	"General Time Plot Chart";

				frmPlotTS	frmBC			=	this.m_Parent as frmPlotTS;

				if(frmBC != null)
				{
					name					=	Path.GetFileNameWithoutExtension(frmBC.EFDC_Chart.FileName);
				}

				m_cbIncludeMetaData.Visible = true;
				m_cbIncludeMetaData.Text	=	m_LoadSettings ? "Load Metadata" : "Save Metadata";
				this.Text					=	(m_LoadSettings ? "Loading" : "Saving") + " General Time Chart";
			}

			// For the "*.chart" filter this gives "Time Series Chart_EVRALIX_SaveLoad.txt". A dot
			// comes before the extension part.
			m_DefaultFileName = name + "_EVRALIX_SaveLoad." + fileExt;

			string defaultFolder		=	Path.Combine(FolderSettings.ModelFolder, "Settings");

			if(!String.IsNullOrEmpty(TS_General.LayoutSettingsFile))
			{
				// A remembered file gets "." plus the extension appended to its base name, and its
				// own extension is dropped. For example, "C:\S\a.chart" with "txt" becomes
				// "C:\S\a.txt".
				TS_General.LayoutSettingsFile	=	Path.Combine(Path.GetDirectoryName(TS_General.LayoutSettingsFile),  Path.GetFileNameWithoutExtension(TS_General.LayoutSettingsFile) + "." + fileExt);
			}
			else if(this.m_Model != null)
			{
				// With no remembered file, the start path comes from the model's shared-settings
				// working folder, keyed by its MD5Hash.
				TS_General.LayoutSettingsFile	= FolderSettings.GetWorkingFolderByGroup(this.m_Model.MD5Hash, (int)FolderItems.ShareSettings, TS_General.LayoutSettingsFile);
			}

			// The folder is created up front so that the proposed save path and the file dialogs
			// point at a folder that exists.
			if(!Directory.Exists(defaultFolder))
			{
				Directory.CreateDirectory(defaultFolder);
			}

			if(m_LoadSettings)
			{
				if(m_LoadSettings && File.Exists(TS_General.LayoutSettingsFile))
				{
					// When a model exists, the path shown is replaced by the model's
					// shared-settings entry, so the existence check above applies to the path
					// before this replacement.
					if(this.m_Model != null)
					{
						TS_General.LayoutSettingsFile	= FolderSettings.GetWorkingFolderByGroup(this.m_Model.MD5Hash, (int)FolderItems.ShareSettings, "");
					}

					string	fileSufix	=	Path.GetExtension(TS_General.LayoutSettingsFile).ToLower();

					// An empty extension or a lone "." falls back to ".settings", so the Substring
					// below always keeps at least one character.
					if(fileSufix.Length < 2)
					{
						fileSufix	=	".settings";
					}

					fileSufix	=	fileSufix.Substring(1, fileSufix.Length -1);

					// Metadata starts checked only when the file's extension equals the
					// filter-derived one. For example, "a.tschart" matches "tschart", while for
					// bare filters fileExt is "txt".
					this.m_cbIncludeMetaData.Checked		=	(fileSufix.ToLower() == fileExt.ToLower());

					this.m_Folder.Text = TS_General.LayoutSettingsFile;
				}
				else
				{
					// Without an existing file the box shows only the folder, and OK refuses it
					// until a file is browsed or typed.
					m_AppPath					=	defaultFolder;
					this.m_Folder.Text	=	m_AppPath;
				}
			}
			else
			{
				// Save mode always proposes a full path, such as the Settings folder plus "Time
				// Series Chart_EVRALIX_SaveLoad.txt".
				m_AppPath					=	defaultFolder;
				this.m_Folder.Text	=	Path.Combine(m_AppPath, m_DefaultFileName);
			}
		}

		/// <summary>
		/// Runs the load or the save using the path in the text box. In load mode a missing file
		/// shows a message and returns before anything is read. The path is stored in
		/// TS_General.LayoutSettingsFile before the work starts, so it is kept even if reading or
		/// writing then fails.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				string	newFile			=	this.m_Folder.Text;

				if(m_LoadSettings && !File.Exists(newFile))
				{
					MessageBox.Show("Please select an existing data setting file.");
					return;
				}

				TS_General.LayoutSettingsFile	=	newFile;

				Cursor.Current				=	Cursors.WaitCursor;

				if(m_LoadSettings)
				{
					// Stays false and is passed to each ReadIniFile call below.
					bool needFillInfo	=	false;

					using(IniFile inif = new IniFile(newFile))
					{
						//	read user seettings
						{
							// Only the first parent type that matches is tried, and its call runs
							// only when the filter matches as well. Otherwise the file is opened
							// and nothing is read.
							if(m_Parent is frmPlot2DVView)
							{
								if(this.m_Filter == "*.chart_2d")
									((frmPlot2DVView)m_Parent).ReadIniFile(inif, "", m_cbIncludeMetaData.Checked, needFillInfo, true, m_cbIncludeExtSource.Checked, this.Diag);
							}
							else if(m_Parent is frmPlotLP)
							{
								if(this.m_Filter == "*.chart_lp")
									((frmPlotLP)m_Parent).ReadIniFile(inif, "", m_cbIncludeMetaData.Checked, needFillInfo, true, m_cbIncludeExtSource.Checked, this.Diag);
							}
							else if(m_Parent is frmPlotVP)
							{
								if(this.m_Filter == "*.vpchart")
									((frmPlotVP)m_Parent).ReadIniFile(inif, "", m_cbIncludeMetaData.Checked, needFillInfo, true, m_cbIncludeExtSource.Checked, this.Diag);
							}
							else if(m_Parent is frmPlotTS)
							{
								// Unlike the other forms, the time plot window gets needFillInfo
								// (false) in the slot where the others pass true.
								if(this.m_Filter == "*.tschart")
									((frmPlotTS)m_Parent).ReadIniFile(inif, "", m_cbIncludeMetaData.Checked, needFillInfo, needFillInfo, m_cbIncludeExtSource.Checked, this.Diag);
							}
							else if(m_Parent is frmPlotEEChart)
							{
								// The parameter stays empty for both extensions. The working
								// folder is recorded before the settings are read.
								if(this.m_Filter == "Time series charts (*.tschart)|*.tschart|Lat/Lon charts (*.latlonchart)|*.latlonchart")
								{
									string	parameter		=	"";
									string	fileSufix	=	Path.GetExtension(newFile).ToLower();
									if(fileSufix == ".tschart")
									{
										parameter			=	"";
									}
									else if(fileSufix == ".latlonchart")
									{
										parameter			=	"";
									}

									FolderSettings.SetWorkingFolderByGroup(((frmPlotEEChart)m_Parent).Model.MD5Hash, (int)FolderItems.ShareSettings, newFile);

									((frmPlotEEChart)m_Parent).ReadIniFile(inif, parameter, m_cbIncludeMetaData.Checked, m_cbIncludeExtSource.Checked, needFillInfo, true);
								}
							}
						}
					}
				}
				else
				{
					try
					{
						// The file is overwritten (append is false) and written as UTF-16 through
						// Encoding.Unicode.
						using(StreamWriter writer = new StreamWriter(newFile, false, Encoding.Unicode))
						{
						// The chart window's file name is set to the target path before any
						// settings are written.
						if(m_Parent is frmPlotEEChart)
							((frmPlotEEChart)m_Parent).EFDC_Chart.FileName = newFile;

							if(m_Parent is frmPlot2DVView)
							{
								if(this.m_Filter == "*.chart_2d")
								{
									FolderSettings.SetWorkingFolderByGroup(((frmPlot2DVView)m_Parent).Model.MD5Hash, (int)FolderItems.ShareSettings, newFile);

									((frmPlot2DVView)m_Parent).WriteIniFile(writer, "");
								}
							}
							else if(m_Parent is frmPlotLP)
							{
								if(this.m_Filter == "*.chart_lp")
								{
									FolderSettings.SetWorkingFolderByGroup(((frmPlotLP)m_Parent).Model.MD5Hash, (int)FolderItems.ShareSettings, newFile);

									((frmPlotLP)m_Parent).WriteIniFile(writer, "");

									// With metadata checked, a picture of the chart is exported
									// beside the settings file, so "C:\S\a.chart_lp" gives
									// "C:\S\a.png".
									if(m_cbIncludeMetaData.Checked)
									{
										string fn	=	Path.GetFileNameWithoutExtension(newFile) + ".png";
										((frmPlotLP)m_Parent).ExportToFile(Path.Combine(Path.GetDirectoryName(newFile), fn));
									}
								}
							}
							else if(m_Parent is frmPlotVP)
							{
								if(this.m_Filter == "*.vpchart")
								{
									FolderSettings.SetWorkingFolderByGroup(((frmPlotVP)m_Parent).Model.MD5Hash, (int)FolderItems.ShareSettings, newFile);

									((frmPlotVP)m_Parent).WriteIniFile(writer, "");

									if(m_cbIncludeMetaData.Checked)
									{
										string fn	=	Path.GetFileNameWithoutExtension(newFile) + ".png";
										((frmPlotVP)m_Parent).ExportToFile(Path.Combine(Path.GetDirectoryName(newFile), fn));
									}
								}
							}
							else if(m_Parent is frmPlotTS)
							{
								if(this.m_Filter == "*.tschart")
								{
									FolderSettings.SetWorkingFolderByGroup(((frmPlotTS)m_Parent).Model.MD5Hash, (int)FolderItems.ShareSettings, newFile);

									((frmPlotTS)m_Parent).WriteIniFile(writer, "");

									if(m_cbIncludeMetaData.Checked)
									{
										string fn	=	Path.GetFileNameWithoutExtension(newFile) + ".png";
										((frmPlotTS)m_Parent).ExportToFile(Path.Combine(Path.GetDirectoryName(newFile), fn));
									}
								}
							}
							else if(m_Parent is frmPlotEEChart)
							{
							string parameter			=	"";
							string	fileSufix	=	Path.GetExtension(newFile).ToLower();
							if(fileSufix == ".tschart")
							{
								parameter			=	"";
							}
							else if(fileSufix == ".latlonchart")
							{
								parameter			=	"";
							}

							FolderSettings.SetWorkingFolderByGroup(((frmPlotEEChart)m_Parent).Model.MD5Hash, (int)FolderItems.ShareSettings, newFile);

							((frmPlotEEChart)m_Parent).WriteIniFile(writer, parameter);

							if(m_cbIncludeMetaData.Checked)
							{
								string fn	=	Path.GetFileNameWithoutExtension(newFile) + ".png";
								((frmPlotEEChart)m_Parent).ExportToFile(Path.Combine(Path.GetDirectoryName(newFile), fn));
							}
						}
					}
					}
					catch(Exception ex)
					{
						// Write errors are reported here and not re-thrown, so the outer catch
						// sees only load failures or failures before the write starts.
						CommonLib.ShowReadWriteFileError(newFile, ex, true);
					}
				}

				// The cursor is restored in both modes, including after a write error reported
				// above.
				Cursor.Current				=	Cursors.Default;
			}
			catch(Exception ex)
			{
				Cursor.Current				=	Cursors.Default;

				// The message names the mode, for example "Fail to load data setting " followed by
				// the exception text.
				MessageBox.Show(String.Format("Fail to {0} data setting {1}.", this.m_LoadSettings ? "load" : "save", ex.Message));
			}
		}

		/// <summary>
		/// Starts an open or save dialog in the folder and file name taken from the text box. A
		/// picked path updates the text box, the general working folder,
		/// TS_General.LayoutSettingsFile and, when a model exists, the model's shared-settings
		/// folder. Cancelling changes nothing.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			if(m_LoadSettings)
			{
				try
				{
					OpenFileDialog selFileDlg		=	new OpenFileDialog();

					selFileDlg.Filter				=	m_Filter;
					selFileDlg.Title				=	"Load Data Setting";

					selFileDlg.InitialDirectory		=	Path.GetDirectoryName(this.m_Folder.Text);
					selFileDlg.FileName				=	Path.GetFileName(this.m_Folder.Text);

					if(selFileDlg.ShowDialog(this) == DialogResult.OK)
					{
						if(!String.IsNullOrEmpty(selFileDlg.FileName))
						{
							FolderSettings.SetWorkingFolder(Path.GetDirectoryName(selFileDlg.FileName));

							this.m_Folder.Text	=	selFileDlg.FileName;
							TS_General.LayoutSettingsFile	= selFileDlg.FileName;

							if(this.m_Model != null)
							{
								FolderSettings.SetWorkingFolderByGroup(this.m_Model.MD5Hash, (int)FolderItems.ShareSettings, selFileDlg.FileName);
							}
						}
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, "Open failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				try
				{
					SaveFileDialog saveFileDialog	=	new SaveFileDialog();

					saveFileDialog.Filter			=	m_Filter;
					saveFileDialog.Title			=	"Save Data Setting";

					saveFileDialog.InitialDirectory	=	Path.GetDirectoryName(this.m_Folder.Text);
					saveFileDialog.FileName			=	Path.GetFileName(this.m_Folder.Text);

					// The dialog returns a full path, and it is accepted only when it is non-empty
					// and differs, as a whole string, from m_DefaultFileName.
					if(saveFileDialog.ShowDialog(this) == DialogResult.OK && saveFileDialog.FileName != "" && saveFileDialog.FileName != this.m_DefaultFileName)
					{
						m_Folder.Text						=	saveFileDialog.FileName;
						FolderSettings.SetWorkingFolder(Path.GetDirectoryName(saveFileDialog.FileName));
						TS_General.LayoutSettingsFile		=	saveFileDialog.FileName;

						if(this.m_Model != null)
						{
							FolderSettings.SetWorkingFolderByGroup(this.m_Model.MD5Hash, (int)FolderItems.ShareSettings, saveFileDialog.FileName);
						}
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, "Save failed", MessageBoxButtons.OK, MessageBoxIcon.Error); 
				}
			}
		}

		/// <summary>
		/// Attached to the Load event by InitializeComponent. Its body is empty, so all setup
		/// happens in the constructor through InitializeFrom.
		/// </summary>
		private void frmLoadSettings_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only when disposing is true is the components container, which holds the tooltip,
			// released. base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_cbIncludeMetaData = new System.Windows.Forms.CheckBox();
			this.lblProject = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.m_Folder = new System.Windows.Forms.TextBox();
			this.m_CancelButton = new System.Windows.Forms.Button();
			this.m_OKButton = new System.Windows.Forms.Button();
			this.m_cbIncludeExtSource = new System.Windows.Forms.CheckBox();
			this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// m_cbIncludeMetaData
			// 
			this.m_cbIncludeMetaData.AutoSize = true;
			this.m_cbIncludeMetaData.Checked = true;
			this.m_cbIncludeMetaData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_cbIncludeMetaData.Location = new System.Drawing.Point(63, 40);
			this.m_cbIncludeMetaData.Name = "m_cbIncludeMetaData";
			this.m_cbIncludeMetaData.Size = new System.Drawing.Size(76, 17);
			this.m_cbIncludeMetaData.TabIndex = 5;
			this.m_cbIncludeMetaData.Text = "Load Metadata";
			this.m_cbIncludeMetaData.UseVisualStyleBackColor = true;
			// 
			// lblProject
			// 
			this.lblProject.Location = new System.Drawing.Point(6, 14);
			this.lblProject.Name = "lblProject";
			this.lblProject.Size = new System.Drawing.Size(55, 20);
			this.lblProject.TabIndex = 4;
			this.lblProject.Text = "Filename:";
			this.lblProject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(503, 14);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(25, 20);
			this.btnBrowse.TabIndex = 3;
			this.btnBrowse.Text = "...";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// m_Folder
			// 
			this.m_Folder.Location = new System.Drawing.Point(63, 14);
			this.m_Folder.Name = "m_Folder";
			this.m_Folder.Size = new System.Drawing.Size(434, 20);
			this.m_Folder.TabIndex = 2;
			// 
			// m_CancelButton
			// 
			this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CancelButton.Location = new System.Drawing.Point(423, 51);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_CancelButton.TabIndex = 25;
			this.m_CancelButton.Text = "&Cancel";
			this.m_CancelButton.UseVisualStyleBackColor = true;
			// 
			// m_OKButton
			// 
			this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OKButton.Location = new System.Drawing.Point(322, 51);
			this.m_OKButton.Name = "m_OKButton";
			this.m_OKButton.Size = new System.Drawing.Size(75, 23);
			this.m_OKButton.TabIndex = 24;
			this.m_OKButton.Text = "&OK";
			this.m_OKButton.UseVisualStyleBackColor = true;
			this.m_OKButton.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// m_cbIncludeExtSource
			// 
			this.m_cbIncludeExtSource.Location = new System.Drawing.Point(63, 63);
			this.m_cbIncludeExtSource.Name = "m_cbIncludeExtSource";
			this.m_cbIncludeExtSource.Size = new System.Drawing.Size(142, 18);
			this.m_cbIncludeExtSource.TabIndex = 26;
			this.m_cbIncludeExtSource.Text = "Load Metadata Setting";
			this.m_ToolTip.SetToolTip(this.m_cbIncludeExtSource, "Include Metadata setting or not");
			this.m_cbIncludeExtSource.UseVisualStyleBackColor = true;
			// 
			// frmSaveLoadSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(541, 92);
			this.Controls.Add(this.m_cbIncludeExtSource);
			this.Controls.Add(this.lblProject);
			this.Controls.Add(this.m_cbIncludeMetaData);
			this.Controls.Add(this.m_CancelButton);
			this.Controls.Add(this.m_OKButton);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.m_Folder);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSaveLoadSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Load Data Setting";
			this.Load += new System.EventHandler(this.frmLoadSettings_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
