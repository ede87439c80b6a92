using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;



using base_entity;
using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.Streams;



namespace EVRALIX.EE
{
    public partial class frmModelControl : Form
    {
     
        public void ShowStructureOutput(EVRALIX.EFDC.Model model, MainMenuItems selectedItem)
        {
            MainMenuItems menu = selectedItem;
            // The menu value packs a base item and a 1-based group number: e.g. base 30000 + 3
            // gives index 3, iMenu 30000; index 0 means the whole group list.
            int index = (int)menu % 10000;
            int iMenu = (int)menu - index;

            // A negative menu value gives a negative remainder, so it is ignored rather than used
            // as a list position.
            if (index < 0) return;
           

            
            string errMsg = Wasp.BCM.YYS("619987272", "884075673");
            switch ((MainMenuItems)iMenu)
            {
                case MainMenuItems.OpenBoundaryFlow:
                    // The check uses <= because index is 1-based; anything above Count gets the
                    // error message instead of a view.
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
                    // Unlike the other cases, index 0 is not special-cased here, so it reaches
                    // BcGroupJet[-1].
                    if (index <= m_model.BcGroupJet.Count)
                    {
                        BoundaryGroup group = m_model.BcGroupJet[index - 1];
                    }
                    else
                    {
                        MessageBox.Show(string.Format(errMsg, index, Wasp.BCM.YYS("1904793133", "1635447735")));
                    }
                    break;
            }

            // The tree is rebuilt after every branch, including the error ones, so the selected
            // item stays highlighted.
            EE_Menu.UpdateTreeMenu(e6S4o2IsS0j, m_model, m_culture_info, selectedItem);
        }
        public void CloseForm()
        {

            Panel pt = siF4ogcpFG3.Panel2;

            // The controls are copied to a list first because removing from Controls while
            // enumerating it would break the loop.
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
            ShowReport(m_model, m_activeMenuItem);
        }

        public DialogResult ShowForm(Form frm, EVRALIX.EFDC.Model model, MainMenuItems selectedItem)
        {
            frm.Enabled = true;
            Utilities.SetControlCenter(m_parent, frm);

            // The report is refreshed only when the dialog returns OK, so a cancelled edit leaves
            // the pane as it was.
            DialogResult ret = frm.ShowDialog(m_parent);

            if (ret == DialogResult.OK)
            {
                ShowReport(model, selectedItem);
            }

            return ret;
        }

        public override string ToString()
        {
            return ("EE: "+((m_model == null) ? Wasp.BCM.YYS("1760861093", "320136903") : m_model.RunID) + Wasp.BCM.YYS("150889928", "677189078"));
        }

        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            MainMenuItems menu = (MainMenuItems)Convert.ToInt32(e.Node.Tag);
            m_activeMenuItem = menu;
            ShowEditForm(menu, e.Location);
        }

        #region
        public void WriteIniFile(StreamWriter fo, string Section)
        {
            fo.WriteLine(Wasp.BCM.YYS("479371850", "1961205476"), Section);
            IniWriter.WriteControl(fo, Wasp.BCM.YYS("299677626", "2127662875"), this);
        }
        public void ReadIniFile(IniFile fi, string Section)
        {
            string pre  = Wasp.BCM.YYS("1535783644", "1599925214");
           
            fi.ReadControl(this, Section, pre + Wasp.BCM.YYS("483945249", "523077109"), true, true);
           
        }
        #endregion

        public void ShowForm()
        {
            this.Location = Position;
            this.Visible = true;
        }

        /// <summary>
        /// Closing is cancelled and the window only hidden, so the form and its model stay alive;
        /// the location is saved for ShowForm to restore.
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
        /// The index of this window among the parent's MDI children is recorded on a title-bar
        /// press, so a later title-bar double click can tell whether it is the same window.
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
                        // If the double click lands on a different child than the one pressed, it
                        // only updates the record and is swallowed, so no maximise or restore
                        // happens.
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
            // The components container owns the image list, so disposing it releases that too.
            if (disposing && (PbF4oeHtaOp != null))
            {
                PbF4oeHtaOp.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PbF4oeHtaOp = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModelControl));
            this.e6S4o2IsS0j = new System.Windows.Forms.TreeView();
            this.ex44okLNKyX = new System.Windows.Forms.Panel();
            this.WDD4o9yQy1T = new System.Windows.Forms.Panel();
            this.cIK4ouKgyxA = new System.Windows.Forms.Button();
            this.G1F4ohJ7rWH = new System.Windows.Forms.ImageList(this.PbF4oeHtaOp);
            this.MWi4oCDPwX1 = new System.Windows.Forms.Button();
            this.K5I4oJBtJ8f = new System.Windows.Forms.PictureBox();
            this.siF4ogcpFG3 = new System.Windows.Forms.SplitContainer();
            this.NOW4oXtgnbF = new System.Windows.Forms.WebBrowser();
            this.ex44okLNKyX.SuspendLayout();
            this.WDD4o9yQy1T.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.K5I4oJBtJ8f)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siF4ogcpFG3)).BeginInit();
            this.siF4ogcpFG3.Panel1.SuspendLayout();
            this.siF4ogcpFG3.Panel2.SuspendLayout();
            this.siF4ogcpFG3.SuspendLayout();
            this.SuspendLayout();
            // 
            // e6S4o2IsS0j
            // 
            this.e6S4o2IsS0j.AllowDrop = true;
            this.e6S4o2IsS0j.Dock = System.Windows.Forms.DockStyle.Fill;
            this.e6S4o2IsS0j.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.e6S4o2IsS0j.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.e6S4o2IsS0j.HideSelection = false;
            this.e6S4o2IsS0j.ItemHeight = 24;
            this.e6S4o2IsS0j.Location = new System.Drawing.Point(0, 0);
            this.e6S4o2IsS0j.Name = "treeView";
            this.e6S4o2IsS0j.ShowNodeToolTips = true;
            this.e6S4o2IsS0j.Size = new System.Drawing.Size(210, 472);
            this.e6S4o2IsS0j.TabIndex = 3;
            this.e6S4o2IsS0j.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView_DrawNode);
            this.e6S4o2IsS0j.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.treeView_NodeMouseHover);
            this.e6S4o2IsS0j.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.e6S4o2IsS0j.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.e6S4o2IsS0j.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.e6S4o2IsS0j.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
            // 
            // ex44okLNKyX
            // 
            this.ex44okLNKyX.AllowDrop = true;
            this.ex44okLNKyX.Controls.Add(this.e6S4o2IsS0j);
            this.ex44okLNKyX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ex44okLNKyX.Location = new System.Drawing.Point(0, 25);
            this.ex44okLNKyX.Name = "panelTree";
            this.ex44okLNKyX.Size = new System.Drawing.Size(210, 472);
            this.ex44okLNKyX.TabIndex = 1;
            // 
            // WDD4o9yQy1T
            // 
            this.WDD4o9yQy1T.AllowDrop = true;
            this.WDD4o9yQy1T.Controls.Add(this.cIK4ouKgyxA);
            this.WDD4o9yQy1T.Controls.Add(this.MWi4oCDPwX1);
            this.WDD4o9yQy1T.Controls.Add(this.K5I4oJBtJ8f);
            this.WDD4o9yQy1T.Dock = System.Windows.Forms.DockStyle.Top;
            this.WDD4o9yQy1T.Location = new System.Drawing.Point(0, 0);
            this.WDD4o9yQy1T.Name = "panelTop";
            this.WDD4o9yQy1T.Size = new System.Drawing.Size(210, 25);
            this.WDD4o9yQy1T.TabIndex = 1;
            // 
            // cIK4ouKgyxA
            // 
            this.cIK4ouKgyxA.ImageIndex = 6;
            this.cIK4ouKgyxA.ImageList = this.G1F4ohJ7rWH;
            this.cIK4ouKgyxA.Location = new System.Drawing.Point(26, 2);
            this.cIK4ouKgyxA.Margin = new System.Windows.Forms.Padding(2);
            this.cIK4ouKgyxA.Name = "btnTool2";
            this.cIK4ouKgyxA.Size = new System.Drawing.Size(20, 20);
            this.cIK4ouKgyxA.TabIndex = 7;
            this.cIK4ouKgyxA.UseVisualStyleBackColor = true;
            this.cIK4ouKgyxA.Click += new System.EventHandler(this.btnTool2_Click);
            // 
            // G1F4ohJ7rWH
            // 
            this.G1F4ohJ7rWH.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.G1F4ohJ7rWH.TransparentColor = System.Drawing.Color.Transparent;
            this.G1F4ohJ7rWH.Images.SetKeyName(0, "image0");
            this.G1F4ohJ7rWH.Images.SetKeyName(1, "image1");
            this.G1F4ohJ7rWH.Images.SetKeyName(2, "image2");
            this.G1F4ohJ7rWH.Images.SetKeyName(3, "image3");
            this.G1F4ohJ7rWH.Images.SetKeyName(4, "image4");
            this.G1F4ohJ7rWH.Images.SetKeyName(5, "image5");
            this.G1F4ohJ7rWH.Images.SetKeyName(6, "image6");
            this.G1F4ohJ7rWH.Images.SetKeyName(7, "image7");
            this.G1F4ohJ7rWH.Images.SetKeyName(8, "image8");
            // 
            // MWi4oCDPwX1
            // 
            this.MWi4oCDPwX1.ImageIndex = 4;
            this.MWi4oCDPwX1.ImageList = this.G1F4ohJ7rWH;
            this.MWi4oCDPwX1.Location = new System.Drawing.Point(2, 2);
            this.MWi4oCDPwX1.Margin = new System.Windows.Forms.Padding(2);
            this.MWi4oCDPwX1.Name = "btnTool1";
            this.MWi4oCDPwX1.Size = new System.Drawing.Size(20, 20);
            this.MWi4oCDPwX1.TabIndex = 6;
            this.MWi4oCDPwX1.UseVisualStyleBackColor = true;
            this.MWi4oCDPwX1.Click += new System.EventHandler(this.btnTool1_Click);
            // 
            // K5I4oJBtJ8f
            // 
            this.K5I4oJBtJ8f.Dock = System.Windows.Forms.DockStyle.Right;
            this.K5I4oJBtJ8f.Location = new System.Drawing.Point(189, 0);
            this.K5I4oJBtJ8f.Name = "pictureBox";
            this.K5I4oJBtJ8f.Size = new System.Drawing.Size(21, 25);
            this.K5I4oJBtJ8f.TabIndex = 1;
            this.K5I4oJBtJ8f.TabStop = false;
            this.K5I4oJBtJ8f.Click += new System.EventHandler(this.pictureBox_Click);
            this.K5I4oJBtJ8f.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            // 
            // siF4ogcpFG3
            // 
            this.siF4ogcpFG3.AllowDrop = true;
            this.siF4ogcpFG3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.siF4ogcpFG3.Location = new System.Drawing.Point(0, 0);
            this.siF4ogcpFG3.Name = "splitContainer_Main";
            // 
            // siF4ogcpFG3.Panel1
            // 
            this.siF4ogcpFG3.Panel1.Controls.Add(this.ex44okLNKyX);
            this.siF4ogcpFG3.Panel1.Controls.Add(this.WDD4o9yQy1T);
            // 
            // siF4ogcpFG3.Panel2
            // 
            this.siF4ogcpFG3.Panel2.Controls.Add(this.NOW4oXtgnbF);
            this.siF4ogcpFG3.Size = new System.Drawing.Size(847, 497);
            this.siF4ogcpFG3.SplitterDistance = 210;
            this.siF4ogcpFG3.TabIndex = 5;
            // 
            // NOW4oXtgnbF
            // 
            this.NOW4oXtgnbF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NOW4oXtgnbF.Location = new System.Drawing.Point(0, 0);
            this.NOW4oXtgnbF.MinimumSize = new System.Drawing.Size(20, 20);
            this.NOW4oXtgnbF.Name = "webBrowser";
            this.NOW4oXtgnbF.Size = new System.Drawing.Size(633, 497);
            this.NOW4oXtgnbF.TabIndex = 0;
            // 
            // frmModelControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(847, 497);
            this.Controls.Add(this.siF4ogcpFG3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmModelControl";
            this.Tag = "ModelControl";
            this.Text = "Model Control";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmModelControl_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmModelControl_FormClosing);
            this.Load += new System.EventHandler(this.frmModelControl_Load);
            this.MdiChildActivate += new System.EventHandler(this.frmModelControl_MdiChildActivate);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmModelControl_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmModelControl_DragEnter);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmModelControl_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmModelControl_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmModelControl_MouseDown);
            this.ex44okLNKyX.ResumeLayout(false);
            this.WDD4o9yQy1T.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.K5I4oJBtJ8f)).EndInit();
            this.siF4ogcpFG3.Panel1.ResumeLayout(false);
            this.siF4ogcpFG3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.siF4ogcpFG3)).EndInit();
            this.siF4ogcpFG3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
      
    }
}
