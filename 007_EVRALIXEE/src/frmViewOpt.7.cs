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
      if( e.KeyCode == Keys.Return ) // Enter data
      {
        try
        {
          double val = EVRALIX.Utilities.ParseDbl(bBd410FKQK1.Text, 0.0,"");
          int idx = 0;
          // Out-of-range input is clamped to the first or last time, so typing any number always
          // lands on a valid step.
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
            // Snaps to the last time at or before the typed value. For example, with times 0, 1, 2
            // and input 1.5, the result is 1.00 at index 1. The loop assumes the times are in
            // ascending order. The value is already above m_Times[0] here, so i is at least 1 when
            // it breaks.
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
          bBd410FKQK1.Text =val.ToString("F2");
          // Setting the slider raises its ValueChanged event, which rewrites the box with the same
          // snapped time.
          gnJ41bUo2Vw.Value = idx;
        }
        catch
        {
          // Any parse or lookup failure resets both the box and the slider to the first time step.
          bBd410FKQK1.Text = m_Times[0].ToString("F2");
          gnJ41bUo2Vw.Value = 0;
        }
      }
		}

		private void bFirst_Click(object sender, System.EventArgs e)
		{
      gnJ41bUo2Vw.Value =0;
		}

		private void bLast_Click(object sender, System.EventArgs e)
		{
      gnJ41bUo2Vw.Value =m_Times.Length-1;
		}	

    private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
    {
      int index = gnJ41bUo2Vw.Value;

      if( m_model != null && m_Times != null )
 			{
      	// The slider index is used directly as an index into m_Times, so the slider range must
      	// match the number of times.
      	bBd410FKQK1.Text = m_Times[index].ToString("F2");
			}
    }

    private void cbSynTime_CheckedChanged(object sender, System.EventArgs e)
    {
      bBd410FKQK1.Enabled = Uf841EsiTDX.Checked;
      gnJ41bUo2Vw.Enabled = Uf841EsiTDX.Checked;
    }

    private void cbNumFormat_CheckedChanged(object sender, System.EventArgs e)
    {
      if( Vom4MiWg6PF.Checked )
      {
        Nn14139jMNW.Enabled = true;
        cF04M3Qr4nO.Enabled = true;
      }
      else
      {
        Nn14139jMNW.Enabled = false;
        cF04M3Qr4nO.Enabled = false;
      }
    }

    /// <summary>
    /// Runs on a worker thread, so only the clipboard copy happens here.
    /// </summary>
    private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
      if( m_par != null )
        CopyToClipboard(m_par.ID);
    }

    private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      // Raised only after DoWork finishes, so the save follows the copy.
      SaveAs();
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
      doF4MKVFBlc.Visible = NOC4MbRPoUT.Checked;
      UfY4MdJO1uR.Visible = NOC4MbRPoUT.Checked;
    }

    private void cbCompareWith_CheckedChanged(object sender, System.EventArgs e)
    {
      Ihv4MMkfF32.Enabled = Xvj4M1YObC7.Checked;
      A6K4MFaQ2RD.Enabled = Xvj4M1YObC7.Checked;
    }

    private void cbCompareModels_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      m_modelCompare = (Model)Ihv4MMkfF32.SelectedItem;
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

      // Marks the request handled so it does not bubble to the parent control as well.
      e.Handled = true;
    }

    private void cbCopyAllFrames_CheckedChanged(object sender, System.EventArgs e)
    {
      // Copying all frames disables this control, which is only needed when copying a single
      // frame.
      pcT4M01tfq5.Enabled = !xZ44MlgJn5l.Checked;
    }

    private void cbUseTimeVersion_CheckedChanged(object sender, System.EventArgs e)
    {
      rZV4fmPI6E3.Enabled = !F6G4fZmA6Tk.Checked;
      int idx = 0;
      // The F_GHOST filter selects entry 0 and every other parameter selects entry 1. This is the
      // same rule as in cbUseCompareVersion_CheckedChanged.
      if( (EFDC.Parameter.ParFilter)m_par.ID == EFDC.Parameter.ParFilter.F_GHOST )
        idx = 0;
      else
        idx = 1;

      ComboCompareWithCheckedChanged(idx);
    }

    private void cbUseCompareVersion_CheckedChanged(object sender, EventArgs e)
    {
      rZV4fmPI6E3.Enabled = !YGu4fAn264V.Checked;
      int idx = 0;
      if( (EFDC.Parameter.ParFilter)m_par.ID == EFDC.Parameter.ParFilter.F_GHOST )
        idx = 0;
      else
        idx = 1;

      ComboCompareWithCheckedChanged(idx);

    }

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
				if(XSj41iWms7Q != null)
				{
					XSj41iWms7Q.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
