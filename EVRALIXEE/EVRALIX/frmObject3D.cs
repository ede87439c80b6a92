/*
 * A dialog that shows one Object3D's name, position, scale, rotation, material colour and legend
 * flag in editable controls and writes them back into that same object. Each constructor builds
 * the controls, snapshots the object and then fills the controls, in that order. UpdateSettings
 * parses the controls into the object for Apply, OK and Save. Open loads an INI file straight into
 * the object and then refreshes the controls. Apply and Open raise UpdateObject with the object as
 * sender, and Cancel writes the snapshot back through RestoreOldData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OpenTK;

namespace EVRALIX
{
    /// <summary>
    /// Dialog that edits one Object3D in place. A snapshot is taken at construction so Cancel can
    /// undo changes made through Apply, OK's fields or Open.
    /// </summary>
    public class frmObject3D : Form
    {
        #region Class Member Declarations
        /// <summary>
        /// The object being edited, shared by every handler. The data methods return early when it
        /// is null.
        /// </summary>
        private Object3D obj3D;
        /// <summary>
        /// Snapshot fields: SaveOldValues fills them once per dialog, and only RestoreOldData reads
        /// them.
        /// </summary>
        private Vector3 m_Position;
        private Vector3 m_Scale;
        private Vector3 m_Rotate;
        private bool m_Visible;
        /// <summary>
        /// Part of the snapshot: the legend flag the object had at construction, not the checkbox
        /// state.
        /// </summary>
        private bool isLegendOn;
        private string m_Name;

        /// <summary>
        /// Raised by Apply and Open after the object has changed, with the Object3D as sender. OK,
        /// Cancel and Save do not raise it.
        /// </summary>
        public event EventHandler<EventArgs> UpdateObject;

        private IContainer components;
        private GroupBox grpPosition;
        private TextBox txt_PositionX;
        private Label lblPositionX;
        private TextBox txt_PositionZ;
        private Label lblPositionZ;
        private TextBox txt_PositionY;
        private Label lblPositionY;
        private Button btnCancel;
        private Button btnOK;
        private GroupBox grpScale;
        private TextBox txt_ScaleX;
        private Label lblScaleX;
        private TextBox txt_ScaleZ;
        private Label lblScaleZ;
        private TextBox txt_ScaleY;
        private Label lblScaleY;
        private GroupBox grpRotation;
        private TextBox txt_RotationX;
        private Label lblRotationX;
        private TextBox txt_RotationZ;
        private Label lblRotationZ;
        private TextBox txt_RotationY;
        private Label lblRotationY;
        private Label lblName;
        private TextBox txtName;
        private Button btnApply;
        private ColorBox colorMatColor;
        private CheckBox chkMatColor;
        private Label lblMatColor;
        private CheckBox chkLegendOn;

        #endregion // Class Member Declarations

        #region Constructors and Destructor
        /// <summary>
        /// InitializeComponent has to run first, because InitDialog writes into the controls it
        /// creates.
        /// </summary>
        public frmObject3D(Object3D obj)
        {
            InitializeComponent();

            obj3D = obj;
            // The snapshot must come before any edit. Apply and Open write to the object right
            // away, so Cancel can only restore them if it is taken here.
            SaveOldValues();
            InitDialog();
        }

        public frmObject3D(Object3D obj, bool IsTurbine)
        {
            InitializeComponent();

            obj3D = obj;
            SaveOldValues();
            InitDialog();

            // Turbine mode locks the position fields and hides Apply and the legend box. The
            // hidden box still holds the object's value, so UpdateSettings writes that value back
            // unchanged.
            if (IsTurbine)
            {
                // Disabling the group box disables its three text boxes. UpdateSettings still
                // reads them, so Position is rewritten with the values shown at load.
                this.grpPosition.Enabled = false;
                this.chkLegendOn.Visible = false;
                this.btnApply.Visible = false;
            }
        }

        /// <summary>
        /// Colour and useColor are not part of the snapshot, so Cancel leaves them as last applied.
        /// </summary>
        private void SaveOldValues()
        {
            // With no object, every method is a no-op and the fields keep their designer defaults.
            if (obj3D == null)
                return;

            // Save current location, scale factor, and rotation
            m_Position = new Vector3(obj3D.Position);
            m_Scale = new Vector3(obj3D.ScaleFactor);
            m_Rotate = new Vector3(obj3D.Rotation);
            m_Visible = obj3D.Visible;
            m_Name = obj3D.Name;
            isLegendOn = obj3D.IsLegendOn;
        }

        /// <summary>
        /// Writes the construction-time snapshot back into the object. The text fields are not
        /// refreshed, because this runs only just before the dialog closes.
        /// </summary>
        private void RestoreOldData()
        {
            if (obj3D == null)
                return;

            obj3D.Position = m_Position;
            obj3D.ScaleFactor = m_Scale;
            obj3D.Rotation = m_Rotate;
            obj3D.Visible = m_Visible;
            obj3D.Name = m_Name;
            obj3D.IsLegendOn = isLegendOn;
        }

        #endregion // Constructors and Destructor.

        #region Event Handlers

        /// <summary>
        /// Called at construction and again after Open. Values go through float.ToString, so they
        /// use the current culture, the same culture float.TryParse uses when UpdateSettings reads
        /// them back.
        /// </summary>
        private void InitDialog()
        {
            if (obj3D == null)
                return;

            txtName.Text = obj3D.Name;
            // Example: a position of (1.5, 0, -2) shows as "1.5", "0" and "-2" in a culture that
            // uses a dot for decimals.
            txt_PositionX.Text = obj3D.Position.X.ToString();
            txt_PositionY.Text = obj3D.Position.Y.ToString();
            txt_PositionZ.Text = obj3D.Position.Z.ToString();
            txt_ScaleX.Text = obj3D.ScaleFactor.X.ToString();
            txt_ScaleY.Text = obj3D.ScaleFactor.Y.ToString();
            txt_ScaleZ.Text = obj3D.ScaleFactor.Z.ToString();
            txt_RotationX.Text = obj3D.Rotation.X.ToString();
            txt_RotationY.Text = obj3D.Rotation.Y.ToString();
            txt_RotationZ.Text = obj3D.Rotation.Z.ToString();
            // The colour picker is enabled only while the checkbox is on. This mirrors
            // OnMatColor_CheckedChanged, because setting Checked to its current value raises no
            // event.
            chkMatColor.Checked = obj3D.useColor;
            colorMatColor.Enabled = obj3D.useColor;
            // The colour is loaded even when unchecked, so checking the box later shows the
            // object's stored colour instead of white.
            colorMatColor.Color = obj3D.ObjectColor;

            chkLegendOn.Checked = obj3D.IsLegendOn;
        }

        /// <summary>
        /// Copies the controls into the object. Each vector is set only when all three of its boxes
        /// parse. For example, Scale "2", "abc", "2" leaves ScaleFactor unchanged while Position
        /// and Rotation are still written.
        /// </summary>
        private void UpdateSettings()
        {
            if (obj3D == null)
                return;

            // These three locals are reused for every group: fNumber holds X, dX holds Y and dY
            // holds Z.
            float fNumber = 0.0f;
            float dX = 0.0f;
            float dY = 0.0f;

            // Name and legend are written unconditionally, even an empty name.
            obj3D.Name = txtName.Text;
            obj3D.IsLegendOn = chkLegendOn.Checked;

            // Position
            if (float.TryParse(txt_PositionX.Text, out fNumber) &&
                float.TryParse(txt_PositionY.Text, out dX) &&
                float.TryParse(txt_PositionZ.Text, out dY))
            {
                obj3D.Position = new Vector3(fNumber, dX, dY);
            }
            // Scale
            if (float.TryParse(txt_ScaleX.Text, out fNumber) &&
                float.TryParse(txt_ScaleY.Text, out dX) &&
                float.TryParse(txt_ScaleZ.Text, out dY))
            {
                obj3D.ScaleFactor = new Vector3(fNumber, dX, dY);
            }
            // Rotation
            if (float.TryParse(txt_RotationX.Text, out fNumber) &&
                float.TryParse(txt_RotationY.Text, out dX) &&
                float.TryParse(txt_RotationZ.Text, out dY))
            {
                obj3D.Rotation = new Vector3(fNumber, dX, dY);
            }

            // An unchecked box keeps the stored ObjectColor and only turns its use off.
            if (chkMatColor.Checked)
            {
                obj3D.useColor = true;
                obj3D.ObjectColor = colorMatColor.Color;
            }
            else
            {
                obj3D.useColor = false;
            }

            // This is cleared on every update path, including Apply, OK and Save.
            obj3D.notLoadAgain = false;
        }

        /// <summary>
        /// The dialog stays open and the snapshot is not retaken, so a later Cancel still returns
        /// to the values from construction.
        /// </summary>
        private void OnApply_Click(object sender, EventArgs e)
        {
            UpdateSettings();

            if (UpdateObject != null)
                UpdateObject(obj3D, e);
        }

        private void OnifHaveToSave_Click(object sender, EventArgs e)
        {
            if (obj3D == null)
                return;

            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "INI (*.ini)|*.ini";

                // If the save dialog is dismissed, the object is not touched.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The current field values are pushed into the object before writing, so the
                    // file matches what is shown. This also changes the object even if writing
                    // then fails.
                    UpdateSettings();

                    using (StreamWriter sw = new StreamWriter(sfd.FileName))
                    {
                        // These keys must match the ones OnOpen reads: Name, Visible, Position,
                        // Scale and Rotation. Description is always written empty. Colour and
                        // legend are not saved.
                        sw.WriteLine("[OBJECT3D]");
                        sw.WriteLine("Name={0}", obj3D.Name);
                        sw.WriteLine("Description=");
                        // Stored as 1 or 0. OnOpen_Click treats any nonzero integer as visible.
                        sw.WriteLine("Visible={0}", (obj3D.Visible) ? 1 : 0);
                        // Produces lines such as "Position=1.5, 0, -2". Numbers use
                        // current-culture formatting and are separated by ", ".
                        sw.WriteLine("Position={0}, {1}, {2}", obj3D.Position.X, obj3D.Position.Y, obj3D.Position.Z);
                        sw.WriteLine("Scale={0}, {1}, {2}", obj3D.ScaleFactor.X, obj3D.ScaleFactor.Y, obj3D.ScaleFactor.Z);
                        sw.WriteLine("Rotation={0}, {1}, {2}", obj3D.Rotation.X, obj3D.Rotation.Y, obj3D.Rotation.Z);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception from the dialog, UpdateSettings or the writer ends up here. Lines
                // written before the failure may remain in the file.
                MessageBox.Show(exc.Message, "Failed to Save Object", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the file into the object directly, without going through the text fields. Colour,
        /// useColor and legend are left as they are.
        /// </summary>
        private void OnOpen_Click(object sender, EventArgs e)
        {
            if (obj3D == null)
                return;


            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "INI (*.ini)|*.ini";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Defaults for missing keys: Name keeps the current name, Visible is 1,
                    // Position and Rotation are zero, and Scale is 1, 1, 1.
                    string sections = "OBJECT3D";
                    string vector3DefVal = "0.0, 0.0, 0.0";
                    string scaleVal = "1.0, 1.0, 1.0";

                    using (IniFile iniFile = new IniFile(ofd.FileName))
                    {
                        // The current name is the default, so a file without a Name key keeps it.
                        obj3D.Name = iniFile.ReadString(sections, "Name", obj3D.Name);

                        int iVisible = iniFile.ReadInteger(sections, "Visible", 1);
                        // Example: Visible=0 hides the object, while Visible=2 or a missing key
                        // shows it.
                        obj3D.Visible = (iVisible != 0);
                        obj3D.Position = iniFile.ReadVector3(sections, "Position", vector3DefVal);
                        obj3D.ScaleFactor = iniFile.ReadVector3(sections, "Scale", scaleVal);
                        obj3D.Rotation = iniFile.ReadVector3(sections, "Rotation", vector3DefVal);
                    }

                    // Refresh GUI controls
                    InitDialog();

                    // The event is raised only when there is a subscriber.
                    if (UpdateObject != null)
                        UpdateObject(obj3D, e);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Failed to Open Object", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps the picker's enabled state tied to the checkbox whenever the user toggles it.
        /// </summary>
        private void OnMatColor_CheckedChanged(object sender, EventArgs e)
        {
            colorMatColor.Enabled = chkMatColor.Checked;
        }

        /// <summary>
        /// Commits the fields and closes. btnOK's DialogResult is OK, so a ShowDialog caller sees
        /// OK.
        /// </summary>
        private void OkButtonHandler(object sender, EventArgs e)
        {
            UpdateSettings();
            Close();
            SendKeys.Send("{Esc}");
        }

        /// <summary>
        /// btnCancel's DialogResult is Cancel, so a ShowDialog caller sees Cancel after the object
        /// has been restored.
        /// </summary>
        private void CancelButtonHandler(object sender, EventArgs e)
        {
            // The restore has to run before Close, so the object is back in its original state
            // before the owner regains focus.
            RestoreOldData();
            Close();
            SendKeys.Send("{Esc}");
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is false when called from a finalizer, and then only the base
            // class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion // Event Handlers

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the controls, and wires Click on OK, Cancel and Apply and
        /// CheckedChanged on chkMatColor. Each vector group holds three text boxes labelled X, Y
        /// and Z.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmObject3D));
            this.grpPosition = new GroupBox();
            this.txt_PositionX = new TextBox();
            this.lblPositionX = new Label();
            this.txt_PositionZ = new TextBox();
            this.lblPositionZ = new Label();
            this.txt_PositionY = new TextBox();
            this.lblPositionY = new Label();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.grpScale = new GroupBox();
            this.txt_ScaleX = new TextBox();
            this.lblScaleX = new Label();
            this.txt_ScaleZ = new TextBox();
            this.lblScaleZ = new Label();
            this.txt_ScaleY = new TextBox();
            this.lblScaleY = new Label();
            this.grpRotation = new GroupBox();
            this.txt_RotationX = new TextBox();
            this.lblRotationX = new Label();
            this.txt_RotationZ = new TextBox();
            this.lblRotationZ = new Label();
            this.txt_RotationY = new TextBox();
            this.lblRotationY = new Label();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.btnApply = new Button();
            this.chkMatColor = new CheckBox();
            this.lblMatColor = new Label();
            this.colorMatColor = new ColorBox();
            this.chkLegendOn = new CheckBox();
            this.grpPosition.SuspendLayout();
            this.grpScale.SuspendLayout();
            this.grpRotation.SuspendLayout();
            this.SuspendLayout();
            //
            // grpPosition
            //
            this.grpPosition.Controls.Add(this.txt_PositionX);
            this.grpPosition.Controls.Add(this.lblPositionX);
            this.grpPosition.Controls.Add(this.txt_PositionZ);
            this.grpPosition.Controls.Add(this.lblPositionZ);
            this.grpPosition.Controls.Add(this.txt_PositionY);
            this.grpPosition.Controls.Add(this.lblPositionY);
            this.grpPosition.Location = new Point(9, 40);
            this.grpPosition.Margin = new Padding(2);
            this.grpPosition.Name = "grpPosition";
            this.grpPosition.Padding = new Padding(2);
            this.grpPosition.Size = new Size(126, 87);
            this.grpPosition.TabIndex = 3;
            this.grpPosition.TabStop = false;
            this.grpPosition.Text = "Position";
            //
            // txt_PositionX
            //
            this.txt_PositionX.Location = new Point(45, 17);
            this.txt_PositionX.Margin = new Padding(2);
            this.txt_PositionX.Name = "txt_PositionX";
            this.txt_PositionX.Size = new Size(76, 20);
            this.txt_PositionX.TabIndex = 2;
            //
            // lblPositionX
            //
            this.lblPositionX.Location = new Point(5, 17);
            this.lblPositionX.Margin = new Padding(2, 0, 2, 0);
            this.lblPositionX.Name = "lblPositionX";
            this.lblPositionX.Size = new Size(38, 20);
            this.lblPositionX.TabIndex = 1;
            this.lblPositionX.Text = "X:";
            this.lblPositionX.TextAlign = ContentAlignment.MiddleRight;
            //
            // txt_PositionZ
            //
            this.txt_PositionZ.Location = new Point(45, 63);
            this.txt_PositionZ.Margin = new Padding(2);
            this.txt_PositionZ.Name = "txt_PositionZ";
            this.txt_PositionZ.Size = new Size(76, 20);
            this.txt_PositionZ.TabIndex = 6;
            //
            // lblPositionZ
            //
            this.lblPositionZ.Location = new Point(5, 63);
            this.lblPositionZ.Margin = new Padding(2, 0, 2, 0);
            this.lblPositionZ.Name = "lblPositionZ";
            this.lblPositionZ.Size = new Size(38, 20);
            this.lblPositionZ.TabIndex = 5;
            this.lblPositionZ.Text = "Z:";
            this.lblPositionZ.TextAlign = ContentAlignment.MiddleRight;
            //
            // txt_PositionY
            //
            this.txt_PositionY.Location = new Point(45, 40);
            this.txt_PositionY.Margin = new Padding(2);
            this.txt_PositionY.Name = "txt_PositionY";
            this.txt_PositionY.Size = new Size(76, 20);
            this.txt_PositionY.TabIndex = 4;
            //
            // lblPositionY
            //
            this.lblPositionY.Location = new Point(5, 40);
            this.lblPositionY.Margin = new Padding(2, 0, 2, 0);
            this.lblPositionY.Name = "lblPositionY";
            this.lblPositionY.Size = new Size(38, 20);
            this.lblPositionY.TabIndex = 3;
            this.lblPositionY.Text = "Y:";
            this.lblPositionY.TextAlign = ContentAlignment.MiddleRight;
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(280, 187);
            this.btnCancel.Margin = new Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.CancelButtonHandler);
            //
            // btnOK
            //
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(192, 187);
            this.btnOK.Margin = new Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 24);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.OkButtonHandler);
            //
            // grpScale
            //
            this.grpScale.Controls.Add(this.txt_ScaleX);
            this.grpScale.Controls.Add(this.lblScaleX);
            this.grpScale.Controls.Add(this.txt_ScaleZ);
            this.grpScale.Controls.Add(this.lblScaleZ);
            this.grpScale.Controls.Add(this.txt_ScaleY);
            this.grpScale.Controls.Add(this.lblScaleY);
            this.grpScale.Location = new Point(139, 40);
            this.grpScale.Margin = new Padding(2);
            this.grpScale.Name = "grpScale";
            this.grpScale.Padding = new Padding(2);
            this.grpScale.Size = new Size(125, 87);
            this.grpScale.TabIndex = 4;
            this.grpScale.TabStop = false;
            this.grpScale.Text = "Scale";
            //
            // txt_ScaleX
            //
            this.txt_ScaleX.Location = new Point(45, 16);
            this.txt_ScaleX.Margin = new Padding(2);
            this.txt_ScaleX.Name = "txt_ScaleX";
            this.txt_ScaleX.Size = new Size(76, 20);
            this.txt_ScaleX.TabIndex = 2;
            //
            // lblScaleX
            //
            this.lblScaleX.Location = new Point(4, 16);
            this.lblScaleX.Margin = new Padding(2, 0, 2, 0);
            this.lblScaleX.Name = "lblScaleX";
            this.lblScaleX.Size = new Size(38, 20);
            this.lblScaleX.TabIndex = 1;
            this.lblScaleX.Text = "X:";
            this.lblScaleX.TextAlign = ContentAlignment.MiddleRight;
            //
            // txt_ScaleZ
            //
            this.txt_ScaleZ.Location = new Point(45, 62);
            this.txt_ScaleZ.Margin = new Padding(2);
            this.txt_ScaleZ.Name = "txt_ScaleZ";
            this.txt_ScaleZ.Size = new Size(76, 20);
            this.txt_ScaleZ.TabIndex = 6;
            //
            // lblScaleZ
            //
            this.lblScaleZ.Location = new Point(4, 62);
            this.lblScaleZ.Margin = new Padding(2, 0, 2, 0);
            this.lblScaleZ.Name = "lblScaleZ";
            this.lblScaleZ.Size = new Size(38, 20);
            this.lblScaleZ.TabIndex = 5;
            this.lblScaleZ.Text = "Z:";
            this.lblScaleZ.TextAlign = ContentAlignment.MiddleRight;
            //
            // txt_ScaleY
            //
            this.txt_ScaleY.Location = new Point(45, 39);
            this.txt_ScaleY.Margin = new Padding(2);
            this.txt_ScaleY.Name = "txt_ScaleY";
            this.txt_ScaleY.Size = new Size(76, 20);
            this.txt_ScaleY.TabIndex = 4;
            //
            // lblScaleY
            //
            this.lblScaleY.Location = new Point(4, 39);
            this.lblScaleY.Margin = new Padding(2, 0, 2, 0);
            this.lblScaleY.Name = "lblScaleY";
            this.lblScaleY.Size = new Size(38, 20);
            this.lblScaleY.TabIndex = 3;
            this.lblScaleY.Text = "Y:";
            this.lblScaleY.TextAlign = ContentAlignment.MiddleRight;
            //
            // grpRotation
            //
            this.grpRotation.Controls.Add(this.txt_RotationX);
            this.grpRotation.Controls.Add(this.lblRotationX);
            this.grpRotation.Controls.Add(this.txt_RotationZ);
            this.grpRotation.Controls.Add(this.lblRotationZ);
            this.grpRotation.Controls.Add(this.txt_RotationY);
            this.grpRotation.Controls.Add(this.lblRotationY);
            this.grpRotation.Location = new Point(268, 40);
            this.grpRotation.Margin = new Padding(2);
            this.grpRotation.Name = "grpRotation";
            this.grpRotation.Padding = new Padding(2);
            this.grpRotation.Size = new Size(125, 87);
            this.grpRotation.TabIndex = 5;
            this.grpRotation.TabStop = false;
            this.grpRotation.Text = "Rotation";
            //
            // txt_RotationX
            //
            this.txt_RotationX.Location = new Point(45, 18);
            this.txt_RotationX.Margin = new Padding(2);
            this.txt_RotationX.Name = "txt_RotationX";
            this.txt_RotationX.Size = new Size(76, 20);
            this.txt_RotationX.TabIndex = 2;
            //
            // lblRotationX
            //
            this.lblRotationX.Location = new Point(4, 18);
            this.lblRotationX.Margin = new Padding(2, 0, 2, 0);
            this.lblRotationX.Name = "lblRotationX";
            this.lblRotationX.Size = new Size(38, 20);
            this.lblRotationX.TabIndex = 1;
            this.lblRotationX.Text = "X:";
            this.lblRotationX.TextAlign = ContentAlignment.MiddleRight;
            //
            // txt_RotationZ
            //
            this.txt_RotationZ.Location = new Point(45, 64);
            this.txt_RotationZ.Margin = new Padding(2);
            this.txt_RotationZ.Name = "txt_RotationZ";
            this.txt_RotationZ.Size = new Size(76, 20);
            this.txt_RotationZ.TabIndex = 6;
            //
            // lblRotationZ
            //
            this.lblRotationZ.Location = new Point(4, 64);
            this.lblRotationZ.Margin = new Padding(2, 0, 2, 0);
            this.lblRotationZ.Name = "lblRotationZ";
            this.lblRotationZ.Size = new Size(38, 20);
            this.lblRotationZ.TabIndex = 5;
            this.lblRotationZ.Text = "Z:";
            this.lblRotationZ.TextAlign = ContentAlignment.MiddleRight;
            //
            // txt_RotationY
            //
            this.txt_RotationY.Location = new Point(45, 41);
            this.txt_RotationY.Margin = new Padding(2);
            this.txt_RotationY.Name = "txt_RotationY";
            this.txt_RotationY.Size = new Size(76, 20);
            this.txt_RotationY.TabIndex = 4;
            //
            // lblRotationY
            //
            this.lblRotationY.Location = new Point(4, 41);
            this.lblRotationY.Margin = new Padding(2, 0, 2, 0);
            this.lblRotationY.Name = "lblRotationY";
            this.lblRotationY.Size = new Size(38, 20);
            this.lblRotationY.TabIndex = 3;
            this.lblRotationY.Text = "Y:";
            this.lblRotationY.TextAlign = ContentAlignment.MiddleRight;
            //
            // lblName
            //
            this.lblName.Location = new Point(13, 8);
            this.lblName.Margin = new Padding(2, 0, 2, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(62, 20);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            this.lblName.TextAlign = ContentAlignment.MiddleRight;
            //
            // txtName
            //
            this.txtName.Location = new Point(77, 8);
            this.txtName.Margin = new Padding(2);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(168, 20);
            this.txtName.TabIndex = 1;
            //
            // btnApply
            //
            this.btnApply.Location = new Point(40, 189);
            this.btnApply.Margin = new Padding(2);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 20);
            this.btnApply.TabIndex = 9;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.OnApply_Click);
            //
            // chkMatColor
            //
            this.chkMatColor.AutoSize = true;
            this.chkMatColor.Location = new Point(9, 137);
            this.chkMatColor.Margin = new Padding(2);
            this.chkMatColor.Name = "chkMatColor";
            this.chkMatColor.Size = new Size(124, 17);
            this.chkMatColor.TabIndex = 13;
            this.chkMatColor.Text = "Use Material Color";
            this.chkMatColor.UseVisualStyleBackColor = true;
            this.chkMatColor.CheckedChanged += new EventHandler(this.OnMatColor_CheckedChanged);
            //
            // lblMatColor
            //
            this.lblMatColor.Location = new Point(198, 139);
            this.lblMatColor.Margin = new Padding(2, 0, 2, 0);
            this.lblMatColor.Name = "lblMatColor";
            this.lblMatColor.Size = new Size(115, 20);
            this.lblMatColor.TabIndex = 14;
            this.lblMatColor.Text = "Material Color:";
            this.lblMatColor.TextAlign = ContentAlignment.MiddleRight;
            //
            // colorMatColor
            //
            this.colorMatColor.AnchorSize = new Size(75, 22);
            this.colorMatColor.BackColor = Color.White;
            this.colorMatColor.Color = Color.White;
            this.colorMatColor.DockSide = DropDownControl.DockSideStyle.Left;
            this.colorMatColor.Location = new Point(318, 137);
            this.colorMatColor.Name = "colorMatColor";
            this.colorMatColor.Size = new Size(75, 22);
            this.colorMatColor.TabIndex = 12;
            //
            // chkLegendOn
            //
            this.chkLegendOn.AutoSize = true;
            this.chkLegendOn.Location = new Point(284, 11);
            this.chkLegendOn.Margin = new Padding(2);
            this.chkLegendOn.Name = "chkLegendOn";
            this.chkLegendOn.RightToLeft = RightToLeft.Yes;
            this.chkLegendOn.Size = new Size(103, 17);
            this.chkLegendOn.TabIndex = 15;
            this.chkLegendOn.Text = "Show Legend";
            this.chkLegendOn.UseVisualStyleBackColor = true;
            //
            // frmObject3D
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(398, 221);
            this.Controls.Add(this.chkLegendOn);
            this.Controls.Add(this.lblMatColor);
            this.Controls.Add(this.chkMatColor);
            this.Controls.Add(this.colorMatColor);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.grpRotation);
            this.Controls.Add(this.grpScale);
            this.Controls.Add(this.grpPosition);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmObject3D";
            this.Text = "3D Object";
            this.TopMost = true;
            this.grpPosition.ResumeLayout(false);
            this.grpPosition.PerformLayout();
            this.grpScale.ResumeLayout(false);
            this.grpScale.PerformLayout();
            this.grpRotation.ResumeLayout(false);
            this.grpRotation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
