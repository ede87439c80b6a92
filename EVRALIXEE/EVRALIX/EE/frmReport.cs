/*
 * Shows HTML text or a file in a WebBrowser on a form with a toolbar. Every constructor chains to
 * the parameterless one, which builds the controls, so the browser exists before any content is
 * assigned. The toolbar saves the live document's markup to disk, runs two document commands,
 * prints, or opens the source in an HTML editor and puts the result back. ShowShortcutKeys reuses
 * an open MDI child whose Tag matches the title or creates a new form. It then loads a file from
 * the DocPath folder and shows the form modeless when it has an MDI parent, otherwise modal.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using HiddenStrings;
using System.Drawing;
using System.ComponentModel;

namespace EVRALIX.EE
{
	// Provides form to display report or other types of text documents
	public class frmReport : System.Windows.Forms.Form
	{
		// field definition
		protected Form m_parent;
		protected string m_url;
		/// <summary>
		/// Default name offered by the save dialog; it stays null for the parameterless and
		/// single-string constructors and is empty for the two that take a parent.
		/// </summary>
		private string m_FileName;

		// routine to initialize report form

		public frmReport()
		{
			CoreRuntime.Initialize();
			m_url = string.Empty;
			// Creates the browser and toolbar, so the chained constructors can touch browser only
			// because this runs first.
			InitializeComponent();
		}

		// overloading constructor to display string content with defined report form title and fileName
		public frmReport(string title, string contents, string filename = "") : this()
		{
			CoreRuntime.Initialize();
			this.Text = title;

            browser.DocumentText = contents;
			m_FileName = filename;
			this.browser.ScriptErrorsSuppressed = true;
		}

		// overloading constructor with two fields defined 

		public frmReport(Form parent, string title, string contents) : this(title, contents, "")
		{
			CoreRuntime.Initialize();
			m_parent = parent;
		}

		// routine to load the contents of the report

		public void LoadContents(string  strTitle, StringWriter sw)
		{
			// OpenNew(true) replaces the document just started, so the text that finally shows is
			// the writer's contents.
			browser.DocumentText = strTitle;
			browser.Document.OpenNew(true);

			browser.Document.Write(sw.ToString());
			browser.Refresh();
		}

		// overloading constructor with two fields defined 

		public frmReport(Form parent, string title) : this(title, "", "")
		{
			CoreRuntime.Initialize();
			// Only an MDI container becomes MdiParent; otherwise the form stays top-level, and
			// ShowShortcutKeys then shows it modally.
			if (parent != null)
			{
				if (parent.IsMdiContainer)
				{
					this.MdiParent = parent;
				}
			}

            m_parent = parent;
        }

        public frmReport(string Text) :
            this()
        {
            CoreRuntime.Initialize();
            // Inside this constructor, Text names the parameter, so the caption becomes a fixed
            // string and the argument becomes the page content.
            this.Text = CoreStrings.Get(-208256076 ^ -208192720);
            this.browser.DocumentText = Text;
        }

		// method to run the document commands of the browser

		private void PrintButton_Click(object a, System.EventArgs b)
		{
            // Runs two browser editing commands whose names come from CoreStrings;
            // InitializeComponent wires this handler to the Help button.
            browser.Document.ExecCommand(CoreStrings.Get(1381170779 ^ 1381205739), false, null);
            browser.Document.ExecCommand(CoreStrings.Get(-1904949066 ^ 1251708884 ^ -991019100), false, null);
        }

        // method to open the file 

        public void LoadFile(string fileName)
		{
			if (browser != null && !string.IsNullOrEmpty(fileName))
			{
				// Uri needs an absolute path or URI; a relative name throws UriFormatException.
				Uri uri = new Uri(fileName);
				browser.Navigate(uri);
				browser.Refresh();
			}
		}

		// Routine to reload the content of the report again

		public void Reload()
		{
			// Refreshes unless the current page path equals a fixed string from CoreStrings.
			if (browser.Url.AbsolutePath != CoreStrings.Get(527848753 ^ 527904227))
				browser.Refresh();
		}

		// Method to handle the event for saving the content to disk

		private void SaveButton_Click(object a, System.EventArgs b)
		{
			try
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = CoreStrings.Get(-2130204973 ^ -2130256333);
				sfd.Title = CoreStrings.Get(unchecked(669550058 - -2125352678) ^ -1500008978);
				// The dialog starts in a fixed subfolder of the model folder, and the chosen
				// folder becomes the working folder.
				sfd.InitialDirectory = System.IO.Path.Combine(FolderSettings.ModelFolder, CoreStrings.Get(968233399 ^ 968286603));
				sfd.FileName = m_FileName;
				if (sfd.ShowDialog(this) == DialogResult.OK)
				{
					FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(sfd.FileName));
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					// Body.Parent is the root element, so the whole live DOM is written in the
					// document's own encoding.
					File.WriteAllText(sfd.FileName, browser.Document.Body.Parent.OuterHtml, Encoding.GetEncoding(browser.Document.Encoding));
					// If the write throws, the catch below restores the default cursor.
					this.Cursor = System.Windows.Forms.Cursors.Default;
				}
			}
			catch (Exception ex)
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
				// Errors from the dialog or the write are shown in a stop box and never propagate.
				MessageBox.Show(ex.Message, CoreStrings.Get(946153512 << 5 ^ 212156566), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		// Method to handle the event for printing the report

		private void BrowserPrint_Click(object a, System.EventArgs b)
		{
			// TBPrint is hidden in InitializeComponent, so this handler runs only if something
			// makes it visible.
			browser.Print();
		}

		// Method to handle the event for showing the report source in the editor

		private void cmdEdit_Click(object a, System.EventArgs b)
		{
            bool enableEditing = false;
            // The editor opens with editing disabled; on OK its HTMLContent replaces the page, and
            // it is disposed afterwards because closing a ShowDialog form does not dispose it.
            frmHTMLEditor frm = new frmHTMLEditor(browser.DocumentText, enableEditing);
			Utilities.SetControlCenter(this, frm);
			if (frm.ShowDialog() == DialogResult.OK)
			{
                browser.DocumentText = frm.HTMLContent;

            }
            frm.Dispose();
        }

		// static method to return the path to document

		static public string DocPath(string fileName = "")
		{
			// A fixed subfolder of the application base directory; for example DocPath("a.htm")
			// gives <base>\<subfolder>\a.htm, and an empty name returns the folder itself.
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
										  CoreStrings.Get(unchecked(-(36108237)) ^ -36070821));
			if (!string.IsNullOrEmpty(fileName))
				return Path.Combine(path, fileName);
			return path;
		}

        // static method to display a help file
        public static frmReport ShowShortcutKeys(Form form, string helpFile, string title = "Help")
        {
            // Check if help form is already displayed, and focus it if it is
            frmReport dlg = null;
            foreach (Form frm in form.MdiChildren)
            {
                // The title stored in Tag is the key for reuse, so two calls with the same title
                // share one MDI child.
                if (frm is frmReport && frm.Tag is string && ((string)frm.Tag) == title)
                {
                    dlg = (frmReport)frm;
                    frm.BringToFront();
                    break;
                }
            }
            // The constructor sets MdiParent only when form is an MDI container.
            dlg = dlg ?? new frmReport(form, title);
            dlg.Tag = title;    // Tag describes type of report
            
            // Modal or modeless dialog
            if (dlg.MdiParent != null)
			{                
                dlg.MdiParent = form;
			}
            else
			{
                dlg.TopMost = true;
            }

            // DocPath returns an absolute path, which LoadFile needs to build its Uri.
            dlg.LoadFile(DocPath(helpFile));
            dlg.Width = 637;
            dlg.Height = 651;

            // Modal or modeless dialog
            if (dlg.MdiParent != null)
			{                
                dlg.Show();
			}
            else
			{
                // ShowDialog blocks until the user closes the form, so the returned form is
                // already closed.
                dlg.ShowDialog();
            }
            return dlg;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Builds the Save, hidden Print, separator, Help and Code buttons and a browser that fills
        /// the space below the toolbar.
        /// </summary>
        private void InitializeComponent() 
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReport));
			this.toolBarMain = new System.Windows.Forms.ToolStrip();
			this.TBSave = new System.Windows.Forms.ToolStripButton();
			this.TBPrint = new System.Windows.Forms.ToolStripButton();
			this.ToolStripMenuSep2 = new System.Windows.Forms.ToolStripSeparator();
			this.TBHelp = new System.Windows.Forms.ToolStripButton();
			this.TBCode = new System.Windows.Forms.ToolStripButton();
			this.browser = new System.Windows.Forms.WebBrowser();
			this.toolBarMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBarMain
			// 
			this.toolBarMain.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolBarMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TBSave,
            this.TBPrint,
            this.ToolStripMenuSep2,
            this.TBHelp,
            this.TBCode});
			this.toolBarMain.Location = new System.Drawing.Point(0, 0);
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.toolBarMain.Size = new System.Drawing.Size(1689, 44);
			this.toolBarMain.TabIndex = 0;
			this.toolBarMain.Text = "toolStrip1";
			// 
			// TBSave
			// 
			this.TBSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TBSave.Image = ((System.Drawing.Image)(resources.GetObject("TBSave.Image")));
			this.TBSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.TBSave.Name = "TBSave";
			this.TBSave.Size = new System.Drawing.Size(40, 38);
			this.TBSave.Text = "Save";
			this.TBSave.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// TBPrint
			// 
			this.TBPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TBPrint.Image = ((System.Drawing.Image)(resources.GetObject("TBPrint.Image")));
			this.TBPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.TBPrint.Name = "TBPrint";
			this.TBPrint.Size = new System.Drawing.Size(40, 24);
			this.TBPrint.Text = "Print";
			this.TBPrint.Visible = false;
			this.TBPrint.Click += new System.EventHandler(this.BrowserPrint_Click);
			// 
			// ToolStripMenuSep2
			// 
			this.ToolStripMenuSep2.Name = "ToolStripMenuSep2";
			this.ToolStripMenuSep2.Size = new System.Drawing.Size(6, 77);
			// 
			// TBHelp
			// 
			this.TBHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TBHelp.Image = ((System.Drawing.Image)(resources.GetObject("TBHelp.Image")));
			this.TBHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.TBHelp.Name = "TBHelp";
			this.TBHelp.Size = new System.Drawing.Size(40, 71);
			this.TBHelp.Text = "Help";
			this.TBHelp.Click += new System.EventHandler(this.PrintButton_Click);
			// 
			// TBCode
			// 
			this.TBCode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TBCode.Image = ((System.Drawing.Image)(resources.GetObject("TBCode.Image")));
			this.TBCode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.TBCode.Name = "TBCode";
			this.TBCode.Size = new System.Drawing.Size(40, 71);
			this.TBCode.Text = "Code";
			this.TBCode.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// browser
			// 
			this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browser.Location = new System.Drawing.Point(0, 44);
			this.browser.Margin = new System.Windows.Forms.Padding(4);
			this.browser.MinimumSize = new System.Drawing.Size(28, 30);
			this.browser.Name = "browser";
			this.browser.Size = new System.Drawing.Size(1689, 726);
			this.browser.TabIndex = 1;
			// 
			// frmReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1689, 770);
			this.Controls.Add(this.browser);
			this.Controls.Add(this.toolBarMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(6);
			this.Name = "frmReport";
			this.Text = "Report";
			this.toolBarMain.ResumeLayout(false);
			this.toolBarMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private ToolStrip  toolBarMain;
		private ToolStripButton TBSave;
		private ToolStripButton TBPrint;
		private  ToolStripSeparator ToolStripMenuSep2;
		private  ToolStripButton TBHelp;
		private System.Windows.Forms.WebBrowser browser;
		private ToolStripButton TBCode;
		private System.ComponentModel.IContainer components;
	}

}
