/*
 * Shows a folder-picker dialog for EFDC model folders, used either to open an existing model or to
 * choose the folder a model will be written to. The constructor sets the mode, fills the
 * recent-model list, builds a tree of ready drives and then puts the starting path in the text
 * box, which walks the tree to that folder. Folder nodes load their children lazily: a node that
 * may have subfolders carries one placeholder child with text "nothing" and no Tag, and
 * PopulateTree swaps it for real subfolders on expand or during a path walk. Clicking a node,
 * picking a recent model or editing the text box keeps the text box, the selected node and the
 * file list in step. On OK, open mode requires an EFDC.INP file in the chosen folder, and the
 * chosen write option and input format are stored for the caller.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;
using EVRALIX.EFDC;
namespace EVRALIX.EE
{
    public class frmExplorer : Form
    {
       
        #region Initialization Code

        private IContainer components;

        #endregion Initialization Code

        private bool method = false;
        /// <summary>
        /// The model that is passed in.
        /// </summary>
        Model _Model = null;
        /// <summary>
        /// True indicates that we are opening a model, false indicates that we expect the user to create a new model.
        /// </summary>
        bool _IsOpen = true;
        /// <summary>
        /// The format in which to save the model.
        /// </summary>
        public EFDC.Constants.InputFormat SaveModelFormat
        {
            get { return this._ModelFormat; }
        }
        /// <summary>
        /// Set only in OnOKClick; until then SaveModelFormat returns the enum's default value.
        /// </summary>
        private EFDC.Constants.InputFormat _ModelFormat;

        #region Constructors
        /// <summary>
        /// The constructor.
        /// </summary>
        public frmExplorer()
        {
            InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath); 
        }
    
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="path">The path that the model explorer should use.</param>
        public frmExplorer(string path, IODiagnostic diag, bool isOpen = true, Model model = null) : this()
        {
            string p = this.ValidatePath(path);
            diag.Text = "Synchronizing Recent Model List with Explorer";
            // _IsOpen decides later whether OnOKClick demands an EFDC.INP file; the branches below
            // only change which option groups show.
            this._IsOpen = isOpen;
            if (isOpen)
            {
                this.Text = "Path Of Model To Open";
                this.grpOpen.Visible = true;
                this.grpNew.Visible = false;
                this.btnNewFolder.Enabled = false;
                this.grpWQWrite.Visible = false;
            }
            else
            {
                this.Text = "Path to Target Model";
                this.grpOpen.Visible = false;
                this.grpNew.Visible = true;
                this.btnNewFolder.Enabled = true;
                this.grpWQWrite.Visible = false;

                // A WriteOption outside 0 to 2 is reset to 0, so 5 becomes 0; radio1 is then
                // checked whatever the stored option was, and OnOKClick maps the radios back to 0,
                // 1 and 2.
                if (model != null && (model.WriteOption < 0 || model.WriteOption > 2))
                    model.WriteOption = 0;
                this.radio1.Checked = true;
                // _Model is stored only in this new-model branch, so in open mode it stays null
                // and OnOKClick writes no WriteOption.
                this._Model = model;
                // grpWQWrite shows only when ISTRAN[8] is above zero and a WQModule exists; the
                // inner check reads _Model, which was just set to the same model.
                if (model != null && model.ISTRAN[8] > 0 && model.WQModule != null)
                {

                    this.grpWQWrite.Visible = true;
                    // When IWQPSL is 2 the checkbox and its text box are disabled; any other value
                    // enables them.
                    if(_Model.WQModule.IWQPSL == 2)
                    {
                        chkWQPSC.Enabled = false;
                        txtWQPOM.Enabled = false;

                    }
                    else
                    {
                        chkWQPSC.Enabled = true;
                        txtWQPOM.Enabled = true;
                    }
                }
                
            }
            // RebuildRecentList selects its first entry, which raises
            // cbRecents_SelectedIndexChanged; the tree is still empty then, so its GetSelectedNode
            // call returns at once and only the text box briefly holds the recent path.
            method = true;
            this.RebuildRecentList();
            // Builds the drive nodes; this must come before the text box is filled, since
            // GetSelectedNode returns early while the tree has no root nodes.
            this.PopulatePathTree();
            // Setting Text raises txtPath_TextChanged, which walks the tree to p; the explicit
            // call below repeats the walk, which also covers the case where p equals the text
            // already there and no event fires.
            this.txtPath.Text = p;
            method = false;
            this.GetSelectedNode(p);
            diag.Text = "";
        }
        #endregion
        #region Methods
        /// <summary>
        /// This is used to validate and fix paths
        /// </summary>
        /// <param name="path">The path that the model explorer should use.</param>
        private string ValidatePath(string path)
        {
            // A null path yields an empty string, so callers never receive null from this method.
            if (path == null)
                return "";

            // Drops trailing backslashes, so "C:\Models\Bay\" becomes "C:\Models\Bay", and a folder
            // path "C:\Models\Bay" comes back unchanged.
            string s = Regex.Replace(path, @"\\+$", "");
            // If the result names a file, such as "C:\Models\Bay\EFDC.INP", step up to its folder.
            if (File.Exists(s))
                s = Path.GetDirectoryName(s);
            return s;

        }

        /// <summary>
        /// Rebuilds the listing of recently used models.
        /// </summary>
        private void RebuildRecentList()
        {
            this.cbRecents.Items.Clear();
            // Walks Models from its last entry to its first, so with Models A, B, C the combo
            // lists C, B, A.
            for (int i = EE_Settings.RecentModels.Models.Count; i > 0; i--)
                this.cbRecents.Items.Add(EE_Settings.RecentModels.Models[i - 1]);

            // Selecting index 0 throws when the list is empty; the empty catch leaves nothing
            // selected in that case.
            try
            {
                this.cbRecents.SelectedIndex = 0;
            }
            catch { }
        }

        /// <summary>
        /// Returns the validated path that has been selected.
        /// </summary>
        public string GetPath()
        {
            // Re-normalizes whatever the user typed, so a typed file path or trailing backslash
            // still yields the folder path.
            return this.ValidatePath(this.txtPath.Text);
        }
       
        #region PopulateTree and AddDirectoriesToTree
        /// <summary>
        /// This function populates a provided node with all of the directories that it contains.
        /// </summary>
        /// <param name="root">Node that the directories will be built under.</param>
        private void PopulateTree(TreeNode root)
        {
            // Only a node whose first child is the placeholder is loaded; once loaded, later calls
            // find real children and do nothing, so repeated expands and path walks don't reload
            // or duplicate folders.
            if (root.Nodes.Count > 0 && root.Nodes[0].Text == "nothing" && root.Nodes[0].Tag == null)
            {
                root.Nodes.Clear();

                // Tag holds the folder's full path, or for a drive node the drive name such as
                // "C:\".
                string[] dirpaths = Directory.GetDirectories(root.Tag.ToString());
                foreach (string s in dirpaths)
                {
                        if(Directory.Exists(s)){
                        
                        DirectoryInfo di = new DirectoryInfo(s);
                        // Image 0 when unselected and 1 when selected; Name is set to the folder
                        // name so GetSelectedNode can find the node with Nodes.Find.
                        TreeNode subnode = new TreeNode(di.Name, 0, 1);

                        try
                        {
                            subnode.Name = di.Name;
                            subnode.Tag = s;

                            //show if subfolders within exist
                            if (di.GetDirectories().Length > 0)
                            {
                                //just put in a nothing record under for recursion...so unnecessary stuff is not loaded
                                subnode.Nodes.Add(null, "nothing", 0, 0);
                            }
                            // A continue inside try still runs finally, so the node is added on
                            // every path: normally, with the access-denied icon, or after the
                            // error message.
                            continue;

                        }
                        catch (UnauthorizedAccessException)
                        {
                            // Index 12 in imgFolders is keyed AccessDenied; such a node keeps its
                            // Name and Tag but gets no placeholder, so it shows no expand button.
                            subnode.ImageIndex = 12;
                            subnode.SelectedImageIndex = 12;
                            continue;
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;

                        }
                        finally
                        {
                            root.Nodes.Add(subnode);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// This function adds the child directories of the path contained in the provided node to that node.
        /// </summary>
        /// <param name="e">A tree node that will have children added for all folders contained therein.</param>
        private void tvOpenPath_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
           // Fills the node just before it opens, replacing its placeholder; nodes already loaded
           // are left alone by PopulateTree.
           this. PopulateTree(e.Node);
        }


        #endregion
        #region GetFilesForSelectedNode and txtPath_TextChanged
        /// <summary>
        /// This function loads the txtPath textbox when a node is selected and loads the listbox with the files 
        /// contained in the folder.
        /// </summary>
        private void tvOpenPath_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The file list is filled from the node's Tag before the text box changes; the text
            // change then triggers another walk through txtPath_TextChanged.
            this.RunAsyncFileLoadTask(e.Node);
            method = true;
            // The clicked node's path goes through ValidatePath, so the text box gets the node's
            // folder path.
            this.txtPath.Text = this.ValidatePath(e.Node.FullPath);
            method = false;
        }
    
        /// <summary>
        /// This function attempts to select a node within the tree based on the textbox txtPath.
        /// </summary>
        private void txtPath_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so a partial name selects the deepest folder matched so
            // far; typing "C:\Mo" selects the C:\ drive node until the full folder name is typed.
            GetSelectedNode(this.txtPath.Text);
        }
        #endregion
        /// <summary>
        /// This function fires off the process to locate a node within the provided string.
        /// </summary>
        /// <param name="nodename">This string has to be in a form that matches the Node.FullPath that the function is
        /// trying to locate.</param>
        private void GetSelectedNode(string nodename)
        {
            if (tvOpenPath == null || nodename == null)
                return;
            if (tvOpenPath.Nodes.Count == 0)
                return;

            // Splits on single backslashes: "C:\Models\Bay" gives "C:", "Models" and "Bay".
            string[] path = Regex.Split(nodename.Trim(), @"\\");

            TreeNode node = null;
            TreeNode[] nodes = null;
            foreach (string section in path)
            {
                if (node == null)
                {
                    // Drive nodes are named with their trailing backslash, such as "C:\", so the
                    // first section is searched with one appended, across all loaded nodes.
                    nodes = tvOpenPath.Nodes.Find(section + "\\", true);
                }
                else
                    nodes = node.Nodes.Find(section, false);
                // The walk stops at the first section with no match, leaving node at the deepest
                // folder found, or null when even the drive is missing.
                if (nodes.Length == 0)
                    break;
                node = nodes[0];
                
                // Loads the matched node's subfolders so the next section has children to search.
                PopulateTree(node);
            }

            if (node != null)
            {
                // Selecting the node in code raises no NodeMouseClick, so the file list is filled
                // here directly.
                tvOpenPath.SelectedNode = node;
                tvOpenPath.Select();
                RunAsyncFileLoadTask(node);
            }

                   
        }

        private void RunAsyncFileLoadTask(TreeNode node)
        {
            try
            {
                // Tag is the folder path; a null Tag throws here and is caught below, leaving the
                // list unchanged.
                if (Directory.Exists(node.Tag.ToString()))
                {
                    // The list is cleared only after the folder is confirmed to exist; if GetFiles
                    // then fails, the list stays empty.
                    this.lstFiles.Items.Clear();
                    // Only file names, not full paths, are listed.
                    foreach (string file in Directory.GetFiles(node.Tag.ToString()).Select(file => Path.GetFileName(file)).ToArray())
                    {
                        this.lstFiles.Items.Add(file);
                    }
                }
            }
            catch
            {
                // leave files list as is
            }

        }

        private void frmExplorer_Load(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// This populates the tree.
        /// </summary>
        private void PopulatePathTree()
        {
            //get drives
            this.tvOpenPath.Nodes.Clear();
            
                // Drives that are not ready, such as an empty disc drive, are left out of the
                // tree.
                string[] strpaths = DriveInfo.GetDrives().Where(drive => drive.IsReady).Select(drive => drive.Name).ToArray();
                foreach (string entry in strpaths)
                {
                    DriveInfo info = new DriveInfo(entry);
                    int imageIndex;
                    // Chooses the drive icon: CD drives 3, network drives 6 (keyed Network),
                    // unknown or rootless drives 8 (keyed NoRoot), all others 2 (keyed
                    // ClosedFolder).
                    switch (info.DriveType)
                    {
                        case DriveType.CDRom:
                            imageIndex = 3;
                            break;
                        case DriveType.Network:
                            imageIndex = 6;
                            break;
                        case DriveType.NoRootDirectory:
                        case DriveType.Unknown:
                            imageIndex = 8;
                            break;
                        default:
                            imageIndex = 2;
                            break;
                    }
                    // Text, Name and Tag are all the drive name such as "C:\", which
                    // GetSelectedNode matches by appending a backslash to the first path section.
                    TreeNode node = new TreeNode(entry, imageIndex, imageIndex);
                    node.Name = entry;
                    node.Tag = entry;
                    // Readiness is checked again since it can change after the list above was
                    // made; a ready drive gets the placeholder so it shows an expand button and
                    // loads on first expand.
                    if (info.IsReady)
                        node.Nodes.Add("nothing");
                    this.tvOpenPath.Nodes.Add(node);
                }
           
        }

        /// <summary>
        /// Verifies that a model is present when opening and stores the chosen write option and input format.
        /// </summary>
        private void OnOKClick(object sender, EventArgs e)
        {
            // In open mode, a folder counts as a model only if it contains "EFDC.INP".
            if (this._IsOpen && !File.Exists(Path.Combine(this.txtPath.Text,"EFDC.INP")))
            {
                // Path.Combine uses the text box as typed, not the ValidatePath result, when
                // looking for EFDC.INP.
                MessageBox.Show("A valid EFDC model does not appear to be present...", "ERROR", MessageBoxButtons.OK);
                // btnOK's DialogResult is OK, so resetting it to None keeps the dialog open for
                // another choice.
                this.DialogResult = DialogResult.None;
                return;
            }

            // _Model is non-null only in new-model mode with a model passed in; radio1, radio2 and
            // radio3 map to WriteOption 0, 1 and 2.
            if (_Model != null)
            {
                if (this.radio1.Checked) 
                {_Model.WriteOption = 0;}
                else if (this.radio2.Checked)
                { _Model.WriteOption = 1; }
                else if (this.radio3.Checked)
                { _Model.WriteOption = 2; }
            }
            // The format is stored in both modes: Modern gives EEMS10, Original gives EEMS85.
            this._ModelFormat = rbModern.Checked ? EFDC.Constants.InputFormat.EEMS10 : EFDC.Constants.InputFormat.EEMS85; 
        }
        /// <summary>
        /// Selects the node and path of the chosen recent model.
        /// </summary>
        private void cbRecents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The walk runs first; setting the text below raises txtPath_TextChanged, which walks
            // again to the same path.
            this.GetSelectedNode(this.cbRecents.Text);
            method = true;
            // The recent entry's text goes through ValidatePath too, so trailing backslashes are
            // dropped.
            this.txtPath.Text = this.ValidatePath(this.cbRecents.Text);
            method = false;
        }
        /// <summary>
        /// a temp solution for new folder creation/Model Setup
        /// </summary>
        private void OnNewFolderClick(object sender, EventArgs e)
        {
        
            InputBoxResult result = InputBox.Show("On the left, select the geographic folder in which to create the model folder.  Then enter the model name.", "Create Model Name", "Model_Name_Here");

            if (result.ReturnCode == DialogResult.OK)
            {
                // The selected node's Tag supplies the parent path, so "C:\Models" with the typed
                // name "Bay" gives "C:\Models\Bay".
                string p =Path.Combine(tvOpenPath.SelectedNode.Tag as string, result.Text);
                // An existing folder of that name is refused and the tree is left as it was.
                if (Directory.Exists(p))
                {
                    MessageBox.Show("The directory already exists! Choose another name.");
                    return;
                }
                Directory.CreateDirectory(p);
                // Checked again so a node is added only when the folder was actually created.
                if (Directory.Exists(p))
                {
                    DirectoryInfo d = new DirectoryInfo(p);
                    TreeNode subnode = new TreeNode(d.Name, 0, 1);
                    try
                    {
                        subnode.Tag = p;
                        subnode.Name = d.Name;
                        // A folder just created has no subfolders, so normally no placeholder is
                        // added.
                        if (d.GetDirectories().Length > 0)
                            subnode.Nodes.Add(null, "nothing", 0, 0);
                        // A return inside try still runs finally, so the node is added and
                        // selected on every path through this block.
                        return;

                    }
                    catch (UnauthorizedAccessException)
                    {
                        subnode.ImageIndex = 12;
                        subnode.SelectedImageIndex = 12;
                        return;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;

                    }
                    finally
                    {
                        // Adds the node under the selected parent, then makes it the selection and
                        // puts its path in the text box, which triggers a tree walk.
                        tvOpenPath.SelectedNode.Nodes.Add(subnode);
                        tvOpenPath.SelectedNode = subnode;
                        tvOpenPath.Select();
                        method = true;
                        // FullPath runs through ValidatePath, so the text box gets the new node's
                        // path.
                        this.txtPath.Text = this.ValidatePath(subnode.FullPath);
                        method = false;
                        // Processes pending window messages so the tree and text box repaint
                        // before the handler returns.
                        Application.DoEvents();
                    }
                }

                return;
            }

            
        }

        #endregion

        private void txtPath_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter re-runs the walk even when the text has not changed and so raised no
            // TextChanged.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
                this.GetSelectedNode(this.txtPath.Text);
        }

        private void OrgLegChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Displays help.
        /// </summary>
        private void OnHelpClicked(object sender, CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }
        /// <summary>
        /// Displays help.
        /// </summary>
        private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control ctrl = (Control)sender;
            CommonLib.ShowHelp(this);
            // Handled stops the help request from passing on to parent controls.
            hlpevent.Handled = true;
        }

        ///-- designer code starts here
        private void InitializeComponent()
        {
            	this.components = new System.ComponentModel.Container();
            	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExplorer));
            	this.cbRecents = new System.Windows.Forms.ComboBox();
            	this.btnNewFolder = new System.Windows.Forms.Button();
            	this.radio3 = new System.Windows.Forms.RadioButton();
            	this.radio2 = new System.Windows.Forms.RadioButton();
            	this.radio1 = new System.Windows.Forms.RadioButton();
            	this.txtPath = new System.Windows.Forms.TextBox();
            	this.lstFiles = new System.Windows.Forms.ListBox();
            	this.tvOpenPath = new System.Windows.Forms.TreeView();
            	this.imgFolders = new System.Windows.Forms.ImageList(this.components);
            	this.btnOK = new System.Windows.Forms.Button();
            	this.btnCancel = new System.Windows.Forms.Button();
            	this.spltTripCopy = new System.Windows.Forms.SplitContainer();
            	this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            	this.grpWQWrite = new System.Windows.Forms.GroupBox();
            	this.txtWQPOM = new System.Windows.Forms.TextBox();
            	this.lblRefractory = new System.Windows.Forms.Label();
            	this.chkWQPSC = new System.Windows.Forms.CheckBox();
            	this.grpNew = new System.Windows.Forms.GroupBox();
            	this.grpFormats = new System.Windows.Forms.GroupBox();
            	this.rbModern = new System.Windows.Forms.RadioButton();
            	this.rbOriginal = new System.Windows.Forms.RadioButton();
            	this.grpOpen = new System.Windows.Forms.GroupBox();
            	this.chkExternalTests = new System.Windows.Forms.CheckBox();
            	this.chkQCTests = new System.Windows.Forms.CheckBox();
            	this.chkFromBasin = new System.Windows.Forms.CheckBox();
            	this.lblPath = new System.Windows.Forms.Label();
            	this.txtWQPOC = new System.Windows.Forms.TextBox();
            	((System.ComponentModel.ISupportInitialize)(this.spltTripCopy)).BeginInit();
            	this.spltTripCopy.Panel1.SuspendLayout();
            	this.spltTripCopy.Panel2.SuspendLayout();
            	this.spltTripCopy.SuspendLayout();
            	((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            	this.splitContainer1.Panel1.SuspendLayout();
            	this.splitContainer1.Panel2.SuspendLayout();
            	this.splitContainer1.SuspendLayout();
            	this.grpWQWrite.SuspendLayout();
            	this.grpNew.SuspendLayout();
            	this.grpFormats.SuspendLayout();
            	this.grpOpen.SuspendLayout();
            	this.SuspendLayout();
            	// 
            	// cbRecents
            	// 
            	this.cbRecents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            	            | System.Windows.Forms.AnchorStyles.Right)));
            	this.cbRecents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            	this.cbRecents.FormattingEnabled = true;
            	this.cbRecents.Location = new System.Drawing.Point(10, 436);
            	this.cbRecents.Name = "cbRecents";
            	this.cbRecents.Size = new System.Drawing.Size(711, 21);
            	this.cbRecents.TabIndex = 15;
            	this.cbRecents.SelectedIndexChanged += new System.EventHandler(this.cbRecents_SelectedIndexChanged);
            	// 
            	// btnNewFolder
            	// 
            	this.btnNewFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            	this.btnNewFolder.Location = new System.Drawing.Point(10, 464);
            	this.btnNewFolder.Name = "btnNewFolder";
            	this.btnNewFolder.Size = new System.Drawing.Size(123, 23);
            	this.btnNewFolder.TabIndex = 14;
            	this.btnNewFolder.Text = "Create New Model...";
            	this.btnNewFolder.UseVisualStyleBackColor = true;
            	this.btnNewFolder.Click += new System.EventHandler(this.OnNewFolderClick);
            	// 
            	// radio3
            	// 
            	this.radio3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            	this.radio3.AutoSize = true;
            	this.radio3.Location = new System.Drawing.Point(309, 17);
            	this.radio3.Name = "radio3";
            	this.radio3.Size = new System.Drawing.Size(179, 17);
            	this.radio3.TabIndex = 13;
            	this.radio3.TabStop = true;
            	this.radio3.Text = "Do Not Overwrite Existing Model";
            	this.radio3.UseVisualStyleBackColor = true;
            	// 
            	// radio2
            	// 
            	this.radio2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            	this.radio2.AutoSize = true;
            	this.radio2.Location = new System.Drawing.Point(112, 17);
            	this.radio2.Name = "radio2";
            	this.radio2.Size = new System.Drawing.Size(181, 17);
            	this.radio2.TabIndex = 12;
            	this.radio2.TabStop = true;
            	this.radio2.Text = "Overwrite Model, Skip Backup Files";
            	this.radio2.UseVisualStyleBackColor = true;
            	// 
            	// radio1
            	// 
            	this.radio1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            	this.radio1.AutoSize = true;
            	this.radio1.Checked = true;
            	this.radio1.Location = new System.Drawing.Point(15, 17);
            	this.radio1.Name = "radio1";
            	this.radio1.Size = new System.Drawing.Size(69, 17);
            	this.radio1.TabIndex = 11;
            	this.radio1.TabStop = true;
            	this.radio1.Text = "Hints";
            	this.radio1.UseVisualStyleBackColor = true;
            	// 
            	// txtPath
            	// 
            	this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            	            | System.Windows.Forms.AnchorStyles.Right)));
            	this.txtPath.Location = new System.Drawing.Point(9, 344);
            	this.txtPath.Name = "txtPath";
            	this.txtPath.Size = new System.Drawing.Size(708, 20);
            	this.txtPath.TabIndex = 10;
            	this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged);
            	this.txtPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPath_KeyDown);
            	// 
            	// lstFiles
            	// 
            	this.lstFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            	this.lstFiles.FormattingEnabled = true;
            	this.lstFiles.Location = new System.Drawing.Point(0, 0);
            	this.lstFiles.Name = "lstFiles";
            	this.lstFiles.Size = new System.Drawing.Size(246, 242);
            	this.lstFiles.TabIndex = 9;
            	// 
            	// tvOpenPath
            	// 
            	this.tvOpenPath.Dock = System.Windows.Forms.DockStyle.Fill;
            	this.tvOpenPath.ImageIndex = 0;
            	this.tvOpenPath.ImageList = this.imgFolders;
            	this.tvOpenPath.Location = new System.Drawing.Point(0, 0);
            	this.tvOpenPath.Name = "tvOpenPath";
            	this.tvOpenPath.SelectedImageIndex = 0;
            	this.tvOpenPath.Size = new System.Drawing.Size(456, 326);
            	this.tvOpenPath.TabIndex = 8;
            	this.tvOpenPath.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvOpenPath_BeforeExpand);
            	this.tvOpenPath.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvOpenPath_NodeMouseClick);
            	// 
            	// imgFolders
            	// 
            	this.imgFolders.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgFolders.ImageStream")));
            	this.imgFolders.TransparentColor = System.Drawing.Color.Transparent;
            	this.imgFolders.Images.SetKeyName(0, "Server");
            	this.imgFolders.Images.SetKeyName(1, "OpenFolder");
            	this.imgFolders.Images.SetKeyName(2, "ClosedFolder");
            	this.imgFolders.Images.SetKeyName(3, "1026");
            	this.imgFolders.Images.SetKeyName(4, "Picture");
            	this.imgFolders.Images.SetKeyName(5, "Tree");
            	this.imgFolders.Images.SetKeyName(6, "Network");
            	this.imgFolders.Images.SetKeyName(7, "Array");
            	this.imgFolders.Images.SetKeyName(8, "NoRoot");
            	this.imgFolders.Images.SetKeyName(9, "FullFlierL.gif");
            	this.imgFolders.Images.SetKeyName(10, "im_runtime.jpg");
            	this.imgFolders.Images.SetKeyName(11, "Desktop");
            	this.imgFolders.Images.SetKeyName(12, "AccessDenied");
            	// 
            	// btnOK
            	// 
            	this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            	this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            	this.btnOK.Location = new System.Drawing.Point(522, 464);
            	this.btnOK.Name = "btnOK";
            	this.btnOK.Size = new System.Drawing.Size(94, 23);
            	this.btnOK.TabIndex = 16;
            	this.btnOK.Text = "OK";
            	this.btnOK.UseVisualStyleBackColor = true;
            	this.btnOK.Click += new System.EventHandler(this.OnOKClick);
            	// 
            	// btnCancel
            	// 
            	this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            	this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            	this.btnCancel.Location = new System.Drawing.Point(626, 464);
            	this.btnCancel.Name = "btnCancel";
            	this.btnCancel.Size = new System.Drawing.Size(94, 23);
            	this.btnCancel.TabIndex = 17;
            	this.btnCancel.Text = "Cancel";
            	this.btnCancel.UseVisualStyleBackColor = true;
            	// 
            	// spltTripCopy
            	// 
            	this.spltTripCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            	            | System.Windows.Forms.AnchorStyles.Left) 
            	            | System.Windows.Forms.AnchorStyles.Right)));
            	this.spltTripCopy.Location = new System.Drawing.Point(9, 12);
            	this.spltTripCopy.Name = "spltTripCopy";
            	// 
            	// spltTripCopy.Panel1
            	// 
            	this.spltTripCopy.Panel1.Controls.Add(this.tvOpenPath);
            	// 
            	// spltTripCopy.Panel2
            	// 
            	this.spltTripCopy.Panel2.Controls.Add(this.splitContainer1);
            	this.spltTripCopy.Size = new System.Drawing.Size(706, 326);
            	this.spltTripCopy.SplitterDistance = 456;
            	this.spltTripCopy.TabIndex = 18;
            	// 
            	// splitContainer1
            	// 
            	this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            	this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            	this.splitContainer1.Name = "splitContainer1";
            	this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            	// 
            	// splitContainer1.Panel1
            	// 
            	this.splitContainer1.Panel1.Controls.Add(this.lstFiles);
            	// 
            	// splitContainer1.Panel2
            	// 
            	this.splitContainer1.Panel2.Controls.Add(this.grpWQWrite);
            	this.splitContainer1.Size = new System.Drawing.Size(246, 326);
            	this.splitContainer1.SplitterDistance = 242;
            	this.splitContainer1.TabIndex = 10;
            	// 
            	// grpWQWrite
            	// 
            	this.grpWQWrite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            	            | System.Windows.Forms.AnchorStyles.Right)));
            	this.grpWQWrite.Controls.Add(this.txtWQPOM);
            	this.grpWQWrite.Controls.Add(this.lblRefractory);
            	this.grpWQWrite.Controls.Add(this.chkWQPSC);
            	this.grpWQWrite.Location = new System.Drawing.Point(11, 13);
            	this.grpWQWrite.Name = "grpWQWrite";
            	this.grpWQWrite.Size = new System.Drawing.Size(226, 59);
            	this.grpWQWrite.TabIndex = 20;
            	this.grpWQWrite.TabStop = false;
            	this.grpWQWrite.Text = "WASP Partitioning Fractions";
            	// 
            	// txtWQPOM
            	// 
            	this.txtWQPOM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            	this.txtWQPOM.Location = new System.Drawing.Point(159, 23);
            	this.txtWQPOM.Name = "txtWQPOM";
            	this.txtWQPOM.Size = new System.Drawing.Size(48, 20);
            	this.txtWQPOM.TabIndex = 7;
            	// 
            	// lblRefractory
            	// 
            	this.lblRefractory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            	this.lblRefractory.AutoSize = true;
            	this.lblRefractory.Location = new System.Drawing.Point(92, 27);
            	this.lblRefractory.Name = "lblRefractory";
            	this.lblRefractory.Size = new System.Drawing.Size(60, 13);
            	this.lblRefractory.TabIndex = 6;
            	this.lblRefractory.Text = "Refractory:";
            	// 
            	// chkWQPSC
            	// 
            	this.chkWQPSC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            	this.chkWQPSC.AutoSize = true;
            	this.chkWQPSC.Location = new System.Drawing.Point(15, 25);
            	this.chkWQPSC.Name = "chkWQPSC";
            	this.chkWQPSC.Size = new System.Drawing.Size(70, 17);
            	this.chkWQPSC.TabIndex = 1;
            	this.chkWQPSC.Text = "Constant";
            	this.chkWQPSC.UseVisualStyleBackColor = true;
            	// 
            	// grpNew
            	// 
            	this.grpNew.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            	            | System.Windows.Forms.AnchorStyles.Right)));
            	this.grpNew.Controls.Add(this.grpFormats);
            	this.grpNew.Controls.Add(this.radio3);
            	this.grpNew.Controls.Add(this.radio1);
            	this.grpNew.Controls.Add(this.radio2);
            	this.grpNew.Location = new System.Drawing.Point(10, 370);
            	this.grpNew.Name = "grpNew";
            	this.grpNew.Size = new System.Drawing.Size(708, 59);
            	this.grpNew.TabIndex = 19;
            	this.grpNew.TabStop = false;
            	this.grpNew.Text = "Overwrite Options";
            	// 
            	// grpFormats
            	// 
            	this.grpFormats.Controls.Add(this.rbOriginal);
            	this.grpFormats.Controls.Add(this.rbModern);
            	this.grpFormats.Location = new System.Drawing.Point(496, 11);
            	this.grpFormats.Name = "grpFormats";
            	this.grpFormats.Size = new System.Drawing.Size(200, 43);
            	this.grpFormats.TabIndex = 14;
            	this.grpFormats.TabStop = false;
            	this.grpFormats.Text = "Desired Input Format";
            	// 
            	// rbModern
            	// 
            	this.rbModern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            	this.rbModern.AutoSize = true;
            	this.rbModern.Checked = true;
            	this.rbModern.Location = new System.Drawing.Point(16, 14);
            	this.rbModern.Name = "rbModern";
            	this.rbModern.Size = new System.Drawing.Size(70, 17);
            	this.rbModern.TabIndex = 15;
            	this.rbModern.TabStop = true;
            	this.rbModern.Text = "Modern";
            	this.rbModern.UseVisualStyleBackColor = true;
            	// 
            	// rbOriginal
            	// 
            	this.rbOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            	this.rbOriginal.AutoSize = true;
            	this.rbOriginal.Location = new System.Drawing.Point(112, 14);
            	this.rbOriginal.Name = "rbOriginal";
            	this.rbOriginal.Size = new System.Drawing.Size(73, 17);
            	this.rbOriginal.TabIndex = 16;
            	this.rbOriginal.Text = "Original *";
            	this.rbOriginal.UseVisualStyleBackColor = true;
            	this.rbOriginal.CheckedChanged += new System.EventHandler(this.OrgLegChanged);
            	// 
            	// grpOpen
            	// 
            	this.grpOpen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            	            | System.Windows.Forms.AnchorStyles.Right)));
            	this.grpOpen.Controls.Add(this.chkExternalTests);
            	this.grpOpen.Controls.Add(this.chkQCTests);
            	this.grpOpen.Controls.Add(this.chkFromBasin);
            	this.grpOpen.Controls.Add(this.lblPath);
            	this.grpOpen.Controls.Add(this.txtWQPOC);
            	this.grpOpen.Location = new System.Drawing.Point(10, 371);
            	this.grpOpen.Name = "grpOpen";
            	this.grpOpen.Size = new System.Drawing.Size(708, 59);
            	this.grpOpen.TabIndex = 20;
            	this.grpOpen.TabStop = false;
            	this.grpOpen.Text = "Opening an Existing Model";
            	// 
            	// chkExternalTests
            	// 
            	this.chkExternalTests.AutoSize = true;
            	this.chkExternalTests.Location = new System.Drawing.Point(388, 13);
            	this.chkExternalTests.Name = "chkExternalTests";
            	this.chkExternalTests.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            	this.chkExternalTests.Size = new System.Drawing.Size(169, 17);
            	this.chkExternalTests.TabIndex = 13;
            	this.chkExternalTests.Text = "Has External Test Inputs *";
            	this.chkExternalTests.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            	this.chkExternalTests.UseVisualStyleBackColor = true;
            	// 
            	// chkQCTests
            	// 
            	this.chkQCTests.AutoSize = true;
            	this.chkQCTests.Location = new System.Drawing.Point(202, 13);
            	this.chkQCTests.Name = "nuvpUyfFmUS";
            	this.chkQCTests.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            	this.chkQCTests.Size = new System.Drawing.Size(169, 17);
            	this.chkQCTests.TabIndex = 12;
            	this.chkQCTests.Text = "Has QC Test Inputs *";
            	this.chkQCTests.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            	this.chkQCTests.UseVisualStyleBackColor = true;
            	// 
            	// chkFromBasin
            	// 
            	this.chkFromBasin.AutoSize = true;
            	this.chkFromBasin.Location = new System.Drawing.Point(125, 36);
            	this.chkFromBasin.Name = "chkFromBasin";
            	this.chkFromBasin.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            	this.chkFromBasin.Size = new System.Drawing.Size(432, 17);
            	this.chkFromBasin.TabIndex = 11;
            	this.chkFromBasin.Text = "Is from MD-Basin (* both check boxes should be checked and source field set to 1)";
            	this.chkFromBasin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            	this.chkFromBasin.UseVisualStyleBackColor = true;
            	// 
            	// lblPath
            	// 
            	this.lblPath.AutoSize = true;
            	this.lblPath.Location = new System.Drawing.Point(20, 26);
            	this.lblPath.Name = "lblPath";
            	this.lblPath.Size = new System.Drawing.Size(37, 13);
            	this.lblPath.TabIndex = 10;
            	this.lblPath.Text = "Path...";
            	// 
            	// txtWQPOC
            	// 
            	this.txtWQPOC.Location = new System.Drawing.Point(63, 23);
            	this.txtWQPOC.Name = "txtWQPOC";
            	this.txtWQPOC.Size = new System.Drawing.Size(48, 20);
            	this.txtWQPOC.TabIndex = 9;
            	// 
            	// frmExplorer
            	// 
            	this.AcceptButton = this.btnOK;
            	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            	this.ClientSize = new System.Drawing.Size(727, 500);
            	this.Controls.Add(this.grpNew);
            	this.Controls.Add(this.grpOpen);
            	this.Controls.Add(this.spltTripCopy);
            	this.Controls.Add(this.btnOK);
            	this.Controls.Add(this.btnCancel);
            	this.Controls.Add(this.cbRecents);
            	this.Controls.Add(this.btnNewFolder);
            	this.Controls.Add(this.txtPath);
            	this.HelpButton = true;
            	this.MinimizeBox = false;
            	this.Name = "frmExplorer";
            	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            	this.Tag = "Nothing";
            	this.Text = "EFDC Input Set Explorer";
            	this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.OnHelpClicked);
            	this.Load += new System.EventHandler(this.frmExplorer_Load);
            	this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
            	this.spltTripCopy.Panel1.ResumeLayout(false);
            	this.spltTripCopy.Panel2.ResumeLayout(false);
            	((System.ComponentModel.ISupportInitialize)(this.spltTripCopy)).EndInit();
            	this.spltTripCopy.ResumeLayout(false);
            	this.splitContainer1.Panel1.ResumeLayout(false);
            	this.splitContainer1.Panel2.ResumeLayout(false);
            	((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            	this.splitContainer1.ResumeLayout(false);
            	this.grpWQWrite.ResumeLayout(false);
            	this.grpWQWrite.PerformLayout();
            	this.grpNew.ResumeLayout(false);
            	this.grpNew.PerformLayout();
            	this.grpFormats.ResumeLayout(false);
            	this.grpFormats.PerformLayout();
            	this.grpOpen.ResumeLayout(false);
            	this.grpOpen.PerformLayout();
            	this.ResumeLayout(false);
            	this.PerformLayout();
            }

        /// <summary>
        /// Releases resources used by this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns imgFolders, so disposing it releases the tree images along with the
            // form.
            if (disposing && components != null) {components.Dispose();}
            base.Dispose(disposing);
        }
        #region Generated

      
        /// <summary>
        /// Recent models in reverse order of EE_Settings.RecentModels.Models, as filled by
        /// RebuildRecentList.
        /// </summary>
        private System.Windows.Forms.ComboBox cbRecents;
        private System.Windows.Forms.Button btnNewFolder;
        private System.Windows.Forms.RadioButton radio3;
        private System.Windows.Forms.RadioButton radio2;
        private System.Windows.Forms.RadioButton radio1;
        /// <summary>
        /// Holds the current path; every change to it walks the tree through txtPath_TextChanged.
        /// </summary>
        private System.Windows.Forms.TextBox txtPath;
        /// <summary>
        /// File names of the folder last chosen in the tree or by a path walk.
        /// </summary>
        private System.Windows.Forms.ListBox lstFiles;
        /// <summary>
        /// Folder tree whose nodes carry full folder paths in Tag and folder or drive names in
        /// Name.
        /// </summary>
        private System.Windows.Forms.TreeView tvOpenPath;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Icons for tree nodes; the indexes used in code are 0, 1, 2, 3, 6, 8 and 12.
        /// </summary>
        private System.Windows.Forms.ImageList imgFolders;
        private System.Windows.Forms.SplitContainer spltTripCopy;
        private System.Windows.Forms.GroupBox grpNew;
        private System.Windows.Forms.GroupBox grpOpen;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.TextBox txtWQPOC;
        private System.Windows.Forms.CheckBox chkExternalTests;
        private System.Windows.Forms.CheckBox chkQCTests;
        private System.Windows.Forms.CheckBox chkFromBasin;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox grpWQWrite;
        private System.Windows.Forms.CheckBox chkWQPSC;
        private System.Windows.Forms.TextBox txtWQPOM;
        private System.Windows.Forms.Label lblRefractory;
        private System.Windows.Forms.GroupBox grpFormats;
        private System.Windows.Forms.RadioButton rbOriginal;
        private System.Windows.Forms.RadioButton rbModern;
        #endregion
    }
}
