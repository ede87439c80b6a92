/*
 * Handlers for the prop-wash form that validate the ship's MMSI, search and select vessels, shift
 * or rebase ship-track times, and filter track points by a threshold. The ship-level handlers work
 * on the current ship in m_ship and the list in m_ships. ApplyBaseDate and FilterTrackPoints walk
 * nested ship, track and point lists and rewrite them in place. FilterTrackPoints then refreshes
 * the vessel list and raises OnRefresh so other views can redraw.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVRALIX.EE;

public partial class frmPropWash : Form
{
	private void ValidateMmsi(object a, EventArgs c)
	{
		// With no current ship there is nothing to validate, and no error is shown.
		if (m_ship != null)
		{
			// TryParse writes 0 when the text does not parse, so text like "abc" and a literal 0
			// both reach the error branch below.
			long.TryParse(txtMmsi.Text, out m_ship.mmsi);
			if (m_ship.mmsi == 0L)
			{
				// Both tab controls are switched before focusing so the MMSI box is visible when
				// it takes focus.
				errorProvider.SetError(txtMmsi, HiddenStrings.EEStrings.Get(~1582417295 ^ -1582547634));
				tabShipDetails.SelectedTab = tabShipInfo;
				tabMain.SelectedTab = tabShips;
				txtMmsi.Focus();
			}
			else
			{
				errorProvider.SetError(txtMmsi, "");
			}
		}
	}

	/// <summary>
	/// Selects every vessel whose display text contains the search string, assuming list-box item i
	/// shows m_ships[i].
	/// </summary>
	private void SelectMatchingShips(string a)
	{
		if (!string.IsNullOrEmpty(a))
		{
			int matchCount = 0;
			int count = m_ships.Count;
			// Clearing first keeps earlier selections from surviving a new search.
			lbxVessels.ClearSelected();
			for (int i = 0; i < count; i++)
			{
				// Contains is an ordinal, case-sensitive match, so "Sea" does not match "SEA".
				bool isMatch = m_ships[i].ToString().Contains(a);
				lbxVessels.SetSelected(i, isMatch);
				if (isMatch)
				{
					matchCount++;
				}
			}
			lblMatchCount.Text = matchCount.ToString();
			// The main tab moves to index 3 only when two or more ships match; zero or one match
			// leaves the current tab.
			if (matchCount > 1)
			{
				tabMain.SelectedIndex = 3;
			}
		}
	}

	private void SearchTextBox_KeyDown(object a, KeyEventArgs c)
	{
		if (c.KeyCode == Keys.Return)
		{
			SelectMatchingShips(txbSearch.Text);
		}
	}

	private void SearchButton_Click(object a, EventArgs c)
	{
		SelectMatchingShips(txbSearch.Text);
	}

	/// <summary>
	/// Every tooltip below is registered on the single ToolTip instance created here.
	/// </summary>
	private void SetToolTips()
	{
		ToolTip toolTip = new ToolTip();
		toolTip.SetToolTip(d7PIXBNEN7, HiddenStrings.EEStrings.Get(-1514479675 << 3 ^ 768929756));
		toolTip.SetToolTip(EcVI9Y2ls2, HiddenStrings.EEStrings.Get(-111779355 ^ -111905843));
		toolTip.SetToolTip(oUiIg3cDJy, HiddenStrings.EEStrings.Get(unchecked(1846382877 - -1512613015) ^ -936106044));
		toolTip.SetToolTip(BAKIkDRGRZ, HiddenStrings.EEStrings.Get(unchecked(1243022969 + -291405253) ^ 951753412));
		toolTip.SetToolTip(FjMIv7w3O8, HiddenStrings.EEStrings.Get(2104714646 ^ 2104588070));
		toolTip.SetToolTip(s6IILH1a2j, HiddenStrings.EEStrings.Get(993408909 ^ 993273189));
		toolTip.SetToolTip(NsbIHbasKZ, HiddenStrings.EEStrings.Get(unchecked(-(272509495)) ^ -272382219));
		toolTip.SetToolTip(txtMmsi, HiddenStrings.EEStrings.Get(unchecked(1024178455 - 1987982814) ^ -963669847));
		toolTip.SetToolTip(UCmdUpmhPR, HiddenStrings.EEStrings.Get(-1043233429 ^ -1043097889));
		toolTip.SetToolTip(d9EduJ5AGB, HiddenStrings.EEStrings.Get(-1130842100 >> 6 ^ -17796810));
		toolTip.SetToolTip(i9vdhG10AO, HiddenStrings.EEStrings.Get(2130271355 ^ 2130399105));
		toolTip.SetToolTip(wWKdkBiTX8, HiddenStrings.EEStrings.Get(-715007528 ^ -714879540));
		toolTip.SetToolTip(IWHdCoYnvo, HiddenStrings.EEStrings.Get(844220550 ^ 844356798));
		toolTip.SetToolTip(qZ4dg19mWE, HiddenStrings.EEStrings.Get(-1750658569 ^ 627969585 ^ -1295316076));
		toolTip.SetToolTip(uxvde7FdOm, HiddenStrings.EEStrings.Get(unchecked(-(621508173)) ^ -621371957));
		toolTip.SetToolTip(eTOdXtHff6, HiddenStrings.EEStrings.Get(unchecked(313918051 + 1404598871) ^ 1718380668));
		toolTip.SetToolTip(i3jd2f3ukn, HiddenStrings.EEStrings.Get(-1043233429 ^ -1043099543));
		toolTip.SetToolTip(jFrd6oQKRX, HiddenStrings.EEStrings.Get(unchecked(-(1394420997)) ^ -1394554923));
		toolTip.SetToolTip(FpFdN2upBZ, HiddenStrings.EEStrings.Get(~1424388848 ^ -1424254873));
		toolTip.SetToolTip(Sgjyvjspwf, HiddenStrings.EEStrings.Get(unchecked(1024178455 - 1987982814) ^ -963668335));
		toolTip.SetToolTip(KL9dHBf9uO, HiddenStrings.EEStrings.Get(unchecked(-1503228310 - 337923221) ^ -1841277051));
		toolTip.SetToolTip(jKJdJnCOoQ, HiddenStrings.EEStrings.Get(2130271355 ^ 2130397845));
		toolTip.SetToolTip(YUAd92yQAy, HiddenStrings.EEStrings.Get(368546410 >> 2 ^ 92271546));
		toolTip.SetToolTip(X90dvsS3Hc, HiddenStrings.EEStrings.Get(-1285479248 ^ -1040590850 ^ 1922753564));
		toolTip.SetToolTip(glRyLn3twp, HiddenStrings.EEStrings.Get(-715007528 ^ -714879468));
		toolTip.SetToolTip(IuIdrnKWfY, HiddenStrings.EEStrings.Get(~1867380183 ^ -1867509150));
		toolTip.SetToolTip(JrIdiOU10p, HiddenStrings.EEStrings.Get(1493908599 ^ 392485439 ^ 1315831432));
		toolTip.SetToolTip(a73dWXDQC4, HiddenStrings.EEStrings.Get(435681046 ^ 435547758));
		toolTip.SetToolTip(LTxdRM0FGr, HiddenStrings.EEStrings.Get(1260025738 ^ 1259892270));
		toolTip.SetToolTip(fTddoUc2XA, HiddenStrings.EEStrings.Get(722003583 ^ 722141083));
		toolTip.SetToolTip(REnd32PapL, HiddenStrings.EEStrings.Get(1947294410 ^ -1481966143 ^ -742802101));
		toolTip.SetToolTip(dEuds7dn5e, HiddenStrings.EEStrings.Get(-1607504012 >> 4 ^ -100602827));
		toolTip.SetToolTip(yN7dqWXAGJ, HiddenStrings.EEStrings.Get(~1418312919 ^ -1418438610));
		toolTip.SetToolTip(tR4dE08j2n, HiddenStrings.EEStrings.Get(1413307526 ^ 1413433300));
		toolTip.SetToolTip(fy1d0vydoO, HiddenStrings.EEStrings.Get(1451493529 ^ 1451627271));
		toolTip.SetToolTip(K1SdLlw6A6, HiddenStrings.EEStrings.Get(~-1546326241 ^ 1546193676));
		toolTip.SetToolTip(M40yJPt6sA, HiddenStrings.EEStrings.Get(-78597962 >> 4 ^ -4778149));
		toolTip.SetToolTip(p2qyulgswJ, HiddenStrings.EEStrings.Get(~1582417295 ^ -1582553372));
	}

	private void BorderPanel_Paint(object a, PaintEventArgs c)
	{
	}

	private void InfoPanel_Paint(object a, PaintEventArgs c)
	{
	}

	private void ToggleEditEnabled(object a, EventArgs c)
	{
		F6GyxS2Tjc.Enabled = !F6GyxS2Tjc.Enabled;
	}

	/// <summary>
	/// Adds a user-entered offset to the t value of every point in the track chosen by nudTrack,
	/// leaving the points' UTC times unchanged.
	/// </summary>
	private void ShiftTrackTimes(object a, EventArgs c)
	{
		string prompt = HiddenStrings.EEStrings.Get(1812863419 ^ 802984910 ^ 1137743725);
		float offset = 0f;
		InputBoxResult inputBoxResult = InputBox.Show(prompt, HiddenStrings.EEStrings.Get(54768780 ^ 54634958), string.Format(HiddenStrings.EEStrings.Get(435681046 ^ 435611066), offset));
		if (inputBoxResult.ReturnCode == DialogResult.OK)
		{
			// A value that does not parse leaves offset at 0, so the track is not shifted.
			float.TryParse(inputBoxResult.Text, out offset);
			// nudTrack is 1-based and 0 means no track, so track 2 is Tracks[1].
			int trackNumber = (int)nudTrack.Value;
			if (trackNumber > 0)
			{
				EFDC.ShipTrack shipTrack = m_ship.Tracks[trackNumber - 1];
				foreach (EFDC.ShipTrackPoint item in shipTrack.track)
				{
					// For example, an offset of 0.5 moves a point at t = 3.0 to t = 3.5.
					item.t += offset;
				}
				// The start and end boxes are refreshed from the first and last points after the
				// shift.
				txbTrackStartTime.Text = shipTrack.track[0].t.ToString(HiddenStrings.EEStrings.Get(429474004 ^ 429607976));
				txbTrackEndTime.Text = shipTrack.track[shipTrack.track.Count - 1].t.ToString(HiddenStrings.EEStrings.Get(-1372840115 << 1 ^ 1549415014));
			}
		}
	}

	private void MainTabs_SelectedIndexChanged(object a, EventArgs c)
	{
	}

	private void FixedCellsButton_Click(object a, EventArgs c)
	{
		frmPropWashFixedCells frmPropWashFixedCells = new frmPropWashFixedCells(m_ship);
		frmPropWashFixedCells.ShowDialog();
	}

	private void Form_HelpButtonClicked(object a, System.ComponentModel.CancelEventArgs c)
	{
		CommonLib.ShowHelp(this);
	}

	/// <summary>
	/// Setting Handled stops the help request from also going to parent controls.
	/// </summary>
	private void Form_HelpRequested(object a, HelpEventArgs c)
	{
		Control control = (Control)a;
		CommonLib.ShowHelp(this);
		c.Handled = true;
	}

	/// <summary>
	/// Stores the base date and recomputes every point's t as fractional days since it, for both
	/// the ship list and the stored track data, so the two stay consistent.
	/// </summary>
	private void ApplyBaseDate(object a, EventArgs c)
	{
		// The model's own base date is the fallback when the typed text does not parse.
		DateTime dateBase = Utilities.ParseTime(txtBaseDate.Text, m_model.Timing.DateBase);
		m_model.PropWash.BaseDate = dateBase;
		foreach (EFDC.ShipInfo ship in m_model.PropWash.Ships)
		{
			foreach (EFDC.ShipTrack track in ship.Tracks)
			{
				using List<EFDC.ShipTrackPoint>.Enumerator pointEnumerator = track.track.GetEnumerator();
				while (pointEnumerator.MoveNext())
				{
					EFDC.ShipTrackPoint point = pointEnumerator.Current;
					// For example, a point 2 days and 12 hours after the base date gets t = 2.5;
					// points before the base date get negative values.
					point.t = point.UTC.Subtract(dateBase).TotalDays;
				}
			}
		}
		foreach (EFDC.ShipTrackData all_ship_track in m_model.PropWash.Data.all_ship_tracks)
		{
			foreach (EFDC.ShipTrack ship_track in all_ship_track.ship_tracks)
			{
				using List<EFDC.ShipTrackPoint>.Enumerator dataPointEnumerator = ship_track.track.GetEnumerator();
				while (dataPointEnumerator.MoveNext())
				{
					EFDC.ShipTrackPoint dataPoint = dataPointEnumerator.Current;
					dataPoint.t = dataPoint.UTC.Subtract(dateBase).TotalDays;
				}
			}
		}
	}

	/// <summary>
	/// Removes track points that match the chosen property and comparison, then drops tracks left
	/// with fewer than two points and ships left with no tracks, and reports the counts.
	/// </summary>
	private void FilterTrackPoints(object a, EventArgs c)
	{
		int remainingPoints = 0;
		int totalPoints = 0;
		int remainingTracks = 0;
		int totalTracks = 0;
		int remainingShips = 0;
		int totalShips = 0;
		int selectedIndex = cbbFilterComparator.SelectedIndex;
		float threshold = 0f;
		// A threshold that does not parse becomes 0 and is still applied.
		float.TryParse(txbFilterThreshold.Text, out threshold);
		totalShips = m_ships.Count;
		List<EFDC.ShipInfo> shipsToRemove = new List<EFDC.ShipInfo>();
		base.Cursor = Cursors.WaitCursor;
		foreach (EFDC.ShipInfo ship in m_ships)
		{
			totalTracks += ship.Tracks.Count;
			List<EFDC.ShipTrack> tracksToRemove = new List<EFDC.ShipTrack>();
			foreach (EFDC.ShipTrack track in ship.Tracks)
			{
				// Matches are collected first and removed after the loop, because removing from
				// track.track while indexing through it would skip points.
				List<EFDC.ShipTrackPoint> pointsToRemove = new List<EFDC.ShipTrackPoint>();
				for (int i = 0; i < track.track.Count; i++)
				{
					EFDC.ShipTrackPoint shipTrackPoint = track.track[i];
					bool remove = false;
					// The property index picks which point field is tested; an index outside 0–5
					// leaves remove false, so no point is removed.
					switch (cbbFilterProperty.SelectedIndex)
					{
					case 0:
						remove = compareValues(shipTrackPoint.s, threshold, selectedIndex);
						break;
					case 1:
						remove = compareValues(shipTrackPoint.c, threshold, selectedIndex);
						break;
					case 2:
						remove = compareValues(shipTrackPoint.h, threshold, selectedIndex);
						break;
					case 3:
						remove = compareValues(shipTrackPoint.d, threshold, selectedIndex);
						break;
					case 4:
						remove = compareValues(shipTrackPoint.o, threshold, selectedIndex);
						break;
					case 5:
						remove = compareValues(shipTrackPoint.p, threshold, selectedIndex);
						break;
					}
					if (remove)
					{
						pointsToRemove.Add(shipTrackPoint);
					}
				}
				totalPoints += track.track.Count;
				foreach (EFDC.ShipTrackPoint removedPoint in pointsToRemove)
				{
					track.track.Remove(removedPoint);
				}
				// This count includes points in a track that is dropped just below; a 3-point
				// track that loses 2 points adds 1 here and is then removed.
				remainingPoints += track.track.Count;
				// A track needs at least two points to stay.
				if (track.track.Count < 2)
				{
					tracksToRemove.Add(track);
				}
			}
			// Tracks and ships are also removed only after their enumerations finish.
			foreach (EFDC.ShipTrack removedTrack in tracksToRemove)
			{
				ship.Tracks.Remove(removedTrack);
			}
			if (ship.Tracks.Count < 1)
			{
				shipsToRemove.Add(ship);
			}
			remainingTracks += ship.Tracks.Count;
		}
		foreach (EFDC.ShipInfo removedShip in shipsToRemove)
		{
			m_ships.Remove(removedShip);
		}
		remainingShips = m_ships.Count;
		lblRemainingShips.Text = remainingShips.ToString();
		lblRemainingTracks.Text = remainingTracks.ToString();
		// The vessel list is rebuilt only when ships were actually removed.
		if (remainingShips != totalShips)
		{
			ShowVessels();
		}
		if (OnRefresh != null)
		{
			OnRefresh(this, null);
		}
		// The wait cursor is restored before the summary box, which blocks until dismissed.
		base.Cursor = Cursors.Default;
		string text = "";
		// The message states the point counts only when some points were removed, and adds track
		// and ship counts only when those changed.
		if (remainingPoints != totalPoints)
		{
			text = string.Format(HiddenStrings.EEStrings.Get(1162144935 ^ 1162277331), cbbFilterProperty.SelectedItem.ToString(), cbbFilterComparator.SelectedItem.ToString(), threshold, totalPoints, remainingPoints);
		}
		else
		{
			text = string.Format(HiddenStrings.EEStrings.Get(778933192 ^ 779062696), cbbFilterProperty.SelectedItem.ToString(), cbbFilterComparator.SelectedItem.ToString(), threshold);
		}
		if (remainingTracks != totalTracks)
		{
			text += string.Format(HiddenStrings.EEStrings.Get(-541746003 ^ -541617129), totalTracks, remainingTracks);
		}
		if (remainingShips != totalShips)
		{
			text += string.Format(HiddenStrings.EEStrings.Get(-667032687 ^ 1318815818 ^ -1767611661), totalShips, remainingShips);
		}
		MessageBox.Show(text, HiddenStrings.EEStrings.Get(-753834057 ^ 2076477289 ^ -1462245044), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	}

	/// <summary>
	/// The threshold box is disabled only when the comparator at index 5 is selected.
	/// </summary>
	private void ComparisonCombo_SelectedIndexChanged(object a, EventArgs c)
	{
		txbFilterThreshold.Enabled = cbbFilterComparator.SelectedIndex != 5;
	}

	/// <summary>
	/// Disposes the designer's component container only on explicit disposal, then lets the base
	/// Form release its own resources.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
