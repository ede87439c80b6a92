/*
 * Adds to the partial Model class a check that sorts the loaded grid and active modules into three
 * integer codes, along with per-cell vertical-layer setup and bed temperature setup. DemoVersion
 * first gathers grid statistics through ComputeGridStatistics. It passes them to checkIndatModel
 * and, if that returns false, to IsDemoConfiguration, before falling back to size and module
 * limits. InitializeGVC writes per-cell layer scaling and then calls SetTEMPB, which sizes and
 * fills the bed temperature arrays held in AtmModule. These methods read the shared Grid, ISTRAN
 * and module flags, and InitializeGVC and SetTEMPB use Grid without a null check.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;


namespace EVRALIX.EFDC
{
    /// <summary>
    /// EFDC model.
    /// </summary>
    public partial class Model
    {
        /// <summary>
        /// Checks whether there are setting for this demo version.
        /// </summary>
        /// <param name="a">Total surface area.</param>
        /// <param name="b">Average X of the cell centers.</param>
        /// <param name="c">Average Y of the cell centers.</param>
        private bool IsDemoConfiguration(double a, double b, double c)
        {
            bool result = false;
            // Without a grid there is nothing to compare, so the method reports no match.
            if (Grid == null)
            {
                return result;
            }

            // A branch matches only when LC + 1 equals its count, each of a, b and c lies within
            // 1.0 of its fixed value, and every module flag has exactly the shown state. For
            // example, LC = 2782 with a = 6.5, b = 2.0, c = 1.5 and all modules off matches this
            // first branch (differences 0.48, 0.2 and 0.3).
            if (Grid.LC + 1 == 2783
                && Math.Abs(a - 6.02) < 1.0 && Math.Abs(b - 2.2) < 1.0 && Math.Abs(c - 1.2) < 1.0
                && !IsSalinityOn && !IsTemperatureOn && !IsToxicsOn && !IsSedimentOn && !IsWaterQualityOn
                && !IsLPTOn)
            {
                result = true;
            }
            else if (Grid.LC + 1 == 101
                && Math.Abs(a - 50000.0) < 1.0 && Math.Abs(b - 2475.2) < 1.0 && Math.Abs(c - 4.9) < 1.0
                && !IsSalinityOn && !IsTemperatureOn && !IsToxicsOn && !IsSedimentOn && !IsWaterQualityOn
                && !IsLPTOn)
            {
                result = true;
            }
            else if (Grid.LC + 1 == 3007 && (Math.Abs(a - 115602.3) < 1.0 && Math.Abs(b - 517877.7) < 1.0 && Math.Abs(c - 5408924.7) < 1.0)
                && !IsSalinityOn && !IsTemperatureOn && !IsToxicsOn && !IsSedimentOn && !IsWaterQualityOn
                && !IsLPTOn)
            {
                result = true;
            }
            else if (Grid.LC + 1 == 1981
                && Math.Abs(a - 19.8) < 1.0 && Math.Abs(b - 16.4) < 1.0 && Math.Abs(c - 0.2) < 1.0
                && !IsSalinityOn && !IsTemperatureOn && !IsToxicsOn && !IsSedimentOn && !IsWaterQualityOn
                && !IsLPTOn)
            {
                result = true;
            }
            else if (Grid.LC + 1 == 302
                && Math.Abs(a - 35.2) < 1.0 && Math.Abs(b - 4.9) < 1.0 && Math.Abs(c - 0.3) < 1.0
                && !IsSalinityOn && !IsTemperatureOn && !IsToxicsOn && !IsCohesiveOn && IsNoncohesiveOn && !IsWaterQualityOn
                && !IsLPTOn)
            {
                // This branch and the next test the cohesive and noncohesive flags separately
                // instead of the combined sediment flag. Here noncohesive must be on and cohesive
                // off, and the next branch needs the reverse.
                result = true;
            }
            else if (Grid.LC + 1 == 303
                && Math.Abs(a - 36.1) < 1.0 && Math.Abs(b - 4.9) < 1.0 && Math.Abs(c - 0.35) < 1.0
                && !IsSalinityOn && !IsTemperatureOn && !IsToxicsOn && IsCohesiveOn && !IsNoncohesiveOn && !IsWaterQualityOn
                && !IsLPTOn)
            {
                result = true;
            }
            else if (Grid.LC + 1 == 2751
                && Math.Abs(a - 70.3) < 1.0 && Math.Abs(b - 8.7) < 1.0 && Math.Abs(c - 1.9) < 1.0
                && !IsSalinityOn && !IsTemperatureOn && !IsToxicsOn && !IsSedimentOn && !IsWaterQualityOn
                && !IsLPTOn)
            {
                result = true;
            }
            else if (Grid.LC + 1 == 40
                && Math.Abs(a - 1858428.02) < 1.0 && Math.Abs(b - 14.6) < 1.0 && Math.Abs(c - 191155.09) < 1.0
                && IsSalinityOn && IsTemperatureOn && !IsToxicsOn && !IsSedimentOn && !IsWaterQualityOn
                && !IsLPTOn)
            {
                // This is the only branch that requires salinity and temperature on while water
                // quality is off.
                result = true;
            }
            else if (Grid.LC + 1 == 145
                && Math.Abs(a - 1.44E8) < 1.0 && Math.Abs(b - 5958.62) < 1.0 && Math.Abs(c - 5958.62) < 1.0
                && !IsSalinityOn && !IsTemperatureOn && !IsToxicsOn && !IsSedimentOn && !IsWaterQualityOn
                && IsLPTOn)
            {
                // This is the only branch that requires the LPT module to be on.
                result = true;
            }
            else if (Grid.LC + 1 == 4
                && Math.Abs(a - 21414.11) < 1.0 && Math.Abs(b - 158.85) < 1.0 && Math.Abs(c - 52.95) < 1.0
                && !IsSalinityOn && IsTemperatureOn && !IsToxicsOn && !IsSedimentOn && IsWaterQualityOn
                && !IsLPTOn)
            {
                result = true;
            }
            else if (Grid.LC + 1 == 4
                && Math.Abs(a - 21413.81) < 1.0 && Math.Abs(b - 90.8) < 1.0 && Math.Abs(c - 159.07) < 1.0
                && !IsSalinityOn && IsTemperatureOn && !IsToxicsOn && !IsSedimentOn && IsWaterQualityOn
                && !IsLPTOn)
            {
                // This branch shares the cell count and flag pattern of the previous one. Their
                // areas differ by only 0.3, inside the 1.0 tolerance, so the coordinate averages
                // are what tell them apart.
                result = true;
            }
            else if (Grid.LC + 1 == 10201
                && Math.Abs(a - 25.5) < 1.0 && Math.Abs(b - 12.75) < 1.0 && Math.Abs(c - 0.5) < 1.0
                && !IsSalinityOn && !IsTemperatureOn && !IsToxicsOn && !IsSedimentOn && !IsWaterQualityOn
                && !IsLPTOn)
            {
                result = true;
            }
            else if (Grid.LC + 1 == 4
                && Math.Abs(a - 30000.0) < 1.0 && Math.Abs(b - 112.5) < 1.0 && Math.Abs(c - 37.5) < 1.0
                && IsSalinityOn && IsTemperatureOn && !IsToxicsOn && !IsSedimentOn && IsWaterQualityOn
                && !IsLPTOn)
            {
                result = true;
            }
            else if (Grid.LC + 1 == 977
                && Math.Abs(a - 3.172E+6) < 1.0 && Math.Abs(b - 397341.41) < 1.0 && Math.Abs(c - 5022958.79) < 1.0
                && !IsSalinityOn && IsTemperatureOn && !IsToxicsOn && !IsSedimentOn && IsWaterQualityOn
                && !IsLPTOn)
            {
                result = true;
            }

            // Stays false when no branch matched.
            return result;
        }

        /// <summary>
        /// Calculates total surface area, average cell center coordinates
        /// and the sum of the transport flags.
        /// </summary>
        /// <param name="a0">Total surface area.</param>
        /// <param name="b0">Average X of the cell centers.</param>
        /// <param name="c0">Average Y of the cell centers.</param>
        /// <param name="d0">Sum of the transport flags.</param>
        private void ComputeGridStatistics(out double a0, out double b0, out double c0, out int d0)
        {
            // num counts the non-null cells among indices 0 to LC - 1. Null entries add nothing to
            // the sums or the count.
            int num = 0;
            a0 = 0f;
            b0 = 0f;
            c0 = 0f;
            d0 = 0;

            // Any exception here is swallowed, such as a null Grid or Cells or ISTRAN being
            // shorter than the loop expects. The outputs then keep whatever had been accumulated,
            // so with a null Grid all four stay 0.
            try
            {
                int num2 = 0;
                while (num2 < Grid.LC)
                {
                    Cell cell = Grid.Cells[num2];
                    if (cell != null)
                    {
                        num++;
                        a0 += cell.DX * cell.DY;
                        b0 += cell.Xc;
                        c0 += cell.Yc;
                    }
                    num2++;
                }
                // The sums are divided by the count plus one, and only when more than one cell was
                // counted. Three cells with Xc 1, 2 and 3 give 6 / 4 = 1.5, while a single cell
                // leaves b0 and c0 as raw sums.
                if (num > 1)
                {
                    b0 /= (double)(num + 1);
                    c0 /= (double)(num + 1);
                }
                // Sums ISTRAN entries 1 through 8; index 0 is left out.
                for (int i = 1; i < 9; i++)
                {
                    d0 += ISTRAN[i];
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks whether configuration is demo.
        /// </summary>
        /// <param name="msg">Validation message.</param>
        /// <param name="showMsg">Determines whether message to be displayed.</param>
        /// <returns>
        /// Returns 2 if the configuration is a known one, 1 if it is small enough for the demo, otherwise 3.
        /// </returns>
        public int DemoVersion(ref string msg, bool showMsg)
        {
            // flag starts false, so checkIndatModel always runs. IsDemoConfiguration is tried only
            // if checkIndatModel returns false, and either match yields code 2.
            bool flag = false;
            int result = 0;
            ComputeGridStatistics(out double a, out double b, out double c, out int flagCount);
            if (!flag)
            {
                flag = checkIndatModel(a, b, c, flagCount);
            }

            if (!flag)
            {
                flag = IsDemoConfiguration(a, b, c);
            }

            if (flag)
            {
                result = 2;
                msg = "OK\t-\tno message\r\n";
            }
            else if (Grid.LC < 300 && ISTRAN[2] == 0 && ISTRAN[5] == 0 && ISTRAN[6] == 0 && ISTRAN[7] == 0 && ISTRAN[8] == 0 && LPTModule != null && LPTModule.Drifters != null && LPTModule.Drifters.Count <= 10)
            {
                // Code 1 needs fewer than 300 cells, ISTRAN entries 2, 5, 6, 7 and 8 all zero, and
                // an LPTModule whose Drifters list is non-null with at most 10 entries. A null
                // LPTModule or Drifters drops the result to code 3.
                result = 1;
                msg = "WARNING\t-\tNo parameter range check\r\n";
            }
            else
            {
                result = 3;
                msg = "ERROR\t-\tNo parameter range check\r\n";
            }
            // The branches above replace msg's incoming value. Whatever the code, a fixed license
            // line is then appended, so msg always ends with two lines.
            msg += "Temporary license for Sample Customer, contract SAMPLE-0000-00-0000\r\n";
            if (showMsg)
            {
                // MessageBox.Show is modal, so the call blocks until the user closes the dialog.
                MessageBox.Show(msg, "Validation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return result;
        }

        /// <summary>
        /// Initializes GVC.
        /// </summary>
        public void InitializeGVC()
        {
            // With IGRIDV zero, every cell is reset to one uniform layer setup (ZScale 1, iGVC 2,
            // KL 1), and ISETGVC is set to 1.
            if (Grid.IGRIDV == 0)
            {
                 foreach (Cell cell in Grid.Cells)
                {
                    cell.ZScale = 1f;
                    cell.iGVC = 2;
                    cell.KL = 1;
                }
                HydroModule.ISETGVC = 1;
            }
            else
            {
                 foreach (Cell cell in Grid.Cells)
                {
                    // A KL of 0 is raised to 1, but ZScale and iGVC keep their previous values on
                    // this pass.
                    if (cell.KL == 0)
                    {
                        cell.KL = 1;
                    }
                    else if (cell.KL != 1)
                    {
                        // ZScale is KC divided by KC - KL + 1, computed in float. For example, KC
                        // = 10 and KL = 3 give 10 / 8 = 1.25.
                        cell.ZScale = (float)Grid.KC / (Grid.KC - cell.KL + 1);
                        cell.iGVC = 1;
                    }
                    else
                    {
                        cell.ZScale = 1f;
                        cell.iGVC = 2;
                    }
                }
                // ISETGVC is 0 on this per-cell path and 1 on the uniform path above.
                HydroModule.ISETGVC = 0;
            }

            // The bed temperature comes from AtmModule.TEMBO when NASER is positive and from TEMO
            // otherwise, taking the absolute value in both cases.
            if (NASER > 0)
            {
                SetTEMPB(Math.Abs(AtmModule.TEMBO));
            }
            else
            {
                SetTEMPB(Math.Abs(TEMO));
            }
        }

        /// <summary>
        /// Sets TEMPB.
        /// </summary>
        /// <param name="TBed">Initial bed temperature.</param>
        public void SetTEMPB(double TBed)
        {
            float surfaceThickness;
            if (NASER > 0)
            {
                // The thickness is the absolute TEMTHKO when NASER is positive; otherwise it is a
                // fixed 10.
                surfaceThickness = Math.Abs(AtmModule.TEMTHKO);
            }
            else
            {
                surfaceThickness = 10.0f;
            }

            if (IsEFDC_GVC)
            {
                // TBed is sized to KBH rows by LC columns, and every entry receives the same
                // temperature. TBedThk is rewritten for each cell once per row, so each cell ends
                // with the single thickness value.
                ArrayResize.Resize2D<float>(ref AtmModule.TBed, KBH, Grid.LC);
                for (int i = 0; i < KBH; i++)
                {
                    for (int j = 0; j < Grid.LC; j++)
                    {
                        // Both arrays are null-checked before writing here; the single-row path
                        // below writes without these checks.
                        if (AtmModule.TBed != null)
                        {
                            AtmModule.TBed[i][j] = (float)TBed;
                        }
                        if (AtmModule.TBedThk != null)
                        {
                            AtmModule.TBedThk[j] = surfaceThickness;
                        }
                    }
                }
            }
            else
            {
                // Without IsEFDC_GVC, only row 0 is kept, and it holds the same temperature for
                // every cell.
                ArrayResize.Resize2D<float>(ref AtmModule.TBed, 1, Grid.LC);
                for (int i = 0; i < Grid.LC; i++)
                {
                    AtmModule.TBed[0][i] = (float)TBed;
                    AtmModule.TBedThk[i] = surfaceThickness;
                }
            }
        }

        /// <summary>
        /// Adds the specified object to the object list.
        /// </summary>
        /// <param name="obj"></param>
        public void AddObject(object obj)
        {
            // Appends to m_objects with no check for null or duplicates.
            m_objects.Add(obj);
        }
        /// <summary>
        /// Lower-cases the name and tests whether it ends in a backslash followed by one of the
        /// fixed suffixes. Because &amp;&amp; binds tighter than ||, IsEFDC_GVC gates only the izv
        /// suffix. A null fileName throws on ToLower.
        /// </summary>
        private bool IsInputFileName(string fileName)
        {
            return fileName.ToLower().EndsWith("\\rmm") || fileName.ToLower().EndsWith("\\pmc") || fileName.ToLower().EndsWith("\\wmv") || fileName.ToLower().EndsWith("\\gde") || fileName.ToLower().EndsWith("\\rce") || IsEFDC_GVC && fileName.ToLower().EndsWith("\\izv");
        }

        /// <summary>
        /// Validation result of the EFDC input dataset.
        /// </summary>
        public enum CheckEFDCDataResult
        {
            /// <summary>
            /// Declaration order gives WARNING 0, ERROR 1 and OK 2. DemoVersion returns its own
            /// plain integers rather than these values.
            /// </summary>
            WARNING,
            ERROR,
            OK
        }
    }
}
