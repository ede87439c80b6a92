/*
 * Provides a modal dialog for editing the name, position, scale, rotation, legend, colour and time
 * settings of 3D objects from a list the caller passes in. Selecting another entry in the list box
 * first writes the text boxes back into the previously shown object and then loads the newly
 * selected one, so edits move straight into the caller's objects. The constructor records a
 * snapshot of the first object, and Cancel restores that snapshot. Save and load write a key =
 * value text file and read it back through IniFile, and each of them, like Apply, commits or
 * refreshes the boxes before UpdateObject subscribers get the object as sender.
 */
using OpenTK;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    public class frmObject3D_new : System.Windows.Forms.Form
    {
        #region Instance Fields
        /// <summary>
        /// Index of the entry whose values the boxes currently hold. It starts at 0, matching the
        /// constructor's selection of item 0, so the first user selection commits item 0.
        /// </summary>
        private int         lastIndex;
        /// <summary>
        /// Guard that makes objsLB_SelectedIndexChanged return at once. The constructor sets it for
        /// its whole run.
        /// </summary>
        private bool        objSelectChanged;
        private SymbolObject selectedObj;
        private Font        regularFont;
        private Font        boldFont;
        /// <summary>
        /// The one object that assignSelectedObj reads from and that assignNewValues and
        /// assignOldValues write to. Callers point it at the right entry before calling them, and
        /// when it is null all three return without acting.
        /// </summary>
        private Object3D    object3D;
        /// <summary>
        /// Holds the caller's list itself, not a copy. It stays null when the constructor receives
        /// null or an empty list.
        /// </summary>
        private List<Object3D> list  ;
        /// <summary>
        /// Snapshot fields filled once by initSlirderValues. Only cancelB_Click reads them, through
        /// assignOldValues.
        /// </summary>
        private Vector3     initPos       ;
        private Vector3     initScale     ;
        private Vector3     initRot       ;
        private bool        initVis       ;
        private string      initName      ;
        private bool        initLegend    ;
        /// <summary>
        /// Backing delegate for UpdateObject, so the form can test it for null and invoke it
        /// directly.
        /// </summary>
        private EventHandler<EventArgs> updateObj ;
        #endregion Instance Fields

        #region Controls
        private System.ComponentModel.IContainer components;
        private Panel    propertyPanel;
        private GroupBox objsGB;
        private Label    label3;
        private TextBox  nameTB;
        private Button   cancelB;
        private Button   okBu;
        private ListBox  objsLB;
        private CheckBox legendObjCB;
        private GroupBox scaleGB;
        private TextBox  sxTB;
        private Label    label14;
        private TextBox  szTB;
        private Label    label28;
        private TextBox  syTB;
        private Label    label5;
        private GroupBox posGB;
        private TextBox  pxTB;
        private Label    label16;
        private TextBox  pzTB;
        private Label    label27;
        private TextBox  pyTB;
        private Label    label25;
        private GroupBox rotGB;
        private TextBox  rxTB;
        private Label    label10;
        private TextBox  rzTB;
        private Label    label30;
        private TextBox  ryTB;
        private Label    label23;
        private TextBox  filePathTB;
        private Label    label9;
        private Button   browseB;
        private Button   objsB;
        private Button   removeB;
        private CheckBox useTimeCB;
        private Label    label7;
        private CheckBox useColorCB;
        private ColorBox baseColorBox;
        private TextBox  timeControlTB;
        private Label    label29;
        private Button   addB;
        #endregion Controls

        public event EventHandler<EventArgs> UpdateObject
        {
            add    { updateObj += value; }
            remove { updateObj -= value; }
        }

        #region Constructors

        /// <summary>
        /// With a null or empty list, the list box stays disabled and object3D stays null, so the
        /// form opens with default control values and every edit path returns early.
        /// </summary>
        public frmObject3D_new(System.Collections.Generic.List<Object3D> objs)
        {
            InitializeComponent()      ;

            objSelectChanged = true                                                                                                                                      ;
            objsLB         .Enabled = false                                                                                                                              ;
            if (objs != null && objs.Count > 0)
            {
                list               = objs                                                                                                                              ;
                objsLB.DataSource = new System.Windows.Forms.BindingSource(list, null)                                                                                 ;
                // The list allows several selections at once (MultiExtended), so clearing first
                // leaves item 0 as the only selected entry.
                objsLB.ClearSelected()                                                                                                                                 ;
                object3D           = list[0]                                                                                                                           ;    // select first object
                objsLB.SelectedIndex = 0                                                                                                                               ;
                objsLB.Enabled     = true                                                                                                                              ;
            }
            // object3D is the first object here, so the init fields hold its values; with no
            // objects they stay at their defaults.
            initSlirderValues();
            assignSelectedObj();
            objSelectChanged = false;
        }
        #endregion Constructors

        #region Event Handling

        private void objsLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // objSelectChanged stays true for the whole constructor, so the selection changes that
            // binding and SelectedIndex = 0 cause are ignored here. Changes not made by the user
            // (list not focused) are also ignored.
            if (objSelectChanged || !objsLB.Focused) { return; }
            int n = objsLB.SelectedItems.Count;
            // Because the list has no braces, lastIndex = SelectedIndex runs on every call. Only
            // lastItemSelect depends on the index having changed, and it writes the text boxes
            // back to the previously selected object before the new one is loaded.
            if (objsLB.SelectedIndex != lastIndex) lastItemSelect(); lastIndex = objsLB.SelectedIndex;
            // With several entries selected, SelectedIndex and SelectedItem refer to the first
            // selected one, so only that object is loaded and later committed.
            object3D = (Object3D)objsLB.SelectedItem;
            assignSelectedObj() ;
        }

        /// <summary>
        /// Commits the current text box values to the object at lastIndex. The index is clamped
        /// into 0..Count-1, so a removed or unset index falls back to a valid item; with an empty
        /// list Items[0] would still throw.
        /// </summary>
        void lastItemSelect()
        {
            if (lastIndex == -1) lastIndex = 0;
            // For example, a lastIndex of 4 with three items becomes 2.
            if (lastIndex > objsLB.Items.Count - 1) { lastIndex = objsLB.Items.Count - 1; }
            object3D = (Object3D)objsLB.Items[lastIndex];
            assignNewValues();
        }

        private void addB_Click(object sender, EventArgs e)
        {

        }

        private void removeB_Click(object sender, EventArgs e)
        {

        }

        private void browseB_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs only from the constructor, so selecting other objects later does not refresh the
        /// snapshot.
        /// </summary>
        private void initSlirderValues()
        {
            if (this.object3D == null) return;
            initPos   = new Vector3(this.object3D.Position   );
            initScale = new Vector3(this.object3D.ScaleFactor );
            initRot   = new Vector3(this.object3D.Rotation    );
            initVis   =             this.object3D.Visible     ;
            initName  =             this.object3D.Name        ;
            initLegend=             this.object3D.IsLegendOn  ;
        }
        /// <summary>
        /// Writes the snapshot onto whichever object object3D points to when it is called. Its only
        /// caller first points it at the first object.
        /// </summary>
        private void assignOldValues()
        {
            if (object3D == null) return;
            object3D.Position      = initPos   ;
            object3D.ScaleFactor   = initScale ;
            object3D.Rotation      = initRot   ;
            object3D.Visible       = initVis   ;
            object3D.Name          = initName  ;
            object3D.IsLegendOn    = initLegend;
        }

        /// <summary>
        /// Copies object3D into the controls and sets the enabled state of the colour box and time
        /// box from the object's flags, so the boxes match the object before the user edits them.
        /// </summary>
        private void assignSelectedObj()
        {
            if (object3D == null) { return; }
            nameTB.Text              = object3D.Name;
            pxTB  .Text              = object3D.Position.X.ToString();
            pyTB  .Text              = object3D.Position.Y.ToString();
            pzTB  .Text              = object3D.Position.Z.ToString();
            sxTB  .Text              = object3D.ScaleFactor.X.ToString();
            syTB  .Text              = object3D.ScaleFactor.Y.ToString();
            szTB  .Text              = object3D.ScaleFactor.Z.ToString();
            rxTB  .Text              = object3D.Rotation.X.ToString();
            ryTB  .Text              = object3D.Rotation.Y.ToString();
            rzTB  .Text              = object3D.Rotation.Z.ToString();
            useColorCB.Checked       = object3D.useColor;
            baseColorBox.Enabled     = object3D.useColor;
            baseColorBox.Color       = object3D.ObjectColor;
            legendObjCB.Checked      = object3D.IsLegendOn;
            filePathTB.Text          = object3D.FilePath;
            useTimeCB .Checked       = object3D.useTime;
            timeControlTB.Enabled    = object3D.useTime;
        }

        /// <summary>
        /// Every numeric triple is applied all or nothing: if any one of X, Y, Z fails to parse,
        /// that whole vector keeps its old value. For example "1", "abc", "3" leaves Position
        /// unchanged. Parsing uses the current culture, the same culture ToString used to fill the
        /// boxes.
        /// </summary>
        private void assignNewValues()

        {
            if (object3D == null) { return; }
            // The same x, y and z are reused for all three triples. Because && stops at the first
            // failed parse, values left over from an earlier triple are never assigned to a
            // vector.
            float x = 0, y = 0, z = 0, tmc = 0;
            // The name is copied as typed, so an empty box gives the object an empty name.
            object3D.Name = nameTB.Text;
            object3D.IsLegendOn = legendObjCB.Checked;
            object3D.useTime = useTimeCB.Checked;
            // TimeControl is set only when the text parses. An empty or invalid box leaves the
            // previous value in place, while useTime is still updated.
            if (float.TryParse(timeControlTB.Text, out tmc)) { object3D.TimeControl = tmc; }
            if (float.TryParse(pxTB.Text, out x) && float.TryParse(pyTB.Text, out y) && float.TryParse(pzTB.Text, out z)) { object3D.Position = new Vector3(x, y, z); }
            if (float.TryParse(sxTB.Text, out x) && float.TryParse(syTB.Text, out y) && float.TryParse(szTB.Text, out z)) { object3D.ScaleFactor = new Vector3(x, y, z); }
            if (float.TryParse(rxTB.Text, out x) && float.TryParse(ryTB.Text, out y) && float.TryParse(rzTB.Text, out z)) { object3D.Rotation = new Vector3(x, y, z); }

            // When colour is off, ObjectColor is left as it was, so turning it back on later shows
            // the earlier colour.
            if (useColorCB.Checked)
            {
                object3D.useColor = true;
                object3D.ObjectColor = baseColorBox.Color;
            }
          else
            {
                object3D.useColor = false;
            }
        }

        private void applyB_Click(object sender, EventArgs e)
        {
            // The boxes are committed before subscribers run, so they see the new values.
            assignNewValues();
            // Raised with no null check, unlike loadB_Click, so this throws if nobody has
            // subscribed to UpdateObject.
            updateObj(object3D, e);
        }

        private void saveB_Click(object sender, EventArgs e)
        {
            // Without an object, no dialog is shown and nothing is written.
            if (object3D == null) return;
            try
            {
                SaveFileDialog fDialog = new SaveFileDialog();
                fDialog.Filter = "Object Environmnt File(*.objenv)|*.objenv";
                if (fDialog.ShowDialog() == DialogResult.OK)
                {
                    // Edits still pending in the boxes are committed to the object before writing,
                    // so the file holds what the user sees rather than the last applied state.
                    assignNewValues();

                    using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fDialog.FileName))
                    {
                        // The first line is a fixed header and is followed by key = value lines.
                        // Vectors are written as "x, y, z" using the current culture, so a culture
                        // with a comma decimal separator writes values that are ambiguous.
                        streamWriter.WriteLine("SimpVis 3D Object Environmnt");
                        streamWriter.WriteLine("ObjectName = {0}", object3D.Name);
                        // Path is always written empty, and FilePath is not saved.
                        streamWriter.WriteLine("Path = {0}", "");
                        // Visibility is written as 1 or 0, the integer form that loadB_Click reads
                        // back.
                        streamWriter.WriteLine("visible = {0}", object3D.Visible ? 1 : 0);
                        // For example, with a culture that uses a period for decimals, Position
                        // (1.5, 2, 3) is written as "translate = 1.5, 2, 3".
                        streamWriter.WriteLine("translate = {0}, {1}, {2}", object3D.Position.X, object3D.Position.Y, object3D.Position.Z);
                        streamWriter.WriteLine("scale = {0}, {1}, {2}", object3D.ScaleFactor.X, object3D.ScaleFactor.Y, object3D.ScaleFactor.Z);
                        streamWriter.WriteLine("rotate = {0}, {1}, {2}", object3D.Rotation.X, object3D.Rotation.Y, object3D.Rotation.Z);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog or from writing is shown here and not rethrown. By
                // then the box values may already be committed to the object.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Save Enviroment Error - ", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void loadB_Click(object sender, EventArgs e)
        {
            if (object3D == null) return;
            try
            {
                OpenFileDialog fDialog = new OpenFileDialog();
                fDialog.Filter = "Object Environmnt File(*.objenv)|*.objenv";
                if (fDialog.ShowDialog() == DialogResult.OK)
                {
                    // Every key below is read from the section named by this string.
                    String obj = "Object";
                    String tVec = "translate";
                    String scVec = "scale";
                    // The using block disposes the IniFile once the values have been read.
                    using (IniFile config = new IniFile(fDialog.FileName))
                    {
                        // The current name is passed as the default, so a missing key keeps it.
                        object3D.Name = config.ReadString(obj, "ObjectName", object3D.Name);
                        // When the key is missing the default is 1 (visible). Any nonzero value
                        // counts as visible.
                        int visible = config.ReadInteger(obj, "visible", 1);
                        object3D.Visible = visible == 0 ? false : true;
                        // Unlike Name, the current vectors are not passed in, so Position,
                        // ScaleFactor and Rotation are replaced by whatever ReadVector3 returns.
                        object3D.Position = config.ReadVector3(obj, "translate", tVec);
                        object3D.ScaleFactor = config.ReadVector3(obj, "scale", scVec);
                        // Rotation gets the "translate" string as its third argument, the same one
                        // Position uses.
                        object3D.Rotation = config.ReadVector3(obj, "rotate", tVec);
                    }

                    // The boxes are refreshed from the loaded values before subscribers are
                    // notified.
                    assignSelectedObj();
                    // Subscribers are notified only when at least one handler is attached.
                    if (updateObj != null)
                    {
                        updateObj(object3D, e);
                    }
                }
            }
            catch (Exception ex)
            {
                // Read or parse errors end up here. Values assigned before the failing read stay
                // on the object, and the boxes are not refreshed.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Load Enviroment Error - ", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void objsB_Click(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void label16_Click(object sender, EventArgs e)
        {

        }

        private void label25_Click(object sender, EventArgs e)
        {

        }

        private void label27_Click(object sender, EventArgs e)
        {

        }

        private void label28_Click(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void label30_Click(object sender, EventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void okBu_Click(object sender, EventArgs e)
        {
            // DialogResult is set by the button itself, so Close ends a modal ShowDialog with OK
            // after the edits are committed. Only the currently selected object is committed here.
            // Objects edited earlier were committed when the selection moved away from them.
            assignNewValues();
            this.Close();
        }

        /// <summary>
        /// Only enables or disables the colour box. The object's useColor and ObjectColor change
        /// when assignNewValues next runs.
        /// </summary>
        private void useColorCB_CheckedChanged(object sender, EventArgs e)
        {
            baseColorBox.Enabled = useColorCB.Checked;
        }

        private void cancelB_Click(object sender, EventArgs e)
        {
            // Only the first object, whose values were snapshotted, is restored. Other objects
            // committed earlier through lastItemSelect keep their edits. The init snapshot also
            // leaves out useColor, ObjectColor, useTime, TimeControl and FilePath, so those are not
            // rolled back.
            if (list != null && list.Count > 0) { object3D = list[0]; }
            // When the form received no objects, object3D is null and this call does nothing.
            assignOldValues();
            this.Close();
        }
        #endregion Event Handling

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control and wires the click and selection handlers, with layout
        /// suspended while controls are added and resumed at the end. The OK and Cancel buttons
        /// carry DialogResult values, the list allows multiple selection, and the add and remove
        /// buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            propertyPanel = new Panel();
            addB          = new Button();
            timeControlTB = new TextBox();
            label29       = new Label();
            useTimeCB     = new CheckBox();
            label7        = new Label();
            useColorCB    = new CheckBox();
            baseColorBox  = new ColorBox();
            browseB       = new Button();
            filePathTB    = new TextBox();
            label9        = new Label();
            rotGB         = new GroupBox();
            rxTB          = new TextBox();
            label10       = new Label();
            rzTB          = new TextBox();
            label30       = new Label();
            ryTB          = new TextBox();
            label23       = new Label();
            posGB         = new GroupBox();
            pxTB          = new TextBox();
            label16       = new Label();
            pzTB          = new TextBox();
            label27       = new Label();
            pyTB          = new TextBox();
            label25       = new Label();
            scaleGB       = new GroupBox();
            sxTB          = new TextBox();
            label14       = new Label();
            szTB          = new TextBox();
            label28       = new Label();
            syTB          = new TextBox();
            label5        = new Label();
            legendObjCB   = new CheckBox();
            cancelB       = new Button();
            okBu          = new Button();
            nameTB        = new TextBox();
            label3        = new Label();
            objsGB        = new GroupBox();
            objsB         = new Button();
            removeB       = new Button();
            objsLB        = new ListBox();
            propertyPanel.SuspendLayout();
            rotGB.SuspendLayout();
            posGB.SuspendLayout();
            scaleGB.SuspendLayout();
            objsGB.SuspendLayout();
            this.SuspendLayout();

            // propertyPanel
            propertyPanel.Controls.Add(addB);
            propertyPanel.Controls.Add(timeControlTB);
            propertyPanel.Controls.Add(label29);
            propertyPanel.Controls.Add(useTimeCB);
            propertyPanel.Controls.Add(label7);
            propertyPanel.Controls.Add(useColorCB);
            propertyPanel.Controls.Add(baseColorBox);
            propertyPanel.Controls.Add(browseB);
            propertyPanel.Controls.Add(filePathTB);
            propertyPanel.Controls.Add(label9);
            propertyPanel.Controls.Add(rotGB);
            propertyPanel.Controls.Add(posGB);
            propertyPanel.Controls.Add(scaleGB);
            propertyPanel.Controls.Add(legendObjCB);
            propertyPanel.Controls.Add(cancelB);
            propertyPanel.Controls.Add(okBu);
            propertyPanel.Controls.Add(nameTB);
            propertyPanel.Controls.Add(label3);
            propertyPanel.Dock     = DockStyle.Right;
            propertyPanel.Location = new Point(245, 0);
            propertyPanel.Size     = new Size(404, 448);
            propertyPanel.TabIndex = 2;

            // addB
            addB.Location = new Point(15, 412);
            addB.Size     = new Size(136, 23);
            addB.TabIndex = 30;
            addB.UseVisualStyleBackColor = true;
            addB.Visible  = false;
            addB.Click   += new EventHandler(addB_Click);

            // timeControlTB
            timeControlTB.Location = new Point(305, 237);
            timeControlTB.Size     = new Size(75, 20);
            timeControlTB.TabIndex = 29;

            // label29
            label29.Location  = new Point(218, 237);
            label29.Margin    = new Padding(2, 0, 2, 0);
            label29.Size      = new Size(82, 20);
            label29.TabIndex  = 28;
            label29.TextAlign = ContentAlignment.MiddleRight;

            // useTimeCB
            useTimeCB.Location = new Point(46, 237);
            useTimeCB.Margin   = new Padding(2);
            useTimeCB.Size     = new Size(139, 20);
            useTimeCB.TabIndex = 27;
            useTimeCB.UseVisualStyleBackColor = true;

            // label7
            label7.Location  = new Point(215, 209);
            label7.Margin    = new Padding(2, 0, 2, 0);
            label7.Size      = new Size(85, 20);
            label7.TabIndex  = 26;
            label7.TextAlign = ContentAlignment.MiddleRight;
            label7.Click    += new EventHandler(label7_Click);

            // useColorCB
            useColorCB.Location = new Point(46, 213);
            useColorCB.Margin   = new Padding(2);
            useColorCB.Size     = new Size(146, 20);
            useColorCB.TabIndex = 25;
            useColorCB.UseVisualStyleBackColor = true;

            // baseColorBox
            baseColorBox.AnchorSize = new Size(75, 22);
            baseColorBox.BackColor  = Color.White;
            baseColorBox.Color      = Color.White;
            baseColorBox.DockSide   = DropDownControl.DockSideStyle.Left;
            baseColorBox.Location   = new Point(305, 208);
            baseColorBox.Size       = new Size(75, 22);
            baseColorBox.TabIndex   = 24;

            // browseB
            browseB.Location = new Point(346, 42);
            browseB.Size     = new Size(25, 23);
            browseB.TabIndex = 23;
            browseB.UseVisualStyleBackColor = true;
            browseB.Click   += new EventHandler(browseB_Click);

            // filePathTB
            filePathTB.Location = new Point(91, 45);
            filePathTB.Size     = new Size(250, 20);
            filePathTB.TabIndex = 22;

            // label9
            label9.Location  = new Point(6, 45);
            label9.Size      = new Size(83, 20);
            label9.TabIndex  = 21;
            label9.TextAlign = ContentAlignment.MiddleRight;
            label9.Click    += new EventHandler(label9_Click);

            // rotGB
            rotGB.Controls.Add(rxTB);
            rotGB.Controls.Add(label10);
            rotGB.Controls.Add(rzTB);
            rotGB.Controls.Add(label30);
            rotGB.Controls.Add(ryTB);
            rotGB.Controls.Add(label23);
            rotGB.Location = new Point(273, 106);
            rotGB.Margin   = new Padding(2);
            rotGB.Padding  = new Padding(2);
            rotGB.Size     = new Size(116, 87);
            rotGB.TabIndex = 20;
            rotGB.TabStop  = false;

            // rxTB
            rxTB.Location = new Point(32, 17);
            rxTB.Margin   = new Padding(2);
            rxTB.Size     = new Size(76, 20);
            rxTB.TabIndex = 2;

            // label10
            label10.Location  = new Point(3, 17);
            label10.Margin    = new Padding(2, 0, 2, 0);
            label10.Size      = new Size(32, 20);
            label10.TabIndex  = 1;
            label10.TextAlign = ContentAlignment.MiddleRight;
            label10.Click    += new EventHandler(label10_Click);

            // rzTB
            rzTB.Location = new Point(32, 63);
            rzTB.Margin   = new Padding(2);
            rzTB.Size     = new Size(76, 20);
            rzTB.TabIndex = 6;

            // label30
            label30.Location  = new Point(3, 63);
            label30.Margin    = new Padding(2, 0, 2, 0);
            label30.Size      = new Size(32, 20);
            label30.TabIndex  = 5;
            label30.TextAlign = ContentAlignment.MiddleRight;
            label30.Click    += new EventHandler(label30_Click);

            // ryTB
            ryTB.Location = new Point(32, 40);
            ryTB.Margin   = new Padding(2);
            ryTB.Size     = new Size(76, 20);
            ryTB.TabIndex = 4;

            // label23
            label23.Location  = new Point(3, 40);
            label23.Margin    = new Padding(2, 0, 2, 0);
            label23.Size      = new Size(32, 20);
            label23.TabIndex  = 3;
            label23.TextAlign = ContentAlignment.MiddleRight;
            label23.Click    += new EventHandler(label23_Click);

            // posGB
            posGB.Controls.Add(pxTB);
            posGB.Controls.Add(label16);
            posGB.Controls.Add(pzTB);
            posGB.Controls.Add(label27);
            posGB.Controls.Add(pyTB);
            posGB.Controls.Add(label25);
            posGB.Location = new Point(15, 106);
            posGB.Margin   = new Padding(2);
            posGB.Padding  = new Padding(2);
            posGB.Size     = new Size(123, 87);
            posGB.TabIndex = 7;
            posGB.TabStop  = false;

            // pxTB
            pxTB.Location = new Point(40, 17);
            pxTB.Margin   = new Padding(2);
            pxTB.Size     = new Size(76, 20);
            pxTB.TabIndex = 2;

            // label16
            label16.Location  = new Point(8, 17);
            label16.Margin    = new Padding(2, 0, 2, 0);
            label16.Size      = new Size(32, 20);
            label16.TabIndex  = 1;
            label16.TextAlign = ContentAlignment.MiddleRight;
            label16.Click    += new EventHandler(label16_Click);

            // pzTB
            pzTB.Location = new Point(40, 63);
            pzTB.Margin   = new Padding(2);
            pzTB.Size     = new Size(76, 20);
            pzTB.TabIndex = 6;

            // label27
            label27.Location  = new Point(8, 63);
            label27.Margin    = new Padding(2, 0, 2, 0);
            label27.Size      = new Size(32, 20);
            label27.TabIndex  = 5;
            label27.TextAlign = ContentAlignment.MiddleRight;
            label27.Click    += new EventHandler(label27_Click);

            // pyTB
            pyTB.Location = new Point(40, 40);
            pyTB.Margin   = new Padding(2);
            pyTB.Size     = new Size(76, 20);
            pyTB.TabIndex = 4;

            // label25
            label25.Location  = new Point(8, 40);
            label25.Margin    = new Padding(2, 0, 2, 0);
            label25.Size      = new Size(32, 20);
            label25.TabIndex  = 3;
            label25.TextAlign = ContentAlignment.MiddleRight;
            label25.Click    += new EventHandler(label25_Click);

            // scaleGB
            scaleGB.Controls.Add(sxTB);
            scaleGB.Controls.Add(label14);
            scaleGB.Controls.Add(szTB);
            scaleGB.Controls.Add(label28);
            scaleGB.Controls.Add(syTB);
            scaleGB.Controls.Add(label5);
            scaleGB.Location = new Point(142, 106);
            scaleGB.Margin   = new Padding(2);
            scaleGB.Padding  = new Padding(2);
            scaleGB.Size     = new Size(126, 87);
            scaleGB.TabIndex = 19;
            scaleGB.TabStop  = false;

            // sxTB
            sxTB.Location = new Point(43, 17);
            sxTB.Margin   = new Padding(2);
            sxTB.Size     = new Size(76, 20);
            sxTB.TabIndex = 2;

            // label14
            label14.Location  = new Point(8, 17);
            label14.Margin    = new Padding(2, 0, 2, 0);
            label14.Size      = new Size(32, 20);
            label14.TabIndex  = 1;
            label14.TextAlign = ContentAlignment.MiddleRight;
            label14.Click    += new EventHandler(label14_Click);

            // szTB
            szTB.Location = new Point(43, 63);
            szTB.Margin   = new Padding(2);
            szTB.Size     = new Size(76, 20);
            szTB.TabIndex = 6;

            // label28
            label28.Location  = new Point(8, 63);
            label28.Margin    = new Padding(2, 0, 2, 0);
            label28.Size      = new Size(32, 20);
            label28.TabIndex  = 5;
            label28.TextAlign = ContentAlignment.MiddleRight;
            label28.Click    += new EventHandler(label28_Click);

            // syTB
            syTB.Location = new Point(43, 40);
            syTB.Margin   = new Padding(2);
            syTB.Size     = new Size(76, 20);
            syTB.TabIndex = 4;

            // label5
            label5.Location  = new Point(8, 40);
            label5.Margin    = new Padding(2, 0, 2, 0);
            label5.Size      = new Size(32, 20);
            label5.TabIndex  = 3;
            label5.TextAlign = ContentAlignment.MiddleRight;
            label5.Click    += new EventHandler(label5_Click);

            // legendObjCB
            legendObjCB.Location    = new Point(46, 76);
            legendObjCB.Margin      = new Padding(2);
            legendObjCB.RightToLeft = RightToLeft.No;
            legendObjCB.Size        = new Size(208, 20);
            legendObjCB.TabIndex    = 18;
            legendObjCB.UseVisualStyleBackColor = true;

            // cancelB
            cancelB.DialogResult = DialogResult.Cancel;
            cancelB.Location     = new Point(296, 412);
            cancelB.Size         = new Size(75, 23);
            cancelB.TabIndex     = 17;
            cancelB.UseVisualStyleBackColor = true;
            cancelB.Click       += new EventHandler(cancelB_Click);

            // okBu
            okBu.DialogResult = DialogResult.OK;
            okBu.Location     = new Point(210, 412);
            okBu.Size         = new Size(75, 23);
            okBu.TabIndex     = 16;
            okBu.UseVisualStyleBackColor = true;
            okBu.Click       += new EventHandler(okBu_Click);

            // nameTB
            nameTB.Location = new Point(91, 15);
            nameTB.Size     = new Size(250, 20);
            nameTB.TabIndex = 2;

            // label3
            label3.Location  = new Point(21, 15);
            label3.Size      = new Size(68, 20);
            label3.TabIndex  = 1;
            label3.TextAlign = ContentAlignment.MiddleRight;
            label3.Click    += new EventHandler(label3_Click);

            // objsGB
            objsGB.Controls.Add(objsB);
            objsGB.Controls.Add(removeB);
            objsGB.Controls.Add(objsLB);
            objsGB.Dock     = DockStyle.Fill;
            objsGB.Location = new Point(0, 0);
            objsGB.Size     = new Size(245, 448);
            objsGB.TabIndex = 1;
            objsGB.TabStop  = false;

            // objsB
            objsB.Location = new Point(84, 412);
            objsB.Size     = new Size(59, 23);
            objsB.TabIndex = 17;
            objsB.UseVisualStyleBackColor = true;
            objsB.Click   += new EventHandler(objsB_Click);

            // removeB
            removeB.Location = new Point(18, 412);
            removeB.Size     = new Size(51, 23);
            removeB.TabIndex = 16;
            removeB.UseVisualStyleBackColor = true;
            removeB.Visible  = false;
            removeB.Click   += new EventHandler(removeB_Click);

            // objsLB
            objsLB.Dock              = DockStyle.Top;
            objsLB.FormattingEnabled = true;
            objsLB.Location          = new Point(3, 16);
            objsLB.SelectionMode     = SelectionMode.MultiExtended;
            objsLB.Size              = new Size(239, 381);
            objsLB.TabIndex          = 5;
            objsLB.SelectedIndexChanged += new EventHandler(objsLB_SelectedIndexChanged);

            // frmObject3D_new
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode       = AutoScaleMode.Font;
            this.ClientSize          = new Size(649, 448);
            this.Controls.Add(objsGB);
            this.Controls.Add(propertyPanel);
            this.FormBorderStyle     = FormBorderStyle.FixedDialog;
            this.MaximizeBox         = false;
            this.MinimizeBox         = false;
            propertyPanel.ResumeLayout(false);
            propertyPanel.PerformLayout();
            rotGB.ResumeLayout(false);
            rotGB.PerformLayout();
            posGB.ResumeLayout(false);
            posGB.PerformLayout();
            scaleGB.ResumeLayout(false);
            scaleGB.PerformLayout();
            objsGB.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
