/*
 * Tidies a model's options after its input is read so that later code sees consistent settings.
 * ValidateTransportOptions bounds the advection and flux-correction flags of transport slots 1 to
 * 8 and keeps the top option in range. Read_EFDC_WrapUp moves the start time to days, may ask the
 * user about the vector arrangement, adjusts DTMAX and caps boundary counts. It also turns
 * sediment or toxic transport off when no classes exist. ComputeFileHash returns a file's MD5 as
 * text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EFDC
{
  public partial class InputMaster : IDisposable
  {
    private static void ValidateTransportOptions(Model model)
    {
      int num1 = 0;
      int num2 = 0;
      int val1 = 0;
      // val1 ends as the highest slot with ISTRAN above zero, or 0 when none is active.
      for (int index = 1; index < 9; ++index)
      {
        if (model.ISADAC[index] < 0 || model.ISADAC[index] > 2)
          model.ISADAC[index] = 0;
        if (model.ISADAC[index] > 0 && model.ISTRAN[index] > 0)
          num1 = model.ISADAC[index];
        if (model.ISFCT[index] < 0 || model.ISFCT[index] > 1)
          model.ISFCT[index] = 0;
        if (model.ISFCT[index] > 0 && model.ISTRAN[index] > 0)
          num2 = model.ISFCT[index];
        if (model.ISTRAN[index] > 0)
          val1 = index;
      }
      if (model.ISCDCA[1] == 1 && model.HydroModule.IS2TIM == 0)
      {
        num1 = 0;
        num2 = 0;
      }
      // With no active transport, every entry from index 1 is set to 1.
      if (val1 == 0)
      {
        num1 = 1;
        num2 = 1;
        for (int index = 1; index < model.ISADAC.Length; ++index)
        {
          model.ISADAC[index] = num1;
          model.ISFCT[index] = num2;
        }
      }
      if (!model.IsEFDC_GVC && (model.ISTOPT[0] < 1 || model.ISTOPT[0] > 4))
        model.ISTOPT[0] = 1;
      // A non-GVC model ends with 1 or 2: a value of 3 passes the first check and is then set to 1
      // here.
      if (model.IsEFDC_GVC || model.ISTOPT[0] >= 1 && model.ISTOPT[0] <= 2)
        return;
      model.ISTOPT[0] = 1;
    }

    public static void Read_EFDC_WrapUp(ref Model model)
    {
      // The start time goes to seconds, then to days: a TBEGIN of 2 with a TCON of 3600 gives 7200
      // s, which is about 0.083 days.
      double num1 = model.Timing.TBEGIN * model.Timing.TCON;
      model.Timing.TCON = 86400.0;
      model.Timing.TBEGIN = num1 / model.Timing.TCON;
      // The prompt appears only when IRVEC is not 9 and ISDRY is nonzero. Answering No leaves
      // IRVEC unchanged.
      if (model.HydroModule.IRVEC != 9 && model.HydroModule.ISDRY != 0 && MessageBox.Show("EFDC Explorer was unable to automatically identify the vector arrangement option:\n Select IRVEC = 9 - Orthogonal Curvlinear \n Select IRVEC = 11 - Unstructured Vertices\n\nWould you like EFDC Explorer to use IRVEC = 9 - Orthogonal Curvlinear?\n\nClick 'No' if you are using a horizontally flow-adaptive Cartesian grid.", "EFDC - Required User Input", MessageBoxButtons.YesNo) == DialogResult.Yes)
        model.HydroModule.IRVEC = 9;
      if (model.Timing.NTSPTC > 0)
      {
        if (model.Dummy.TIMVSFP != null)
        {
          // TIMVSFP is scaled and offset only for the DTMAX check and restored afterwards; the
          // restore loop covers the full array.
          for (int index = 0; index < model.Dummy.TIMVSFP.Length; ++index)
            model.Dummy.TIMVSFP[index] = model.TMVSFP * (model.Dummy.TIMVSFP[index] + model.TAVSFP);
        }
        // For example, a TREF of 86400, an NFLTMT of 1 and an NTSPTC of 8640 give 10, so a DTMAX
        // below 20 becomes 3600.
        double num4 = model.Timing.TREF * model.Timing.NFLTMT / model.Timing.NTSPTC;
        if (model.Timing.DTMAX < num4 * 2.0)
          model.Timing.DTMAX = 3600.0;
        if (model.Dummy.TIMVSFP != null)
        {
          for (int index = 0; index < model.Dummy.TIMVSFP.Length; ++index)
            model.Dummy.TIMVSFP[index] = model.Dummy.TIMVSFP[index] / model.TMVSFP - model.TAVSFP;
        }
      }
      else
        model.Timing.DTSSFAC = 0.2;
      // Each open-boundary count is capped at its matching NP limit.
      if (model.NCBE > model.NPBE)
        model.NCBE = model.NPBE;
      if (model.NCBN > model.NPBN)
        model.NCBN = model.NPBN;
      if (model.NCBS > model.NPBS)
        model.NCBS = model.NPBS;
      if (model.NCBW > model.NPBW)
        model.NCBW = model.NPBW;
      // The && binds first, so ISTRAN[7] counts only when KB is above zero.
      if (model.ISTRAN[6] > 0 || model.ISTRAN[7] > 0 && model.KB > 0)
      {
        SedimentBed sedimentBed = model.SedimentBed;
        if (model.IsSedimentOn && sedimentBed.BEDPORC <= 0.0)
        {
          MessageBox.Show("EFDC input for sediment transport requires solution of the Exner equation describing sediment bed mass evolution.\n\n           EFDC Explorer will automatically assign BEDPORC = 0.4");
          sedimentBed.BEDPORC = 0.4;
          if (model.ISTRAN[6] > 0 && model.NSED < 1)
            model.ISTRAN[6] = 0;
          if (model.ISTRAN[7] > 0 && model.NSED < 1)
            model.ISTRAN[7] = 0;
        }
      }
      if (model.ISTRAN[5] <= 0 || model.NTOX >= 1)
        return;
      model.ISTRAN[5] = 0;
    }

    private static string ComputeFileHash(string text)
    {
      FileStream inputStream;
      using (MD5 md5 = MD5.Create())
      {
        // The raw hash bytes are decoded with the default encoding, so the result is not a hex
        // string.
        using (inputStream = File.OpenRead(text))
          return Encoding.Default.GetString(md5.ComputeHash(inputStream));
      }
    }
  }
}
