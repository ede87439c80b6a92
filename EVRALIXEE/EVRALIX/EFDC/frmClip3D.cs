/*
 * Edits how a layer is blanked in 3D: clipping by I, J and K cell-index ranges, and clipping by a
 * lower and upper data value. The constructor loads the layer's current settings into the controls
 * through SetValues, and the OK button writes them back through GetValues, which also rebuilds and
 * redraws 3D views. cbx_Action keeps each input enabled only while its checkbox is ticked.
 * Blanking is stored as one code: 0 none, 1 index clipping, 2 value clipping, 3 both.
 */
using System;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public partial class frmClip3D : Form
    {
        /// <summary>
        /// The layer every setting is read from and written to; SetValues and GetValues do nothing
        /// when it is null.
        /// </summary>
        EFDC_Layer layer;
        public bool isUSC = false;
        public frmClip3D(EFDC_Layer layer, bool clipValue = true)
        {
            InitializeComponent();
            this.layer = layer;
            SetValues();
            // With value clipping hidden, the form shrinks by that panel's height so no empty band
            // is left above the buttons.
            if (!clipValue)
            {
                grpb_clip_value.Visible = false;
                this.Height -= grpb_clip_value.Height;
            }
        }

        public void SetValues()
        {
            if (layer != null)
            {
                Grid g = layer.Model.Grid;

                // Code 3 ticks both boxes; e.g. Blanking 2 ticks only cbx_value.
                cbx_clip.Checked = layer.Blanking == 1 || layer.Blanking == 3;
                cbx_value.Checked = layer.Blanking == 2 || layer.Blanking == 3;

                // A range can only be edited when clipping is on and the grid has more than one
                // cell along that axis.
                nud_clip_I1.Enabled = cbx_clip.Checked && g.IC > 1;
                nud_clip_I1.Maximum = g.IC;
                // Maximum is set before Value so the clamped value is accepted; the stored index
                // is clamped to 3..IC, e.g. with IC 50, I1 0 shows 3 and I1 80 shows 50.
                nud_clip_I1.Value = layer.I1 < 3 ? 3 : layer.I1 > g.IC ? g.IC : layer.I1;
                nud_clip_I1.Minimum = 3;
                nud_clip_I2.Enabled = cbx_clip.Checked && g.IC > 1;
                nud_clip_I2.Maximum = g.IC;
                // int.MinValue marks an unset upper index, which shows the full extent.
                nud_clip_I2.Value = layer.I2 == int.MinValue ? nud_clip_I2.Maximum : layer.I2 < 3 ? 3 : layer.I2 > g.IC ? g.IC : layer.I2;
                nud_clip_I2.Minimum = 3;
                nud_clip_J1.Enabled = cbx_clip.Checked && g.JC > 1;
                nud_clip_J1.Maximum = g.JC;
                nud_clip_J1.Value = layer.J1 < 3 ? 3 : layer.J1 > g.JC ? g.JC : layer.J1;
                nud_clip_J1.Minimum = 3;
                nud_clip_J2.Enabled = cbx_clip.Checked && g.JC > 1;
                nud_clip_J2.Maximum = g.JC;
                nud_clip_J2.Value = layer.J2 == int.MinValue ? nud_clip_J2.Maximum : layer.J2 < 3 ? 3 : layer.J2 > g.JC ? g.JC : layer.J2;
                nud_clip_J2.Minimum = 3;
                // Volume views take their K range from the model's KB instead of the grid's KC,
                // and K starts at 1 rather than 3.
                if (layer.Parameter.View3D == Parameter.View3DType.VolumeBed || layer.Parameter.View3D == Parameter.View3DType.VolumeZLJ)
                {
                    nud_clip_K1.Enabled = cbx_clip.Checked && layer.Model.KB > 1;
                    nud_clip_K1.Maximum = layer.Model.KB;
                    nud_clip_K1.Value = layer.K1 < 1 ? 1 : layer.K1 > layer.Model.KB ? layer.Model.KB : layer.K1;
                    nud_clip_K1.Minimum = 1;
                    nud_clip_K2.Enabled = cbx_clip.Checked && layer.Model.KB > 1;
                    nud_clip_K2.Maximum = layer.Model.KB;
                    nud_clip_K2.Value = layer.K2 == int.MinValue ? nud_clip_K2.Maximum : layer.K2 < 1 ? 1 : layer.K2 > layer.Model.KB ? layer.Model.KB : layer.K2;
                    nud_clip_K2.Minimum = 1;
                }
                else
                {
                    nud_clip_K1.Enabled = cbx_clip.Checked && g.KC > 1;
                    nud_clip_K1.Maximum = g.KC;
                    nud_clip_K1.Value = layer.K1 < 1 ? 1 : layer.K1 > g.KC ? g.KC : layer.K1;
                    nud_clip_K1.Minimum = 1;
                    nud_clip_K2.Enabled = cbx_clip.Checked && g.KC > 1;
                    nud_clip_K2.Maximum = g.KC;
                    nud_clip_K2.Value = layer.K2 == int.MinValue ? nud_clip_K2.Maximum : layer.K2 < 1 ? 1 : layer.K2 > g.KC ? g.KC : layer.K2;
                    nud_clip_K2.Minimum = 1;
                }

                // Only EE_Volume layers carry clip values; the float.MinValue and float.MaxValue
                // sentinels mean no bound and show as empty text.
                if (layer is EE_Volume)
                {
                    tbx_lower.Text = layer.LowerClipValue > float.MinValue ? Convert.ToString(layer.LowerClipValue) : "";
                    tbx_upper.Text = layer.UpperClipValue < float.MaxValue ? Convert.ToString(layer.UpperClipValue) : "";
                }
                else
                {
                    tbx_lower.Text = tbx_upper.Text = "";
                }
                tbx_lower.Enabled = cbx_value.Checked;
                tbx_upper.Enabled = cbx_value.Checked;
                // Enables the controls again from the checkboxes; volume views use KB for K.
                cbx_Action(null, null);
            }
        }

        public void GetValues()
        {
            if (layer != null)
            {
                Grid g = layer.Model.Grid;
                bool clip = cbx_clip.Checked;
                bool value = cbx_value.Checked;

                // Both checkboxes combine into the single Blanking code, and one TrackLogs code is
                // recorded for each kind of clipping turned on.
                if (value && clip)
                {
                    layer.Blanking = 3;
                    TrackLogs.InsertCode(121014);
                    TrackLogs.InsertCode(121015);
                }
                else if (value)
                {
                    layer.Blanking = 2;
                    TrackLogs.InsertCode(121015);
                }
                else if (clip)
                {
                    layer.Blanking = 1;
                    TrackLogs.InsertCode(121014);
                }
                else
                {
                    layer.Blanking = 0;
                }

                // When index clipping is off, the range goes back to the full grid, 3..IC, 3..JC
                // and 1..KC (1..KB for volume views), so a later SetValues starts unclipped.
                layer.I1 = clip ? (int)nud_clip_I1.Value : 3;
                layer.I2 = clip ? (int)nud_clip_I2.Value : g.IC;
                layer.J1 = clip ? (int)nud_clip_J1.Value : 3;
                layer.J2 = clip ? (int)nud_clip_J2.Value : g.JC;
                layer.K1 = clip ? (int)nud_clip_K1.Value : 1;
                // The default K2 must follow the same volume-view rule as SetValues, or a volume
                // layer would be reset to KC instead of KB.
                layer.K2 = clip ? (int)nud_clip_K2.Value : (layer.Parameter.View3D == Parameter.View3DType.VolumeBed || layer.Parameter.View3D == Parameter.View3DType.VolumeZLJ) ? layer.Model.KB : g.KC;

                if (layer is EE_Volume)
                {
                    if (value)
                    {
                        // Empty or unreadable text is given the same no-bound sentinels that
                        // SetValues turns back into empty fields.
                        layer.LowerClipValue = Utilities.ParseFlt(tbx_lower.Text, float.MinValue);
                        layer.UpperClipValue = Utilities.ParseFlt(tbx_upper.Text, float.MaxValue);
                    }
                    else
                    {
                        // Turning value clipping off removes both bounds, so the fields reopen
                        // empty.
                        layer.LowerClipValue = float.MinValue;
                        layer.UpperClipValue = float.MaxValue;
                    }
                }

                // Only layers in a 3D view are rebuilt; Update3D runs before Draw3D so the drawing
                // uses the new ranges and bounds.
                if (layer.IsView3D)
                {
                    layer.Update3D(layer.Viewer, layer.Time, layer.TimeIdx, null);
                    layer.Draw3D((View3D)layer.Viewer, false);
                }
                SendKeys.Send("{HOME}");
            }
        }
        /// <summary>
        /// btn_ok has DialogResult OK, so the dialog closes after this handler; Cancel closes
        /// without writing anything to the layer.
        /// </summary>
        void btn_ok_Click(object sender, EventArgs e)
        {
            GetValues();
        }

        void nud_clip_ValueChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Called by both checkboxes and at the end of SetValues, so it ignores its arguments and
        /// repeats the enable rules from SetValues, including KB for volume views.
        /// </summary>
        void cbx_Action(object sender, EventArgs e)
        {
            Grid g = layer.Model.Grid;
            nud_clip_I1.Enabled = cbx_clip.Checked && g.IC > 1;
            nud_clip_I2.Enabled = cbx_clip.Checked && g.IC > 1;
            nud_clip_J1.Enabled = cbx_clip.Checked && g.JC > 1;
            nud_clip_J2.Enabled = cbx_clip.Checked && g.JC > 1;
            bool vol = layer.Parameter.View3D == Parameter.View3DType.VolumeBed || layer.Parameter.View3D == Parameter.View3DType.VolumeZLJ;
            nud_clip_K1.Enabled = cbx_clip.Checked && (vol ? layer.Model.KB > 1 : g.KC > 1);
            nud_clip_K2.Enabled = cbx_clip.Checked && (vol ? layer.Model.KB > 1 : g.KC > 1);
            tbx_lower.Enabled = cbx_value.Checked;
            tbx_upper.Enabled = cbx_value.Checked;
        }

        /// <summary>
        /// F1 opens the form's help and marks the request handled so it goes no further.
        /// </summary>
        void Clip3DForm_HelpRequested(object sender, HelpEventArgs e)
        {
            Control ctl = (Control)sender;
            CommonLib.ShowHelp(this);
            e.Handled = true;
        }

        /// <summary>
        /// Cancelling the event stops the form from entering the question-mark pointer mode after
        /// showing help.
        /// </summary>
        void Clip3DForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
            e.Cancel = true;
        }

    }
}
