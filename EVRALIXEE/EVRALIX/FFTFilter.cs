using System;
using System.Linq;

namespace EVRALIX
{
  /// <summary>
  /// Runs a tidal filter on a water-level series with gaps. The result is the input minus its
  /// filtered part, with points inside gaps marked missing.
  /// </summary>
  public class FFTFilter
  {
    // Value marking a missing water level
    private const double MissingValue = -999d;
    // Maximum number of gap zones
    private const int MaxPassZones = 999;

    /* A function to remove the tides from a time series of water levels.
         The water levels must be a constant time step and the output
   *     result is also at a constant timestep.  It is not necessary
    *    to fill the gaps in the record with dummy values as is
    *    required by LEAP.  Gaps are defined as points where Wlev=-999.
    *
    * period:  the tidal period you with to filter out (part of tide)
    * filter:  an integer telling
    *   1) use a complete top hat (section) filter 
    *   2) use a 50% cosine filter (softer)
    */
    public FFTFilter(double[] inX, double[] inY, double peakperiod,
                    int filtertype, out double[] outX, out double[] outY)
    {
      // Find the passing zones
      double[,] PassZone = FindPassZones(inX, inY, out int indexPass);

      // Interpolation of data to constant timestep.
      FillGapsCt(inX, inY, peakperiod, filtertype, 
        out outX, out double[] tmpvec, out double timestep2);

      // Peak period to FFT scale factor
      timestep2 *= 86400.0;   // convert days to seconds
      peakperiod *= 3600.0;   // convert hours to seconds
      double[] tmpfft = fft_boxcar_wrapper(tmpvec, timestep2, peakperiod, filtertype);
      // Smoothing zone
      outY = new double[tmpvec.Length];
      bool keep = true;
      int compt = 0;
      for (int i = 0; i < tmpvec.Length; i++)
      {
        keep = true;
        // Zones are taken in time order. compt resumes from the last matching zone, so the scan
        // stays linear. PassZone is null when there are no gaps, and with indexPass at -1 this
        // loop never runs.
        for (int n2 = compt; n2 <= indexPass; n2++)
        {
          if (outX[i] <= PassZone[0, n2]) break;
          if (outX[i] > PassZone[0, n2] && outX[i] < PassZone[1, n2])
          {
            keep = false;
            compt = n2;
            break;
          }
        }
        outY[i] = (keep) ? tmpvec[i] - tmpfft[i] : MissingValue;
      }
    }

    /*
    * Finds the zones around the gaps of the series.
    * The bigger is indexPass, the bigger is the number of Zones
    */
    private double[,] FindPassZones(double[] inX, double[] inY, out int indexPass)
    {
      int n = inX.Length;
      bool BooleanIsPass = true;
      // Beyond 999 gaps the later ones are left out, and their points keep their filtered values.
      double[,] PassZone = new double[2, MaxPassZones];
      indexPass = -1;
      for (int i = 0; i < n; i++)
      {
        if (inY[i] != MissingValue)
        {
          BooleanIsPass = true;
        }
        else
        {
          if (BooleanIsPass)
          {
            if (indexPass >= MaxPassZones - 1) return PassZone;
            indexPass += 1;
            // A zone reaches from the last good sample before a run of -999 to the first one after
            // it, and its ends are exclusive when tested.
            PassZone[0, indexPass] = (i > 0) ? inX[i - 1] : inX[i];
            PassZone[1, indexPass] = (i < n - 1) ? inX[i + 1] : inX[i];
            BooleanIsPass = false;
          }
          else
          {
            PassZone[1, indexPass] = (i < n - 1) ? inX[i + 1] : inX[i];
          }
        }
      }
      if (indexPass == -1) return null;
      return PassZone;
    }

    /*
    * A wrapper to the inverse fft algorithm.
    * Assumptions:
    *  1) the function is wrappable, and furthermore the first and last 
    *     points are identical. (data(0)==data(n)).
    *  2) each point is the same distance apart. 
    */
    private double[] fft_boxcar_wrapper(double[] data, double timestep, 
      double period, int point)
    {
      int m, i;

      // double the vector lengthwise to avoid end effects
      int n = data.Length;
      // The series is mirrored onto itself, so the doubled length has no jump at the wrap-around.
      // For 1,2,3 this gives 1,2,3,3,2,1.
      double[] tmpdata = new double[2 * n];
      for (i = 0; i < n; i++)
      {
        tmpdata[i] = data[i];
      }
      m = n - 1;      // NB. The first and last point must be the same
      for (i = n; i < 2 * n; i++)
      {
        tmpdata[i] = data[m];
        m--;
      }

      // Do the FFT analysis.
      n = 2 * n;
      // The cutoff frequency is half the reciprocal of the period. For a 12.42 h period, 44712 s,
      // it is about 1.12e-5 Hz.
      double dc = 0.5 / period;
      double tmean;
      double[] fdata, power;
      int k;
      m = n;
      tmean = tmpdata.Average();
      power = new double[n];
      fdata = new double[2 * n];
      for (i = 0; i < m; i++)
      {
        power[i] = tmpdata[i] - tmean;  // remove the mean
      }
      // Boxcar the fft
      k = 0;
      if (point == 1) // Use a section or a softer filter?
      {
        fft_boxcar(power, ref fdata, n, m, timestep, dc, k);
      }
      else
      {
        fft_boxcar2(power, ref fdata, n, m, timestep, dc, k);
      }
      return fdata;

    }

    /*
    * Sets all frequencies between bands to zero 
    * whilst removing the smoothed band.
    * 
    * From the Numerical Recipies Codebook (p598)
    */
    private void fft_boxcar(double[] data, ref double[] outvec,
      int n, int m, double timestep, double dc, int k)
    {
      // find length (power of 2) of time series
      k = 1;
      while (2 * k < m) k += k;

      int i, j;

      double deltaf = 1.0 / (k * timestep);

      // Bin count up to the cutoff. deltaf is the bin spacing.
      i = (int)(dc / deltaf);  // bands to preserve (below dc)

      // Performs a filter in the frequency domain
      for (j = 0; j < 2 * k; j++)
      {
        outvec[j] = 0.0;
      }
      for (j = 0; j < n; j++)
      {
        outvec[2 * j] = data[j];
      }

      // Forward fft then inverse it to return the filtered data
      four1(ref outvec, k, 1);

      // Bins below i, at both ends of the spectrum, are cleared, so the inverse keeps what lies
      // above the cutoff. That output is then subtracted from the data.
      for (j = 0; j < 2 * i; j++)
      {
        outvec[j] = 0.0;     // (to make a smoothre function)
      }
      for (j = 2 * (k - i) + 2; j < 2 * k; j++)
      {
        outvec[j] = 0.0;     // (to make a smoothre function)
      }
      // Change from frequency to time domain
      four1(ref outvec, k, -1);
      // Move piecewise to reduce memory required.
      for (j = 0; j < n; j++)
      {
        // four1 does not scale, so dividing by k restores the amplitude. The real parts sit in the
        // even slots and are packed into the first n entries.
        outvec[j] = (outvec[2 * j] / k);
      }
      for (j = n; j < 2 * k; j++)
      {
        outvec[j] = 0.0;
      }
    }

    /*
    * -> SOFTER FILTER THAN BOXCAR 50% Cosine
    * From the Numerical Recipies Codebook (p598)
    * Sets all frequencies between bands to zero 
    * whilst removing the smoothed band.
    */
    private void fft_boxcar2(double[] data, ref double[] outvec,
      int n, int m, double timestep, double dc, int k)
    {
      // find length (power of 2) of time series
      k = 1;
      while (2 * k < m) k += k;

      int i, j;

      double deltaf = 1 / (k * timestep);

      i = (int)(dc / deltaf);  // bands to preserve (below dc)

      // Perform the calculations on the zero-padded data series.
      for (j = 0; j < 2 * k; j++)
      {
        outvec[j] = 0.0;
      }
      for (j = 0; j < n; j++)
      {
        outvec[2 * j] = data[j];
      }

      // Forward fft then inverse it to return the filtered data
      four1(ref outvec, k, 1);

      // This version clears the lower half of the band below the cutoff and tapers its upper
      // half with a half cosine (a 50% cosine taper), at both ends of the spectrum. Its result
      // is also subtracted by the caller.
      for (j = 0; j < i; j++)
      {
        double w = 2 * j <= i ? 0.0 : 0.5 * (1.0 - Math.Cos(Math.PI * (2.0 * j - i) / i));
        outvec[2 * j] *= w;     // (to make a smoothre function)
        outvec[2 * j + 1] *= w;
        if (j > 0)
        {
          outvec[2 * (k - j)] *= w;
          outvec[2 * (k - j) + 1] *= w;
        }
      }

      four1(ref outvec, k, -1);

      for (j = 0; j < n; j++)
      {
        outvec[j] = (outvec[2 * j] / k);
      }
      for (j = n; j < 2 * k; j++)
      {
        outvec[j] = 0.0;
      }
    }

    /*
    * From the Numerical Recipies Codebook (p507)
    * Replaces data[0..2*nn-1] by its discrete Fourier (isgn=1)
    * or inverse discrete Fourier transform (isgn=-1)
    * Vector length (=nn) is a power of two, and horizontal addresses
    * correspond to sucessive data points.
    */
    private void four1(ref double[] data, int nn, int isgn)
    {
      long j, n, mmax, m;
      int istep;
      double wr, wi, theta, wstpr, wstpi, tmpr, tmpi, wtmp;

      n = 2 * nn;
      j = 0;
      // For j is less than n (2 points required, real and imaginary)
      for (long i = 0; i < n; i += 2)
      {
        if (j > i)
        {  // if data is out of order
          tmpr = data[j];     //  interchange data
          tmpi = data[j + 1];
          data[j] = data[i];
          data[j + 1] = data[i + 1];
          data[i] = tmpr;
          data[i + 1] = tmpi;
        }
        m = n >> 1;
        // Bit reversal over pairs. m and j count in interleaved (real, imaginary) units.
        while (m >= 2 && j + 1 > m)
        {
          j -= m;
          m >>= 1;
        }
        j += m;
      }
      mmax = 2;
      // The outer loop executes log2(n) times
      while (n > mmax)
      {
        istep = (int)(mmax << 1);
        theta = 2 * Math.PI / (isgn * mmax);
        wtmp = Math.Sin(0.5 * theta);
        wstpr = -2.0 * wtmp * wtmp;
        wstpi = Math.Sin(theta);
        wr = 1.0;
        wi = 0.0;
        m = 0;
        // Two loops each of which involves the trig recurrance relation
        while (m < mmax)
        {
          for (long i = m; i < n; i += istep)
          {
            j = i + mmax;
            tmpr = wr * data[j] - wi * data[j + 1];
            tmpi = wr * data[j + 1] + wi * data[j];
            data[j] = data[i] - tmpr;
            data[j + 1] = data[i + 1] - tmpi;
            data[i] = data[i] + tmpr;
            data[i + 1] = data[i + 1] + tmpi;
          }
          // Trig recurrence. w is rotated by theta each step, instead of calling Sin and Cos per
          // butterfly.
          wr = (wtmp = wr) * wstpr - wi * wstpi + wr;
          wi = wi * wstpr + wtmp * wstpi + wi;
          m += 2;
        }
        mmax = istep;   // Outer loop
      }
    }

    /*
    * A function to find the most frequent step in the series 
    * (ie, the time step, if the input has a constant time step)
    */
    private double FindMinStep(double[] x)
    {
      double maxStep = 0, step;
      int nmax = x.Length;
      // Needs at least two x values, or the indexing and Sort below fail.
      double[] step_vec = new double[nmax - 1];
      for (int i = 1; i < nmax; i++)
      {
        // Must handle both ascending and descending series.
        step_vec[i - 1] = x[i] - x[i - 1];
      }
      // Sorting puts equal steps next to each other, so the most common step is found as the
      // longest run. Zero steps from repeated times never extend a run.
      Array.Sort(step_vec);

      // Find the step with the most number of occurences
      step = step_vec[0];
      long nvalues = 1, ncount = 0;
      for (int i = 1; i < nmax - 1; i++)
      {
        if (step_vec[i] == step && step_vec[i] != 0.0)
        {
          nvalues++;
          if (i == nmax - 2 && nvalues > ncount)
          {
            maxStep = step_vec[i - 1];
          }
        }
        else
        {
          if (nvalues > ncount)
          {
            ncount = nvalues;
            maxStep = step_vec[i - 1];
          }
          // Reset
          nvalues = 1;
          step = step_vec[i];
        }
      }

      // Return the smallest in the case of a tie for number of occurences
      return maxStep;
    }

    /*
     * A function to convert a possibly nonuniform series to
     * one that is nearly uniform.  Useful for subsequent FFT analysis.
     * Both x and y must be floating point for this routine.
     * Refer to: see vectors outtim and outvar.
     * Nvals = length of x vector.
     * 
     * WARNING: This function does not handle possible descending x axis
     */
    private void FillGapsCt(double[] x, double[] y, double peakperiod,
      int point, out double[] outtim, out double[] outvar, out double newstep)
    {
      // Get the range
      int nvals = x.Length;
      newstep = FindMinStep(x);
      int indexmin = -1;
      double oldtime = 0.0, oldvalue = 0.0;
      double newtime, newvalue;
      double curtime = x[0];
      outtim = new double[nvals];
      outvar = new double[nvals];

      // Compute the mean of the known values
      double mean = y.Where(v => v != MissingValue).Average();

      // Convert the x and y (observed water level) to ct
      // and create of vector outvar and outtim containing
      // the equally spaced tide data
      int nptemp = nvals;
      int testi = 0;
      while (testi < nvals)
      {
        // Output times start at x[0] and go up by newstep. Each is linearly interpolated between
        // the sample before it and the current one.
        while (curtime <= x[testi])
        {
          if (++indexmin >= nptemp)
          {
            // The buffers grow in blocks of 1000 when the uniform grid holds more points than the
            // input.
            nptemp = indexmin + 1000;
            // Resize the vectors
            ArrayResize.Resize1D<double>(ref outtim, nptemp);
            ArrayResize.Resize1D<double>(ref outvar, nptemp);
          }
          outtim[indexmin] = curtime;
          if (testi > 0) oldtime = x[testi - 1];
          if (testi > 0) oldvalue = y[testi - 1] == MissingValue ? mean : y[testi - 1];

          newtime = x[testi];
          newvalue = y[testi] == MissingValue ? mean : y[testi];
          outvar[indexmin] = (curtime == newtime || newtime - oldtime == 0) ?
            newvalue : oldvalue + (newvalue - oldvalue) / (newtime - oldtime) * (curtime - oldtime);

          curtime += newstep;
        }
        testi++;
      }

      // The trim is skipped when the count already equals the input length.
      if (indexmin == nvals - 1) return;

      // The vectors are not used after here may as well resize.
      ArrayResize.Resize1D<double>(ref outtim, indexmin + 1);
      ArrayResize.Resize1D<double>(ref outvar, indexmin + 1);

    }
  }
}
