using EVRALIX.EFDC;
using System;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmLPTInputSetting : Form
    {
        /// <summary>
        /// Loads the selected group into the controls; does nothing when the index is out of range
        /// or the entry is null, so stale values stay on screen.
        /// </summary>
        private void Init_Input()
        {
            // The spinner runs 1..Count+1 once groups exist, matching the one-based value set at
            // the end of this method; with no groups both bounds collapse toward 0 and 1.
            CyspaFyBRwJ.Minimum = LQNpy4bGSOx.Count > 0 ? 1 : 0;
            CyspaFyBRwJ.Maximum = LQNpy4bGSOx.Count + 1;
            if (OE1pyAlMvbn >= 0 && OE1pyAlMvbn < LQNpy4bGSOx.Count && LQNpy4bGSOx[OE1pyAlMvbn] != null)
            {
                // The flag is held true only while the checkbox is set, so its change handler can
                // tell a programmatic load from a user click.
                gygpy7kreBt = true;
                eSypyqKnoh5.Checked = !LQNpy4bGSOx[OE1pyAlMvbn].IsDistributed;
                gygpy7kreBt = false;
                cBApyiGk6CJ.Enabled = !eSypyqKnoh5.Checked;
                if (LQNpy4bGSOx[OE1pyAlMvbn].IsDistributed)
                {
                    vg4pysRcZtX.Text = "Release by    Total Drifters";
                }
                else
                {
                    vg4pysRcZtX.Text = "Release by    Drifters/m3";
                }

                Tb7pyj0HYfp.Text = LQNpy4bGSOx[OE1pyAlMvbn].WS.ToString();

                GSbpyx8nL1K.Text = LQNpy4bGSOx[OE1pyAlMvbn].Volume.ToString("0.000");
                double mass1 = 0.0;
                // Density times volume divided by 1000; e.g. density 900 and volume 2.5 give 2.25,
                // shown with two decimals, while 1000 or more is shown as a whole number.
                mass1 = LQNpy4bGSOx[OE1pyAlMvbn].Density * LQNpy4bGSOx[OE1pyAlMvbn].Volume / 1000.0;
                if (mass1 < 1000)
                {
                    xhUpyBVrlpH.Text = mass1.ToString("0.00");
                }
                else
                {
                    xhUpyBVrlpH.Text = mass1.ToString("0");
                }
                Majpyht04Ar.Checked = LQNpy4bGSOx[OE1pyAlMvbn].BedFix;

                ygOpyuFhWJH.Text = LQNpy4bGSOx[OE1pyAlMvbn].NumDrifters.ToString();

                whMpySGms4V.Checked = LQNpy4bGSOx[OE1pyAlMvbn].OilSpill;
                Radio_Check(LQNpy4bGSOx[OE1pyAlMvbn].OilSpill);
                Majpyht04Ar.Checked = LQNpy4bGSOx[OE1pyAlMvbn].BedFix;
                Tb7pyj0HYfp.Text = LQNpy4bGSOx[OE1pyAlMvbn].WS.ToString();

                k9fpye6GE2K.Text = LQNpy4bGSOx[OE1pyAlMvbn].PolyFile;
                NNupyrA5GuG.Text = LQNpy4bGSOx[OE1pyAlMvbn].DayStart.ToString();
                O7PpyWL27NJ.Text = LQNpy4bGSOx[OE1pyAlMvbn].DayEnd.ToString();
                S7gpybF7sfN.Checked = LQNpy4bGSOx[OE1pyAlMvbn].UsePoly;

                vLWpydQtcwL.Text = LQNpy4bGSOx[OE1pyAlMvbn].DelX.ToString();
                k2YpyI06HiJ.Text = LQNpy4bGSOx[OE1pyAlMvbn].DelY.ToString();

                // SEEDH 0 checks the first radio button and 1 the second; any other value leaves
                // both unchecked.
                u5WpywEVnTT.Checked = LQNpy4bGSOx[OE1pyAlMvbn].SEEDH == 0 ? true : false;
                rdbpyEkvCor.Checked = LQNpy4bGSOx[OE1pyAlMvbn].SEEDH == 1 ? true : false;
                // Runs after SEEDH is shown so the vertical seeding buttons and step text follow
                // the same group.
                Radio_Seed_Check();
                // One-based display of the zero-based group index; it must lie within the bounds
                // set above or the assignment throws.
                CyspaFyBRwJ.Value = OE1pyAlMvbn + 1;
            }
        }

        /// <summary>
        /// Copies the controls back into the selected group; returns false only when the day checks
        /// in Set_Day fail, and true when no valid group is selected.
        /// </summary>
        private bool SetModelXY()
        {
            if (OE1pyAlMvbn >= 0 && OE1pyAlMvbn < LQNpy4bGSOx.Count && LQNpy4bGSOx[OE1pyAlMvbn] != null)
            {
                LQNpy4bGSOx[OE1pyAlMvbn].IsDistributed = !eSypyqKnoh5.Checked;
                // A failed parse leaves 0 in the field, since TryParse writes the default value on
                // failure.
                float.TryParse(Tb7pyj0HYfp.Text, out LQNpy4bGSOx[OE1pyAlMvbn].WS);

                LQNpy4bGSOx[OE1pyAlMvbn].OilSpill = whMpySGms4V.Checked ? true : false;
                LQNpy4bGSOx[OE1pyAlMvbn].BedFix = Majpyht04Ar.Checked ? true : false;

                LQNpy4bGSOx[OE1pyAlMvbn].PolyFile = k9fpye6GE2K.Text;

                double.TryParse(vLWpydQtcwL.Text, out LQNpy4bGSOx[OE1pyAlMvbn].DelX);
                double.TryParse(k2YpyI06HiJ.Text, out LQNpy4bGSOx[OE1pyAlMvbn].DelY);

                LQNpy4bGSOx[OE1pyAlMvbn].UsePoly = S7gpybF7sfN.Checked ? true : false;

                if (u5WpywEVnTT.Checked) { LQNpy4bGSOx[OE1pyAlMvbn].SEEDH = 0; }
                else { LQNpy4bGSOx[OE1pyAlMvbn].SEEDH = 1; }

                Seed_Value();

                // Days are validated last, so every other field is already stored even when this
                // returns false.
                return Set_Day();
            }
            return true;
        }


        /// <summary>
        /// Start must not exceed the upper duration bound and end must not precede the lower bound;
        /// a failed check marks the field, focuses it and stores nothing. Unparsable text counts as
        /// 0.
        /// </summary>
        private bool Set_Day()
        {
            double start, end, x1, x2;

            double.TryParse(lXxpa37XGEI.Text, out x1);
            double.TryParse(yGdpasGdQqG.Text, out x2);

            double.TryParse(NNupyrA5GuG.Text, out start);
            double.TryParse(O7PpyWL27NJ.Text, out end);

            if (start > x2)
            {
                C1ppaoPFb5v.SetError(NNupyrA5GuG, "Start is beyond selected duration.");
                NNupyrA5GuG.Focus();
                return false;
            }
            else
            {
                // An empty message clears any earlier error mark on the field.
                C1ppaoPFb5v.SetError(NNupyrA5GuG, "");
            }

            if (end < x1)
            {
                C1ppaoPFb5v.SetError(O7PpyWL27NJ, "End is beyond selected duration.");
                O7PpyWL27NJ.Focus();
                return false;
            }
            else
            {
                C1ppaoPFb5v.SetError(O7PpyWL27NJ, "");
            }

            if (!eSypyqKnoh5.Checked)
            {
                // The old values are compared before they are overwritten below; this order is
                // what lets the notice detect a change.
                if (end != LQNpy4bGSOx[OE1pyAlMvbn].DayEnd || start != LQNpy4bGSOx[OE1pyAlMvbn].DayStart)
                {
                    System.Windows.MessageBox.Show("The time you set in Run Control will be displayed in the model");
                }


            }

            LQNpy4bGSOx[OE1pyAlMvbn].DayStart = start;
            LQNpy4bGSOx[OE1pyAlMvbn].DayEnd = end;
            return true;
        }



        /// <summary>
        /// Checks whichever vertical seeding button's Tag equals the group's SEEDV; skipped while
        /// the list has no selection.
        /// </summary>
        private void Radio_Seed_Check()
        {
            if (Gl1pyC8L0P5.SelectedIndex == -1)
            {
                return;
            }
            // Each Tag must hold a whole number that fits a 16-bit integer, or the conversion
            // throws.
            int irdb = Convert.ToInt16(maHpa71eHC7.Tag);
            maHpa71eHC7.Checked = irdb == LQNpy4bGSOx[OE1pyAlMvbn].SEEDV;
            irdb = Convert.ToInt16(IPXpaZUmOk9.Tag);
            IPXpaZUmOk9.Checked = irdb == LQNpy4bGSOx[OE1pyAlMvbn].SEEDV;
            irdb = Convert.ToInt16(mAepaARVvnD.Tag);
            mAepaARVvnD.Checked = irdb == LQNpy4bGSOx[OE1pyAlMvbn].SEEDV;
            irdb = Convert.ToInt16(n46payUuOXq.Tag);
            n46payUuOXq.Checked = irdb == LQNpy4bGSOx[OE1pyAlMvbn].SEEDV;
            J60pa46PCCa.Text = LQNpy4bGSOx[OE1pyAlMvbn].SeedD.ToString();
        }

        /// <summary>
        /// Mirror of Radio_Seed_Check: the last checked button in this order decides SEEDV, and if
        /// none is checked SEEDV keeps its old value.
        /// </summary>
        private void Seed_Value()
        {
            if (Gl1pyC8L0P5.SelectedIndex == -1)
            {
                return;
            }
            int irdb = Convert.ToInt16(maHpa71eHC7.Tag);
            if (maHpa71eHC7.Checked) LQNpy4bGSOx[OE1pyAlMvbn].SEEDV = irdb;
            irdb = Convert.ToInt16(IPXpaZUmOk9.Tag);
            if (IPXpaZUmOk9.Checked) LQNpy4bGSOx[OE1pyAlMvbn].SEEDV = irdb;
            irdb = Convert.ToInt16(mAepaARVvnD.Tag);
            if (mAepaARVvnD.Checked) LQNpy4bGSOx[OE1pyAlMvbn].SEEDV = irdb;
            irdb = Convert.ToInt16(n46payUuOXq.Tag);
            if (n46payUuOXq.Checked) LQNpy4bGSOx[OE1pyAlMvbn].SEEDV = irdb;
            double.TryParse(J60pa46PCCa.Text, out LQNpy4bGSOx[OE1pyAlMvbn].SeedD);
        }

        private void Usepoly_CheckedChanged(object sender, EventArgs e)
        {
            vLWpydQtcwL.Enabled = true;
            k2YpyI06HiJ.Enabled = true;
            // Step fields are enabled first; the point handler disables them again when point
            // release is chosen.
            Usepoly_check(sender, e);
            TrackLogs.InsertCode(82001, "");
        }
        private void Usepoly_check(object sender, EventArgs e)
        {

            // Polygon seeding disables the manual extent fields and shows the polygon control
            // instead.
            p52py1EwXOt.Enabled = !S7gpybF7sfN.Checked;
            KrKpytEY13s.Enabled = !S7gpybF7sfN.Checked;
            SmppyyZKUvb.Enabled = !S7gpybF7sfN.Checked;
            G0EpyK4jS3u.Enabled = !S7gpybF7sfN.Checked;
            Pvlpyaqv4No.Enabled = !S7gpybF7sfN.Checked;
            zbppy6ApH9h.Visible = S7gpybF7sfN.Checked;
        }

        private void rdbPoint_CheckedChanged(object sender, EventArgs e)
        {
            vLWpydQtcwL.Enabled = false;
            k2YpyI06HiJ.Enabled = false;
            TrackLogs.InsertCode(82002, "");
        }

        private void BtnReleasePoint_Click(object sender, EventArgs e)
        {
            // A negative minimum X means no drifter extent is set yet, so the grid extent is used.
            if (GDmpypcJcJV.LPTModule.DrifterXMin < 0)
            {
                GDmpypcJcJV.LPTModule.DrifterXMin = GDmpypcJcJV.Grid.Xmin;
                GDmpypcJcJV.LPTModule.DrifterYMin = GDmpypcJcJV.Grid.Ymin;
                GDmpypcJcJV.LPTModule.DrifterXMax = GDmpypcJcJV.Grid.Xmax;
                GDmpypcJcJV.LPTModule.DrifterYMax = GDmpypcJcJV.Grid.Ymax;
            }

            // The text boxes are always filled from the grid extent, even when a drifter extent
            // already exists.
            p52py1EwXOt.Text = GDmpypcJcJV.Grid.Xmax.ToString();
            SmppyyZKUvb.Text = GDmpypcJcJV.Grid.Xmin.ToString();
            KrKpytEY13s.Text = GDmpypcJcJV.Grid.Ymax.ToString();
            G0EpyK4jS3u.Text = GDmpypcJcJV.Grid.Ymin.ToString();
        }

        private void rdbMainChannel_CheckedChanged(object sender, EventArgs e)
        {
            if (IPXpaZUmOk9.Checked)
            {
                fT0paDie9HD.Visible = true;
                fT0paDie9HD.Text = "Time Delay:";
                J60pa46PCCa.Visible = true;
                TrackLogs.InsertCode(83003, "");
            }
        }

        private void rdbChannelStreamLine_CheckedChanged(object sender, EventArgs e)
        {
            if (mAepaARVvnD.Checked)
            {
                fT0paDie9HD.Visible = true;
                fT0paDie9HD.Text = "X Step:";
                J60pa46PCCa.Visible = true;
                TrackLogs.InsertCode(83002, "");
            }
        }

        /// <summary>
        /// The handler logs even when this button was just unchecked, unlike the other seeding
        /// handlers.
        /// </summary>
        private void rdbCenterLine_CheckedChanged(object sender, EventArgs e)
        {
            if (maHpa71eHC7.Checked)
            {
                fT0paDie9HD.Visible = false;
                fT0paDie9HD.Text = "X Step:";
                J60pa46PCCa.Visible = false;
            }
            TrackLogs.InsertCode(83001, "");
        }


        private void rdbSEEDHActive_CheckedChanged(object sender, EventArgs e)
        {
            if (SuCpaT2Sh8c.Checked)
            {
                pYkpaSHAbMy.Text = "Flow";
                xPNpaPBGMXw.Text = "Fraction Of Total Flow:";
                // Time values are divided by 3600, turning seconds into hours, e.g. 7200 shows as
                // 2.
                if (GDmpypcJcJV.LPTModule.DrifterDIFOP != 0)
                {
                    nkMpalaS7as.Text = ((GDmpypcJcJV.LPTModule.DrifterPgroupDIT) / 3600.0).ToString();
                    pIZpaUyTa6U.Text = (GDmpypcJcJV.LPTModule.DrifterPcurrentDIT / 3600.0).ToString();
                }
            }
            TrackLogs.InsertCode(81001, "");
        }

        private void rdbSEEDHDepth_CheckedChanged(object sender, EventArgs e)
        {
            if (yFGpauYPjNM.Checked)
            {
                pYkpaSHAbMy.Text = "Depth";
                xPNpaPBGMXw.Text = "Fraction Of Total Depth:";
            }
            TrackLogs.InsertCode(81002, "");
        }

        /// <summary>
        /// Saves the timing, settling, oil and release-mode fields to the group picked in the list
        /// before the list changes; skipped with no selection.
        /// </summary>
        private void SaveDrifterSetting()
        {
            if (Gl1pyC8L0P5.SelectedIndex == -1)
            {
                return;
            }
            EEDrifterGroup cGroup = LQNpy4bGSOx[Gl1pyC8L0P5.SelectedIndex];
            double.TryParse(NNupyrA5GuG.Text, out cGroup.DayStart);
            double.TryParse(O7PpyWL27NJ.Text, out cGroup.DayEnd);
            float.TryParse(Tb7pyj0HYfp.Text, out cGroup.WS);
            cGroup.OilSpill = whMpySGms4V.Checked;
            cGroup.IsDistributed = !eSypyqKnoh5.Checked;
        }

        private void btn_add_new_Click(object sender, EventArgs e)
        {
            // The current edits are saved before the new group takes the selection.
            SaveDrifterSetting();
            EEDrifterGroup cGroup = new EEDrifterGroup(GDmpypcJcJV, 1);
            cGroup.ID = Microsoft.VisualBasic.Interaction.InputBox("Please type the group name:", "Add Group", "Drifter Group" + (LQNpy4bGSOx.Count + 1).ToString(), -1, -1);
            // An empty name, which InputBox returns on Cancel, aborts the add with nothing
            // created.
            if (cGroup.ID == "")
            {
                return;
            }
            LQNpy4bGSOx.Add(cGroup);
            CyspaFyBRwJ.Minimum = LQNpy4bGSOx.Count > 0 ? 1 : 0;
            CyspaFyBRwJ.Maximum = LQNpy4bGSOx.Count + 1;
            // The list is rebound to a fresh BindingSource so it shows the added group.
            this.Gl1pyC8L0P5.DataSource = new BindingSource(LQNpy4bGSOx, null);
            Gl1pyC8L0P5.SelectedIndex = LQNpy4bGSOx.Count - 1;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Do you want to remove selected drifter group?", "Remove Group", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            // Drifter positions of the removed group are dropped first so the oil totals below are
            // recounted without them.
            A8tpyDyaR7e.RemoveAll(delegate(DrifterPosition x) { return x.Index == OE1pyAlMvbn; });
            EVRALIX.EFDC.LPTModule.Drifter_Group_Count(A8tpyDyaR7e, LQNpy4bGSOx, LQNpy4bGSOx.Count, ref GDmpypcJcJV.LPTModule.OilTotalVolume, ref GDmpypcJcJV.LPTModule.OilTotalMass);
            // The polygon path is restored after removal, which would otherwise replace the text
            // box content.
            string path = k9fpye6GE2K.Text;
            btn_remove_Click(sender, e);
            k9fpye6GE2K.Text = path;
        }

        private void btn_clear_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Do you want to remove all drifter groups?", "Remove All Groups", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            // Every drifter position is cleared before the totals are recounted, so the oil volume
            // and mass reflect no drifters.
            A8tpyDyaR7e.Clear();
            EVRALIX.EFDC.LPTModule.Drifter_Group_Count(A8tpyDyaR7e, LQNpy4bGSOx, LQNpy4bGSOx.Count, ref GDmpypcJcJV.LPTModule.OilTotalVolume, ref GDmpypcJcJV.LPTModule.OilTotalMass);
            btn_remove_Click(sender, e);
        }
    }
}
