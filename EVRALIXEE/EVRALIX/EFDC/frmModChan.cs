/*
 * Lets a user edit a list of channel modifiers and the display settings of one map layer in a
 * dialog, working on a deep copy that is written back only on Accept. SetValues loads the copy and
 * the layer settings into the controls, and SetSelection shows one modifier's fields in the text
 * boxes. GetSelection writes the boxes back into that same modifier, and GetValues hands the copy
 * and the layer settings back. Every change of selection, Add and Update goes through GetSelection
 * before the list is shown again. The Generate button fills the length box from the distance
 * between two grid cell centres.
 */
namespace EVRALIX.EFDC
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System;
    using System.Collections.Generic;

    public class frmModChan : Form
	{
		/// <summary>
		/// Source of the working copy and of the grid used by Generate; when null, the list starts
		/// empty and Accept leaves no model to update.
		/// </summary>
		private Model _model;
        private ModChanLayer _layer;
        /// <summary>
        /// The modifier whose fields the text boxes show: the one passed in, the list box's
        /// selection, or a newly added one. GetSelection writes into whichever object this holds at
        /// the time.
        /// </summary>
        private ChannelModifier _chan;
        /// <summary>
        /// Working list bound to the list box; it starts empty so the list box has a list to bind
        /// to even without a model.
        /// </summary>
        private List<ChannelModifier> _copyModChan;
        /// <summary>
        /// True only while the constructor runs SetValues; onSelectedChanged then skips writing the
        /// boxes into the previous modifier.
        /// </summary>
        private bool _loading;

        /// <summary>
        /// The model, layer and starting modifier may each be null; the methods below check for the
        /// cases they handle.
        /// </summary>
        public frmModChan(Model model, ModChanLayer layer, ChannelModifier chan)
        {
            _copyModChan = new List<ChannelModifier>();
            this.InitializeComponent(); // Required for Windows Form Designer support

            _model = model;
            _layer = layer;
            _chan = chan;

            // During binding, the list box's selection handler may already have replaced _chan, so
            // SetSelection shows whatever is current once loading ends.
            _loading = true;
            this.SetValues();
            _loading = false;
            this.SetSelection();
        }

        public void SetValues()
        {
            if (_model != null)
            {
                // Edits act on this deep clone, so the model's own list stays unchanged until
                // Accept.
                _copyModChan = _model.ModChan.SegChan.DeepClone();
            }

            lstChannelModifiers.DataSource = _copyModChan;
            if (_layer != null)
            {
               
                edtLayerName.Text = _layer.Name;
                lineEditor1.Style = _layer.Style;
               
                chkIsVisible.Checked = _layer.IsVisible;
                chkIsLegendOn.Checked = _layer.IsLegendOn;
                chkIsLabelOn.Checked = _layer.IsLabeled;
				
            }
        }

        public void GetValues()
        {
            // Replaces the model's list with the working copy; Close never calls this, so edits
            // made before Close do not reach the model.
            if (_model != null) _model.ModChan.SegChan = _copyModChan;
            if (_layer != null)
            {
                _layer.Name = edtLayerName.Text;
                _layer.Style = lineEditor1.Style;
                _layer.IsVisible = chkIsVisible.Checked;
                _layer.IsLegendOn = chkIsLegendOn.Checked;
                _layer.IsLabeled = chkIsLabelOn.Checked;
            }

        }

        public void SetSelection()
        {
            // With no current modifier the boxes keep whatever text they held before.
            if (_chan == null) return;

            // Numbers are shown with ToString, which uses the current culture, and read back with
            // TryParse, which uses it too.
            edtIH.Text = _chan.IMDCHH.ToString();
            edtJH.Text = _chan.JMDCHH.ToString();
            // The type values shown are 1 for the U and V option and 2 for the gauge option; any
            // other value leaves both options unchecked and shows the V pair.
            rdoIsUV.Checked = _chan.MDCHTYP == 1;
            rdoIsVG.Checked = _chan.MDCHTYP == 2;
            if (_chan.MDCHTYP == 1)
            {
                edtIU.Text = _chan.IMDCHU.ToString();
                edtJU.Text = _chan.JMDCHU.ToString();
            }
            else
            {
                edtIU.Text = _chan.IMDCHV.ToString();
                edtJU.Text = _chan.JMDCHV.ToString();
            }
            edtLength.Text = _chan.CHANLEN.ToString();
        }

        public void GetSelection()
        {
            if (_chan == null) return;

            // A failed parse writes zero into the field, so an empty or non-numeric box sets that
            // coordinate to zero rather than keeping the old value.
            int.TryParse(edtIH.Text, out _chan.IMDCHH);
            int.TryParse(edtJH.Text, out _chan.JMDCHH);
            // Any state other than the U and V option being checked, including neither option
            // checked, is stored as type 2.
            _chan.MDCHTYP = rdoIsUV.Checked ? 1 : 2;
            // The second cell box feeds the U pair or the V pair depending on the type, so the
            // pair of the other type keeps whatever it held before.
            if (_chan.MDCHTYP == 1)
            {

                int.TryParse(edtIU.Text, out _chan.IMDCHU);
                int.TryParse(edtJU.Text, out _chan.JMDCHU);
            }
            else
            {

                int.TryParse(edtIU.Text, out _chan.IMDCHV);
                int.TryParse(edtJU.Text, out _chan.JMDCHV);
            }
            // The length goes into CHANLEN only here, so a value from Generate reaches the
            // modifier only on Accept, Update or a change of selection.
            float.TryParse(edtLength.Text, out _chan.CHANLEN);
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            if (_model == null) return;

            // Reads the box text rather than _chan, so unsaved edits are used, and always reads
            // the second pair of boxes whatever the type. A failed parse gives 0 for that index.
            int ih;
            int.TryParse(edtIH.Text, out ih);
            int jh;
            int.TryParse(edtJH.Text, out jh);
            int iu;
            int.TryParse(edtIU.Text, out iu);
            int ju;
            int.TryParse(edtJU.Text, out ju);

            Cell hostCell = _model.Grid.Cell(ih, jh);
            Cell chanCell = _model.Grid.Cell(iu, ju);
            // If either cell lookup gives null, the length box is left unchanged.
            if (hostCell != null && chanCell != null)
            {
                // Straight-line distance between cell centres, e.g. centres (100, 50) and (130,
                // 90) give dx 30, dy 40 and length 50.00.
                double dx = chanCell.Xc - hostCell.Xc;
                double dy = chanCell.Yc - hostCell.Yc;
                double length = Math.Sqrt(dx * dx + dy * dy);
                // Only the length box changes; the modifier itself is not touched.
                edtLength.Text = length.ToString("0.00");
            }
        }

        /// <summary>
        /// The selection is written into its object before the copied list is handed to the model,
        /// so the last edit goes out with it.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // GetSelection must run first; if GetValues ran first, the model would receive a list
            // whose current item still holds its old fields.
            this.GetSelection();
            this.GetValues();
        }

        /// <summary>
        /// Saves the edits shown for the old selection into that object before the list's new item
        /// replaces it; with the order swapped, the new item's fields would be overwritten with the
        /// old item's text.
        /// </summary>
        private void onSelectedChanged(object sender, EventArgs e)
        {
            if (!_loading) this.GetSelection();

            // With nothing selected, SelectedItem is null, and SetSelection then returns without
            // changing the boxes.
            _chan = (ChannelModifier) lstChannelModifiers.SelectedItem;
            this.SetSelection();
        }

        /// <summary>
        /// Adds a new modifier filled from the current box values and makes it the current
        /// selection.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The new object is filled from the boxes as they stand, so Add copies the values
            // currently shown, not defaults.
            _chan = new ChannelModifier();
            this.GetSelection();

            // The new item goes into the working copy only; the model sees it after Accept.
            _copyModChan.Add(_chan);
            // A fresh binding source is set so the list box shows the changed list contents.
            lstChannelModifiers.DataSource = new System.Windows.Forms.BindingSource(_copyModChan, null);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Removes each selected item from the working copy by reference.
            foreach (var item in lstChannelModifiers.SelectedItems)
            {
                // Each item is cast back to ChannelModifier, the element type of the bound list.
                _copyModChan.Remove((ChannelModifier) item);
            }

            // Rebinding to a new source shows the list without the removed items.
            lstChannelModifiers.DataSource = new System.Windows.Forms.BindingSource(_copyModChan, null);
        }

        /// <summary>
        /// The selected index is saved before the list is rebound, so the same position can be
        /// selected again afterwards.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // This is -1 when nothing is selected.
            var selectedIndex = lstChannelModifiers.SelectedIndex;

            // Writes the boxes into the current modifier, so the list box text for it can change
            // after the rebind.
            this.GetSelection();
            lstChannelModifiers.DataSource = new System.Windows.Forms.BindingSource(_copyModChan, null);
            lstChannelModifiers.SelectedIndex = selectedIndex;
        }

        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModChan));
            this.grpBoxLocationIU = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.edtIH = new System.Windows.Forms.TextBox();
            this.edtJH = new System.Windows.Forms.TextBox();
            this.rdoIsUV = new System.Windows.Forms.RadioButton();
            this.rdoIsVG = new System.Windows.Forms.RadioButton();
            this.grpBoxLocationIV = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.edtJU = new System.Windows.Forms.TextBox();
            this.edtIU = new System.Windows.Forms.TextBox();
            this.grpLength = new System.Windows.Forms.GroupBox();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.edtLength = new System.Windows.Forms.TextBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.chkIsLabelOn = new System.Windows.Forms.CheckBox();
            this.chkIsLegendOn = new System.Windows.Forms.CheckBox();
            this.chkIsVisible = new System.Windows.Forms.CheckBox();
            this.edtLayerName = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lineEditor1 = new LineSettings();
            this.grpChanModifier = new System.Windows.Forms.GroupBox();
            this.lstChannelModifiers = new System.Windows.Forms.ListBox();
            this.grpLayerProps = new System.Windows.Forms.GroupBox();
            this.grpProperties = new System.Windows.Forms.GroupBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.grpBoxLocationIU.SuspendLayout();
            this.grpBoxLocationIV.SuspendLayout();
            this.grpLength.SuspendLayout();
            this.grpChanModifier.SuspendLayout();
            this.grpLayerProps.SuspendLayout();
            this.grpProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxLocationIU
            // 
            this.grpBoxLocationIU.Controls.Add(this.label2);
            this.grpBoxLocationIU.Controls.Add(this.label1);
            this.grpBoxLocationIU.Controls.Add(this.edtJH);
            this.grpBoxLocationIU.Controls.Add(this.edtIH);
            this.grpBoxLocationIU.Location = new System.Drawing.Point(11, 17);
            this.grpBoxLocationIU.Margin = new System.Windows.Forms.Padding(2);
            this.grpBoxLocationIU.Name = "grpBoxLocationIU";
            this.grpBoxLocationIU.Padding = new System.Windows.Forms.Padding(2);
            this.grpBoxLocationIU.Size = new System.Drawing.Size(103, 80);
            this.grpBoxLocationIU.TabIndex = 0;
            this.grpBoxLocationIU.TabStop = false;
            this.grpBoxLocationIU.Text = "Location";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 49);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "J";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "I";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtIH
            // 
            this.edtIH.Location = new System.Drawing.Point(35, 22);
            this.edtIH.Margin = new System.Windows.Forms.Padding(2);
            this.edtIH.Name = "edtIH";
            this.edtIH.Size = new System.Drawing.Size(61, 20);
            this.edtIH.TabIndex = 2;
            // 
            // edtJH
            // 
            this.edtJH.Location = new System.Drawing.Point(35, 49);
            this.edtJH.Margin = new System.Windows.Forms.Padding(2);
            this.edtJH.Name = "edtJH";
            this.edtJH.Size = new System.Drawing.Size(61, 20);
            this.edtJH.TabIndex = 2;
            // 
            // rdoIsUV
            // 
            this.rdoIsUV.AutoSize = true;
            this.rdoIsUV.Location = new System.Drawing.Point(118, 46);
            this.rdoIsUV.Margin = new System.Windows.Forms.Padding(2);
            this.rdoIsUV.Name = "rdoIsUV";
            this.rdoIsUV.Size = new System.Drawing.Size(90, 17);
            this.rdoIsUV.TabIndex = 3;
            this.rdoIsUV.TabStop = true;
            this.rdoIsUV.Text = "Velocity U and V";
            this.rdoIsUV.UseVisualStyleBackColor = true;
            // 
            // rdoIsVG
            // 
            this.rdoIsVG.AutoSize = true;
            this.rdoIsVG.Location = new System.Drawing.Point(118, 72);
            this.rdoIsVG.Margin = new System.Windows.Forms.Padding(2);
            this.rdoIsVG.Name = "rdoIsVG";
            this.rdoIsVG.Size = new System.Drawing.Size(89, 17);
            this.rdoIsVG.TabIndex = 3;
            this.rdoIsVG.TabStop = true;
            this.rdoIsVG.Text = "Velocity Guage";
            this.rdoIsVG.UseVisualStyleBackColor = true;
            // 
            // grpBoxLocationIV
            // 
            this.grpBoxLocationIV.Controls.Add(this.label4);
            this.grpBoxLocationIV.Controls.Add(this.label3);
            this.grpBoxLocationIV.Controls.Add(this.edtJU);
            this.grpBoxLocationIV.Controls.Add(this.edtIU);
            this.grpBoxLocationIV.Location = new System.Drawing.Point(228, 17);
            this.grpBoxLocationIV.Margin = new System.Windows.Forms.Padding(2);
            this.grpBoxLocationIV.Name = "grpBoxLocationIV";
            this.grpBoxLocationIV.Padding = new System.Windows.Forms.Padding(2);
            this.grpBoxLocationIV.Size = new System.Drawing.Size(106, 80);
            this.grpBoxLocationIV.TabIndex = 0;
            this.grpBoxLocationIV.TabStop = false;
            this.grpBoxLocationIV.Text = "Location";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 43);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 20);
            this.label4.TabIndex = 1;
            this.label4.Text = "J";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 20);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 20);
            this.label3.TabIndex = 1;
            this.label3.Text = "I";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtJU
            // 
            this.edtJU.Location = new System.Drawing.Point(32, 43);
            this.edtJU.Margin = new System.Windows.Forms.Padding(2);
            this.edtJU.Name = "edtJU";
            this.edtJU.Size = new System.Drawing.Size(61, 20);
            this.edtJU.TabIndex = 2;
            // 
            // edtIU
            // 
            this.edtIU.Location = new System.Drawing.Point(32, 20);
            this.edtIU.Margin = new System.Windows.Forms.Padding(2);
            this.edtIU.Name = "edtIU";
            this.edtIU.Size = new System.Drawing.Size(61, 20);
            this.edtIU.TabIndex = 2;
            // 
            // grpLength
            // 
            this.grpLength.Controls.Add(this.btnGenerate);
            this.grpLength.Controls.Add(this.label5);
            this.grpLength.Controls.Add(this.edtLength);
            this.grpLength.Location = new System.Drawing.Point(11, 110);
            this.grpLength.Margin = new System.Windows.Forms.Padding(2);
            this.grpLength.Name = "grpLength";
            this.grpLength.Padding = new System.Windows.Forms.Padding(2);
            this.grpLength.Size = new System.Drawing.Size(233, 48);
            this.grpLength.TabIndex = 0;
            this.grpLength.TabStop = false;
            this.grpLength.Text = "Length";
            // 
            // btnGenerate
            // 
            this.btnGenerate.Location = new System.Drawing.Point(161, 17);
            this.btnGenerate.Margin = new System.Windows.Forms.Padding(2);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(60, 22);
            this.btnGenerate.TabIndex = 4;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 19);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 20);
            this.label5.TabIndex = 1;
            this.label5.Text = "Length [m]:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtLength
            // 
            this.edtLength.Location = new System.Drawing.Point(97, 19);
            this.edtLength.Margin = new System.Windows.Forms.Padding(2);
            this.edtLength.Name = "edtLength";
            this.edtLength.Size = new System.Drawing.Size(61, 20);
            this.edtLength.TabIndex = 2;
            // 
            // btnAccept
            // 
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.Location = new System.Drawing.Point(408, 368);
            this.btnAccept.Margin = new System.Windows.Forms.Padding(2);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(60, 22);
            this.btnAccept.TabIndex = 4;
            this.btnAccept.Text = "Accept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(496, 368);
            this.btnClose.Margin = new System.Windows.Forms.Padding(2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(60, 22);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // chkIsLabelOn
            // 
            this.chkIsLabelOn.AutoSize = true;
            this.chkIsLabelOn.Checked = true;
            this.chkIsLabelOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsLabelOn.Location = new System.Drawing.Point(117, 44);
            this.chkIsLabelOn.Name = "chkIsLabelOn";
            this.chkIsLabelOn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkIsLabelOn.Size = new System.Drawing.Size(87, 17);
            this.chkIsLabelOn.TabIndex = 38;
            this.chkIsLabelOn.Text = "Text/Label:";
            this.chkIsLabelOn.UseVisualStyleBackColor = true;
            // 
            // chkIsLegendOn
            // 
            this.chkIsLegendOn.AutoSize = true;
            this.chkIsLegendOn.Checked = true;
            this.chkIsLegendOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsLegendOn.Location = new System.Drawing.Point(229, 44);
            this.chkIsLegendOn.Name = "chkIsLegendOn";
            this.chkIsLegendOn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkIsLegendOn.Size = new System.Drawing.Size(103, 17);
            this.chkIsLegendOn.TabIndex = 37;
            this.chkIsLegendOn.Text = "Show Legend:";
            this.chkIsLegendOn.UseVisualStyleBackColor = true;
            // 
            // chkIsVisible
            // 
            this.chkIsVisible.AutoSize = true;
            this.chkIsVisible.Checked = true;
            this.chkIsVisible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsVisible.Location = new System.Drawing.Point(37, 44);
            this.chkIsVisible.Name = "chkIsVisible";
            this.chkIsVisible.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkIsVisible.Size = new System.Drawing.Size(56, 17);
            this.chkIsVisible.TabIndex = 36;
            this.chkIsVisible.Text = "Visible:";
            this.chkIsVisible.UseVisualStyleBackColor = true;
            // 
            // edtLayerName
            // 
            this.edtLayerName.Location = new System.Drawing.Point(92, 18);
            this.edtLayerName.Name = "edtLayerName";
            this.edtLayerName.Size = new System.Drawing.Size(240, 20);
            this.edtLayerName.TabIndex = 35;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(5, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 20);
            this.label12.TabIndex = 34;
            this.label12.Text = "Line Style:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lineEditor1
            // 
            this.lineEditor1.Caption = "Style Pen: ";
            this.lineEditor1.Location = new System.Drawing.Point(12, 68);
            this.lineEditor1.Margin = new System.Windows.Forms.Padding(4);
            this.lineEditor1.Name = "lineEditor1";
            this.lineEditor1.SelectedIndex = -1;
            this.lineEditor1.Size = new System.Drawing.Size(321, 76);
            this.lineEditor1.TabIndex = 39;
            // 
            // grpChanModifier
            // 
            this.grpChanModifier.Controls.Add(this.lstChannelModifiers);
            this.grpChanModifier.Location = new System.Drawing.Point(9, 10);
            this.grpChanModifier.Margin = new System.Windows.Forms.Padding(2);
            this.grpChanModifier.Name = "grpChanModifier";
            this.grpChanModifier.Padding = new System.Windows.Forms.Padding(2);
            this.grpChanModifier.Size = new System.Drawing.Size(190, 342);
            this.grpChanModifier.TabIndex = 40;
            this.grpChanModifier.TabStop = false;
            this.grpChanModifier.Text = "Channel Modifier(s):";
            // 
            // lstChannelModifiers
            // 
            this.lstChannelModifiers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstChannelModifiers.FormattingEnabled = true;
            this.lstChannelModifiers.Location = new System.Drawing.Point(2, 15);
            this.lstChannelModifiers.Margin = new System.Windows.Forms.Padding(2);
            this.lstChannelModifiers.Name = "lstChannelModifiers";
            this.lstChannelModifiers.Size = new System.Drawing.Size(186, 325);
            this.lstChannelModifiers.TabIndex = 41;
            this.lstChannelModifiers.SelectedIndexChanged += new System.EventHandler(this.onSelectedChanged);
            // 
            // grpLayerProps
            // 
            this.grpLayerProps.Controls.Add(this.edtLayerName);
            this.grpLayerProps.Controls.Add(this.label12);
            this.grpLayerProps.Controls.Add(this.chkIsVisible);
            this.grpLayerProps.Controls.Add(this.lineEditor1);
            this.grpLayerProps.Controls.Add(this.chkIsLegendOn);
            this.grpLayerProps.Controls.Add(this.chkIsLabelOn);
            this.grpLayerProps.Location = new System.Drawing.Point(212, 10);
            this.grpLayerProps.Margin = new System.Windows.Forms.Padding(2);
            this.grpLayerProps.Name = "grpLayerProps";
            this.grpLayerProps.Padding = new System.Windows.Forms.Padding(2);
            this.grpLayerProps.Size = new System.Drawing.Size(344, 158);
            this.grpLayerProps.TabIndex = 40;
            this.grpLayerProps.TabStop = false;
            this.grpLayerProps.Text = "General:";
            // 
            // grpProperties
            // 
            this.grpProperties.Controls.Add(this.btnUpdate);
            this.grpProperties.Controls.Add(this.grpBoxLocationIU);
            this.grpProperties.Controls.Add(this.grpLength);
            this.grpProperties.Controls.Add(this.grpBoxLocationIV);
            this.grpProperties.Controls.Add(this.rdoIsUV);
            this.grpProperties.Controls.Add(this.rdoIsVG);
            this.grpProperties.Location = new System.Drawing.Point(213, 180);
            this.grpProperties.Margin = new System.Windows.Forms.Padding(2);
            this.grpProperties.Name = "grpProperties";
            this.grpProperties.Padding = new System.Windows.Forms.Padding(2);
            this.grpProperties.Size = new System.Drawing.Size(344, 171);
            this.grpProperties.TabIndex = 40;
            this.grpProperties.TabStop = false;
            this.grpProperties.Text = "Channel Modifier Properties:";
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(115, 368);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(2);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(60, 22);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(31, 368);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 22);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(260, 127);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(2);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 22);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // frmModChan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 410);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.grpProperties);
            this.Controls.Add(this.grpLayerProps);
            this.Controls.Add(this.grpChanModifier);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAccept);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModChan";
            this.Text = "Channel Modifier(s)";
            this.grpBoxLocationIU.ResumeLayout(false);
            this.grpBoxLocationIU.PerformLayout();
            this.grpBoxLocationIV.ResumeLayout(false);
            this.grpBoxLocationIV.PerformLayout();
            this.grpLength.ResumeLayout(false);
            this.grpLength.PerformLayout();
            this.grpChanModifier.ResumeLayout(false);
            this.grpLayerProps.ResumeLayout(false);
            this.grpLayerProps.PerformLayout();
            this.grpProperties.ResumeLayout(false);
            this.grpProperties.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code

        /// <summary>
        /// Only disposed in Dispose when it has been set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpBoxLocationIU;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtJH;
        private System.Windows.Forms.TextBox edtIH;
        private System.Windows.Forms.RadioButton rdoIsUV;
        private System.Windows.Forms.RadioButton rdoIsVG;
        private System.Windows.Forms.GroupBox grpBoxLocationIV;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtJU;
        private System.Windows.Forms.TextBox edtIU;
        private System.Windows.Forms.GroupBox grpLength;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox edtLength;
        /// <summary>
        /// When the form is shown modally, this DialogResult closes it after btnAccept_Click has
        /// written the edits back.
        /// </summary>
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox chkIsLabelOn;
        private System.Windows.Forms.CheckBox chkIsLegendOn;
        private System.Windows.Forms.CheckBox chkIsVisible;
        private System.Windows.Forms.TextBox edtLayerName;
        private System.Windows.Forms.Label label12;
        private LineSettings lineEditor1;
        private System.Windows.Forms.GroupBox grpChanModifier;
        /// <summary>
        /// Every selection change goes through onSelectedChanged.
        /// </summary>
        private System.Windows.Forms.ListBox lstChannelModifiers;
        private System.Windows.Forms.GroupBox grpLayerProps;
        private System.Windows.Forms.GroupBox grpProperties;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnUpdate;
	}
}
