/*
 * Edits the vessel collection m_ships and its track segments from the buttons and option controls
 * of the vessel panel. Splitting and merging rebuild each vessel's Tracks list and drop vessels
 * left with no segments. Batch processing and point edits run ShipInfo methods or change point
 * fields on every vessel, or on the current vessel m_ship only. Selection, bulk property edits and
 * sorting work through the lbxVessels list box, whose SelectedItems are read as ShipInfo objects.
 * Small helpers compare values for the point filter and read optional values out of a JObject.
 */
using EVRALIX.EFDC;
using Microsoft.VisualBasic.FileIO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmPropWash : Form
    {
        // 按距离或时间间隔拆分航迹段
        private void btnSplitTracks_Click(object sender, EventArgs e)
        {
            // At least one split criterion must be ticked; otherwise a warning is shown and
            // nothing changes.
            if (!ckbSplitByDistance.Checked && !ckbSplitByTime.Checked)
            {
                MessageBox.Show(HiddenStrings.EEStrings.Get(-1372840115 << 1 ^ 1549415296), HiddenStrings.EEStrings.Get(1451493529 ^ 1451623757), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // A value of zero means "criterion not used". An unticked box leaves its value at
            // zero, and a failed TryParse also writes zero.
            double distSplit = 0;
            double timeSplit = 0;

            if (ckbSplitByDistance.Checked)
            {
                double.TryParse(txbSplitDistance.Text, out distSplit);
            }

            if (ckbSplitByTime.Checked)
            {
                double.TryParse(txbSplitTime.Text, out timeSplit);
            }

            // Zero or negative values are treated as unused, so the split runs only if at least
            // one value is positive. For example, distance ticked with text "abc" and time
            // unticked gives 0 and 0, so the warning is shown.
            if (distSplit <= 0 && timeSplit <= 0)
            {
                MessageBox.Show(HiddenStrings.EEStrings.Get(-753834057 ^ 2076477289 ^ -1462243626), HiddenStrings.EEStrings.Get(unchecked(-(450626056)) ^ -450759836), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            int totSplit = 0;
            int splitCount;
            int tracksBefore = 0;
            int tracksAfter = 0;
            int shipsBefore = 0;
            int shipsAfter = 0;
            List<ShipInfo> shipInfoList = new List<ShipInfo>();
            string message;
            // Per vessel, track counts are summed before and after Split, and Split's return value
            // is added to the split total shown in the summary.
            foreach (ShipInfo shipInfo in m_ships)
            {
                tracksBefore += shipInfo.Tracks.Count;
                splitCount = shipInfo.Split(distSplit, timeSplit);
                totSplit += splitCount;
                tracksAfter += shipInfo.Tracks.Count;
                // Vessels left with no segments are only collected here, because removing them
                // from m_ships inside this foreach would throw InvalidOperationException.
                if (shipInfo.Tracks.Count == 0)
                    shipInfoList.Add(shipInfo);
            }
            // Ship counts are taken around the removal so the summary can report whether any
            // vessels were dropped.
            shipsBefore = m_ships.Count;
            foreach (ShipInfo ship in shipInfoList)
                m_ships.Remove(ship);
            shipsAfter = m_ships.Count;
            // The tab captions show the remaining vessel count and the total segment count after
            // splitting.
            eFDCTab.Text = shipsAfter.ToString();
            tracksTab.Text = tracksAfter.ToString();
            // m_ship can be null when no single vessel is current, so its caption is updated only
            // when one exists.
            if (m_ship != null)
                shipTracksTab.Text = m_ship.Tracks.Count.ToString();
            // The vessel list is rebuilt only when vessels were removed, since the split alone
            // does not change the list contents.
            if (shipsAfter != shipsBefore)
                ShowVessels();
            // Listeners are notified with null event arguments after every split, whether or not
            // anything changed.
            if (OnRefresh != null)
                OnRefresh(this, null);
            // The base summary gives the split count and the segment totals before and after. The
            // vessel count change is appended only when some vessels were removed.
            message = string.Format(HiddenStrings.EEStrings.Get(-1565907339 ^ -1566037829), totSplit, tracksBefore, tracksAfter);
            if (shipsAfter != shipsBefore)
                message += string.Format(HiddenStrings.EEStrings.Get(unchecked(-814769718 + 260628345) ^ -554012565), shipsBefore, shipsAfter);
            MessageBox.Show(message, HiddenStrings.EEStrings.Get(1191104363 ^ 1190969599), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        // 将多个航迹段合并成一个航迹段
        private void btnMergeTracks_Click(object sender, EventArgs e)
        {
            int mergedShips = 0;
            int removedTracks = 0;
            int trackCount = 0;
            int shipsBefore = 0;
            int shipsAfter = 0;
            List<ShipInfo> shipInfoList = new List<ShipInfo>();
            foreach (ShipInfo shipInfo in m_ships)
            {
                // Vessels with a single segment are left as they are but still counted below.
                // Vessels that already had zero segments are also removed at the end.
                if (shipInfo.Tracks.Count > 1)
                {
                    // The first segment absorbs the points of every later segment, and its own
                    // point list is modified in place.
                    ShipTrack shipTrack = shipInfo.Tracks[0];
                    for (int index = 1; index < shipInfo.Tracks.Count; ++index)
                        shipTrack.track.AddRange(shipInfo.Tracks[index].track);
                    // Fewer than two points in total cannot form a track, so all segments are
                    // cleared and the vessel is dropped below.
                    if (shipTrack.track.Count < 2)
                    {
                        shipInfo.Tracks.Clear();
                    }
                    else
                    {
                        // Points are appended segment after segment, so they are sorted using
                        // ShipTrackPoint's own ordering to form one sequence.
                        shipTrack.track.Sort();
                        // For example, a vessel with 4 segments adds 3 to removedTracks and 1 to
                        // mergedShips.
                        removedTracks += shipInfo.Tracks.Count - 1;
                        shipInfo.Tracks.RemoveRange(1, shipInfo.Tracks.Count - 1);
                        ++mergedShips;
                    }
                }
                trackCount += shipInfo.Tracks.Count;
                if (shipInfo.Tracks.Count == 0)
                    shipInfoList.Add(shipInfo);
            }
            shipsBefore = m_ships.Count;
            // Emptied vessels are removed after the loop for the same reason as in the split
            // handler.
            foreach (ShipInfo ship in shipInfoList)
                m_ships.Remove(ship);
            shipsAfter = m_ships.Count;
            eFDCTab.Text = shipsAfter.ToString();
            tracksTab.Text = trackCount.ToString();
            if (shipsAfter != shipsBefore)
                ShowVessels();
            if (OnRefresh != null)
                OnRefresh(this, null);
            MessageBox.Show(string.Format(HiddenStrings.EEStrings.Get(429474004 ^ 429608724), mergedShips, removedTracks), HiddenStrings.EEStrings.Get(unchecked(-(272509495)) ^ -272382573), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        
        // 对所有船只计算航向航速或插值航迹点
        private void btnProcessAllVessels_Click(object sender, EventArgs e)
        {
            int count = 0;
            int changed;
            int trackCount = 0;
            // The first option runs ComputeHeadingSpeed on every vessel. Any other choice runs
            // Interpolate instead.
            if (rbtnHeadingSpeed1.Checked)
            {
                bool overwrite = ckbOverwrite1.Checked;
                foreach (ShipInfo shipInfo in m_ships)
                {
                    // Each call's return value is added to the change count, and each vessel's
                    // segment count is added to the total shown in the summary.
                    changed = shipInfo.ComputeHeadingSpeed(overwrite);
                    trackCount += shipInfo.Tracks.Count;
                    count += changed;
                }
            }
            else
            {
                bool interpVessel1 = ckbInterpVessel1.Checked;
                foreach (ShipInfo shipInfo in m_ships)
                {
                    changed = shipInfo.Interpolate(interpVessel1);
                    trackCount += shipInfo.Tracks.Count;
                    count += changed;
                }
            }
            MessageBox.Show(string.Format(HiddenStrings.EEStrings.Get(-289089772 ^ -288962672), count, trackCount), HiddenStrings.EEStrings.Get(368546410 >> 2 ^ 92272028), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        // 应用航迹点属性变更
        private void btnProcessVessel_Click(object sender, EventArgs e)
        {
            // This handler acts only on the current vessel, so it does nothing when none is set.
            if (this.m_ship == null)
                return;
            bool overwrite = this.ckbOverwrite2.Checked;
            // Criterion index 0 has no case in the switches below, so matches stays true and every
            // point qualifies.
            int criteriaProperty = this.cbbProperties.SelectedIndex;
            int comparator = this.cbbComparator.SelectedIndex;
            float comparValue = 0f;
            // If parsing fails, the comparison value stays 0.
            float.TryParse(this.txbComparValue.Text, out comparValue);
            bool matches = true;
            int count = 0;
            // Exactly one of three modes is applied. If none is checked, count stays 0 and the
            // summary is still shown.
            if (this.rbtnHeadingSpeed2.Checked)
            {
                count = this.m_ship.ComputeHeadingSpeed(overwrite);
            }
            else if (this.rbtnInterpolate2.Checked)
            {
                bool vessel = this.ckbInterpVessel2.Checked;
                count = this.m_ship.Interpolate(vessel);
            }
            else if (this.rbtnReplace.Checked)
            {
                ShipTrackPoint previous = new ShipTrackPoint();
                float newValue = 0.0f;
                float.TryParse(this.txbNewReplaceValue.Text, out newValue);
                int replacedProperty = this.cbbReplacedProperties.SelectedIndex;
                // The replaced-property index selects the field to write. Index 0 writes s and
                // also shifts t; indexes 1 to 5 write c, s, d, o and p respectively. Other indexes
                // change nothing.
                switch (replacedProperty)
                {
                    case 0:
                        foreach (ShipTrack track in this.m_ship.Tracks)
                        {
                            // previous is reset for each segment, with t = -9999 as a "no previous
                            // point" marker. The first changed point in each segment therefore
                            // keeps its own t.
                            previous = new ShipTrackPoint();
                            previous.t = -9999.0;
                            foreach (ShipTrackPoint shipTrackPoint in track.track)
                            {
                                switch (criteriaProperty)
                                {
                                    case 1:
                                        matches = this.compareValues(shipTrackPoint.s, comparValue, comparator);
                                        break;
                                    case 2:
                                        matches = this.compareValues(shipTrackPoint.d, comparValue, comparator);
                                        break;
                                    case 3:
                                        matches = this.compareValues(shipTrackPoint.h, comparValue, comparator);
                                        break;
                                }
                                // A point is changed only if it passes the filter and its s is NaN
                                // or -999, or if overwrite is on.
                                if (matches)
                                {
                                    if (float.IsNaN(shipTrackPoint.s) || shipTrackPoint.s == -999.0 | overwrite)
                                    {
                                        // t is moved forward from the last changed point by
                                        // distance / newValue / 86400. For example, points 300
                                        // apart with newValue 5 add 300/5/86400 ≈ 0.000694 to
                                        // previous.t.
                                        if (previous.t != -9999.0)
                                        {
                                            double distance = System.Math.Sqrt(System.Math.Pow(shipTrackPoint.x - previous.x, 2.0) + System.Math.Pow(shipTrackPoint.y - previous.y, 2.0));
                                            shipTrackPoint.t = previous.t + distance / (double)newValue / 86400.0;
                                        }
                                        shipTrackPoint.s = newValue;
                                        // Only changed points become previous. Points skipped by
                                        // the filter do not break the chain, so t is chained along
                                        // the changed points.
                                        previous = shipTrackPoint;
                                        ++count;
                                    }
                                }
                            }
                        }
                        break;
                    // Cases 1 to 5 follow the same filter-then-write pattern as case 0. Each
                    // writes a single field and leaves t unchanged.
                    case 1:
                        foreach (ShipTrack track in this.m_ship.Tracks)
                        {
                            foreach (ShipTrackPoint trackPoint in track.track)
                            {
                                switch (criteriaProperty)
                                {
                                    case 1:
                                        matches = this.compareValues(trackPoint.s, comparValue, comparator);
                                        break;
                                    case 2:
                                        matches = this.compareValues(trackPoint.d, comparValue, comparator);
                                        break;
                                    case 3:
                                        matches = this.compareValues(trackPoint.h, comparValue, comparator);
                                        break;
                                }
                                if (matches)
                                {
                                    // The | operator binds tighter than ||, so this reads IsNaN ||
                                    // (equals -999 | overwrite). The result is the same as a
                                    // three-way OR.
                                    if (float.IsNaN(trackPoint.c) || trackPoint.c == -999.0 | overwrite)
                                    {
                                        trackPoint.c = newValue;
                                        ++count;
                                    }
                                }
                            }
                        }
                        break;
                    case 2:
                        foreach (ShipTrack track in this.m_ship.Tracks)
                        {
                            foreach (ShipTrackPoint trackPoint in track.track)
                            {
                                switch (criteriaProperty)
                                {
                                    case 1:
                                        matches = this.compareValues(trackPoint.s, comparValue, comparator);
                                        break;
                                    case 2:
                                        matches = this.compareValues(trackPoint.d, comparValue, comparator);
                                        break;
                                    case 3:
                                        matches = this.compareValues(trackPoint.h, comparValue, comparator);
                                        break;
                                }
                                if (matches)
                                {
                                    if (float.IsNaN(trackPoint.s) || trackPoint.s == -999.0 | overwrite)
                                    {
                                        trackPoint.s = newValue;
                                        ++count;
                                    }
                                }
                            }
                        }
                        break;
                    case 3:
                        foreach (ShipTrack track in this.m_ship.Tracks)
                        {
                            foreach (ShipTrackPoint trackPoint in track.track)
                            {
                                switch (criteriaProperty)
                                {
                                    case 1:
                                        matches = this.compareValues(trackPoint.s, comparValue, comparator);
                                        break;
                                    case 2:
                                        matches = this.compareValues(trackPoint.d, comparValue, comparator);
                                        break;
                                    case 3:
                                        matches = this.compareValues(trackPoint.h, comparValue, comparator);
                                        break;
                                }
                                if (matches)
                                {
                                    if (float.IsNaN(trackPoint.d) || trackPoint.d == -999.0 | overwrite)
                                    {
                                        trackPoint.d = newValue;
                                        ++count;
                                    }
                                }
                            }
                        }
                        break;
                    case 4:
                        foreach (ShipTrack track in this.m_ship.Tracks)
                        {
                            foreach (ShipTrackPoint trackPoint in track.track)
                            {
                                switch (criteriaProperty)
                                {
                                    case 1:
                                        matches = this.compareValues(trackPoint.s, comparValue, comparator);
                                        break;
                                    case 2:
                                        matches = this.compareValues(trackPoint.d, comparValue, comparator);
                                        break;
                                    case 3:
                                        matches = this.compareValues(trackPoint.h, comparValue, comparator);
                                        break;
                                }
                                if (matches)
                                {
                                    if (float.IsNaN(trackPoint.o) || trackPoint.o == -999.0 | overwrite)
                                    {
                                        trackPoint.o = newValue;
                                        ++count;
                                    }
                                }
                            }
                        }
                        break;
                    case 5:
                        foreach (ShipTrack track in this.m_ship.Tracks)
                        {
                            foreach (ShipTrackPoint trackPoint in track.track)
                            {
                                switch (criteriaProperty)
                                {
                                    case 1:
                                        matches = this.compareValues(trackPoint.s, comparValue, comparator);
                                        break;
                                    case 2:
                                        matches = this.compareValues(trackPoint.d, comparValue, comparator);
                                        break;
                                    case 3:
                                        matches = this.compareValues(trackPoint.h, comparValue, comparator);
                                        break;
                                }
                                if (matches)
                                {
                                    if (float.IsNaN(trackPoint.p) || trackPoint.p == -999.0 | overwrite)
                                    {
                                        trackPoint.p = newValue;
                                        ++count;
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            // The summary reports the number of points or changes and the current vessel's segment
            // count.
            MessageBox.Show(string.Format(HiddenStrings.EEStrings.Get(-1043233429 ^ -1043098543), count, m_ship.Tracks.Count), HiddenStrings.EEStrings.Get(-1735819957 ^ -1735693235), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        // 处理方式选择改变时
        private void rbtnVesselMethod_CheckedChanged(object sender, EventArgs e)
        {
            // Only the controls that the chosen method uses are enabled.
            this.ckbInterpVessel2.Enabled = this.rbtnInterpolate2.Checked;
            this.txbNewReplaceValue.Enabled = this.rbtnReplace.Checked;
            this.cbbReplacedProperties.Enabled = this.rbtnReplace.Checked;
        }

        // 选择范围单选按钮切换时
        private void rbtnSelectionScope_CheckedChanged(object sender, EventArgs e)
        {
            // The scope comes from the radio button's Tag. Tag 1 disables the selection-mode group
            // and forces a new selection; any other tag re-enables the group.
            switch (Convert.ToInt16((sender as RadioButton).Tag))
            {
                case 1:
                    this.grpSelectionMode.Enabled = false;
                    this.rbNewSelection.Checked = true;
                    break;
                default:
                    this.grpSelectionMode.Enabled = true;
                    break;
            }
        }

        private void rbtnSelectionCriteria_CheckedChanged(object sender, EventArgs e)
        {
            Convert.ToInt16((sender as RadioButton).Tag);
        }

        // 根据选择条件设置列表选中项
        private void btnSelectVessels_Click(object sender, EventArgs e)
        {
            int index;
            // Each vessel's Index is set to its current position before filtering. The positions
            // can change after sorts and removals, and Index is later used as the list-box
            // position to select.
            for (int i = 0; i < m_ships.Count; i++)
            {
                m_ships[i].Index = i;
            }
            List<ShipInfo> ships = null;
            if (this.rbtnAll.Checked)
            {
                ships = SelectVesselsByCondition(m_ships);
            }
            else if (this.rbtnSelected.Checked)
            {
                // Scope "selected" filters only the vessels currently highlighted in the list box.
                List<ShipInfo> newList = new List<ShipInfo>();
                foreach (var item in lbxVessels.SelectedItems)
                {
                    newList.Add(item as ShipInfo);
                }
                ships = SelectVesselsByCondition(newList);
            }
            else if (this.rbtnNSelected.Checked)
            {
                // Scope "not selected" starts from all vessels and removes the highlighted ones
                // from the copy. m_ships itself is not touched.
                List<ShipInfo> newList = new List<ShipInfo>();
                newList.AddRange(m_ships);
                foreach (var item in lbxVessels.SelectedItems)
                {
                    newList.Remove(item as ShipInfo);
                }
                ships = SelectVesselsByCondition(newList);
            }

            // A new selection clears existing highlights first. Otherwise, the filtered vessels
            // are added to what is already selected.
            if (this.rbNewSelection.Checked) 
                lbxVessels.ClearSelected();
            foreach (ShipInfo ship in ships)
            {
                index = ship.Index;
                // Each matching vessel is highlighted at the list-box row equal to the Index
                // assigned above.
                lbxVessels.SetSelected(index, true);
            }
            lblFiltered.Text = lbxVessels.SelectedItems.Count.ToString();
        }

        // 根据两个数值和比较运算符判断比较结果
        private bool compareValues(float val1, float val2, int op)
        {
            // For operators 0 to 4, a NaN val1 always gives false, because any comparison with NaN
            // is false. Operator 5 ignores val2 and tests for a missing value. For example,
            // compareValues(-999, 0, 5) is true and compareValues(NaN, 3, 1) is false.
            switch (op)
            {
                case 0: return val1 == val2;
                case 1: return val1 < val2;
                case 2: return val1 > val2;
                case 3: return val1 <= val2;
                case 4: return val1 >= val2;
                case 5: return float.IsNaN(val1) || (double)val1 == -999.0;
                default: return false;
            }
        }

        // 批量修改所选船只的属性
        private void btnSetVesselProperty_Click(object sender, EventArgs e)
        {
            float result;
            // On invalid input, an error message that includes the entered text is shown, and no
            // vessel changes.
            if (!float.TryParse(this.txbNewValue.Text, out result))
            {
                unchecked
                {
                    MessageBox.Show(HiddenStrings.EEStrings.Get(1947294410 ^ -1481966143 ^ -742803791) + this.txbNewValue.Text + HiddenStrings.EEStrings.Get(1525325642 - -914271059 ^ -1855235215), HiddenStrings.EEStrings.Get(367687729 - -402334483 ^ 770016084), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                int selectedIndex = this.cbbVesselInfoProperties.SelectedIndex;
                // The combo box index picks one ShipInfo field, which is set on every selected
                // vessel. With no selection, nothing changes.
                switch (selectedIndex)
                {
                    // Integer fields take the parsed value truncated toward zero, so 3.7 becomes
                    // 3. The vessel ID is read again in double precision, which keeps all nine
                    // digits that single precision would round.
                    case 0:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).mmsi = (long)double.Parse(this.txbNewValue.Text);
                        }
                        break;
                    case 1:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).length = result;
                        }
                        break;
                    case 2:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).beam = result;
                        }
                        break;
                    case 3:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).hull_depth = result;
                        }
                        break;
                    case 4:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).max_draft = result;
                        }
                        break;
                    case 5:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).min_draft = result;
                        }
                        break;
                    case 6:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).gross_tonnage = result;
                        }
                        break;
                    case 7:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).net_tonnage = result;
                        }
                        break;
                    case 8:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).num_props = (int)result;
                        }
                        break;
                    case 9:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).num_blades = (int)result;
                        }
                        break;
                    case 10:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).prop_diam = result;
                        }
                        break;
                    case 11:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).prop_hub_diam = result;
                        }
                        break;
                    case 12:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).dist_between_props = result;
                        }
                        break;
                    case 13:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).dist_from_stern = result;
                        }
                        break;
                    case 14:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).prop_offset = result;
                        }
                        break;
                    case 15:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).ais_to_stern = result;
                        }
                        break;
                    case 16:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).max_rps = result;
                        }
                        break;
                    case 17:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).max_power = result;
                        }
                        break;
                    case 18:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).thrust_coeff = result;
                        }
                        break;
                    case 19:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).blade_area_ratio = result;
                        }
                        break;
                    case 20:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).pitch_ratio = result;
                        }
                        break;
                    case 21:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).ducted = result;
                        }
                        break;
                    case 22:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).freq_out = result;
                        }
                        break;
                    case 23:
                        foreach (var item in this.lbxVessels.SelectedItems)
                        {
                            (item as ShipInfo).active_flag = (int)result;
                        }
                        break;
                }
            }
        }

        private void ReadJsonString(JObject json, string key, ref string value, ref bool found)
        {
            // value and found are left untouched when the key is absent or its text is blank. This
            // lets callers keep defaults and accumulate found over several reads.
            if (!json.ContainsKey(key))
                return;
            string str = json[key].ToString();
            if (string.IsNullOrWhiteSpace(str))
                return;
            value = str;
            found = true;
        }

        private void ReadJsonFloat(JObject json, string key, ref float value, ref bool found, float min = float.MinValue, float max = float.MaxValue)
        {
            float result = value;
            // Both bounds are exclusive, and value stays unchanged if the key is missing, the text
            // does not parse, or the number is out of range. For example, with min 0 and max 360,
            // "0" and "360" are rejected and "359.5" is stored. float.TryParse uses the current
            // culture's number format.
            if (!json.ContainsKey(key) || !float.TryParse(json[key].ToString(), out result) || (double)result <= (double)min || (double)result >= (double)max)
                return;
            value = result;
            found = true;
        }

        // 船只列表升序排序
        private void btnSortAscending_Click(object sender, EventArgs e)
        {
            // OrderBy is stable, so vessels with equal names keep their relative order. The sorted
            // copy replaces m_ships, and the list is redrawn so the rows follow the new order.
            m_ships = Enumerable.ToList(Enumerable.OrderBy(m_ships, ship => ship.name));
            ShowVessels();
        }

        // 船只列表降序排序
        private void btnSortDescending_Click(object sender, EventArgs e)
        {
            // The descending sort also builds a new list that replaces m_ships before the list box
            // is rebuilt.
            m_ships = Enumerable.ToList(Enumerable.OrderByDescending(m_ships, ship => ship.name));
            ShowVessels();
        }
    }
}
