using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The habitat form's layout (frmHabitat.Designer.cs is another dialog's: DSS/CSV habitat file input):
    /// the controls frmHabitat.cs declares, in a plain flow on each tab, and the parameter lists it fills.
    /// </summary>
    public partial class frmHabitat
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            FormLayout.CreateControls(this);
            this.toolTip = new ToolTip(this.components);

            FormLayout.Flow(grpEditExtremes, lblEditExtreme, cboEditExtreme, lblEditRegion, cboEditRegion, lblEditLayer, tbEditLayer, btnEditLayer,
                tbEditCell, lblEditOutput, tbEditOutput, btnEditOutput);
            FormLayout.Flow(grpEditTimes, chkEditAllTimes, lblEditStartTime, tbEditStartTime, tbEditStartDate, lblEditEndTime, tbEditEndTime, tbEditEndDate, btnEditTimes);
            FormLayout.Flow(tpHabitatEdit, lblEditRunName, tbEditRunName, lblHCLSettings, tbHCLSettings,
                lblEditParameter1, cboEditParameter1, chkEditParameter1, tbEditLimit1, tbEditLimit2, tbEditLimit3,
                lblEditParameter2, cboEditParameter2, chkEditParameter2, tbEditLimit4, tbEditLimit5, tbEditLimit6,
                lblEditParameter3, cboEditParameter3, chkEditParameter3, tbEditLimit7, tbEditLimit8, tbEditLimit9,
                lblEditParameter4, cboEditParameter4, chkEditParameter4, tbEditLimit10, tbEditLimit11, tbEditLimit12,
                lblEditParameter5, cboEditParameter5, chkEditParameter5, tbEditLimit13, tbEditLimit14, tbEditLimit15,
                lblEditLimits, grpEditTimes, grpEditExtremes, btnEditAction1, btnEditAction2, btnEditAction3);

            FormLayout.Flow(grpDevelExtremes, lblDevelResult, cboDevelResult, lblDevelLayer, tbDevelLayer, btnDevelLayer, tbDevelOutput, btnDevelOutput);
            FormLayout.Flow(grpDevelTimes, lblDevelStartTime, tbDevelStartTime, tbDevelStartDate, lblDevelEndTime, tbDevelEndTime, tbDevelEndDate, btnDevelTimes);
            FormLayout.Flow(grpDevelRun, lblHabitatRun, tbHabitatRun, bCalcHabitat, btnDevelRun);
            FormLayout.Flow(tpHabitatDevel, lblRunName, tbRunName, lblHSCSettings, tbHSCSettings, lblDevelFile, tbDevelFile,
                lblDevelParameter1, cboDevelParameter1, chkDevelParameter1, tbDevelLimit1, tbDevelLimit2,
                lblDevelParameter2, cboDevelParameter2, chkDevelParameter2, tbDevelLimit3, tbDevelLimit4,
                lblDevelParameter3, cboDevelParameter3, chkDevelParameter3, tbDevelLimit5, tbDevelLimit6,
                lblDevelParameter4, cboDevelParameter4, chkDevelParameter4, tbDevelLimit7, tbDevelLimit8,
                lblDevelParameter5, cboDevelParameter5, chkDevelParameter5, tbDevelLimit9, tbDevelLimit10,
                lblDevelLimits, tbHSILine, bReadHSI, bDeleteHSCLine, grpDevelTimes, grpDevelExtremes, grpDevelRun,
                btnDevelAction1, btnDevelAction2, btnDevelAction3, btnDevelAction4, btnDevelAction5, btnDevelAction6, btnDevelAction7, btnDevelAction8);
            foreach (GroupBox g in new[] { grpEditExtremes, grpEditTimes, grpDevelExtremes, grpDevelTimes, grpDevelRun })
                g.Size = new Size(360, 150);

            FormLayout.Flow(pnlTop, lblFile1, tbFile1, btnFile1, lblFile2, tbFile2, btnFile2);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Height = 60;
            tcHabitat.TabPages.AddRange(new[] { tpHabitatEdit, tpHabitatDevel });
            tcHabitat.Dock = DockStyle.Fill;
            pnlMain.Controls.Add(tcHabitat);
            pnlMain.Dock = DockStyle.Fill;
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Click += (sender, e) => SaveHabitat(tcHabitat.TabPages.Contains(tpHabitatEdit));
            FormLayout.Flow(pnlBottom, btnOK, btnCancel).FlowDirection = FlowDirection.RightToLeft;
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Height = 36;
            statusStrip.Items.AddRange(new ToolStripItem[] { tsslStatus, tsslMessage, tspbProgress });

            foreach (Control c in new Control[] { tpHabitatEdit, tpHabitatDevel, pnlTop, pnlBottom })
                foreach (Control box in c.Controls[0].Controls)
                    SetText(box);
            tpHabitatEdit.Text = "Critical Limits";
            tpHabitatDevel.Text = "Habitat Suitability";
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(800, 600);
            this.Controls.AddRange(new Control[] { pnlMain, pnlTop, pnlBottom, statusStrip });
            this.Text = "Habitat";
        }

        /// <summary>A label, button, check box or group box with no text shows its name less the type prefix.</summary>
        private static void SetText(Control c)
        {
            if ((c is Label || c is ButtonBase || c is GroupBox) && c.Text == "")
                c.Text = c.Name.Substring(c.Name.StartsWith("b") && !c.Name.StartsWith("btn") ? 1 : 3);
            if (c is GroupBox)
                foreach (Control box in c.Controls[0].Controls)
                    SetText(box);
        }

        /// <summary>
        /// Fills one parameter slot: a blank entry, then the habitat parameters (DEPTH first, so index 1
        /// is depth), and selects the slot's stored parameter (the HSC curves for development, else the
        /// critical limits).
        /// </summary>
        private void cbParameter(ComboBox combo, int index, bool isDevelopment)
        {
            combo.Items.Clear();
            combo.Items.AddRange(new object[] { "", "DEPTH", "VELOCITY", "SALINITY", "TEMPERATURE", "WQWC", "SEDERO" });
            EVRALIX.EFDC.HabitatType[] stored = isDevelopment ? modHabitat.HabHSC : modHabitat.HabitatCriteria;
            combo.SelectedIndex = (stored != null && index < stored.Length && stored[index] != null) ? Math.Max(0, combo.FindString(stored[index].Desc ?? "")) : 0;
        }

        /// <summary>Stores the shown tab's run name and time window, and both settings files, in the habitat module.</summary>
        private void SaveHabitat(bool edit)
        {
            modHabitat.HabitatRun = (edit ? tbEditRunName : tbRunName).Text;
            modHabitat.HabStart = Utilities.ParseDbl((edit ? tbEditStartTime : tbDevelStartTime).Text, modHabitat.HabStart, "");
            modHabitat.HabEnd = Utilities.ParseDbl((edit ? tbEditEndTime : tbDevelEndTime).Text, modHabitat.HabEnd, "");
            modHabitat.HSCSettings = tbHSCSettings.Text;
            modHabitat.HCLSettings = tbHCLSettings.Text;
        }

        /// <summary>Development tab: a slot is checked when a parameter is chosen in it.</summary>
        private void SetHabitatControlsByDefault()
        {
            CheckBox[] checks = { chkDevelParameter1, chkDevelParameter2, chkDevelParameter3, chkDevelParameter4, chkDevelParameter5 };
            ComboBox[] combos = { cboDevelParameter1, cboDevelParameter2, cboDevelParameter3, cboDevelParameter4, cboDevelParameter5 };
            for (int i = 0; i < 5; i++)
                checks[i].Checked = combos[i].SelectedIndex > 0;
        }

        /// <summary>Critical limits tab: a slot is checked when a parameter is chosen in it; all times by default.</summary>
        private void SetHabitatControls2ByDefault()
        {
            CheckBox[] checks = { chkEditParameter1, chkEditParameter2, chkEditParameter3, chkEditParameter4, chkEditParameter5 };
            ComboBox[] combos = { cboEditParameter1, cboEditParameter2, cboEditParameter3, cboEditParameter4, cboEditParameter5 };
            for (int i = 0; i < 5; i++)
                checks[i].Checked = combos[i].SelectedIndex > 0;
            chkEditAllTimes.Checked = true;
        }
    }
}
