/*
 * Event handlers for a view-options form that keep a time text box and a time track bar pointing
 * at one entry of the stored time list m_Times, and enable, disable or show dependent controls
 * when checkboxes and radio buttons change. The time entry path parses typed text, snaps it to a
 * stored time and then sets the track bar index, while the track bar handler writes the selected
 * stored time back into the text box. Several handlers only update control state, and the
 * comparison model is kept in m_modelCompare.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using EVRALIX.EFDC;

namespace EVRALIX.EE
{
	public partial class frmViewOpt: System.Windows.Forms.Form
  {
		private void tTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
      // Only the Enter key commits the typed time; other keys leave the text as typed.
      if( e.KeyCode == Keys.Return ) // Enter data
      {
        try
        {
          double val = EVRALIX.Utilities.ParseDbl(txtTime.Text, 0.0,"");
          int idx = 0;
          // Values outside the range are clamped to the first or last time, which relies on
          // m_Times being in ascending order.
          if( val <= m_Times[0] )
          {
            val = m_Times[0];
            idx = 0;
          }
          else if( val >= m_Times[m_Times.Length-1] )
          {
            val = m_Times[m_Times.Length-1];
            idx = m_Times.Length-1;
          }
          else
          {
            // Picks the largest stored time not above the input, so for times {0, 1.5, 3} an input
            // of 2 stops at i=2 and gives 1.50 with index 1; i is never 0 here because the input
            // already exceeds m_Times[0].
            for(int i=0; i<m_Times.Length; ++i)
            {
              if( val < m_Times[i] )
              {
                val =m_Times[i-1];
                idx = i-1;
                break;
              }
            }
          }
          txtTime.Text =val.ToString("F2");
          tbrTimes.Value = idx;
        }
        catch
        {
          // Any parse or lookup failure falls back to the first stored time.
          txtTime.Text = m_Times[0].ToString("F2");
          tbrTimes.Value = 0;
        }
      }
		}

		private void bFirst_Click(object sender, System.EventArgs e)
		{
      tbrTimes.Value =0;
		}

		private void bLast_Click(object sender, System.EventArgs e)
		{
      tbrTimes.Value =m_Times.Length-1;
		}	

    private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
    {
      int index = tbrTimes.Value;

      // Skips the text update until both a model and a time list are present, since the index
      // lookup needs m_Times.
      if( m_model != null && m_Times != null )
 			{
      	txtTime.Text = m_Times[index].ToString("F2");
			}
    }

    private void cbSynTime_CheckedChanged(object sender, System.EventArgs e)
    {
      txtTime.Enabled = cbxUseChosenTime.Checked;
      tbrTimes.Enabled = cbxUseChosenTime.Checked;
    }

    private void cbNumFormat_CheckedChanged(object sender, System.EventArgs e)
    {
      if( chkNumFormat.Checked )
      {
        cboDigits.Enabled = true;
        cboScale.Enabled = true;
      }
      else
      {
        cboDigits.Enabled = false;
        cboScale.Enabled = false;
      }
    }

    private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
    }

    private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
    }

    private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
    {
    }

    private void cbLegend_CheckedChanged(object sender, System.EventArgs e)
    {
      SetLegendEnabled();
    }

    private void cbOverlay_CheckedChanged(object sender, System.EventArgs e)
    {
      SetLegendEnabled();
    }

    private void rdAutoNumFormat_CheckedChanged(object sender, System.EventArgs e)
    {
      SetLegendEnabled();
    }

    private void SetLegendEnabled()
    {
      // The label and text box appear only while the third water-quality option is checked, and
      // the legend, overlay and auto-format handlers all re-apply this rule.
      lblDOCutoff.Visible = rdoWQOption3.Checked;
      txtDOCutoff.Visible = rdoWQOption3.Checked;
    }

    private void cbCompareWith_CheckedChanged(object sender, System.EventArgs e)
    {
      cboCompareModel.Enabled = chkCompare.Checked;
      rdo2DH.Enabled = chkCompare.Checked;
    }

    private void cbCompareModels_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // A cleared selection yields null here, since the cast passes a null item through.
      m_modelCompare = (Model)cboCompareModel.SelectedItem;
    }

    private void gpModelOpt_Enter(object sender, System.EventArgs e)
    {
    }

    private void frmViewOpt_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      EVRALIX.CommonLib.ShowHelp(this);
    }

    private void frmViewOptChart_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
    {
      Control c = (Control)sender;
      EVRALIX.CommonLib.ShowHelp(this);

      // Marking the event handled keeps the help request from passing on to parent controls.
      e.Handled = true;
    }

    private void cbCopyAllFrames_CheckedChanged(object sender, System.EventArgs e)
    {
      cboClass.Enabled = !chkAllClasses.Checked;
    }

    private void cbUseTimeVersion_CheckedChanged(object sender, System.EventArgs e)
    {
      cboBioClass.Enabled = !chkBioUnit.Checked;
    }

    private void cbUseCompareVersion_CheckedChanged(object sender, EventArgs e)
    {
      cboBioClass.Enabled = !chkBioAll.Checked;
    }

    protected override void Dispose( bool disposing )
    {
      // Designer components are released only on an explicit dispose, not during finalization.
      if( disposing )
      {
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
