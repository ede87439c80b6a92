/*
 * Event handlers for the boundary-structure form, which edits one group of structure cells. They
 * choose the current cell by scroll bar or typed number, check its upstream and downstream grid
 * positions, open modal editors for rating tables, hydraulic structures, control rules and control
 * locations, and copy settings to every cell in the group. The flow-type combo splits the
 * behaviour: indices up to 6 use the rating-table list STRSER, where combo index n means
 * STRSER[n-1] and 0 means none, and higher indices use named HYDSTR entries. Handlers share
 * m_model, m_group, the current cell m_cell, the m_bLoading guard and the seriesNumberSelectIndex
 * flag, which marks that a series list or selection changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
	/// <summary>
	/// Summary description for frmBcStructure.
	/// </summary>
	public partial class frmBcStructure : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only the column is range-checked, against 1..Grid.IC. A column that does not parse
		/// leaves f at 0 and falls to the error branch; for example "abc" gives 0, sets isValidData
		/// to false and flags the lowest-cell box. When the column is in range but Grid.Cell
		/// returns null, nothing is shown and no error is set.
		/// </summary>
		private void CTL_IQCTLDUTextChanged(object a, System.EventArgs c)
		{
			if (fccdowncellcol.Text.Trim() != "" && fccdowncellrow.Text != "")
			{
				int f = -1;
				int.TryParse(fccdowncellcol.Text, out f);

				if (f != -1 && f > 0 && f <= m_model.Grid.IC)
				{
					errorProvider.SetError(fccdowncellcol, "");
					EVRALIX.EFDC.Cell d = m_model.Grid.Cell(EVRALIX.Utilities.ParseInt(fccdowncellcol.Text, 0, ""), EVRALIX.Utilities.ParseInt(fccdowncellrow.Text, 0, ""));
					if (d != null)
					{
						fccdowncellcol.Text = d.Col.ToString();
						fccdowncellrow.Text = d.Row.ToString();
						// The cell ID is shown plus one, so an ID of 0 appears as 1; depth and
						// bottom elevation are shown to two decimals.
						fccDownDownToLowestCell.Text = (d.ID + 1).ToString();
						fccDownWidthTextBox.Text = d.Depth.ToString("F2");
						fccDownBottomTextBox.Text = d.BELV.ToString("F2");
						errorProvider.SetError(fccDownDownToLowestCell, "");
						errorProvider.SetError(fccdowncellcol, "");
						errorProvider.SetError(fccdowncellrow, "");
						errorProvider.Clear();
					}
				}
				else
				{
					isValidData = false;
					errorProvider.SetError(fccDownDownToLowestCell, EVRALIX.EFDC.Constants.CellNotValid);
				}
			}
		}

		/// <summary>
		/// Reads and writes the same downstream column, row and lowest-cell boxes as
		/// CTL_IQCTLDUTextChanged, step for step.
		/// </summary>
		private void CTL_IQCTLUTextChanged(object a, System.EventArgs c)
		{
			if (fccdowncellcol.Text.Trim() != "" && fccdowncellrow.Text != "")
			{
				int f = -1;
				int.TryParse(fccdowncellcol.Text, out f);

				if (f != -1 && f > 0 && f <= m_model.Grid.IC)
				{
					errorProvider.SetError(fccdowncellcol, "");
					EVRALIX.EFDC.Cell d = m_model.Grid.Cell(EVRALIX.Utilities.ParseInt(fccdowncellcol.Text, 0, ""), EVRALIX.Utilities.ParseInt(fccdowncellrow.Text, 0, ""));
					if (d != null)
					{
						fccdowncellcol.Text = d.Col.ToString();
						fccdowncellrow.Text = d.Row.ToString();
						fccDownDownToLowestCell.Text = (d.ID + 1).ToString();
						fccDownWidthTextBox.Text = d.Depth.ToString("F2");
						fccDownBottomTextBox.Text = d.BELV.ToString("F2");
						errorProvider.SetError(fccDownDownToLowestCell, "");
						errorProvider.SetError(fccdowncellcol, "");
						errorProvider.SetError(fccdowncellrow, "");
						errorProvider.Clear();
					}
				}
				else
				{
					isValidData = false;
					errorProvider.SetError(fccDownDownToLowestCell, EVRALIX.EFDC.Constants.CellNotValid);
				}
			}
		}

		/// <summary>
		/// Checks each cell's upstream pair, then its downstream pair, and stops at the first pair
		/// with no grid cell. That cell's 1-based position is set on the scroll bar and the
		/// matching box is flagged. A pair with either coordinate 0 is skipped as unset, and an
		/// empty group returns true.
		/// </summary>
		private bool isOpenCloseValid()
		{
			for (int i = 0; i < m_group.Cells.Count; i++)
			{
				EVRALIX.EFDC.BcStructCell bs = (EVRALIX.EFDC.BcStructCell)m_group.Cells[i];
				if (bs.IQCTLU != 0 && bs.JQCTLU != 0 && m_model.Grid.Cell(bs.IQCTLU, bs.JQCTLU) == null)
				{
					nbrStructHScrollBar.Value = i + 1;
					errorProvider.SetError(fccUpDownToLowestCell, EVRALIX.EFDC.Constants.CellNotValid);
					return false;
				}

				if (bs.IQCTLD != 0 && bs.JQCTLD != 0 && m_model.Grid.Cell(bs.IQCTLD, bs.JQCTLD) == null)
				{
					nbrStructHScrollBar.Value = i + 1;
					errorProvider.SetError(fccDownDownToLowestCell, EVRALIX.EFDC.Constants.CellNotValid);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// On Enter, reads the 1-based cell number from lblTitle and moves to it when it lies
		/// within 1..Cells.Count. Enter is suppressed even when the number is rejected.
		/// </summary>
		private void CTLNTIMESTEXTextChanged(object a, System.Windows.Forms.KeyEventArgs c)
		{
			if (c.KeyCode == System.Windows.Forms.Keys.Return)
			{
				int f = 0;
				int.TryParse(lblTitle.Text, out f);
				if (f > 0 && f <= m_group.Cells.Count)
				{
					// CellNoValueChanged is detached while Value is set, so the programmatic move
					// does not raise that handler, and is attached again afterwards.
					nbrStructHScrollBar.ValueChanged -= CellNoValueChanged;
					nbrStructHScrollBar.Value = f;
					Last_CellNo = nbrStructHScrollBar.Value;
					nbrStructHScrollBar.ValueChanged += CellNoValueChanged;
					m_cell = (EVRALIX.EFDC.BcStructCell)m_group.Cells[f - 1];
					display_BC_structure_data(true);
				}
				c.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// The tooltip text follows the same split at index 6 between rating-table types and
		/// structure types.
		/// </summary>
		private void OL_QSFACTORMouseEnter(object a, System.EventArgs c)
			{
				if (cbxFccType.SelectedIndex <= 6)
				{
					toolTip.SetToolTip(txtwrslfact, "[Q] = flow multiplication factor)");
				}
				else
				{
					toolTip.SetToolTip(txtwrslfact, "[HS] = flow multiplication factor (1:5)");
				}

			}

			private void OL_QSFACTORMouseLeave(object a, System.EventArgs c)
			{
				toolTip.Hide(txtwrslfact);
			}

			// Click
			private void OL_QSFACTORClick(object a, System.EventArgs c)
			{
				check_Info_CTLNTIMES();
			}

			/// <summary>
			/// Only flow-type index 2 gets an explanatory tooltip; any other selection hides it.
			/// </summary>
			private void check_Info_CTLNTIMES()
			{
				if (cbxFccType.SelectedIndex == 2) toolTip.SetToolTip(cbxFccType, EVRALIX.EFDC.Constants.FlowAccelerationFoundAtTidalInlet);
				else toolTip.Hide(cbxFccType);
			}

			private void OL_HSWMouseLeave(object a, System.EventArgs c)
			{
				toolTip.Hide(cbxFccType);
			}

			/// <summary>
			/// Writes the controls back into the current cell only outside loading, so filling the
			/// form does not store half-set values.
			/// </summary>
			private void CTL_MSLSELChanged(object a, System.EventArgs c)
			{
				if (!m_bLoading)
				{
					StoreCurrentCell();
				}
			}

			/// <summary>
			/// Opens the matching editor for the chosen flow type. Structure types go to frmHydStr;
			/// rating-table types go to frmRatingTable.
			/// </summary>
			private void CTL_IREFDNTextChanged(object a, System.EventArgs c)
			{
				int i_Seri = -1;
				float z_Ref_Up = 0.0f;
				float z_Toe_Down = 0.0f;

				if (cbxFccType.SelectedIndex > 6)
				{
					EVRALIX.EFDC.HydraulicStructure ST_acel = null;

					// Names are matched ignoring case and spaces, so "Weir 1" matches "WEIR1". No
					// match leaves i_Seri at -1, ST_acel stays null and the dialog opens with
					// nothing selected.
					i_Seri = m_model.HYDSTR.FindIndex(x => x.Name.ToUpper().Replace(" ", "") == cbxCtlStruct.Text.ToUpper().Replace(" ", ""));

					// Find is present
					if (m_model.HYDSTR.Count > 0 && i_Seri >= 0 && i_Seri < m_model.HYDSTR.Count)
					{
						ST_acel = m_model.HYDSTR[i_Seri];
					}

					KeyValuePair<EVRALIX.EFDC.FlowControlType, string> flowControlKVP = (KeyValuePair<EVRALIX.EFDC.FlowControlType, string>)cbxFccType.SelectedItem;
					float.TryParse(fccDownBottomTextBox.Text, out z_Ref_Up);
					float.TryParse(fccUpBottomTextBox.Text, out z_Toe_Down);

					frmHydStr HStr = new frmHydStr(m_model, flowControlKVP.Key, txtGroupName.Text, ST_acel, z_Toe_Down, z_Ref_Up);
					if (m_model.HYDSTR != null)
					{
						if (i_Seri >= 0) HStr.BindToDataSeriesComboBox(m_model.HYDSTR, m_model.HYDSTR[i_Seri]);
						else HStr.BindToDataSeriesComboBox(m_model.HYDSTR, null);
					}

					// The deep copy is taken before the dialog is shown. On Cancel it replaces
					// HYDSTR, undoing any edits the dialog made to the list in place.
					List<EVRALIX.EFDC.HydraulicStructure> HYDCOPY = m_model.HYDSTR.DeepClone<List<EVRALIX.EFDC.HydraulicStructure>>();

					EVRALIX.Utilities.SetControlCenter(m_parent, HStr);
					if (HStr.ShowDialog(m_parent) == DialogResult.OK)
					{
						bindControlStructureSeries();
						if (m_model.HYDSTR.Count > 0 && HStr.Result != null) cbxCtlStruct.Text = HStr.Result.Name.Trim();
						seriesNumberSelectIndex = true;
					}
					else
					{
						m_model.HYDSTR = HYDCOPY;
					}
				}
				else
				{
					if (m_model.STRSER != null)
					{
						// The combo index is 1-based into STRSER: index 3 selects STRSER[2], and
						// index 0 means no series, so ser stays null.
						i_Seri = cbxCtlStruct.SelectedIndex;
						EVRALIX.EFDC.LookupTableDataSeries ser = null;

						// Find is present
						if (m_model.STRSER.Count > 0 && i_Seri > 0 && i_Seri <= m_model.STRSER.Count)
						{
							ser = m_model.STRSER[i_Seri - 1]; ;
						}

						frmRatingTable Frm = new frmRatingTable(this, m_model, i_Seri);
						if (i_Seri > 0) Frm.BindToDataSeriesComboBox(m_model.STRSER, m_model.STRSER[i_Seri - 1]);
						else Frm.BindToDataSeriesComboBox(m_model.STRSER, null);

						// Bind Data To Grids
						Frm.ShowValues(ser);

						EVRALIX.Utilities.SetControlCenter(m_parent, Frm);
						if (Frm.ShowDialog(m_parent) == DialogResult.OK)
						{
							// On OK the dialog's list replaces STRSER. The combo is rebound before
							// the new series is selected, and Series.ID is used directly as the
							// combo index when it is below the item count.
							m_model.STRSER = Frm.Data;
							bindControlStructureSeries();
							if (m_model.STRSER.Count > 0 && Frm.Series != null && Frm.Series.ID + 1 <= cbxCtlStruct.Items.Count)
							{
								cbxCtlStruct.SelectedIndex = Frm.Series.ID;
							}
							seriesNumberSelectIndex = true;
						}
					}
				}
			}

			/// <summary>
			/// Acts only on EndScroll, so dragging the thumb does not store and redraw at every
			/// step.
			/// </summary>
			private void XYNTIMESScroll(object a, System.Windows.Forms.ScrollEventArgs c)
			{
				if (c.Type == System.Windows.Forms.ScrollEventType.EndScroll)
				{
					errorProvider.Clear();

					if (m_group.Cells.Count > 0)
					{
						int cellno = 0;
						// NQCTLQ is saved before StoreCurrentCell and put back after it, so
						// storing the controls leaves the cell's series number as it was before
						// the scroll.
						if (m_cell != null) cellno = m_cell.NQCTLQ;

						StoreCurrentCell();

						if (m_cell != null) m_cell.NQCTLQ = cellno;

						Last_CellNo = c.OldValue;

						bindControlStructureSeries();

						// Scroll values are 1-based: value 1 selects Cells[0]. The display flag is
						// true only when the scroll ended where it began.
						if (nbrStructHScrollBar.Value > 0)
							m_cell = (EVRALIX.EFDC.BcStructCell)m_group.Cells[c.NewValue - 1];

						lblTitle.Text = string.Format("{0}", c.NewValue);
						display_BC_structure_data(c.OldValue == c.NewValue);
					}
				}
			}


			/// <summary>
			/// A text that does not parse writes 0 into every cell, because TryParse sets its out
			/// field to 0 on failure.
			/// </summary>
			private void EVRALIX_QSFACTOR_CTLTMAXClick(object a, System.EventArgs c)
			{
				foreach (EVRALIX.EFDC.BcStructCell cell in m_group.Cells)
				{
					float.TryParse(fccBidirTextBox.Text, out cell.BQCLCE);
					int.TryParse(fccFlapTextBox.Text, out cell.NQCMINS);
				}
				MessageBox.Show(string.Format(EVRALIX.EFDC.Constants.Change_N_Cells, m_group.Cells.Count), EE_Config.ApplicationName());
			}

			private void CellNoValueChanged(object a, System.EventArgs c)
			{

			}

			/// <summary>
			/// On close, the entry whose ID equals old_Group.ID is removed when editing an existing
			/// structure. Then the first entry with m_group's ID is replaced by theClonedGroup.
			/// </summary>
			private void F_EFDCFormClosed(object a, System.Windows.Forms.FormClosedEventArgs c)
			{
				// Remove Previous Reference if Any
				if (bln_existingStruct)
					m_model.BcGroupStruct.RemoveAt(m_model.BcGroupStruct.FindIndex(x => x.ID == old_Group.ID));

				// Restore the Previous Back
				for (int i = 0; i < m_model.BcGroupStruct.Count; i++)
					if (m_model.BcGroupStruct[i].ID == m_group.ID)
					{
						m_model.BcGroupStruct[i] = theClonedGroup;
						break;
					}
			}

			/// <summary>
			/// The combo index is cast straight to ControlType, so the combo items must follow the
			/// enum's order.
			/// </summary>
			private void CTL_CONTROLTYPESelectedIndexChanged(object sender, System.EventArgs e)
			{
				frmBcStrCtrlIC frmStrIC = new frmBcStrCtrlIC(this, m_model, m_group, m_cell, (EVRALIX.EFDC.ControlType)cbxControlType.SelectedIndex);
				EVRALIX.Utilities.SetControlCenter(m_parent, frmStrIC);
				frmStrIC.ShowDialog(m_parent);
			}

			/// <summary>
			/// Time-series control edits QCTLSER in the shared boundary-series editor; the other
			/// control types open the rule editor.
			/// </summary>
			private void CTL_CTLSERClick(object a, System.EventArgs c)
			{
				if (cbxControlType.SelectedIndex == (int)EVRALIX.EFDC.ControlType.TimeSeries)
				{
					EVRALIX.EFDC.ControlDataSeries ser = null;
					bool changed;
					ser = EE_BoundaryDataEdit.EditBoundaryDataSeriesCTL(m_parent, m_model, ref m_model.QCTLSER, EVRALIX.EFDC.DataSeriesType.Control, cbxControlDataSeries.SelectedIndex, out changed);
					// The flag is OR-ed, so an earlier change stays marked even when this edit
					// changes nothing.
					seriesNumberSelectIndex |= changed;

					if (ser != null)
					{
						refreshControlDataSeries();
						// The combo has a leading entry, so list position n is combo index n+1; a
						// name not found gives -1+1 = 0, the first entry.
						cbxControlDataSeries.SelectedIndex = m_model.QCTLSER.FindIndex(x => x.Name.ToUpper().Replace(" ", "") == ser.Name.ToUpper().Replace(" ", "")) + 1;
					}
				}
				else
				{
					int count = m_model.QCTLSER.Count;


					// The rule editor receives 0-based indices: the scroll value minus one for the
					// cell and the combo index minus one for the rule.
					frmBcStrCtrlRules Frm = new frmBcStrCtrlRules(this, m_model, m_group, m_cell, nbrStructHScrollBar.Value - 1, cbxControlDataSeries.SelectedIndex - 1, (EVRALIX.EFDC.ControlType)cbxControlType.SelectedIndex);

					EVRALIX.Utilities.SetControlCenter(m_parent, Frm);

					if (Frm.ShowDialog(m_parent) == DialogResult.OK)
					{
						refreshControlDataSeries();

						if (Frm.idxControlRule != -1 && cbxControlDataSeries.Items.Count > 0)
						{
							cbxControlDataSeries.SelectedIndex = Frm.idxControlRule + 1;
						}
					}
					Frm.Dispose();

					// Comparing counts before and after catches rules the dialog added or removed,
					// even when it was cancelled.
					if (count != m_model.QCTLSER.Count) seriesNumberSelectIndex = true;

				}
			}

			/// <summary>
			/// Runs when the user has focus on the combo even during loading, and otherwise only
			/// once loading is done.
			/// </summary>
			private void CTLLISTIndexChanged(object a, System.EventArgs c)
			{
				if (cbxControlType.Focused || !m_bLoading)
				{
					refreshControlDataSeries();
					CTLLISTValueIndexChanged();
				}
			}

			private void CTLLISTValueIndexChanged()
			{
				// The source group shows only for Upstream and Difference; everything is disabled
				// for Uncontroled; the edit button shows only for rule-based types. Types without
				// a label case keep the previous label text.
				grpControlVariableSource.Visible = (cbxControlType.SelectedIndex == (int)EVRALIX.EFDC.ControlType.Upstream || cbxControlType.SelectedIndex == (int)EVRALIX.EFDC.ControlType.Difference);
				grpControl.Enabled = cbxControlType.SelectedIndex != (int)EVRALIX.EFDC.ControlType.Uncontroled;
				grpControl.Enabled = cbxControlType.SelectedIndex != (int)EVRALIX.EFDC.ControlType.Uncontroled;
				cbxControlDataSeries.Enabled = cbxControlType.SelectedIndex != (int)EVRALIX.EFDC.ControlType.Uncontroled;
				btnEditControlSeries.Visible = cbxControlType.SelectedIndex != (int)EVRALIX.EFDC.ControlType.Uncontroled && cbxControlType.SelectedIndex != (int)EVRALIX.EFDC.ControlType.TimeSeries;
				bindControlStructureSeries();
				if (cbxControlType.SelectedIndex == (int)EVRALIX.EFDC.ControlType.TimeSeries)
				{
					lblControlVariables.Text = "SEL(LOCUSP): monitoring location for selected water surface elevation for the On/Off Schedule Series";
				}
				else if (cbxControlType.SelectedIndex == (int)EVRALIX.EFDC.ControlType.Difference || cbxControlType.SelectedIndex == (int)EVRALIX.EFDC.ControlType.Upstream)
				{
					lblControlVariables.Text = "BELV: bottom elevation of the control location for the Level/Elevation Schedule Series";
				}

				// Uncontroled falls back to combo index 0, the leading entry.
				if (cbxControlType.SelectedIndex == (int)EVRALIX.EFDC.ControlType.Uncontroled && cbxControlDataSeries.Items.Count > 0)
				{
					cbxControlDataSeries.SelectedIndex = 0;
				}
			}

			private void lbPlot2D_Click(System.Object a, System.EventArgs c)
			{
				frmBcStrCtrlLocation frmStrloc = new frmBcStrCtrlLocation(this, m_model, m_group, m_cell, (EVRALIX.EFDC.ControlType)cbxControlType.SelectedIndex);
				EVRALIX.Utilities.SetControlCenter(m_parent, frmStrloc);
				frmStrloc.ShowDialog(m_parent);
			}

			private void gcS_HYDSTRLNAMETextChanged(object a, System.EventArgs c)
			{
				// Only typing by the user marks a change; text set by code while the box is
				// unfocused does not.
				if (txtGroupName.Focused) seriesNumberSelectIndex = true;
			}

			/// <summary>
			/// Splits a unit total across the group's cells in proportion to the depth of water
			/// over each upstream cell, weighted by cell length, width or area.
			/// </summary>
			private void OL_Serie_Fractions_Click(System.Object a, System.EventArgs c)
			{
				float belv_self, belv_up;
				float fact_ini, fact_cum;
				int intdis;
				int idx_max_factor = 0;
				EVRALIX.EFDC.BcStructCell oCell = null;

				// GenOpts is a shared static holder: its arrays are rebuilt here, filled by
				// frmOptionView, and read back after OK.
				EVRALIX.EE_General.GenOpts.Caption = "Serie Fractions";
				EVRALIX.EE_General.GenOpts.nOpts = 2;
				EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
				EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
				EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];

				EVRALIX.EE_General.GenOpts.Prompt[0] = "The water surface reference elevation [WSEL or DEPTH] ";
				EVRALIX.EE_General.GenOpts.Prompt[1] = "Interpolation option 1=CellLength, 2=CellWidth, 3=CellArea";

				// The default reference level is the highest head in the selected rating table (HU
				// when InType is below 2, else HD) or, for structures, the current upstream cell's
				// depth plus bottom elevation.
				if (cbxFccType.SelectedIndex < 7)
				{
					if (cbxCtlStruct.SelectedIndex - 1 < m_model.STRSER.Count && cbxCtlStruct.SelectedIndex > 0)
					{
						EVRALIX.EFDC.LookupTableDataSeries ser = m_model.STRSER[cbxCtlStruct.SelectedIndex - 1];
						if (ser.InType < 2 && ser.HU != null)
							EVRALIX.EE_General.GenOpts.Def[0] = cbxCtlStruct.SelectedIndex > 0 ? ser.HU.Max().ToString() : "999.9";
						else if (ser.HD != null) EVRALIX.EE_General.GenOpts.Def[0] = cbxCtlStruct.SelectedIndex > 0 ? ser.HD.Max().ToString() : "999.9";
					}
				}
				else if (m_cell != null)
				{
					EVRALIX.EFDC.Cell checkCell = m_model.Grid.Cell(m_cell.IQCTLU, m_cell.JQCTLU);
					if (checkCell != null)
					{
						belv_self = checkCell.Depth + checkCell.BELV;
						EVRALIX.EE_General.GenOpts.Def[0] = belv_self.ToString();
					}
				}

				EVRALIX.EE_General.GenOpts.Def[1] = "1";
				EVRALIX.frmOptionView frmOpt = new EVRALIX.frmOptionView(null);
				EVRALIX.Utilities.SetControlCenter(this, frmOpt);

				KeyValuePair<EVRALIX.EFDC.FlowControlType, string> flowControlKVP = (KeyValuePair<EVRALIX.EFDC.FlowControlType, string>)cbxFccType.SelectedItem;

				if (frmOpt.ShowDialog(this) == DialogResult.OK)
				{
					int.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out intdis);
					if (intdis < 1 || intdis > 3)
					{
						MessageBox.Show("Interpolation shoud be ether 1=Cell.length, 2=Cell.width or 3=Cell.area", EE_Config.ApplicationName());
						return;
					}

					float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out belv_self);

					// First pass: total weight over cells that have an upstream grid cell and
					// positive head. With level 10, bottoms 8 and 9, DX 5 each and option 1, the
					// weights are 10 and 5, totalling 15.
					fact_cum = 0f;
					for (int i = 0; i < m_group.Cells.Count; i++)
					{
						oCell = m_group.Cells[i] as EVRALIX.EFDC.BcStructCell;

						EVRALIX.EFDC.Cell checkCell = m_model.Grid.Cell(oCell.IQCTLU, oCell.JQCTLU);
						if (checkCell != null)
						{
							belv_up = belv_self - checkCell.BELV;
							if (belv_up > 0f)
							{
								if (intdis == 1) fact_cum = fact_cum + (belv_up * checkCell.DX);
								else if (intdis == 2) fact_cum = fact_cum + (belv_up * checkCell.DY);
								else if (intdis == 3) fact_cum = fact_cum + (belv_up * checkCell.DX * checkCell.DY);
							}
						}
					}

					if (fact_cum > 0.0)
					{
						// Second pass: each cell gets its weight over the total, 10/15 and 5/15 in
						// the example. The fraction goes to QSFACTOR for elevation-difference
						// flow, to HS_FACTOR for types past the low-chord type, and to neither for
						// other types.
						for (int i = 0; i < m_group.Cells.Count; i++)
						{
							oCell = m_group.Cells[i] as EVRALIX.EFDC.BcStructCell;
							EVRALIX.EFDC.Cell checkCell = m_model.Grid.Cell(oCell.IQCTLU, oCell.JQCTLU);
							belv_up = checkCell != null ? belv_self - checkCell.BELV : 0f;
							fact_ini = 0f;
							if (belv_up > 0f)
							{
								if (intdis == 1) fact_ini = (belv_up * checkCell.DX) / fact_cum;
								else if (intdis == 2) fact_ini = (belv_up * checkCell.DY) / fact_cum;
								else if (intdis == 3) fact_ini = (belv_up * checkCell.DX * checkCell.DY) / fact_cum;
							}
							else fact_ini = 0f;

							if (flowControlKVP.Key == EVRALIX.EFDC.FlowControlType.FlowderivedfromElevationDifference) oCell.QSFACTOR = fact_ini;

							else if (flowControlKVP.Key > EVRALIX.EFDC.FlowControlType.FlowderivedfromElevationDifferencewithLowChord) oCell.HS_FACTOR = fact_ini;
						}


						// Fraction Total Check
						fact_cum = 0f;
						// Third pass: the stored fractions are summed and the float rounding left
						// over is added to the largest, so the fractions total exactly 1.
						float maxFraction = float.MinValue;
						for (int i = 0; i < m_group.Cells.Count; i++)
						{
							oCell = m_group.Cells[i] as EVRALIX.EFDC.BcStructCell;

							EVRALIX.EFDC.Cell checkCell = m_model.Grid.Cell(oCell.IQCTLU, oCell.JQCTLU);

							fact_ini = 0.0f;

							if (flowControlKVP.Key == EVRALIX.EFDC.FlowControlType.FlowderivedfromElevationDifference) fact_ini = oCell.QSFACTOR;

							else if (flowControlKVP.Key > EVRALIX.EFDC.FlowControlType.FlowderivedfromElevationDifferencewithLowChord) fact_ini = oCell.HS_FACTOR;


							if (checkCell != null)
							{
								fact_cum = fact_cum + fact_ini;

								if (fact_ini > maxFraction)
								{
									maxFraction = fact_ini;
									idx_max_factor = i;
								}
							}

						}
						oCell = m_group.Cells[idx_max_factor] as EVRALIX.EFDC.BcStructCell;

						if (flowControlKVP.Key == EVRALIX.EFDC.FlowControlType.FlowderivedfromElevationDifference) oCell.QSFACTOR = oCell.QSFACTOR + 1f - fact_cum;
						else if (flowControlKVP.Key > EVRALIX.EFDC.FlowControlType.FlowderivedfromElevationDifferencewithLowChord) oCell.HS_FACTOR = oCell.HS_FACTOR + 1f - fact_cum;


						// Refreshes the factor boxes: rating-table types show the current cell's
						// QSFACTOR and the series' HCTLUM, and structure types show HS_FACTOR.
						if (cbxFccType.SelectedIndex < 7)
						{
							if (m_cell != null) qFactorTextBox.Text = m_cell.QSFACTOR.ToString();
							if (m_model.STRSER != null)
							{
								EVRALIX.EFDC.LookupTableDataSeries ser = null;
								int idx_ser = cbxCtlStruct.SelectedIndex;
								// Find is present
								if (m_model.STRSER.Count > 0 && idx_ser > 0 && idx_ser <= m_model.STRSER.Count)
								{
									ser = m_model.STRSER[idx_ser - 1]; ;
								}
								if (ser != null) txtwrslfact.Text = ser.HCTLUM.ToString();
							}

						}
						else if (m_cell != null) txtwrslfact.Text = m_cell.HS_FACTOR.ToString();
					}
					else
					{
						MessageBox.Show("All cell to piped elevation or inverted depths are negative or zero please adjust cells or invert elevation", EE_Config.ApplicationName());
					}
				}
			}

			/// <summary>
			/// Copies the current cell's control series, type, Init value and upstream and
			/// downstream reference positions to every non-null cell. The count covers non-null
			/// cells only, m_cell included, and m_cell must be set because its Control is read.
			/// </summary>
			private void btnApplyCtrlAll_Click(System.Object a, System.EventArgs c)
			{
				int cell_count = 0;

				foreach (EVRALIX.EFDC.BcStructCell objCELL in Group.Cells)
				{
					if (objCELL != null)
					{
						objCELL.Control.Idx = cbxControlDataSeries.SelectedIndex;
						objCELL.Control.Type = cbxControlType.SelectedIndex;
						objCELL.Control.Init = m_cell.Control.Init;
						objCELL.Control.IREFUP = m_cell.Control.IREFUP;
						objCELL.Control.JREFUP = m_cell.Control.JREFUP;
						objCELL.Control.IREFDN = m_cell.Control.IREFDN;
						objCELL.Control.JREFDN = m_cell.Control.JREFDN;
						cell_count = cell_count + 1;
					}
				}
				MessageBox.Show(string.Format(EVRALIX.EFDC.Constants.Change_N_Cells, cell_count), EE_Config.ApplicationName());
			}

			/// <summary>
			/// Gives every cell in the group the selected series or structure and the factor from
			/// txtwrslfact. A factor that does not parse writes 0.
			/// </summary>
			private void OL_RGATE_XMLValueChange(System.Object a, System.EventArgs c)
			{
				KeyValuePair<EVRALIX.EFDC.FlowControlType, string> flowControlKVP = (KeyValuePair<EVRALIX.EFDC.FlowControlType, string>)cbxFccType.SelectedItem;


				foreach (EVRALIX.EFDC.BcStructCell objCELL in m_group.Cells)
				{
					if (cbxFccType.SelectedIndex <= 6)
					{
						if (m_model.STRSER != null)
						{
							// Rating-table types store the combo index itself, so 0 means no
							// series.
							objCELL.NQCTLQ = cbxCtlStruct.SelectedIndex;
						}
					}
					else
					{
						int gidx = m_model.HYDSTR.FindIndex(x => x.Name.Trim() == cbxCtlStruct.Text);
						// For structures, NQCTLQ is the 1-based position in HYDSTR, or 0 if no
						// name matches. The match is case-sensitive; surrounding spaces of the stored
						// name are ignored, as in the list.
						objCELL.NQCTLQ = (gidx == -1) ? 0 : gidx + 1;
					}

					// The factor goes to QSFACTOR or HS_FACTOR by the same flow-type rule as the
					// fraction split; other types leave both unchanged.
					if (flowControlKVP.Key == EVRALIX.EFDC.FlowControlType.FlowderivedfromElevationDifference) float.TryParse(txtwrslfact.Text, out objCELL.QSFACTOR);
					else if (flowControlKVP.Key > EVRALIX.EFDC.FlowControlType.FlowderivedfromElevationDifferencewithLowChord) float.TryParse(txtwrslfact.Text, out objCELL.HS_FACTOR);
				}

				MessageBox.Show(string.Format(EVRALIX.EFDC.Constants.Change_N_Cells, m_group.Cells.Count), EE_Config.ApplicationName());
			}

			/// <summary>
			/// On Enter, each of these key handlers runs the matching change handler and suppresses
			/// the key so the box does not receive it. The width and height handlers both run the
			/// downstream-cell handler.
			/// </summary>
			private void gcS_CTLTMAXKeyPress(object a, System.Windows.Forms.KeyEventArgs c)
			{
				if (c.KeyCode == System.Windows.Forms.Keys.Return)
				{
					UpstreamCellIndex_Changed(a, c);
					c.SuppressKeyPress = true;
				}
			}

			private void gcS_CTLDTValueChanged(object a, System.Windows.Forms.KeyEventArgs c)
			{
				if (c.KeyCode == System.Windows.Forms.Keys.Return)
				{
					DownstreamCellIndex_Changed(a, c);
					c.SuppressKeyPress = true;
				}
			}

			private void edtCTLWIDTHU_Changed(object a, System.Windows.Forms.KeyEventArgs c)
			{
				if (c.KeyCode == System.Windows.Forms.Keys.Return)
				{
					UpstreamRow_Changed(a, c);
					c.SuppressKeyPress = true;
				}
			}

			private void edtCTLWIDTHD_Changed(object a, System.Windows.Forms.KeyEventArgs c)
			{
				if (c.KeyCode == System.Windows.Forms.Keys.Return)
				{
					CTL_IQCTLDUTextChanged(a, c);
					c.SuppressKeyPress = true;
				}
			}

			private void tbHSW_KeyPress(object a, System.Windows.Forms.KeyEventArgs c)
			{
				if (c.KeyCode == System.Windows.Forms.Keys.Return)
				{
					CTL_IQCTLDUTextChanged(a, c);
					c.SuppressKeyPress = true;
				}
			}

			private void tbHSW_KeyPress1(object a, System.Windows.Forms.KeyEventArgs c)
			{
				if (c.KeyCode == System.Windows.Forms.Keys.Return)
				{
					CTL_IQCTLUTextChanged(a, c);
					c.SuppressKeyPress = true;
				}
			}

			/// <summary>
			/// Cancel stops the default help-button behaviour after the form's own help is shown.
			/// </summary>
			private void frmBcStructure_HelpButtonClicked(object a, System.ComponentModel.CancelEventArgs c)
			{
				EVRALIX.CommonLib.ShowHelp(this);
				c.Cancel = true;
			}

			/// <summary>
			/// Handled keeps the help request from passing on to parent controls.
			/// </summary>
			private void OL_RGATE_XMLHelpRequested(object a, System.Windows.Forms.HelpEventArgs c)
			{
				EVRALIX.CommonLib.ShowHelp(this);

				c.Handled = true;
			}

			private void KG_SER_IDSelectedIndexChanged(System.Object a, System.EventArgs c)
			{
				// Stores the raw combo index, leading entry included, in the current cell.
				if (m_cell != null) m_cell.Control.Idx = cbxControlDataSeries.SelectedIndex;
			}

			/// <summary>
			/// Counts each distinct cell reference in Group.Cells once, and only when the group is
			/// found in BcGroupStruct. The combo values are written to m_cell.
			/// </summary>
			private void cellApply_Click(System.Object a, System.EventArgs c)
			{
				int cell_count = 0;
				m_groupIndex = m_model.BcGroupStruct.FindIndex(x => x.ID == m_group.ID);

				List<EVRALIX.EFDC.BcStructCell> spDone = new List<EVRALIX.EFDC.BcStructCell>();

				foreach (EVRALIX.EFDC.BcStructCell objCELL in Group.Cells)
				{
					if (!spDone.Contains(objCELL))
					{
						if (m_groupIndex != -1)
						{
							cell_count = cell_count + 1;
							spDone.Add(objCELL);

							if (m_cell != null)
							{
								m_cell.Control.Idx = cbxControlDataSeries.SelectedIndex;
								m_cell.Control.Type = cbxControlType.SelectedIndex;
							}

						}
					}
				}
				MessageBox.Show(string.Format(EVRALIX.EFDC.Constants.Change_N_Cells, cell_count), EE_Config.ApplicationName());
			}
	}
}
