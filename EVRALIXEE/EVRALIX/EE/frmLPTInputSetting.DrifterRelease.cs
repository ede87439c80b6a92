/*
 * Edits per-group drifter release settings held in mDrifterGrpList, and adds and removes groups.
 * Init_Input copies the group at mGrpIndex into the form's controls, and SetModelXY, Seed_Value
 * and Set_Day copy the controls back into that group. The remaining handlers switch related
 * controls on or off, change labels and log an action code through TrackLogs. SaveDrifterSetting
 * writes to the group selected in cmbOil, not the one at mGrpIndex, and runs before a new group
 * changes the selection.
 */
using EVRALIX.EFDC;
using System;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmLPTInputSetting : Form
    {
        private void Init_Input()
        {
            // The counter is 1-based. With 3 groups it runs from 1 to 4, and with no groups from 0
            // to 1.
            m_mouseCounter.Minimum = mDrifterGrpList.Count > 0 ? 1 : 0;
            m_mouseCounter.Maximum = mDrifterGrpList.Count + 1;
            // The index, range and null checks mean an empty list or an out-of-range mGrpIndex
            // leaves every control untouched.
            if (mGrpIndex >= 0 && mGrpIndex < mDrifterGrpList.Count && mDrifterGrpList[mGrpIndex] != null)
            {
                // Setting Checked raises CheckedChanged synchronously, so mLoadingGroup is true
                // during that handler and false again right after.
                mLoadingGroup = true;
                chkAllAtGroupTimes.Checked = !mDrifterGrpList[mGrpIndex].IsDistributed;
                mLoadingGroup = false;
                btnSetDateRange.Enabled = !chkAllAtGroupTimes.Checked;
                if (mDrifterGrpList[mGrpIndex].IsDistributed)
                {
                    lblReleaseBy.Text = "Release by    Total Drifters";
                }
                else
                {
                    lblReleaseBy.Text = "Release by    Drifters/m3";
                }

                txtSettlingVelocity.Text = mDrifterGrpList[mGrpIndex].WS.ToString();

                txtGroupVolume.Text = mDrifterGrpList[mGrpIndex].Volume.ToString("0.000");
                double mass1 = 0.0;
                // The mass is Density times Volume divided by 1000. For example, 900 × 2.5 / 1000
                // gives 2.25, shown as "2.25", while 900 × 2000 / 1000 gives 1800, shown as "1800"
                // with no decimals.
                mass1 = mDrifterGrpList[mGrpIndex].Density * mDrifterGrpList[mGrpIndex].Volume / 1000.0;
                if (mass1 < 1000)
                {
                    txtGroupMass.Text = mass1.ToString("0.00");
                }
                else
                {
                    txtGroupMass.Text = mass1.ToString("0");
                }
                chkBedFix.Checked = mDrifterGrpList[mGrpIndex].BedFix;

                txtGroupDrifters.Text = mDrifterGrpList[mGrpIndex].NumDrifters.ToString();

                chkOilSpill.Checked = mDrifterGrpList[mGrpIndex].OilSpill;
                SearchAreaShapeP2dDrifterGCCKchanged(mDrifterGrpList[mGrpIndex].OilSpill);
                chkBedFix.Checked = mDrifterGrpList[mGrpIndex].BedFix;
                txtSettlingVelocity.Text = mDrifterGrpList[mGrpIndex].WS.ToString();

                txtPolyFile.Text = mDrifterGrpList[mGrpIndex].PolyFile;
                tprBegT.Text = mDrifterGrpList[mGrpIndex].DayStart.ToString();
                tprEndT.Text = mDrifterGrpList[mGrpIndex].DayEnd.ToString();
                chkUsePoly.Checked = mDrifterGrpList[mGrpIndex].UsePoly;

                txtDelX.Text = mDrifterGrpList[mGrpIndex].DelX.ToString();
                txtDelY.Text = mDrifterGrpList[mGrpIndex].DelY.ToString();

                // SEEDH 0 selects Uniform and 1 selects Random. Any other value sets both radios
                // to false.
                rdbUniform.Checked = mDrifterGrpList[mGrpIndex].SEEDH == 0 ? true : false;
                rdbRandom.Checked = mDrifterGrpList[mGrpIndex].SEEDH == 1 ? true : false;
                // This does nothing when cmbOil has no selection, so the vertical seed radios keep
                // their state.
                Radio_Seed_Check();
                // mGrpIndex is 0-based and the counter is 1-based, hence the +1.
                m_mouseCounter.Value = mGrpIndex + 1;
            }
        }

        /// <summary>
        /// Returns true when there is no valid group to save. Otherwise it returns the result of
        /// Set_Day, which is false when a day lies outside the selected duration.
        /// </summary>
        private bool SetModelXY()
        {
            if (mGrpIndex >= 0 && mGrpIndex < mDrifterGrpList.Count && mDrifterGrpList[mGrpIndex] != null)
            {
                mDrifterGrpList[mGrpIndex].IsDistributed = !chkAllAtGroupTimes.Checked;
                // A failed TryParse writes 0 into the field, so unparsable text stores zero rather
                // than keeping the old value.
                float.TryParse(txtSettlingVelocity.Text, out mDrifterGrpList[mGrpIndex].WS);

                mDrifterGrpList[mGrpIndex].OilSpill = chkOilSpill.Checked ? true : false;
                mDrifterGrpList[mGrpIndex].BedFix = chkBedFix.Checked ? true : false;

                mDrifterGrpList[mGrpIndex].PolyFile = txtPolyFile.Text;

                double.TryParse(txtDelX.Text, out mDrifterGrpList[mGrpIndex].DelX);
                double.TryParse(txtDelY.Text, out mDrifterGrpList[mGrpIndex].DelY);

                mDrifterGrpList[mGrpIndex].UsePoly = chkUsePoly.Checked ? true : false;

                if (rdbUniform.Checked) { mDrifterGrpList[mGrpIndex].SEEDH = 0; }
                else { mDrifterGrpList[mGrpIndex].SEEDH = 1; }

                Seed_Value();

                // All fields above are already stored before the day check runs, so a false result
                // still leaves them updated.
                return Set_Day();
            }
            return true;
        }


        /// <summary>
        /// m_drifterBeg and m_drifterEnd bound the selected duration. For a duration of 0 to 10, a
        /// start of 12 or an end of -1 is rejected, focus moves to the offending box, and neither
        /// day is stored.
        /// </summary>
        private bool Set_Day()
        {
            double start, end, x1, x2;

            double.TryParse(m_drifterBeg.Text, out x1);
            double.TryParse(m_drifterEnd.Text, out x2);

            double.TryParse(tprBegT.Text, out start);
            double.TryParse(tprEndT.Text, out end);

            if (start > x2)
            {
                C1.SetError(tprBegT, "Start is beyond selected duration.");
                tprBegT.Focus();
                return false;
            }
            else
            {
                // Clearing the message removes an error left by an earlier rejected attempt.
                C1.SetError(tprBegT, "");
            }

            if (end < x1)
            {
                C1.SetError(tprEndT, "End is beyond selected duration.");
                tprEndT.Focus();
                return false;
            }
            else
            {
                C1.SetError(tprEndT, "");
            }

            if (!chkAllAtGroupTimes.Checked)
            {
                // The comparison runs before the new days are stored, so it detects a change from
                // the group's previous values.
                if (end != mDrifterGrpList[mGrpIndex].DayEnd || start != mDrifterGrpList[mGrpIndex].DayStart)
                {
                    System.Windows.MessageBox.Show("The time you set in Run Control will be displayed in the model");
                }


            }

            mDrifterGrpList[mGrpIndex].DayStart = start;
            mDrifterGrpList[mGrpIndex].DayEnd = end;
            return true;
        }



        private void Radio_Seed_Check()
        {
            if (cmbOil.SelectedIndex == -1)
            {
                return;
            }
            // Each radio's Tag holds the SEEDV code it stands for. A radio ends up checked only
            // when its code equals the group's SEEDV.
            int irdb = Convert.ToInt16(rdbCenterLine.Tag);
            rdbCenterLine.Checked = irdb == mDrifterGrpList[mGrpIndex].SEEDV;
            irdb = Convert.ToInt16(rdbMainChannel.Tag);
            rdbMainChannel.Checked = irdb == mDrifterGrpList[mGrpIndex].SEEDV;
            irdb = Convert.ToInt16(rdbChannelStreamLine.Tag);
            rdbChannelStreamLine.Checked = irdb == mDrifterGrpList[mGrpIndex].SEEDV;
            irdb = Convert.ToInt16(rdbDistributedZLevel.Tag);
            rdbDistributedZLevel.Checked = irdb == mDrifterGrpList[mGrpIndex].SEEDV;
            txtSeedD.Text = mDrifterGrpList[mGrpIndex].SeedD.ToString();
        }

        /// <summary>
        /// This is the reverse of Radio_Seed_Check. If no radio is checked, SEEDV keeps its old
        /// value, and if several are checked, the last one tested wins.
        /// </summary>
        private void Seed_Value()
        {
            if (cmbOil.SelectedIndex == -1)
            {
                return;
            }
            int irdb = Convert.ToInt16(rdbCenterLine.Tag);
            if (rdbCenterLine.Checked) mDrifterGrpList[mGrpIndex].SEEDV = irdb;
            irdb = Convert.ToInt16(rdbMainChannel.Tag);
            if (rdbMainChannel.Checked) mDrifterGrpList[mGrpIndex].SEEDV = irdb;
            irdb = Convert.ToInt16(rdbChannelStreamLine.Tag);
            if (rdbChannelStreamLine.Checked) mDrifterGrpList[mGrpIndex].SEEDV = irdb;
            irdb = Convert.ToInt16(rdbDistributedZLevel.Tag);
            if (rdbDistributedZLevel.Checked) mDrifterGrpList[mGrpIndex].SEEDV = irdb;
            double.TryParse(txtSeedD.Text, out mDrifterGrpList[mGrpIndex].SeedD);
        }

        /// <summary>
        /// Switching to polygon mode enables the spacing boxes, while rdbPoint_CheckedChanged
        /// disables them.
        /// </summary>
        private void Usepoly_CheckedChanged(object sender, EventArgs e)
        {
            txtDelX.Enabled = true;
            txtDelY.Enabled = true;
            Usepoly_check(sender, e);
            TrackLogs.InsertCode(82001, "");
        }
        /// <summary>
        /// With a polygon in use, the manual extent boxes and the release-point button are turned
        /// off, and only then is the shapefile button shown.
        /// </summary>
        private void Usepoly_check(object sender, EventArgs e)
        {

            txtMaxX.Enabled = !chkUsePoly.Checked;
            txtMaxY.Enabled = !chkUsePoly.Checked;
            txtMinX.Enabled = !chkUsePoly.Checked;
            txtMinY.Enabled = !chkUsePoly.Checked;
            btnReleasePoint.Enabled = !chkUsePoly.Checked;
            btnGetDrifterShapefile.Visible = chkUsePoly.Checked;
        }

        private void rdbPoint_CheckedChanged(object sender, EventArgs e)
        {
            txtDelX.Enabled = false;
            txtDelY.Enabled = false;
            TrackLogs.InsertCode(82002, "");
        }

        /// <summary>
        /// A negative DrifterXMin resets the module's drifter extent to the grid extent. The text
        /// boxes always show the grid extent, whether or not that reset happened.
        /// </summary>
        private void BtnReleasePoint_Click(object sender, EventArgs e)
        {
            if (mModel.LPTModule.DrifterXMin < 0)
            {
                mModel.LPTModule.DrifterXMin = mModel.Grid.Xmin;
                mModel.LPTModule.DrifterYMin = mModel.Grid.Ymin;
                mModel.LPTModule.DrifterXMax = mModel.Grid.Xmax;
                mModel.LPTModule.DrifterYMax = mModel.Grid.Ymax;
            }

            txtMaxX.Text = mModel.Grid.Xmax.ToString();
            txtMinX.Text = mModel.Grid.Xmin.ToString();
            txtMaxY.Text = mModel.Grid.Ymax.ToString();
            txtMinY.Text = mModel.Grid.Ymin.ToString();
        }

        private void rdbMainChannel_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbMainChannel.Checked)
            {
                lblSeedD.Visible = true;
                lblSeedD.Text = "Time Delay:";
                txtSeedD.Visible = true;
                TrackLogs.InsertCode(83003, "");
            }
        }

        private void rdbChannelStreamLine_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbChannelStreamLine.Checked)
            {
                lblSeedD.Visible = true;
                lblSeedD.Text = "X Step:";
                txtSeedD.Visible = true;
                TrackLogs.InsertCode(83002, "");
            }
        }

        /// <summary>
        /// Unlike the other seed handlers, this one logs its code when the radio is cleared as well
        /// as when it is checked.
        /// </summary>
        private void rdbCenterLine_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbCenterLine.Checked)
            {
                lblSeedD.Visible = false;
                lblSeedD.Text = "X Step:";
                txtSeedD.Visible = false;
            }
            TrackLogs.InsertCode(83001, "");
        }


        private void rdbSEEDHActive_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbSEEDHActive.Checked)
            {
                lblSeedHMode.Text = "Flow";
                lblSeedHFraction.Text = "Fraction Of Total Flow:";
                // The group and current DIT values are shown divided by 3600, so 7200 displays as
                // 2. When DrifterDIFOP is 0, the boxes keep their text.
                if (mModel.LPTModule.DrifterDIFOP != 0)
                {
                    txtGroupDIT.Text = ((mModel.LPTModule.DrifterPgroupDIT) / 3600.0).ToString();
                    txtCurrentDIT.Text = (mModel.LPTModule.DrifterPcurrentDIT / 3600.0).ToString();
                }
            }
            TrackLogs.InsertCode(81001, "");
        }

        private void rdbSEEDHDepth_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbSEEDHDepth.Checked)
            {
                lblSeedHMode.Text = "Depth";
                lblSeedHFraction.Text = "Fraction Of Total Depth:";
            }
            TrackLogs.InsertCode(81002, "");
        }

        /// <summary>
        /// This uses cmbOil's selection directly, so it saves into whichever group the combo shows.
        /// With no selection it saves nothing.
        /// </summary>
        private void SaveDrifterSetting()
        {
            if (cmbOil.SelectedIndex == -1)
            {
                return;
            }
            EEDrifterGroup cGroup = mDrifterGrpList[cmbOil.SelectedIndex];
            double.TryParse(tprBegT.Text, out cGroup.DayStart);
            double.TryParse(tprEndT.Text, out cGroup.DayEnd);
            float.TryParse(txtSettlingVelocity.Text, out cGroup.WS);
            cGroup.OilSpill = chkOilSpill.Checked;
            cGroup.IsDistributed = !chkAllAtGroupTimes.Checked;
        }

        private void btn_add_new_Click(object sender, EventArgs e)
        {
            // Current edits are stored first because the selection moves to the new group below.
            SaveDrifterSetting();
            EEDrifterGroup cGroup = new EEDrifterGroup(mModel, 1);
            cGroup.ID = Microsoft.VisualBasic.Interaction.InputBox("Please type the group name:", "Add Group", "Drifter Group" + (mDrifterGrpList.Count + 1).ToString(), -1, -1);
            // A cancelled or blank name returns before anything is added, so the list and the
            // combo stay unchanged.
            if (cGroup.ID == "")
            {
                return;
            }
            mDrifterGrpList.Add(cGroup);
            m_mouseCounter.Minimum = mDrifterGrpList.Count > 0 ? 1 : 0;
            m_mouseCounter.Maximum = mDrifterGrpList.Count + 1;
            // A new BindingSource over the same list makes the combo show the added group, which
            // is then selected as the last item.
            this.cmbOil.DataSource = new BindingSource(mDrifterGrpList, null);
            cmbOil.SelectedIndex = mDrifterGrpList.Count - 1;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Do you want to remove selected drifter group?", "Remove Group", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            // Drifter Group numbers are 1-based, so mGrpIndex 2 removes the drifters whose Group
            // is 3.
            mDrifters.RemoveAll(delegate(DrifterPosition x) { return x.Group - 1 == mGrpIndex; });
            // The totals are recomputed from the remaining drifters and written back into the
            // module's OilTotalVolume and OilTotalMass.
            EVRALIX.EFDC.LPTModule.Drifter_Group_Count(mDrifters, mDrifterGrpList, mDrifterGrpList.Count, ref mModel.LPTModule.OilTotalVolume, ref mModel.LPTModule.OilTotalMass);
            // The polygon file text is saved before the call and restored after it, so it ends up
            // as it was before.
            string path = txtPolyFile.Text;
            btnAddGroup_Click(sender, e);
            txtPolyFile.Text = path;
        }

        private void btn_clear_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Do you want to remove all drifter groups?", "Remove All Groups", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            // All drifter positions are removed before the recount, so the totals are computed
            // from an empty drifter list.
            mDrifters.Clear();
            EVRALIX.EFDC.LPTModule.Drifter_Group_Count(mDrifters, mDrifterGrpList, mDrifterGrpList.Count, ref mModel.LPTModule.OilTotalVolume, ref mModel.LPTModule.OilTotalMass);
            // Each pass removes the selected group, and the next group takes the selection.
            while (cmbOil.SelectedIndex >= 0)
                btnAddGroup_Click(sender, e);
        }
    }
}
