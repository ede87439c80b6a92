/*
 * Runs the model-control window: a tree menu on the left whose nodes carry menu codes, and a right
 * split panel that hosts a web view and embedded forms. Double-clicking a node records the active
 * menu item and opens an editor, and ShowStructureOutput splits a menu code into a category and an
 * index, opens the matching boundary-group flow view, then refreshes the tree. Closing only hides
 * the window and remembers its position, and the parameterless ShowForm restores it. Non-client
 * mouse messages keep the program's active MDI child index in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;



using EVRALIX;
using EVRALIX.EFDC;



namespace EVRALIX.EE
{
    public partial class frmModelControl : Form
    {
     
        public void ShowStructureOutput(EVRALIX.EFDC.Model model, MainMenuItems selectedItem)
        {
            MainMenuItems menu = selectedItem;
            // The code packs a category in multiples of 10000 plus an item index below 10000. For
            // example, 20003 gives index 3 and iMenu 20000.
            int index = (int)menu % 10000;
            int iMenu = (int)menu - index;

            // C# % keeps the dividend's sign, so a negative menu value gives a negative index and
            // the method returns without refreshing the tree.
            if (index < 0) return;
           

            
            // Used below as a composite format string, with the offending index and a per-category
            // label as its two arguments.
            string errMsg = Wasp.BCM.YYS("619987272", "884075673");
            switch ((MainMenuItems)iMenu)
            {
                case MainMenuItems.OpenBoundaryFlow:
                    // Index 0 opens the whole collection, while 1..Count opens one group, shifted
                    // to zero-based by index - 1. Anything above Count shows a message instead.
                    // With Count 2, index 2 opens BcGroupLevel[1] and index 3 reports an error.
                    if (index <= m_model.BcGroupLevel.Count)
                    {
                        if (index == 0)
                        {
                            EE_Boundary.View_BC_Group_Flow(MdiParent, m_model, m_model.BcGroupLevel );
                        }
                        else
                        {
                            EE_Boundary.View_BC_Group_Flow(MdiParent, m_model, m_model.BcGroupLevel[index - 1]);
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format(errMsg, index, Wasp.BCM.YYS("1699570461", "1837325933")));
                    }
                    break;

                // Uses the same zero-means-all, one-based scheme as the open-boundary branch,
                // applied to BcGroupWR.
                case MainMenuItems.WidthdrawalReturnOutput:
                    if (index <= m_model.BcGroupWR.Count)
                    {
                        if (index == 0)
                        {
                            EE_Boundary.View_BC_Group_Flow(MdiParent, m_model, m_model.BcGroupWR);
                        }
                        else
                        {
                            EE_Boundary.View_BC_Group_Flow(MdiParent, m_model, m_model.BcGroupWR[index - 1]);
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format(errMsg, index, Wasp.BCM.YYS("1699209602", "1004156055")));
                    }
                    break;
                case MainMenuItems.StructureOutput:
                    if (index <= m_model.BcGroupStruct.Count)
                    {
                        if (index == 0)
                        {
                            EE_Boundary.View_BC_Group_Flow(MdiParent, m_model, m_model.BcGroupStruct);
                        }
                        else
                        {
                            EE_Boundary.View_BC_Group_Flow(MdiParent, m_model, m_model.BcGroupStruct[index - 1]);
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format(errMsg, index, Wasp.BCM.YYS("263406764", "1322220649")));
                    }
                    break;

                case MainMenuItems.JetPlumeOutput:
                    if (index <= m_model.BcGroupJet.Count)
                    {
                        if (index == 0)
                        {
                            EE_Boundary.View_BC_Group_Flow(MdiParent, m_model, m_model.BcGroupJet);
                        }
                        else
                        {
                            EE_Boundary.View_BC_Group_Flow(MdiParent, m_model, m_model.BcGroupJet[index - 1]);
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format(errMsg, index, Wasp.BCM.YYS("1904793133", "1635447735")));
                    }
                    break;
            }

            // Runs for every non-negative index, including unmatched categories and out-of-range
            // indexes.
            EE_Menu.UpdateTreeMenu(treeMenu, m_model, m_culture_info, selectedItem);
        }
        public void CloseForm()
        {

            Panel pt = splitContainer1.Panel2;

            // The controls are copied with ToList first, because removing from Controls while
            // enumerating it directly would break the enumeration. Non-form controls such as the
            // web view stay.
            foreach (Control ctrl in pt.Controls.Cast<Control>().ToList())
            {
                if (ctrl is Form)
                {
                    pt.Controls.Remove(ctrl);
                }
            }


        
        }
        public void RefreshInfo()
        {
            // Re-renders using m_activeMenuItem, which the node double-click handler sets.
            ShowReport(m_model, m_activeMenuItem);
        }

        public DialogResult ShowForm(Form frm, EVRALIX.EFDC.Model model, MainMenuItems selectedItem)
        {
            frm.Enabled = true;
            Utilities.SetControlCenter(m_parent, frm);

            // The parent is the dialog's owner. Only an OK result refreshes the report, and the
            // result is returned to the caller.
            DialogResult ret = frm.ShowDialog(m_parent);

            if (ret == DialogResult.OK)
            {
                ShowReport(model, selectedItem);
            }

            return ret;
        }

        public override string ToString()
        {
            // When no model is loaded, a fixed fallback replaces RunID.
            return ("EE: "+((m_model == null) ? Wasp.BCM.YYS("1760861093", "320136903") : m_model.RunID) + Wasp.BCM.YYS("150889928", "677189078"));
        }

        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The node's Tag holds the menu code, and a null Tag converts to 0.
            MainMenuItems menu = (MainMenuItems)Convert.ToInt32(e.Node.Tag);
            m_activeMenuItem = menu;
            ShowEditForm(menu, e.Location);
        }

        #region
        public void WriteIniFile(StreamWriter fo, string Section)
        {
            // Writes a header line formatted with Section, followed by this form's control state.
            fo.WriteLine(Wasp.BCM.YYS("479371850", "1961205476"), Section);
            IniWriter.WriteControl(fo, Wasp.BCM.YYS("299677626", "2127662875"), this);
        }
        public void ReadIniFile(IniFile fi, string Section)
        {
            string pre  = Wasp.BCM.YYS("1535783644", "1599925214");
           
            // The key passed to ReadControl is built from a fixed prefix plus a suffix.
            fi.ReadControl(this, Section, pre + Wasp.BCM.YYS("483945249", "523077109"), true, true);
           
        }
        #endregion

        public void ShowForm()
        {
            this.Location = Position;
            this.Visible = true;
        }

        /// <summary>
        /// Cancelling the close keeps this instance alive. The form is hidden and its Location is
        /// stored in Position so that ShowForm can put it back.
        /// </summary>
        private void frmModelControl_FormClosing(object sender, FormClosingEventArgs e)
        {
           Position=this.Location;
            this.Visible = false;
            e.Cancel = true;
        }

        //Will move all child windows simultaneously as the parent
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int WM_NCLBUTTONDBLCLK = 0xA3;
        /// <summary>
        /// A press on the title bar or border records this form's position in the parent's MDI
        /// child list (-1 if it isn't a child). A non-client double click on a form other than the
        /// recorded one only updates the record and returns without base handling, so that first
        /// double click is swallowed. A double click on the recorded form gets default handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                //When child control is clicked and hold, note which child is clicked
                case WM_NCLBUTTONDOWN:
                    int childIndex = Array.IndexOf(m_parent.MdiChildren, this);

                    Act_Program.ActivedFormIdx = childIndex;
                    break;

                //On a double click on the non-client area, if the current child is not the noted one,
                //note it and swallow the message
                case WM_NCLBUTTONDBLCLK:
                    {
                        int currentFormIdx = Array.IndexOf(m_parent.MdiChildren, this);
                        if (currentFormIdx != Act_Program.ActivedFormIdx)
                        {
                            Act_Program.ActivedFormIdx = currentFormIdx;
                            return;
                        }
                        break;
                    }
            }

            base.WndProc(ref m);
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
        /// Builds an 847x497 split layout with the splitter at 210. The left side has a 25-pixel
        /// top strip with two 20-pixel image buttons and a sidebar picture box, and an owner-drawn
        /// tree fills the rest. The web view fills the right side. Layout stays suspended until
        /// every child is configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModelControl));
            this.treeMenu = new System.Windows.Forms.TreeView();
            this.panelMenu = new System.Windows.Forms.Panel();
            this.WhatsNewPanel = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.imageListCollapse = new System.Windows.Forms.ImageList(this.components);
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnToggelSidebar = new System.Windows.Forms.PictureBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.NOW_View = new System.Windows.Forms.WebBrowser();
            this.panelMenu.SuspendLayout();
            this.WhatsNewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnToggelSidebar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeMenu
            // 
            this.treeMenu.AllowDrop = true;
            this.treeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMenu.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.treeMenu.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.treeMenu.HideSelection = false;
            this.treeMenu.ItemHeight = 24;
            this.treeMenu.Location = new System.Drawing.Point(0, 0);
            this.treeMenu.Name = "treeView";
            this.treeMenu.ShowNodeToolTips = true;
            this.treeMenu.Size = new System.Drawing.Size(210, 472);
            this.treeMenu.TabIndex = 3;
            this.treeMenu.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeMenu_DrawNode);
            this.treeMenu.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.treeMenu_NodeMouseHover);
            this.treeMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMenu_AfterSelect);
            this.treeMenu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeMenu_NodeMouseClick);
            this.treeMenu.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.treeMenu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeMenu_KeyDown);
            // 
            // panelMenu
            // 
            this.panelMenu.AllowDrop = true;
            this.panelMenu.Controls.Add(this.treeMenu);
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMenu.Location = new System.Drawing.Point(0, 25);
            this.panelMenu.Name = "panelTree";
            this.panelMenu.Size = new System.Drawing.Size(210, 472);
            this.panelMenu.TabIndex = 1;
            // 
            // WhatsNewPanel
            // 
            this.WhatsNewPanel.AllowDrop = true;
            this.WhatsNewPanel.Controls.Add(this.btnClose);
            this.WhatsNewPanel.Controls.Add(this.btnPreview);
            this.WhatsNewPanel.Controls.Add(this.btnToggelSidebar);
            this.WhatsNewPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.WhatsNewPanel.Location = new System.Drawing.Point(0, 0);
            this.WhatsNewPanel.Name = "panelTop";
            this.WhatsNewPanel.Size = new System.Drawing.Size(210, 25);
            this.WhatsNewPanel.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.ImageIndex = 6;
            this.btnClose.ImageList = this.imageListCollapse;
            this.btnClose.Location = new System.Drawing.Point(26, 2);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnTool2";
            this.btnClose.Size = new System.Drawing.Size(20, 20);
            this.btnClose.TabIndex = 7;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnTool2_Click);
            // 
            // imageListCollapse
            // 
            this.imageListCollapse.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageListCollapse.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListCollapse.Images.SetKeyName(0, "image0");
            this.imageListCollapse.Images.SetKeyName(1, "image1");
            this.imageListCollapse.Images.SetKeyName(2, "image2");
            this.imageListCollapse.Images.SetKeyName(3, "image3");
            this.imageListCollapse.Images.SetKeyName(4, "image4");
            this.imageListCollapse.Images.SetKeyName(5, "image5");
            this.imageListCollapse.Images.SetKeyName(6, "image6");
            this.imageListCollapse.Images.SetKeyName(7, "image7");
            this.imageListCollapse.Images.SetKeyName(8, "image8");
            // 
            // btnPreview
            // 
            this.btnPreview.ImageIndex = 4;
            this.btnPreview.ImageList = this.imageListCollapse;
            this.btnPreview.Location = new System.Drawing.Point(2, 2);
            this.btnPreview.Margin = new System.Windows.Forms.Padding(2);
            this.btnPreview.Name = "btnTool1";
            this.btnPreview.Size = new System.Drawing.Size(20, 20);
            this.btnPreview.TabIndex = 6;
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnTool1_Click);
            // 
            // btnToggelSidebar
            // 
            this.btnToggelSidebar.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnToggelSidebar.Location = new System.Drawing.Point(189, 0);
            this.btnToggelSidebar.Name = "pictureBox";
            this.btnToggelSidebar.Size = new System.Drawing.Size(21, 25);
            this.btnToggelSidebar.TabIndex = 1;
            this.btnToggelSidebar.TabStop = false;
            this.btnToggelSidebar.Click += new System.EventHandler(this.cmdSideBar_Click);
            this.btnToggelSidebar.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // splitContainer1
            // 
            this.splitContainer1.AllowDrop = true;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer_Main";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelMenu);
            this.splitContainer1.Panel1.Controls.Add(this.WhatsNewPanel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.NOW_View);
            this.splitContainer1.Size = new System.Drawing.Size(847, 497);
            this.splitContainer1.SplitterDistance = 210;
            this.splitContainer1.TabIndex = 5;
            // 
            // NOW_View
            // 
            this.NOW_View.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NOW_View.Location = new System.Drawing.Point(0, 0);
            this.NOW_View.MinimumSize = new System.Drawing.Size(20, 20);
            this.NOW_View.Name = "webBrowser";
            this.NOW_View.Size = new System.Drawing.Size(633, 497);
            this.NOW_View.TabIndex = 0;
            // 
            // frmModelControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(847, 497);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmModelControl";
            this.Tag = "ModelControl";
            this.Text = "Model Control";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmModelControl_FormClosing);
            this.Load += new System.EventHandler(this.frmModelControl_Load);
            this.MdiChildActivate += new System.EventHandler(this.frmModelControl_MdiChildActivate);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.SideBar_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.SideBar_DragEnter);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMain_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            this.panelMenu.ResumeLayout(false);
            this.WhatsNewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnToggelSidebar)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
      
    }
}
