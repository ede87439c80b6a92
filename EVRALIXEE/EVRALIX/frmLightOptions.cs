/*
 * Edits the light's on/off state, direction and lighting levels in a dialog, reading and writing
 * static members of Light. The constructor copies Light into the old* fields and then into the
 * working fields. SetValues pushes the working fields into the controls, and GetValues reads them
 * back. Direction is set either by typing azimuth and altitude and pressing Enter, or by clicking
 * and dragging on a compass dial painted in pnlGL. The paint handler stores the dial's centre and
 * radius for the mouse handler to use. OK writes the working values to Light, and Cancel restores
 * the snapshot, because the check box and the dial already change Light while the dialog is open.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EVRALIX
{
    public class frmLightOptions : Form
    {
        /// <summary>
        /// Raised only from the mouse handler, after a click or drag has moved the light, with the
        /// panel as sender. OK, Cancel and Enter do not raise it.
        /// </summary>
        public event EventHandler<EventArgs> UpdateLight;

        /// <summary>
        /// Each setting is held twice: the old* field keeps the Light value captured at
        /// construction for Cancel, and the plain field holds the working value shown in the
        /// dialog.
        /// </summary>
        bool oldLightOn, lightOn;
        float oldAzimuth, azimuth, oldAltitude, altitude;
        float oldGlobal, globalAmbient, oldAmbient, ambient;
        float oldDiffuse, diffuse, oldSpecular, specular;
        /// <summary>
        /// These are pixel coordinates in pnlGL's client area, where y grows downward, so the mouse
        /// and paint code flip the sign of y when converting to angles.
        /// </summary>
        float mouseX, mouseY;
        float mouseRadius;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpGL;
        private System.Windows.Forms.Panel pnlGL;
        private System.Windows.Forms.CheckBox chkLight;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.TextBox txtLightAzim;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.TextBox txtLightAlt;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.TextBox txtShine;
        private System.Windows.Forms.TextBox txtAmbient;
        private System.Windows.Forms.TextBox txtDiffuse;
        private System.Windows.Forms.TextBox txtSpecular;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.Label Label6;
        private System.Windows.Forms.Label Label7;
        private System.Windows.Forms.Label Label8;
        private System.Windows.Forms.GroupBox grpPos;
        private System.Windows.Forms.GroupBox grpColor;

        public frmLightOptions()
        {
            InitializeComponent();
            azimuth = 45;
            altitude = 45;
            globalAmbient = 20;
            ambient = 20;
            diffuse = 80;
            specular = 10;

            DoubleBuffered = true;

            // The current Light state is snapshotted here, at construction, as the values Cancel
            // restores. The defaults assigned above are always overwritten by the copies below.
            oldLightOn = Light.LightOn;
            oldAzimuth = Light.Azimuth;
            oldAltitude = Light.Altitude;
            oldGlobal = Light.GlobalAmbient;
            oldAmbient = Light.Ambient;
            oldDiffuse = Light.Diffuse;
            oldSpecular = Light.Specular;

            lightOn = oldLightOn;
            azimuth = oldAzimuth;
            altitude = oldAltitude;
            globalAmbient = oldGlobal;
            ambient = oldAmbient;
            diffuse = oldDiffuse;
            specular = oldSpecular;

            // If lightOn is true, setting chkLight.Checked here raises CheckedChanged. That
            // enables the position controls and writes the same LightOn value back to Light.
            SetValues();

            // InitializeComponent never assigns components, so the container is created here. The
            // ToolTip is then disposed together with the form in Dispose.
            ToolTip cToolTip = new ToolTip(components ?? (components = new System.ComponentModel.Container()));
            cToolTip.SetToolTip(chkLight, "Check to turn MMD rendering on.");
            cToolTip.SetToolTip(txtLightAzim, "Light direction relative to viewer.");
            cToolTip.SetToolTip(txtLightAlt, "Measured from equator to polar axis.");
            cToolTip.SetToolTip(txtShine, "Specular damping factor; terrain only.");
            cToolTip.SetToolTip(txtAmbient, "Ambient lighting level");
            cToolTip.SetToolTip(txtDiffuse, "Diffuse lighting level");
            cToolTip.SetToolTip(txtSpecular, "Specular lighting level");
            cToolTip.SetToolTip(pnlGL, "Click and drag to reposition light.");
        }

        /// <summary>
        /// Setting Cancel stops the form from entering the question-mark context-help mode once
        /// help has been shown.
        /// </summary>
        private void frmLightOptions_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
            e.Cancel = true;
        }

        /// <summary>
        /// F1 opens the same help. Setting Handled stops the request from being processed further.
        /// </summary>
        private void frmLightOptions_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control c = (Control)sender;

            CommonLib.ShowHelp(this);
            hlpevent.Handled = true;
        }

        private void Label2_Click(object sender, EventArgs e)
        {
        }

        private void Label1_Click(object sender, EventArgs e)
        {
        }

        private void Label5_Click(object sender, EventArgs e)
        {
        }

        private void Label7_Click(object sender, EventArgs e)
        {
        }

        private void Label8_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Azimuth and altitude are rounded with F0, while the levels use default formatting. After
        /// a drag gives azimuth 63.43, the box shows "63", and since OK rereads the boxes, 63 is
        /// what reaches Light.
        /// </summary>
        public void SetValues()
        {
            chkLight.Checked = lightOn;
            txtLightAzim.Text = azimuth.ToString("F0");
            txtLightAlt.Text = altitude.ToString("F0");
            txtShine.Text = globalAmbient.ToString();
            txtAmbient.Text = ambient.ToString();
            txtDiffuse.Text = diffuse.ToString();
            txtSpecular.Text = specular.ToString();
        }
        /// <summary>
        /// Every box is reread, not only the one being edited, so a stray bad entry in any box
        /// turns that value into 0 on the next Enter or OK.
        /// </summary>
        public void GetValues()
        {
            lightOn = chkLight.Checked;
            // TryParse leaves the field at 0 when the text does not parse, so an empty or invalid
            // box becomes 0, not the previous value.
            float.TryParse(txtLightAzim.Text, out azimuth);
            float.TryParse(txtLightAlt.Text, out altitude);
            float.TryParse(txtShine.Text, out globalAmbient);
            float.TryParse(txtAmbient.Text, out ambient);
            float.TryParse(txtDiffuse.Text, out diffuse);
            float.TryParse(txtSpecular.Text, out specular);
        }
        private void chkLight_CheckedChanged(object sender, EventArgs e)
        {
            lightOn = chkLight.Checked;
            // grpGL holds the dial. The two position text boxes are disabled one by one, while
            // their group box stays enabled.
            grpGL.Enabled = lightOn;
            txtLightAzim.Enabled = lightOn;
            txtLightAlt.Enabled = lightOn;
            // Toggling the check box changes Light at once, not only on OK. Cancel reverts it
            // through oldLightOn.
            Light.LightOn = lightOn;
        }
        private void Text_Keydown(object sender, KeyEventArgs e)
        {
            // Only Enter commits typed azimuth or altitude. The dial is then repainted to show the
            // new direction.
            if (e.KeyCode == Keys.Enter)
            {
                GetValues();
                pnlGL.Invalidate();
            }
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Text box values are read again here, so edits not yet committed with Enter are still
            // applied.
            GetValues();

            // The levels are passed on with no range check.
            Light.GlobalAmbient = globalAmbient;
            Light.Ambient = ambient;
            Light.Diffuse = diffuse;
            Light.Specular = specular;
            // SetPosition receives degrees: azimuth clockwise from north and altitude up from the
            // rim of the dial.
            Light.SetPosition(azimuth, altitude);
            Light.LightOn = lightOn;
            SendKeys.Send("{ESC}");
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Every Light property that the dialog may have changed live is put back, including
            // position and on/off.
            Light.GlobalAmbient = oldGlobal;
            Light.Ambient = oldAmbient;
            Light.Diffuse = oldDiffuse;
            Light.Specular = oldSpecular;
            Light.SetPosition(oldAzimuth, oldAltitude);
            Light.LightOn = oldLightOn;
        }

        private void pnlGL_Paint(object sender, PaintEventArgs e)
        {
            // The letter order matches the loop below, where i = 0..3 walks N, E, S, W around the
            // dial.
            string s = "NESW";

            Graphics g = e.Graphics;

            Rectangle r = pnlGL.ClientRectangle;

            Font f = this.Font;

            // mouseX and mouseY hold the dial centre and mouseRadius holds its radius, both taken
            // from the last paint. The mouse handler relies on them, so the dial must be painted
            // before a click can be mapped.
            mouseX = r.Width / 2;
            mouseY = r.Height / 2;

            float x, y;
            float w = 0;
            float h = 0;
            // The widest and tallest letters set a uniform margin, so the circle does not shift
            // with each letter's size.
            for (int i = 0; i < 4; i++)
            {
                SizeF size = g.MeasureString(s.Substring(i, 1), f);
                if (w < size.Width)
                    w = size.Width;
                if (h < size.Height)
                    h = size.Height;
            }
            // Room for the widest and tallest compass letter plus 4 px is left on each side, so
            // the N/E/S/W labels drawn outside the circle stay inside the panel.
            float dx = r.Width - 2 * (w + 4);
            float dy = r.Height - 2 * (h + 4);

            // The radius is half of the smaller free extent, so the circle fits both ways. If the
            // letters measure 10 by 13 px in a 173 by 168 panel, dx is 145, dy is 134 and the
            // radius is 67.
            mouseRadius = (dx < dy ? dx : dy) / 2;

            Pen p = new Pen(Color.Black, 2f);

            // The whole panel is cleared first so that no earlier dot or circle stays visible
            // after a resize or a move.
            g.Clear(pnlGL.BackColor);
            g.FillEllipse(Brushes.White, mouseX - mouseRadius, mouseY - mouseRadius, 2 * mouseRadius, 2 * mouseRadius); 

            g.DrawEllipse(p, mouseX - mouseRadius, mouseY - mouseRadius, 2 * mouseRadius, 2 * mouseRadius);
            g.DrawLine(p, mouseX, mouseY - mouseRadius, mouseX, mouseY + mouseRadius);
            g.DrawLine(p, mouseX - mouseRadius, mouseY, mouseX + mouseRadius, mouseY);
            p.Dispose();

            double d, ang, r0;
            // The constant converts degrees to radians, and d carries it into the dot calculation
            // below.
            const double __DTOR = Math.PI / 180;

            d = __DTOR;
            for (int i = 0; i < 4; i++)
            {
                // i = 0..3 gives angles of 90, 0, -90 and -180 degrees, placing N, E, S and W at
                // the top, right, bottom and left.
                ang = Math.PI / 2 - (i * Math.PI / 2);
                // Each letter is centred half a margin beyond the rim, with the y term subtracted
                // because screen y points down.
                x = (float)(mouseX + (mouseRadius + (w + 4) / 2) * Math.Cos(ang));
                y = (float)(mouseY - (mouseRadius + (h + 4) / 2) * Math.Sin(ang));

                string szDir = s.Substring(i, 1);
                SizeF size = g.MeasureString(szDir, f);
                g.DrawString(szDir, f, Brushes.Black, x - size.Width / 2, y - size.Height / 2);
            }

            // This is the inverse of the mapping in the mouse handler. The dot sits at radius
            // mouseRadius * cos(altitude) along the azimuth direction. Altitude 90 puts it at the
            // centre and altitude 0 puts it on the rim.
            ang = d * (90 - azimuth);
            // For azimuth 90 and altitude 60, ang is 0 and r0 is half the radius, so the dot sits
            // halfway from the centre toward E.
            r0 = mouseRadius * Math.Cos(d * altitude);
            x = (float)(mouseX + r0 * Math.Cos(ang));
            y = (float)(mouseY - r0 * Math.Sin(ang));
            // An 8 px dot is drawn centred on the computed point.
            g.FillEllipse(Brushes.Red, x - 4, y - 4, 8, 8);
        }

        private void pnlGL_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseMove is wired to this handler too, so dragging with the left button held moves
            // the light continuously. Moves without a button pressed are ignored here.
            if (e.Button == MouseButtons.Left)
            {
                const double __RTOD = 180 / Math.PI;
                // dY is flipped so that up is positive, as Atan2 expects. A click left of centre
                // gives Atan2 = 180 and azimuth -90, which the loop below wraps to 270 (west);
                // results stay in [0, 360).
                float dX = e.X - mouseX;
                float dY = mouseY - e.Y;

                // Azimuth is measured clockwise from north at the top of the dial. A click
                // straight right of centre gives dX > 0 and dY = 0, so Atan2 is 0 and azimuth is
                // 90 (east). Straight up gives 90 - 90 = 0 (north).
                azimuth = (float)(90 - __RTOD * Math.Atan2(dY, dX));
                while (azimuth < 0) azimuth += 360;

                // R is the click's distance from the dial centre in pixels.
                double R = Math.Sqrt(dX * dX + dY * dY);

                if (R > mouseRadius) R = mouseRadius;

                // The centre of the dial is altitude 90 and the rim is 0. R is clamped to
                // mouseRadius first, so the Acos argument stays in [0, 1] and clicks outside the
                // circle land on the rim at altitude 0. If mouseRadius is 70, a click 35 px from
                // centre gives Acos(0.5), which is 60 degrees.
                altitude = (float)(__RTOD * Math.Acos(R / mouseRadius));

                // The boxes are refreshed so that a later Enter or OK rereads the dragged
                // position, rounded to whole degrees.
                SetValues();
                pnlGL.Invalidate();
                // The light is moved live while dragging, before OK. This is why Cancel has to
                // write the old values back to Light.
                Light.SetPosition(azimuth, altitude);
                // Subscribers hear of the move only after Light has already been updated.
                if (UpdateLight != null)
                    UpdateLight(sender, e);
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the ToolTip created in the constructor, so this also releases the
            // tooltips.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLightOptions));
            this.grpGL = new System.Windows.Forms.GroupBox();
            this.pnlGL = new System.Windows.Forms.Panel();
            this.chkLight = new System.Windows.Forms.CheckBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtLightAzim = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtLightAlt = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.txtAmbient = new System.Windows.Forms.TextBox();
            this.txtDiffuse = new System.Windows.Forms.TextBox();
            this.txtSpecular = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.txtShine = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.grpPos = new System.Windows.Forms.GroupBox();
            this.grpColor = new System.Windows.Forms.GroupBox();
            this.grpGL.SuspendLayout();
            this.grpPos.SuspendLayout();
            this.grpColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpGL
            // 
            this.grpGL.Controls.Add(this.pnlGL);
            this.grpGL.Location = new System.Drawing.Point(9, 32);
            this.grpGL.Margin = new System.Windows.Forms.Padding(2);
            this.grpGL.Name = "grpGL";
            this.grpGL.Padding = new System.Windows.Forms.Padding(2);
            this.grpGL.Size = new System.Drawing.Size(177, 185);
            this.grpGL.TabIndex = 0;
            this.grpGL.TabStop = false;
            this.grpGL.Text = "Position";
            // 
            // pnlGL
            // 
            this.pnlGL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGL.Location = new System.Drawing.Point(2, 15);
            this.pnlGL.Margin = new System.Windows.Forms.Padding(2);
            this.pnlGL.Name = "pnlGL";
            this.pnlGL.Size = new System.Drawing.Size(173, 168);
            this.pnlGL.TabIndex = 5;
            this.pnlGL.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlGL_Paint);
            this.pnlGL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlGL_MouseDown);
            this.pnlGL.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlGL_MouseDown);
            // 
            // chkLight
            // 
            this.chkLight.Location = new System.Drawing.Point(262, 13);
            this.chkLight.Margin = new System.Windows.Forms.Padding(2);
            this.chkLight.Name = "chkLight";
            this.chkLight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkLight.Size = new System.Drawing.Size(117, 20);
            this.chkLight.TabIndex = 1;
            this.chkLight.Text = "Lighting On";
            this.chkLight.UseVisualStyleBackColor = true;
            this.chkLight.CheckedChanged += new System.EventHandler(this.chkLight_CheckedChanged);
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(10, 17);
            this.Label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(117, 20);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "Azimuth";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Label2.Click += new System.EventHandler(this.Label2_Click);
            // 
            // txtLightAzim
            // 
            this.txtLightAzim.Location = new System.Drawing.Point(131, 17);
            this.txtLightAzim.Margin = new System.Windows.Forms.Padding(2);
            this.txtLightAzim.Name = "txtLightAzim";
            this.txtLightAzim.Size = new System.Drawing.Size(61, 20);
            this.txtLightAzim.TabIndex = 2;
            this.txtLightAzim.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Text_Keydown);
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(4, 40);
            this.Label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(123, 20);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "Altitude";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Label1.Click += new System.EventHandler(this.Label1_Click);
            // 
            // txtLightAlt
            // 
            this.txtLightAlt.Location = new System.Drawing.Point(131, 40);
            this.txtLightAlt.Margin = new System.Windows.Forms.Padding(2);
            this.txtLightAlt.Name = "txtLightAlt";
            this.txtLightAlt.Size = new System.Drawing.Size(61, 20);
            this.txtLightAlt.TabIndex = 3;
            this.txtLightAlt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Text_Keydown);
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(155, 229);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(2);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 22);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(262, 229);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(2);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 22);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // txtAmbient
            // 
            this.txtAmbient.Location = new System.Drawing.Point(131, 20);
            this.txtAmbient.Margin = new System.Windows.Forms.Padding(2);
            this.txtAmbient.Name = "txtAmbient";
            this.txtAmbient.Size = new System.Drawing.Size(61, 20);
            this.txtAmbient.TabIndex = 13;
            // 
            // txtDiffuse
            // 
            this.txtDiffuse.Location = new System.Drawing.Point(131, 43);
            this.txtDiffuse.Margin = new System.Windows.Forms.Padding(2);
            this.txtDiffuse.Name = "txtDiffuse";
            this.txtDiffuse.Size = new System.Drawing.Size(61, 20);
            this.txtDiffuse.TabIndex = 12;
            // 
            // txtSpecular
            // 
            this.txtSpecular.Location = new System.Drawing.Point(131, 66);
            this.txtSpecular.Margin = new System.Windows.Forms.Padding(2);
            this.txtSpecular.Name = "txtSpecular";
            this.txtSpecular.Size = new System.Drawing.Size(61, 20);
            this.txtSpecular.TabIndex = 11;
            // 
            // Label5
            // 
            this.Label5.Location = new System.Drawing.Point(7, 20);
            this.Label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(118, 20);
            this.Label5.TabIndex = 9;
            this.Label5.Text = "Ambient";
            this.Label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Label5.Click += new System.EventHandler(this.Label5_Click);
            // 
            // txtShine
            // 
            this.txtShine.Location = new System.Drawing.Point(321, 196);
            this.txtShine.Margin = new System.Windows.Forms.Padding(2);
            this.txtShine.Name = "txtShine";
            this.txtShine.Size = new System.Drawing.Size(61, 20);
            this.txtShine.TabIndex = 10;
            // 
            // Label6
            // 
            this.Label6.Location = new System.Drawing.Point(190, 196);
            this.Label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(125, 20);
            this.Label6.TabIndex = 6;
            this.Label6.Text = "Global Ambient";
            this.Label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label7
            // 
            this.Label7.Location = new System.Drawing.Point(4, 43);
            this.Label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(121, 20);
            this.Label7.TabIndex = 7;
            this.Label7.Text = "Diffuse";
            this.Label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Label7.Click += new System.EventHandler(this.Label7_Click);
            // 
            // Label8
            // 
            this.Label8.Location = new System.Drawing.Point(13, 66);
            this.Label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(112, 20);
            this.Label8.TabIndex = 8;
            this.Label8.Text = "Specular";
            this.Label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Label8.Click += new System.EventHandler(this.Label8_Click);
            // 
            // grpPos
            // 
            this.grpPos.Controls.Add(this.txtLightAzim);
            this.grpPos.Controls.Add(this.Label2);
            this.grpPos.Controls.Add(this.Label1);
            this.grpPos.Controls.Add(this.txtLightAlt);
            this.grpPos.Location = new System.Drawing.Point(190, 34);
            this.grpPos.Margin = new System.Windows.Forms.Padding(2);
            this.grpPos.Name = "grpPos";
            this.grpPos.Padding = new System.Windows.Forms.Padding(2);
            this.grpPos.Size = new System.Drawing.Size(196, 67);
            this.grpPos.TabIndex = 15;
            this.grpPos.TabStop = false;
            this.grpPos.Text = "Position";
            // 
            // grpColor
            // 
            this.grpColor.Controls.Add(this.txtAmbient);
            this.grpColor.Controls.Add(this.Label5);
            this.grpColor.Controls.Add(this.txtSpecular);
            this.grpColor.Controls.Add(this.Label8);
            this.grpColor.Controls.Add(this.txtDiffuse);
            this.grpColor.Controls.Add(this.Label7);
            this.grpColor.Location = new System.Drawing.Point(190, 106);
            this.grpColor.Margin = new System.Windows.Forms.Padding(2);
            this.grpColor.Name = "grpColor";
            this.grpColor.Padding = new System.Windows.Forms.Padding(2);
            this.grpColor.Size = new System.Drawing.Size(196, 87);
            this.grpColor.TabIndex = 14;
            this.grpColor.TabStop = false;
            this.grpColor.Text = "Colors";
            // 
            // frmLightOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 261);
            this.Controls.Add(this.grpPos);
            this.Controls.Add(this.txtShine);
            this.Controls.Add(this.grpColor);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.chkLight);
            this.Controls.Add(this.grpGL);
            this.Controls.Add(this.Label6);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLightOptions";
            this.Tag = "84";
            this.Text = "Light Options...";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmLightOptions_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmLightOptions_HelpRequested);
            this.grpGL.ResumeLayout(false);
            this.grpPos.ResumeLayout(false);
            this.grpPos.PerformLayout();
            this.grpColor.ResumeLayout(false);
            this.grpColor.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
