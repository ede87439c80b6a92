using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
	public partial class frmLPTInputSetting : Form
	{
		private void btnDrifters_Click(object sender, System.EventArgs e)
		{
			double xMin = double.MaxValue;
			double yMin = double.MaxValue;
			double xMax = double.MinValue;
			double yMax = double.MinValue;
			bool useShape = false;
			float xRande = 0, yRande = 0;
			double diff = 0;
			List<Polyline3D> polygons = new List<Polyline3D>();
			Point3D center = new Point3D();
			uint num_drifters = 0;

			if (!uint.TryParse(txtDriftersToAdd.Text, out num_drifters))
			{
				MessageBox.Show("Unable to parse number of drifter Input to integer.  Please revise.");
				return;
			}
			if (Act_Program.DemoLevel == 1)
			{
				if (num_drifters + mDrifters.Count > 10)
				{
					System.Windows.MessageBox.Show("The free version is limited to 10 drifters.  Please use serial #accession.");
					return;
				}
			}

			mModel.LPTModule.DrifterXMax = Utilities.ParseDbl(txtMaxX.Text, mModel.LPTModule.DrifterXMax);
			mModel.LPTModule.DrifterXMin = Utilities.ParseDbl(txtMinX.Text, mModel.LPTModule.DrifterXMin);
			mModel.LPTModule.DrifterYMax = Utilities.ParseDbl(txtMaxY.Text, mModel.LPTModule.DrifterYMax);
			mModel.LPTModule.DrifterYMin = Utilities.ParseDbl(txtMinY.Text, mModel.LPTModule.DrifterYMin);
			if (num_drifters < 1)
				return;

			if (chkUsePoly.Checked && !System.IO.File.Exists(txtPolyFile.Text))
			{
				MessageBox.Show("Defined polygon file for random drifter generation not found.  Search area will be defined by upper/lower coordinates.");
			}
			if (!(chkUsePoly.Checked) && System.IO.File.Exists(txtPolyFile.Text))
			{
				if (System.Windows.Forms.MessageBox.Show("Defined polygon file for random drifter generation exists but is not checked for use.  Check to use this polygon file?", this.Text, MessageBoxButtons.YesNo) == DialogResult.No)
				{
					return;
				}
				chkUsePoly.Checked = true;
			}

			if (chkUsePoly.Checked && System.IO.File.Exists(txtPolyFile.Text))
			{
				OverlayLayer p2d = new OverlayLayer();

				p2d.LoadFromFileP2D(txtPolyFile.Text);

				foreach (Object obj in p2d.Objects)
				{
					if (obj is Polyline3D)
					{
						polygons.Add(obj as Polyline3D);
					}
				}
				if (polygons.Count < 1 || (polygons[0] as PointCollection).Points.Count < 2)
				{
					MessageBox.Show("Invalid file for random drifter generation region check.  Search area will be defined by upper/lower coordinates.");
					return;
				}
				useShape = true;
				GetCenter(polygons, center);
			}

			if (mModel.LPTModule.DrifterXMax < mModel.LPTModule.DrifterXMin)
			{
				diff = mModel.LPTModule.DrifterXMax;
				mModel.LPTModule.DrifterXMax = mModel.LPTModule.DrifterXMin;
				mModel.LPTModule.DrifterXMin = diff;
			}
			if (mModel.LPTModule.DrifterYMax < mModel.LPTModule.DrifterYMin)
			{
				diff = mModel.LPTModule.DrifterYMax;
				mModel.LPTModule.DrifterYMax = mModel.LPTModule.DrifterYMin;
				mModel.LPTModule.DrifterYMin = diff;
			}

			float.TryParse(txtDelX.Text, out xRande);
			float.TryParse(txtDelY.Text, out yRande);
			if (useShape)
			{
				Usepoly_check(sender, e);
				if (rdbUniform.Checked && xRande == 0 && yRande == 0)
				{
					xMin = center.X;
					xMax = center.X;
					yMin = center.Y;
					yMax = center.Y;
				}
				else
				{
					xMin = double.MaxValue;
					yMin = double.MaxValue;
					xMax = double.MinValue;
					yMax = double.MinValue;

					foreach (Polyline3D pl in polygons)
					{
						foreach (Point3D pt in pl.Points)
						{
							xMin = Math.Min(xMin, pt.X);
							xMax = Math.Max(xMax, pt.X);
							yMin = Math.Min(yMin, pt.Y);
							yMax = Math.Max(yMax, pt.Y);
						}
					}
				}

				txtMinX.Text = xMin.ToString();
				txtMaxX.Text = xMax.ToString();
				txtMinY.Text = yMin.ToString();
				txtMaxY.Text = yMax.ToString();
				if (rdbUniform.Checked)
				{
					center.X = (xMin + xMax) / 2;
					center.Y = (yMin + yMax) / 2;
				}
				else
				{
					xRande = (float)(xMax - xMin) / 2;
					yRande = (float)(yMax - yMin) / 2;
					if (xRande == 0 || yRande == 0)
					{
						System.Windows.MessageBox.Show("Drifter release region is 0 by 0 meteres.  Please revise.");
						return;
					}
					center.X = (xMin + xMax) / 2;
					center.Y = (yMin + yMax) / 2;
				}
				mModel.LPTModule.DrifterXMin = xMin;
				mModel.LPTModule.DrifterXMax = xMax;
				mModel.LPTModule.DrifterYMin = yMin;
				mModel.LPTModule.DrifterYMax = yMax;
			}
			else
			{
				if (!rdbUniform.Checked)
				{
					xRande = (float)(mModel.LPTModule.DrifterXMax - mModel.LPTModule.DrifterXMin) / 2;
					yRande = (float)(mModel.LPTModule.DrifterYMax - mModel.LPTModule.DrifterYMin) / 2;
					if (xRande == 0 || yRande == 0)
					{
						System.Windows.MessageBox.Show("Drifter release region is 0 by 0 meteres.  Please revise.");
						return;
					}
					center.X = (mModel.LPTModule.DrifterXMax + mModel.LPTModule.DrifterXMin) / 2;
					center.Y = (mModel.LPTModule.DrifterYMax + mModel.LPTModule.DrifterYMin) / 2;
				}
			}

			uint idx = 0;
			float drifter_z = 0;
			if (!rdbCenterLine.Checked)
			{
				drifter_z = Utilities.ParseFlt(txtSeedD.Text, drifter_z);
			}
			float x = (float)(mModel.LPTModule.DrifterXMin - xRande), y = (float)(mModel.LPTModule.DrifterYMin - yRande);
			int num_rand = 0;
			bool ptIn = false, zIn = false;
			IODiagnostic theLog;
			Random rand, rand2;
			DrifterPosition drifter;

			toolStripProgressBar1.Visible = true;
			toolStripStatusLabel1.Visible = true;
			theLog = new IODiagnostic(this.statusStrip1, toolStripStatusLabel1, toolStripProgressBar1.ProgressBar);
			rand = new Random();
			rand2 = new Random();
			drifter = new DrifterPosition(mModel, 2);
			theLog.Reset(0);
			Utilities.isEscape = false;
			do
			{
				if (Utilities.AskToESC("the drifter generation") || Utilities.isEscape)
				{
					break;
				}
				num_rand++;

				if (rdbUniform.Checked)	//uniform distribution
				{
					x += xRande;
				}
				else
				{
					diff = rand2.NextDouble();
					diff = xRande * (diff * 2 - 1);
					x = (float)(center.X + diff);
					diff = rand2.NextDouble();
					diff = yRande * (diff * 2 - 1);
					y = (float)(center.Y + diff);

					if (num_rand % 100 == 0)
					{
						theLog.Text = "Generating Drifters..." + string.Format("{0:G3}", num_rand);
					}
				}

				Cell cell = null;
				ptIn = false;
				// For all cells
				foreach (Cell pCell in mModel.Grid.Cells)
				{
					if (pCell != null && pCell.Contains(x, y, false))
					{
						cell = pCell;
						ptIn = true;
						break;
					}
				}
				if (ptIn)
				{
					ptIn = false;
					if (polygons.Count > 0)
					{
						foreach (Polyline3D pline in polygons)
						{
							if (PointInPolygon.CrossingsTest(new Point3D(x, y, 0), pline.Points, false))
							{
								ptIn = true;
								break;
							}
						}
					}
					else if (x < mModel.LPTModule.DrifterXMax && x > mModel.LPTModule.DrifterXMin && y < mModel.LPTModule.DrifterYMax && y > mModel.LPTModule.DrifterYMin)
					{
						ptIn = true;
					}
				}

				if (ptIn && cell != null)
				{
					drifter = new DrifterPosition(mModel, 2);
					drifter.X[0] = x;
					drifter.Y[0] = y;
					drifter.L[0] = cell.ID;
					if (rdbChannelStreamLine.Checked || rdbCenterLine.Checked)
					{
						if (rdbChannelStreamLine.Checked)
						{
							if (cell.Depth >= drifter_z)
							{
								drifter.Z[0] = drifter_z;
								zIn = true;
							}
							else
							{
								ptIn = false;
							}
						}
						else
						{
							drifter.Z[0] = (float)(rand.NextDouble() * cell.Depth);
							zIn = true;
						}
						if (ptIn)
						{
							if (!mModel.LPTModule.GetEFDCIndex(x, y, out cell))
							{
								drifter.Z[0] = -999;
							}
							else
							{
								drifter.Z[0] = cell.Depth + cell.BELV - drifter.Z[0];
							}
						}
					}
					else
					{
						mModel.LPTModule.GetEFDCIndex(x, y, out cell);
						if (drifter_z < cell.Depth + cell.BELV && drifter_z > cell.BELV)
						{
							drifter.Z[0] = drifter_z;
							zIn = true;
						}
						else
						{
							zIn = false;
							MessageBox.Show(string.Format("Starting Z-Location at set {0} level not in the cell.  Please revise.", rdbMainChannel.Checked ? "feet" : "meters"));
							break;
						}
					}
				}
				else
				{
					if (xRande == 0 || yRande == 0)
					{
						System.Windows.MessageBox.Show("Drifter release region is 0 by 0 meteres.  Please revise.");
						return;
					}
					if (rdbUniform.Checked && x > mModel.LPTModule.DrifterXMax)	//uniform distribution
					{
						x = (float)(mModel.LPTModule.DrifterXMin - xRande);
						y += yRande;
						theLog.Text = "Generating Drifters..." + string.Format("{0:G4}", y);
						if (y > mModel.LPTModule.DrifterYMax)
						{
							break;
						}
					}
				}

				if (ptIn & zIn)
				{
					drifter.Group = cmbOil.SelectedIndex + 1;
					drifter.DayStart = mDrifterGrpList[cmbOil.SelectedIndex].DayStart;
					drifter.DayEnd = mDrifterGrpList[cmbOil.SelectedIndex].DayEnd;

					idx++;
					mDrifters.Add(drifter);
				}
			}
			while (idx < num_drifters && (x < mModel.Grid.Xmax || x > mModel.Grid.Xmin));

			LPTModule.Drifter_Group_Count(mDrifters, mDrifterGrpList, mDrifterGrpList.Count, ref mModel.LPTModule.OilTotalVolume, ref mModel.LPTModule.OilTotalMass);
			OverViewDrifterSettings();

			theLog.Text = string.Format("Added {0} drifters of {1} drifters.", idx, mDrifters.Count);
			System.Windows.MessageBox.Show(string.Format("Added {0} drifters in group {1}.  Group contains {2} of {3} drifters in list.", idx, mDrifterGrpList[cmbOil.SelectedIndex].ID, mDrifterGrpList[cmbOil.SelectedIndex].NumDrifters, mDrifters.Count));
		}


		private void OverViewDrifterSettings()
		{
			string sFormat = "";

			tprRandomWalk.Text = mDrifters.Count.ToString(sFormat);
			txtReleased.Text = mDrifters.Count.ToString(sFormat);

			if (mGrpIndex >= 0 && mGrpIndex < mDrifterGrpList.Count)
			{
				txtGroupDrifters.Text = mDrifterGrpList[mGrpIndex].NumDrifters.ToString(sFormat);
			}

			txtOilVol.Text = mModel.LPTModule.OilTotalVolume.ToString(sFormat);
			if (mModel.LPTModule.OilTotalMass < 1000)
			{
				txtOilMass.Text = mModel.LPTModule.OilTotalMass.ToString(sFormat + "0.00");
			}
			else
			{
				txtOilMass.Text = mModel.LPTModule.OilTotalMass.ToString(sFormat);
			}
		}


		// This method converts the list of Polyline3D to a single Point (the center of the shapes).
		private void GetCenter(List<Polyline3D> polylineshape, Point3D p_CenterPoint)
		{
			Point3D centerptinpolyline = new Point3D();
			Point3D centerpt = new Point3D();

			centerpt.X = 0;
			centerpt.Y = 0;
			//Add the center points of each region to the overall center point.
			foreach (Polyline3D pl in polylineshape)
			{
				centerptinpolyline.X = 0;
				centerptinpolyline.Y = 0;

				foreach (Point3D pt in pl.Points)
				{
					centerptinpolyline.X = centerptinpolyline.X + pt.X;
					centerptinpolyline.Y = centerptinpolyline.Y + pt.Y;
				}
				//Get the center of the ply.
				centerptinpolyline.X = centerptinpolyline.X / pl.Points.Count;
				centerptinpolyline.Y = centerptinpolyline.Y / pl.Points.Count;

				centerpt.X = centerpt.X + centerptinpolyline.X;
				centerpt.Y = centerpt.Y + centerptinpolyline.Y;
			}
			//Get the overall center pass it back to the original point.
			centerpt.X = centerpt.X / polylineshape.Count;
			centerpt.Y = centerpt.Y / polylineshape.Count;
			p_CenterPoint.X = centerpt.X;
			p_CenterPoint.Y = centerpt.Y;
		}

		private void btnAddGroup_Click(object sender, System.EventArgs e)
		{
			if (cmbOil.SelectedIndex >= 0)
			{
				//remove group from list
				mDrifterGrpList.RemoveAt(cmbOil.SelectedIndex);

				mLoadingGroup = true;

				int removedIndex = cmbOil.SelectedIndex;

				cmbOil.DataSource = new BindingSource(mDrifterGrpList, null);
				mGrpIndex = cmbOil.SelectedIndex;
				Init_Input();

				mLoadingGroup = false;
				int idx2 = -1;

				//Remove all drifters assigned to this starting group.
				Func<DrifterPosition, bool> csChange = (pr) =>
				{
					return pr.Group != removedIndex + 1;
				};

				mDrifters = mDrifters.Where(csChange).ToList();

				idx2 = -1;

				//update drifter groups
				for (int idx = 0; idx < mDrifters.Count; ++idx)
				{
					if (removedIndex != mDrifters[idx].Group - 1)
					{						
						idx2++;
						if (mDrifters[idx2].Group - 1 >= removedIndex)
						{
							mDrifters[idx2].Group--;

							mDrifters[idx2].Group = mDrifters[idx2].Group < 1 ? 1 : mDrifters[idx2].Group;
						}
					}
				}
				LPTModule.Drifter_Group_Count(mDrifters, mDrifterGrpList, mDrifterGrpList.Count, ref mModel.LPTModule.OilTotalVolume, ref mModel.LPTModule.OilTotalMass);
				OverViewDrifterSettings();
			}
		}

		private void btnSetDateRange_Click(object sender, System.EventArgs e)
		{
			lblReleaseBy.Text = "";

			if (mDrifterGrpList[mGrpIndex].NumDrifters < 2)	//no need to distributed drifters
				return;

			if (Set_Day() == false)
				return;

			Generic_Options g_options = new Generic_Options();
			g_options.Caption = "Set Time Period For Selected Group";
			g_options.nOpts = 2;

			g_options.Prompt = new string[g_options.nOpts];
			g_options.Def = new string[g_options.nOpts];
			g_options.DefToolTips = new string[g_options.nOpts];

			g_options.Prompt[0] = "DAYstart";
			g_options.Prompt[1] = "DayEnd";

			if (mDrifterGrpList[mGrpIndex].DayStart == mDrifterGrpList[mGrpIndex].DayEnd)
			{
				g_options.Def[0] = tprBegT.Text;
				g_options.Def[1] = tprEndT.Text;
			}
			else
			{
				g_options.Def[0] = mDrifterGrpList[mGrpIndex].DayStart.ToString();
				g_options.Def[1] = mDrifterGrpList[mGrpIndex].DayEnd.ToString();
			}

			frmOptionView g_form = new frmOptionView(g_options);

			Utilities.SetControlCenter(this, g_form);
			g_form.ShowDialog(this);
			if (g_form.DialogResult == DialogResult.Cancel)
			{
				return;
			}

			double dStart = 0;
			double dEnd = 0;
			double dDiff = 0;
			double dDS = 0;

			dStart = Utilities.ParseDbl(g_options.Def[0], dStart);
			dEnd = Utilities.ParseDbl(g_options.Def[1], dEnd);

			dDiff = (dEnd - dStart) / (mDrifterGrpList[mGrpIndex].NumDrifters - 1);

			double.TryParse(tprEndT.Text, out dDS);

			//set daterange in drifter for this group
			for (int idx = 0; idx < mDrifters.Count; ++idx)
			{
				if (mGrpIndex == mDrifters[idx].Group - 1)
				{
					mDrifters[idx].DayStart = dStart;
					mDrifters[idx].DayEnd = dDS;
					dStart = dStart + dDiff;
				}
			}

			lblReleaseBy.Text = "Drifters Distributed";

			mDrifterGrpList[mGrpIndex].IsDistributed = true;
		}

		private void btnGetDrifterShapefile_Click(object sender, EventArgs e)
		{
			try
			{
				System.Windows.Forms.OpenFileDialog fd = new OpenFileDialog();

				fd.Title = "Specify Drifter Release Region Shapefile";
				fd.Filter = "P2D Files (*.p2d)|*.p2d|All Files (*.*)|*.*";

				fd.InitialDirectory = FolderSettings.GetWorkingFolder();

				if (fd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					txtPolyFile.Text = fd.FileName;
					FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(fd.FileName));
				}
			}
			catch (Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message, "Oil Spill Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void bt_UnitConvert_Click(object sender, System.EventArgs e)
		{
			EVRALIX.frmUnitConvert frm = new EVRALIX.frmUnitConvert();
			Utilities.SetControlCenter(this, frm);
			frm.ShowDialog(this);
		}

		private void distributeDrifterGroupEquallyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (chkAllAtGroupTimes.Checked)
			{
				mDrifterGrpList[mGrpIndex].IsDistributed = true;
			}
			btnSetDateRange.Enabled = !chkAllAtGroupTimes.Checked;
			if (mLoadingGroup)
			{
				return;
			}
			SaveDrifterSetting();
		}

		private void ShallowBottomPartialVerticalDistributionCkK_CheckedChanged(object sender, EventArgs e)
		{
			kJlpahV6XTT.Visible = chkShallowBottomPartialDistribution.Checked;
			EVRALIX.TrackLogs.InsertCode(78002, "");
		}

		private void chkEnableGroupSettings_CheckedChanged(object sender, EventArgs e)
		{
			BCQpaGhMxO4.Enabled = chkEnableGroupSettings.Checked;
			LTapaCrB7E7.Enabled = chkEnableGroupSettings.Checked;
			ptxpa1TcSNI.Enabled = chkEnableGroupSettings.Checked;
		}

		private void SearchAreaShapeP2dDrifterGCCKchanged(bool _Value)
		{
			lblSettlingVelocity.Visible = !_Value;
			txtSettlingVelocity.Visible = !_Value;

			lblOilVol.Visible = _Value;
			txtOilVol.Visible = _Value;
			lblOilMass.Visible = _Value;
			txtOilMass.Visible = _Value;

			tabReleaseOptions.TabPages[1].Enabled = !_Value;
			btnDriftVariables.Enabled = _Value;
		}

		private void useStartingGroupPolygonRegin_CheckedChanged(object sender, EventArgs e)
		{
			if (chkOilSpill.Focused == false)
			{
				return;
			}
			SearchAreaShapeP2dDrifterGCCKchanged(chkOilSpill.Checked);
			SaveDrifterSetting();
		}

		private void rbDistributedZLevel_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdbDistributedZLevel.Checked)
			{
				lblSeedD.Visible = true;
				lblSeedD.Text = "OR Distributed Z-Level";
				txtSeedD.Visible = true;

				TrackLogs.InsertCode(83004, "");
			}
		}

		private void cb_StartGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cmbOil.SelectedIndex >= 0)
			{
				InputBoxResult result = InputBox.Show("", "Rename Start Group", mDrifterGrpList[cmbOil.SelectedIndex].ID);

				if (result.ReturnCode == System.Windows.Forms.DialogResult.OK)
				{
					mDrifterGrpList[cmbOil.SelectedIndex].ID = result.Text;
					cmbOil.DataSource = new BindingSource(mDrifterGrpList, null);
				}
			}
		}

		private void SetHelpTopic()
		{
			if (tabControl1.SelectedIndex == 1)
			{
				this.Tag = "LPT_Drifters";
			}
		}

		private void frmLPTInputSetting_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SetHelpTopic();
			EVRALIX.CommonLib.ShowHelp(this);
		}

		private void frmLPTInputSetting_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs evt)
		{
			SetHelpTopic();
			EVRALIX.CommonLib.ShowHelp(this);
			evt.Handled = true;
		}

		#region Help Item Codes for Drifter Releases

		private void txtDrifterRegion_Enter(object sender, System.EventArgs e)
		{
			EVRALIX.TrackLogs.InsertCode(78001, "");
		}

		private void txtLowerLeftCorner_LostFocus(object sender, System.EventArgs e)
		{
			EVRALIX.TrackLogs.InsertCode(79001, "");
		}

		private void nudDefineShapefileP2DDrifter_ValueChanged(object sender, System.EventArgs e)
		{
			EVRALIX.TrackLogs.InsertCode(79002, "");
		}

		private void nudSweptLineStart_ValueChanged(object sender, System.EventArgs e)
		{
			EVRALIX.TrackLogs.InsertCode(80001, "");
		}

		private void nudSweptLineEnd_ValueChanged(object sender, System.EventArgs e)
		{
			EVRALIX.TrackLogs.InsertCode(80002, "");
		}

		private void txtSweptLineWidth_TextChanged(object sender, System.EventArgs e)
		{
			EVRALIX.TrackLogs.InsertCode(80003, "");
		}
		#endregion

		private void nudSelectGroup_ValueChanged(object sender, System.EventArgs e)
		{
			if (cmbOil.Items.Count > 0)
			{
				if (m_mouseCounter.Value > cmbOil.Items.Count)
				{
					m_mouseCounter.Value = cmbOil.Items.Count;
				}
				mGrpIndex = (int)m_mouseCounter.Value - 1;
				cmbOil.SelectedIndex = mGrpIndex;
			}
		}

		private void btnApplyMovementSettings_Click(object sender, System.EventArgs e)
		{
			bool chk = cboMovementSettings.SelectedIndex > 0;
			aJypt4GX1CT.Enabled = chk;
			ITLptmrYllX.Enabled = chk;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
