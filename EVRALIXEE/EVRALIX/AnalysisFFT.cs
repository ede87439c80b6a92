using System;
using System.Linq;

/* file AnalysisFFT.cs
   From https://www.sciencedirect.com/science/article/pii/B9780750677950500241#br3002
   */

namespace EVRALIX
{
  /// <summary>
  /// In-place radix-2 FFT working on separate real and imaginary arrays. The sine and cosine tables
  /// are cached and rebuilt only when the size changes.
  /// </summary>
  public class AnalysisFFT
  {
    private int tabSize;
    private double[] tabSin, tabCos;

    public AnalysisFFT()
    {
    }

    public void RealFFT2(int numPoints, bool inverse, 
      ref double[] xRe, ref double[] xIm, ref byte error)
    {
      // A real input of N points is packed into N/2 complex points. N must be a power of two of at
      // least 4, or error is set and the arrays are left untouched.
      int oddPoint = numPoints & 1;
      numPoints = numPoints >> 1;
      TestInput(numPoints, out byte numBits, out error);
      if (oddPoint != 0) error = 2;
      if (error == 0)
      {
        // The arrays are replaced by new arrays of N/2 entries, so the caller's references change.
        MakeRealDataComplex(numPoints, ref xRe, ref xIm);
        MakeSinCosTable(numPoints, ref tabSize, ref tabSin, ref tabCos);
        FFT(numBits, numPoints, inverse, ref xRe, ref xIm);
        UnscrambleComplexOutput(numPoints, ref xRe, ref xIm);
      }
    }

    public void ComplexFFT2(int numPoints, bool inverse, 
      ref double[] xRe, ref double[] xIm, ref byte error)
    {
      TestInput(numPoints, out byte numBits, out error);
      if (error == 0)
      {
        // numPoints must be a power of two of at least 2, and both arrays must hold at least
        // numPoints entries.
        MakeSinCosTable(numPoints, ref tabSize, ref tabSin, ref tabCos);
        FFT(numBits, numPoints, inverse, ref xRe, ref xIm);
      }
    }

    /// <summary>
    /// Fast Fourier Transform (direct or inverse) using the Cooley-Tuckey approach.
    /// </summary>
    /// <param name="numBits"></param>
    /// <param name="numPoints"></param>
    /// <param name="Inverse"></param>
    /// <param name="xRe"></param>
    /// <param name="xIm"></param>
    public void FFT(byte numBits, int numPoints, bool Inverse, 
      ref double[] xRe, ref double[] xIm)
    {
      double Wcos, Wsin, tmpRe, tmpIm;
      int frame1, frame2, frame3, framSiz;
      // Halved at each level, so pr*prStep indexes the table built for numPoints. At level L it is
      // numPoints/2^L.
      int prStep = numPoints;
      double cSqrt2 = 1 / Math.Sqrt(2);

      // Bit reversal comes first, so the butterflies below run on reordered data and the output
      // comes out in natural order.
      BitInvert(numBits, numPoints, ref xRe, ref xIm);

      // Conjugating the input, and the output again through the sign of the imaginary scale below,
      // gives the inverse from the forward kernel.
      if (Inverse)
      {
        for (int i = 0; i < numPoints; i++)
        {
          // invert sinus to divide instead of multiply
          xIm[i] = -xIm[i];
        }
      }

      for (int level = 1; level <= numBits; level++)
      {
        prStep = prStep >> 1;
        // framSiz is the butterfly span 2^level. frame1, frame2 and frame3 are its half, quarter
        // and eighth. Twiddles at 0, 1/8, 1/4 and 3/8 of a turn are done without table lookups.
        frame1 = 1 << level;
        framSiz = frame1;
        frame1 = frame1 >> 1;
        frame2 = frame1 >> 1;
        frame3 = frame2 >> 1;
        for (int row = 0; row < numPoints; row += framSiz)
        {
          int lrw = row + frame1;
          tmpRe = xRe[lrw];
          tmpIm = xIm[lrw];
          xRe[lrw] = xRe[row] - tmpRe;
          xIm[lrw] = xIm[row] - tmpIm;
          xRe[row] = xRe[row] + tmpRe;
          xIm[row] = xIm[row] + tmpIm;
        }
        for (int pr = 1; pr < frame3; pr++)
        {
          int pr1;
          pr1 = pr * prStep;
          Wsin = tabSin[pr1];
          Wcos = tabCos[pr1];
          for (int pos = pr; pos < numPoints; pos += framSiz)
          {
            int lrw = pos + frame1;
            tmpRe = xRe[lrw] * Wcos - xIm[lrw] * Wsin;
            tmpIm = xRe[lrw] * Wsin + xIm[lrw] * Wcos;
            xRe[lrw] = xRe[pos] - tmpRe;
            xIm[lrw] = xIm[pos] - tmpIm;
            xRe[pos] = xRe[pos] + tmpRe;
            xIm[pos] = xIm[pos] + tmpIm;
          }
        }
        if (level > 2)
        {
          for (int pos = frame3; pos < numPoints; pos += framSiz)
          {
            int lrw = pos + frame1;
            // Multiplies by the twiddle at one eighth of a turn, (1 - i)/sqrt2, without a table
            // lookup.
            tmpRe = cSqrt2 * (xRe[lrw] + xIm[lrw]);
            tmpIm = cSqrt2 * (xIm[lrw] - xRe[lrw]);
            xRe[lrw] = xRe[pos] - tmpRe;
            xIm[lrw] = xIm[pos] - tmpIm;
            xRe[pos] = xRe[pos] + tmpRe;
            xIm[pos] = xIm[pos] + tmpIm;
          }
        }
        for (int pr = frame3 + 1; pr < frame2; pr++)
        {
          int pr1;
          pr1 = pr * prStep;
          Wsin = tabSin[pr1];
          Wcos = tabCos[pr1];
          for (int pos = pr; pos < numPoints; pos += framSiz)
          {
            int lrw = pos + frame1;
            tmpRe = xRe[lrw] * Wcos - xIm[lrw] * Wsin;
            tmpIm = xRe[lrw] * Wsin + xIm[lrw] * Wcos;
            xRe[lrw] = xRe[pos] - tmpRe;
            xIm[lrw] = xIm[pos] - tmpIm;
            xRe[pos] = xRe[pos] + tmpRe;
            xIm[pos] = xIm[pos] + tmpIm;
          }
        }

        if (level > 1)
        {
          for (int pos = frame2; pos < numPoints; pos += framSiz)
          {
            int lrw = pos + frame1;
            // Multiplies by -i, the quarter-turn twiddle.
            tmpRe = xIm[lrw];
            tmpIm = -xRe[lrw];
            xRe[lrw] = xRe[pos] - tmpRe;
            xIm[lrw] = xIm[pos] - tmpIm;
            xRe[pos] = xRe[pos] + tmpRe;
            xIm[pos] = xIm[pos] + tmpIm;
          }
        }
        for (int pr = frame2 + 1; pr < frame1 - frame3; pr++)
        {
          int pr1;
          pr1 = pr * prStep;
          Wsin = tabSin[pr1];
          Wcos = tabCos[pr1];
          for (int pos = pr; pos < numPoints; pos += framSiz)
          {
            int lrw = pos + frame1;
            tmpRe = xRe[lrw] * Wcos - xIm[lrw] * Wsin;
            tmpIm = xRe[lrw] * Wsin + xIm[lrw] * Wcos;
            xRe[lrw] = xRe[pos] - tmpRe;
            xIm[lrw] = xIm[pos] - tmpIm;
            xRe[pos] = xRe[pos] + tmpRe;
            xIm[pos] = xIm[pos] + tmpIm;
          }
        }
        if (level > 2)
        {
          for (int pos = frame1 - frame3; pos < numPoints; pos += framSiz)
          {
            int lrw = pos + frame1;
            tmpRe = -cSqrt2 * (xRe[lrw] - xIm[lrw]);
            tmpIm = -cSqrt2 * (xRe[lrw] + xIm[lrw]);
            xRe[lrw] = xRe[pos] - tmpRe;
            xIm[lrw] = xIm[pos] - tmpIm;
            xRe[pos] = xRe[pos] + tmpRe;
            xIm[pos] = xIm[pos] + tmpIm;
          }
        }
        for (int pr = frame1 - frame3 + 1; pr < frame1; pr++)
        {
          int pr1;
          pr1 = pr * prStep;
          Wsin = tabSin[pr1];
          Wcos = tabCos[pr1];
          for (int pos = pr; pos < numPoints; pos += framSiz)
          {
            int lrw = pos + frame1;
            tmpRe = xRe[lrw] * Wcos - xIm[lrw] * Wsin;
            tmpIm = xRe[lrw] * Wsin + xIm[lrw] * Wcos;
            xRe[lrw] = xRe[pos] - tmpRe;
            xIm[lrw] = xIm[pos] - tmpIm;
            xRe[pos] = xRe[pos] + tmpRe;
            xIm[pos] = xIm[pos] + tmpIm;
          }
        }
      }
      // Normalisation
      tmpIm = 1 / Math.Sqrt(numPoints);
      if (Inverse) tmpIm = -tmpIm;
      tmpRe = Math.Abs(tmpIm);

      for (int row = 0; row < numPoints; row++)
      {
        xRe[row] = xRe[row] * tmpRe;
        xIm[row] = xIm[row] * tmpIm;
      }
    }

    /// <summary>
    /// Builds the cosine and sine tables
    /// </summary>
    /// <param name="numPoints"></param>
    /// <param name="tabSize"></param>
    /// <param name="tabSin"></param>
    /// <param name="tabCos"></param>
    public void MakeSinCosTable(int numPoints, 
      ref int tabSize, ref double[] tabSin, ref double[] tabCos)
    {
      // tabSize caches the last size. Tables hold N/2 entries; index 1 is written only when N is
      // at least 4.
      if (numPoints != tabSize)
      {
        int tmpRow;
        int rowDiv = numPoints >> 1;
        double cSin = Math.Cos(2 * Math.PI / numPoints);
        // The sine is taken as negative, so the tables give e^{-2πik/N}, the forward direction.
        double tmpSin = -Math.Sqrt(1 - cSin * cSin);
        tabSin = new double[rowDiv];
        tabCos = new double[rowDiv];
        tabCos[0] = 1;
        tabSin[0] = 0;
        if (rowDiv > 1)
        {
          tabCos[1] = cSin;
          tabSin[1] = tmpSin;
        }
        for (int row = 2; row < rowDiv; row++)
        {
          tmpRow = row - 1;
          // Each entry is the previous one rotated by the step angle. Rounding error builds up
          // along the table instead of calling Sin and Cos each time.
          tabCos[row] = (tabCos[tmpRow] * cSin) - (tabSin[tmpRow] * tmpSin);
          tabSin[row] = (tabCos[tmpRow] * tmpSin) + (tabSin[tmpRow] * cSin);
        }
        tabSize = numPoints;
      }
    }

    /// <summary>
    /// Bit reversing.
    /// </summary>
    /// <param name="numBits"></param>
    /// <param name="numPoints"></param>
    /// <param name="xRe"></param>
    /// <param name="xIm"></param>
    public void BitInvert(byte numBits, int numPoints, 
      ref double[] xRe, ref double[] xIm)
    {
      int X, Y;
      // X carries the bit-reversed counter of I. Each pair is swapped once, only when I < X, and
      // the last index is its own reverse.
      int NV2 = numPoints >> 1;
      double tmpRe, tmpIm;
      X = 0;
      Y = 0;
      for (int I = 0; I < (numPoints - 1); I++)
      {
        if (I < X)
        {
          tmpRe = xRe[X];
          xRe[X] = xRe[I];
          xRe[I] = tmpRe;
          tmpIm = xIm[X];
          xIm[X] = xIm[I];
          xIm[I] = tmpIm;
        }
        Y = NV2;
        while (Y <= X)
        {
          X -= Y;
          Y = Y >> 1;
        }
        X = X + Y;
      }
    }


    /// <summary>
    /// unscrambles the complex FFT of a real signal
    /// from "Real-valued fast Fourier transform algorithms"
    /// Sorensen,Jones,Heideman and Burrus
    /// IEEE Transactions on Acoustics, Speech,  and Signal Processing
    /// Vol ASSP-35 No 6, June 1987
    /// </summary>
    /// <param name="numPoints"></param>
    /// <param name="xRe"></param>
    /// <param name="xIm"></param>
    public void UnscrambleComplexOutput(int numPoints, 
      ref double[] xRe, ref double[] xIm)
    {
      double A, THETA, cSin, tmpSin, tmpCos, H1R, H1I, H2R, H2I;
      int tmpK, knPoints, nMinusK, Xpos;
      // Full spectrum length 2N. Only the first N bins are copied back into the caller's arrays of
      // N entries.
      int NATHPK = numPoints << 1;

      double invSqrt2 = 1 / Math.Sqrt(2);
      double pi = Math.PI;
      double multPiNum = pi / numPoints;

      double[] tmpRe = new double[NATHPK];
      double[] tmpIm = new double[NATHPK];
    
      // These calculations are for the first and the middle
      // of the complex input vector

      tmpRe[0] = (xRe[0] + xIm[0]) * invSqrt2;
      tmpIm[0] = 0;
      // Bins 0 and N of a real signal are purely real and come from the sum and difference of the
      // packed first point.
      tmpRe[numPoints] = (xRe[0] - xIm[0]) * invSqrt2;
      tmpIm[numPoints] = 0;

      // 
      // Perform the unscramble operation
      // H1 and H2 are the sub sequence indexed by the subscript
      // of xre and xim
      // n is the index by which we access H1 and H2
      //
      // Note that we can exclude n = 0
      // for since n is the index for functions H1R, H1I, H2R H2I
      // from the original paper
      for (int n = 1; n < numPoints; n++)
      {
        A = 0.5 * invSqrt2;
        THETA = multPiNum * n;
        // Avoid array bound warning
        nMinusK = numPoints - n;
        Xpos = NATHPK - n;
        // 
        // Pick up the values of tabCos, tabSin from the tables using simple
        // recurrence relation for efficiency
        //  By symmetry, the table values are accessed  only for index
        // values between 0 and M/2
        if (n % 2 > 0)
        {
          tmpCos = Math.Cos(THETA);
          tmpSin = -Math.Sin(THETA);
        }
        else
        {
          tmpK = n >> 1;
          tmpCos = tabCos[tmpK];
          tmpSin = tabSin[tmpK];
        }
        // 
        // Calculate the sub sequence
        //
        // A = H1 + H2:
        H1R = xRe[n] + xRe[nMinusK];
        H1I = xIm[n] + xIm[nMinusK];

        // B = *j(H2-H1)
        //
        H2R = xRe[n] - xRe[nMinusK];
        H2I = xIm[n] - xIm[nMinusK];
        // 
        // Get the final transformed result
        //      
        tmpRe[n] = A * (H1R + tmpCos * H1I + tmpSin * H2R);
        tmpIm[n] = A * (H2I + tmpSin * H1I - tmpCos * H2R);

        // The final results are symmetric about the N/2 th point
        //
        tmpRe[Xpos] = tmpRe[n];
        tmpIm[Xpos] = -tmpIm[n];
      }
      for (int n = 0; n < numPoints; n++)
      {
        // Hook the tmpRe and tmpIm values back into the interleaved,
        // m long, Xo formatted data 
        xRe[n] = tmpRe[n];
        xIm[n] = tmpIm[n];
      }
    }

    /// <summary>
    /// If we want to do a real FFT, we need complex data to fool the
    /// FFT into doing it. This takes the number of input points assuming
    /// this is real data, and the re and im points arrays which are our data
    /// and creates a complex version by splitting the re array which is
    /// N length, to an N/2 length odd indices and even indices re array
    /// and making our N/2 imaginary array to be all zeros. This array length
    /// is passed back as numPoints
    /// </summary>
    /// <param name="numPoints"></param>
    /// <param name="xRe"></param>
    /// <param name="xIm"></param>
    public void MakeRealDataComplex(int numPoints, 
      ref double[] xRe, ref double[] xIm)
    {
      int tmpIndex;
      double[] tmpRe = new double[numPoints];
      double[] tmpIm = new double[numPoints];

      for (int row = 0; row < numPoints; row++)
      {
        tmpIndex = row << 1;
        tmpRe[row] = xRe[tmpIndex];
        tmpIm[row] = xRe[tmpIndex + 1];
      }
      xRe = tmpRe;
      xIm = tmpIm;
    }

    /// <summary>
    /// Because the Range algorithm only works for power of 2 sizes, we can check
    /// that the input is valid using this algorithm, by turning to the
    /// upper power of two and doing a range check.
    /// It returns the bits 
    /// </summary>
    /// <param name="numPoints"></param>
    public void TestInput(int numPoints, out byte numBits, out byte error)
    {
      int tmpTest;
      byte bitTest;

      error = 2;
      if (numPoints < 2)
      {
        error = 1;
      }
      bitTest = 1;
      tmpTest = 1;
      numBits = bitTest;
      while ((numPoints > tmpTest) & (error == 2))
      {
        tmpTest *= 2;
        if (numPoints == tmpTest)
        {
          numBits = bitTest;
          error = 0;
        }
        bitTest++;
      }
    }

  }
}
