/*
 * Validates a loaded model's input before it is run. It prints one console message for each
 * problem and reduces the whole run to an OK, WARNING or ERROR result. CheckEFDCData is the entry
 * point: it runs a time-step check, cell pointer and time series checks, then the module checks
 * (temperature, RPEM, ice, wave, jet/plume, boundary cell locations) in a fixed order. It folds
 * each sub-result into separate error and warning flags, and keeps checking after a failure so
 * that every problem is reported in one pass. CheckJetPlume also writes default values back into
 * jet/plume cells, so running the validation can change the model data.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace EVRALIX.EFDC
{
  /// <summary>
  /// EFDC Model class
  /// </summary>
  public partial class Model
  {
    /// <summary>
    /// This function checks the RPEM model input data for errors and warnings.  It checks for negative or incomplete input data in the block
    /// RPEM.INP.  It does not verify the turbulence model parameters (blocks RPEM2.INP-RPEM11.INP).
    /// </summary>
    /// <returns></returns>
    public CheckEFDCDataResult CheckRPEM()
    {
      // Starts at OK and only ever becomes ERROR; no check in this method yields WARNING, and none
      // returns early, so every failing rule prints its own message before the result is returned.
      CheckEFDCDataResult result = CheckEFDCDataResult.OK;
      // Every test below reads this one RPEM object held by the water quality module.
      RPEMModule rpem = WQModule.RPEM;

      // Each relaxation pair requires its second value to be at least its first, and equal values
      // pass; for example TR1RPE = 5 with TR2RPE = 3 is an error.
      if (rpem.TR2RPE < rpem.TR1RPE)
      {
        Console.WriteLine("RPEM Eulerian and Lagrange relaxation exceed" +
             "maximum potential allowed (TR2RPE).");
        result = CheckEFDCDataResult.ERROR;
      }
      if (rpem.TP2RPE < rpem.TP1RPE)
      {
        Console.WriteLine("RPEM Lagrange relaxation time is too large to" +
            "maintain accurate solution (TP2RPE).");
        result = CheckEFDCDataResult.ERROR;
      }
      if (rpem.TR2RPS < rpem.TR1RPS)
      {
        Console.WriteLine("RPEM Surface elevation relaxation time may not exceed" +
            "maximum potential allowed (TR2RPS).");
        result = CheckEFDCDataResult.ERROR;
      }
      if (rpem.TR2RPR < rpem.TR1RPR)
      {
        Console.WriteLine("RPEM Rouse number relaxation is too large to maintain"
            + "accurate solution (TR2RPR).");
        result = CheckEFDCDataResult.ERROR;
      }
      if (rpem.TR2RPS < rpem.TR1RPS)
      {
        Console.WriteLine("RPEM Surface elevation relaxation is too large to " +
            "maintain accurate solution (TR2RPS).");
        result = CheckEFDCDataResult.ERROR;
      }
      // Each group of component fractions below must add to 1 within 0.0001 either side, which
      // absorbs float rounding. For example 0.2 + 0.3 + 0.5 gives 1.0 and passes, while 0.2 + 0.3
      // + 0.6 gives 1.1 and fails. A group left all at zero sums to 0 and also fails.
      float sum = 0.0f;
      sum = rpem.FCRrps + rpem.FCLrps + rpem.FCDrps;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Drag coefficient components for right don't sum"
            + "to unity (FCR,FCL,FCD).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FCRLrps + rpem.FCLLrps + rpem.FCDLrps;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Drag coefficient components for left don't sum" +
            "to unity (FCRL,FCLL,FCDL).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FCRrpr + rpem.FCLrpr + rpem.FCDrpr;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Rouse components for right don't sum" + "to unity (FCR,FCL,FCD).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FCRLrpr + rpem.FCLLrpr + rpem.FCDLrpr;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Rouse components for left don't sum" +
            "to unity (FCRL,FCLL,FCDL).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FCRrpe + rpem.FCLrpe + rpem.FCDrpe;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Expansion constants for right don't sum" + "to unity (FCR,FCL,FCD).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FCRLrpe + rpem.FCLLrpe + rpem.FCDLrpe;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Expansion constants for left don't sum" + "to unity (FCRL,FCLL,FCDL).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FCRLrpd + rpem.FCLLrpd + rpem.FCDLrpd;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Deposition constants for Right don't sum" +
            "to unity (FCRL,FCLL,FCDL).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FCRLrpd + rpem.FCLLrpd + rpem.FCDLrpd;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Deposition constants for Left don't sum" +
            "to unity (FCRL,FCLL,FCDL).");
        result = CheckEFDCDataResult.ERROR;
      }
      // From here the groups have four components instead of three, under the same tolerance.
      sum = rpem.FPRrps + rpem.FPLrps + rpem.FPDrps + rpem.FPIrps;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Particle distribution constants for right don't " +
            "sum to unity (FPR,FPL,FPD,FPI).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FPRLrps + rpem.FPLLrps + rpem.FPDLrps + rpem.FPILrps;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Particle transport constants for Left don't sum" +
            "to unity (FPRL,FPLL,FPDL,FPIL).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FPRrpr + rpem.FPLrpr + rpem.FPDrpr + rpem.FPIrpr;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Particle Rouse constants for right don't" +
            "sum to unity (FPR,FPL,FPD,FPI).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FPRLrpr + rpem.FPLLrpr + rpem.FPDLrpr + rpem.FPILrpr;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Particle Rouse constants for Left don't" +
            "sum to unity (FPRL,FPLL,FPDL,FPIL).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FPRLrpr + rpem.FPLLrpr + rpem.FPDLrpr + rpem.FPILrpr;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Particle potential suspension constants for right" +
            "don't sum to unity (FPRL,FPLL,FPDL,FPIL).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FPRrpe + rpem.FPLrpe + rpem.FPDrpe + rpem.FPIrpe;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Particle potential suspension constants for right" +
            "don't sum to unity (FPR,FPL,FPD,FPI).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FPRLrpe + rpem.FPLLrpe + rpem.FPDLrpe + rpem.FPILrpe;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Particle potential suspension constants for Left" +
            "don't sum to unity (FPRL,FPLL,FPDL,FPIL).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FPRLrpd + rpem.FPLLrpd + rpem.FPDLrpd + rpem.FPILrpd;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Particle actual suspension constants for right" +
            "don't sum to unity (FPRL,FPLL,FPDL,FPIL).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FNRrps + rpem.FNLrps + rpem.FNDrps + rpem.FNIrps;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Distribution constants for right don't sum to" +
            "unity (FNR,FNL,FND,FNI).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FNRLrps + rpem.FNLLrps + rpem.FNDLrps + rpem.FNILrps;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Transport constants for right don't sum to" +
            "unity (FNR,FNL,FND,FNI).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FNRrpr + rpem.FNLrpr + rpem.FNDrpr + rpem.FNIrpr;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Rouse constants for right don't sum to unity" +
            "(FNR,FNL,FND,FNI).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FNRLrpr + rpem.FNLLrpr + rpem.FNDLrpr + rpem.FNILrpr;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Transport constants for right don't sum to" +
            "unity (FNRL,FNLL,FNDL,FNIL).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FNRrpe + rpem.FNLrpe + rpem.FNDrpe + rpem.FNIrpe;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Expansion constants for right don't sum to" +
            "unity (FNR,FNL,FND,FNI).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FNRLrpe + rpem.FNLLrpe + rpem.FNDLrpe + rpem.FNILrpe;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Expansion constants for right don't sum to" +
            "unity (FNRL,FNLL,FNDL,FNIL).");
        result = CheckEFDCDataResult.ERROR;
      }
      sum = rpem.FNRLrpd + rpem.FNLLrpd + rpem.FNDLrpd + rpem.FNILrpd;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Deposition constants for right don't sum to" +
            "unity (FNRL,FNLL,FNDL,FNIL).");
        result = CheckEFDCDataResult.ERROR;
      }
      // These contributions are checked as fractions too, so values written as percentages, such
      // as 30, 30 and 40 summing to 100, fail this test.
      sum = rpem.FRPRRPG1 + rpem.FRPRRPG2 + rpem.FRPRRPG3;
      if (sum < 0.9999 || sum > 1.0001)
      {
        Console.WriteLine("RPEM Percent component contributions don't sum to" +
            "unity (FRPRRPG1, FRPRRPG2, FRPRRPG3).");
        result = CheckEFDCDataResult.ERROR;
      }
      // The closing notice is printed once, after all the individual messages, whenever at least
      // one check failed.
      if (result == CheckEFDCDataResult.ERROR)
      {
        Console.WriteLine("Model cannot be initialized until the errors in the" +
            "RPEM model are corrected, exiting.");
      }

      return result;
    }//end CheckRPEM

    /// <summary>
    /// This function checks the Ice model input data for errors and warnings.  It checks for negative or incomplete input data in the block
    /// ICE.INP.  You can't have ice boundary condition time-variant data without turning on the IsIceOn module.
    /// </summary>
    /// <returns></returns>
    public CheckEFDCDataResult CheckICE()
    {
      // Stays OK unless a check under the active ISICE option fails; WARNING is never produced
      // here.
      CheckEFDCDataResult result = CheckEFDCDataResult.OK;
      // With the ice module off none of the ice settings are used, so the method succeeds without
      // looking at them.
      if (IsIceOn == false)
      {
        return CheckEFDCDataResult.OK;
      }
      // ISICE 1 and 2 take ice data from time series, while values above 2 use the ice parameters
      // checked in the branch below; zero or negative values get no checks at all.
      if (ISICE == 1 || ISICE == 2)
      {
        // NISER below 1 means no series were defined, which is an error for both options; only the
        // printed message differs between them.
        if (NISER < 1)
        {
          if (ISICE == 1)
          {
            Console.WriteLine("Heat exchange equilibrium temperature and/or bulk transfer coefficient are required" + "when ISICE = 1.  Ice cover time series data has not been provided (NISER = 1).");
          }
          else
          {
            Console.WriteLine("Ice thickness time series data are required when ISICE = 1 or" + "2.  Ice thickness time series data has not been provided (NISER = 1).");
          }
          result = CheckEFDCDataResult.ERROR;
        }
        else
        {
          // Each series needs at least two rows, so one with zero or one row is reported by name,
          // and every short series adds its own message.
          foreach (EFDC_DataSeries ice in IceModule.ISER)
          {
            if (ice.RowCnt < 2)
            {
              if (ISICE == 1)
              {
                Console.WriteLine("Heat exchange equilibrium temperature and/or bulk transfer coefficient" +
                  "time series data have not been provided (NISER = 1) {0}", ice.Name);
              }
              else
              {
                Console.WriteLine("Ice thickness time series data not provided for {0}", ice.Name);
              }
              result = CheckEFDCDataResult.ERROR;
            }
          }
        }
      }
      else if (ISICE > 2)
      {
        // The threshold thickness must be strictly above 0.001, so exactly 0.001 fails.
        if (IceModule.ICETHMN <= 0.001)
        {
          Console.WriteLine("Maximum ice thickness ({0}) is less than 1 mm.", IceModule.ICETHMN);
          result = CheckEFDCDataResult.ERROR;
        }
        // Both conditions must hold to fail: with ICETHMN = 0.01, a RICETHKMAX of 0 is an error,
        // while a RICETHKMAX of 0.5 passes because it is not below ICETHMN.
        if (IceModule.RICETHKMAX < IceModule.ICETHMN && IceModule.RICETHKMAX <= 0)
        {
          Console.WriteLine("Minimum thickness over which ice velocities" +
              "are computed ({0}) is less 0.0.", IceModule.ICETHMN);
          result = CheckEFDCDataResult.ERROR;
        }
        // The bounds are inclusive: 400 and 1001 pass, while 399.9 or 1001.5 fail.
        if (IceModule.RHOI < 400.0 || IceModule.RHOI > 1001.0)
        {
          Console.WriteLine("Density of ice ({0}) is < 4 00kg/m^3 or > 1,001 kg/m^3" +
              "(for sea water).", IceModule.RHOI);
          result = CheckEFDCDataResult.ERROR;
        }
      }
      return result;
    }

    /// <summary>
    /// This function checks the wave model input data for errors and warnings.
    /// </summary>
    /// <returns></returns>
    public CheckEFDCDataResult CheckWave()
    {
      // Only ISWAVE options 2 and 4 are checked, and only while the wave module is on; every other
      // setting returns OK.
      CheckEFDCDataResult result = CheckEFDCDataResult.OK;

      if (ISWAVE == 2 || ISWAVE == 4)
      {
        // A roughness at or below 1e-12 counts as zero, which avoids an exact floating point
        // equality test.
        if (IsWaveOn && WaveModule.KS_Rough <= 1e-12)
        {
          Console.WriteLine("Maximum wave friction coefficient is zero.");
          result = CheckEFDCDataResult.ERROR;
        }
      }
      return result;
    }

    /// <summary>
    /// Checks the EFDC data.
    /// </summary>
    /// <param name="CheckAllTimeSeries">if set to <c>true</c> [check all time series].</param>
    /// <returns></returns>
    public CheckEFDCDataResult CheckEFDCData(bool CheckAllTimeSeries = false)
    {
      // Warnings and errors are kept in separate flags so a later warning cannot replace an
      // earlier error; each flag only moves away from OK and never back.
      CheckEFDCDataResult resultWarnings = CheckEFDCDataResult.OK;
      CheckEFDCDataResult resultErrors = CheckEFDCDataResult.OK;

      // The time step check runs only when DTSSFAC is nonzero, whatever its sign.
      if (Math.Abs(Timing.DTSSFAC) > 0)
      {
        // Requiring NTSPTC > 0 also keeps the division below from dividing by zero.
        if (HydroModule.IS2TIM > 0 && Timing.NTSPTC > 0)
        {
          double CFLmin = Grid.CFL_Min;
          // Warns when the step exceeds a tenth of the grid's minimum CFL value. For example TREF
          // = 60 and NTSPTC = 2 give a step of 30; with CFL_Min = 200 the limit is 20, so a
          // warning is raised.
          if ((Timing.TREF / Timing.NTSPTC) > (CFLmin / 10))
          {
            Console.WriteLine("Referencing time step (TREF/NTSPTC) is > 10 percent of" +
              "CFL limitation (min. grid size/(2.0*2.0*sqrt(15.8*depth(NWQ\n" +
                "Where NWQ is open cell with min. cell size, min.\n" +
                "grid size equals {0})\n", CFLmin);
            resultWarnings = CheckEFDCDataResult.WARNING;
          }
        }
      }

      // Cell pointer checking sets both flags itself through the ref arguments instead of
      // returning a result.
      CheckCellPointers(ref resultWarnings, ref resultErrors);

      // Each CheckValidSeries call checks one series collection with CheckAllTimeSeries passed
      // through, and its result is folded into the two flags the same way each time.
      CheckEFDCDataResult validSeries = CheckValidSeries<FlowDataSeries>(QSER, CheckAllTimeSeries);
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }

      // A flow cell whose series number exceeds NQSER is an error; the message identifies the cell
      // by its IQS/JQS position.
      foreach (BoundaryGroup group in BcGroupFlow)
      {
        foreach (BcFlowCell cell in group.Cells)
        {
          if (cell.IQSERQ > NQSER)
          {
            Console.WriteLine("Points sink/sources series number (IQSERQ(I/J) {0}/{1}) in" +
              "flow exceeds total number of sources/sinks (NQSER)." +
              "Check initial conditions.", cell.IQS, cell.JQS);
            resultErrors = CheckEFDCDataResult.ERROR;
          }
        }
      }

      bool[] psercheck = new bool[NPSER];
      //initialize to false to validate they are all being used correctly.
      for (int i = 0; i < NPSER; i++)
      {
        psercheck[i] = false;
      }

      foreach (BoundaryGroup group in BcGroupLevel)
      {
        foreach (BcLevelCell cell in group.Cells)
        {
          // Only the first entry of each level cell's NPSER array is compared against the total
          // number of elevation series.
          if (cell.NPSER[0] > NPSER)
          {
            Console.WriteLine("Water surface elevation time series number (NSER(IBBC/JBBC) {0}/{1}) exceeds the total number" +
               "of water elevation time histories input (NPSER).", cell.IBBC, cell.JBBC);
            resultErrors = CheckEFDCDataResult.ERROR;
          }
          else if (cell.NPSER[0] > 0)
          {
            // Series numbers are 1-based, so number 3 marks index 2; a number of 0 means the cell
            // has no series and is skipped, which also keeps the index from going negative.
            psercheck[cell.NPSER[0] - 1] = true;
          }

          // The harmonic forcing number must not exceed the number of HARSER entries.
          if (cell.NPFOR > HARSER.Count)
          {
            Console.WriteLine("Pressure harmonic forcing function series number {0}/{1}) in" +
             "open boundary (NFORW/NFORE) exceeds total number of" +
             "harmonic forcing functions provided (NPFOR).", cell.IBBC, cell.JBBC);
            resultErrors = CheckEFDCDataResult.ERROR;
          }
        }
      }

      // When drying is enabled, HMIN must be strictly below HDRY; HMIN = 0.1 with HDRY = 0.05 is
      // an error, and equal values are an error too.
      if (HydroModule.ISDRY != 0 && HydroModule.HMIN >= HydroModule.HDRY)
      {
        Console.WriteLine("Dry cell depth (HDRY) not less than" +
            "minimum depth (HMIN).");
        resultErrors = CheckEFDCDataResult.ERROR;
      }

      validSeries = CheckValidSeries<WSELDataSeries>(PSER, CheckAllTimeSeries);
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }
      validSeries = CheckValidSeries<TransportDataSeries>(SSER, CheckAllTimeSeries);
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }
      validSeries = CheckValidSeries<TransportDataSeries>(TSER, CheckAllTimeSeries);
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }
      validSeries = CheckValidSeries<ConcentrationDataSeries>(DSER, CheckAllTimeSeries);
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }
      validSeries = CheckValidSeries<ConcentrationDataSeries>(TXSER, CheckAllTimeSeries);
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }
      validSeries = CheckValidSeries<ConcentrationDataSeries>(SDSER, CheckAllTimeSeries);
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }
      validSeries = CheckValidSeries<ConcentrationDataSeries>(SNSER, CheckAllTimeSeries);
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }

      // Water quality series are checked only when that module is on.
      if (IsWaterQualityOn)
      {
        validSeries = CheckValidSeries<WaterQualityDataSeries>(WQModule.CWQSR, CheckAllTimeSeries);
        if (validSeries == CheckEFDCDataResult.ERROR)
        {
          resultErrors = CheckEFDCDataResult.ERROR;
        }
        if (validSeries == CheckEFDCDataResult.WARNING)
        {
          resultWarnings = CheckEFDCDataResult.WARNING;
        }
      }
      // The remaining module checks return a result instead of using ref flags, so each is folded
      // in the same way as the series results.
      validSeries = CheckASER();
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }
      validSeries = CheckWSER();
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }
      validSeries = CheckTempOptions();
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }

      // RPEM is checked only when water quality is on and ISRPEM is positive, since its data is
      // read from the water quality module.
      if (IsWaterQualityOn && WQModule.ISRPEM > 0)
      {
        validSeries = CheckRPEM();
        if (validSeries == CheckEFDCDataResult.ERROR)
        {
          resultErrors = CheckEFDCDataResult.ERROR;
        }
        if (validSeries == CheckEFDCDataResult.WARNING)
        {
          resultWarnings = CheckEFDCDataResult.WARNING;
        }
      }
      validSeries = CheckICE();
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }

      validSeries = CheckWave();
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }
      // CheckJetPlume runs before CheckBoundaryGroup and may write default values into jet/plume
      // cells while checking them.
      validSeries = CheckJetPlume();
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }
      validSeries = CheckBoundaryGroup();
      if (validSeries == CheckEFDCDataResult.ERROR)
      {
        resultErrors = CheckEFDCDataResult.ERROR;
      }
      if (validSeries == CheckEFDCDataResult.WARNING)
      {
        resultWarnings = CheckEFDCDataResult.WARNING;
      }
      // Errors take priority: a run with both errors and warnings returns ERROR.
      if (resultErrors == CheckEFDCDataResult.ERROR)
      {
        return CheckEFDCDataResult.ERROR;
      }
      else if (resultWarnings == CheckEFDCDataResult.WARNING)
      {
        return CheckEFDCDataResult.WARNING;
      }

      // Reached only when no check set either flag.
      return CheckEFDCDataResult.OK;
    }

    /// <summary>
    /// Goes though all of the warnings that are in the BoundaryGroups that represent all of the potential settings
    /// that the model is setup with.
    /// </summary>
    /// <returns></returns>
    public CheckEFDCDataResult CheckBoundaryGroup()
    {
      // Stays OK unless some referenced cell position is missing from the grid; every missing
      // position prints its own message.
      CheckEFDCDataResult result = CheckEFDCDataResult.OK;

      foreach (BoundaryGroup group in BcGroupFlow)
      {
        foreach (BcFlowCell cell in group.Cells)
        {
          // A position is looked up only when both indices are nonzero, so a pair with either
          // index 0 is treated as unset and skipped; otherwise a null from Grid.Cell means the
          // position is not in the defined grid.
          if (cell.IQS != 0 && cell.JQS != 0 && Grid.Cell(cell.IQS, cell.JQS) == null)
          {
            Console.WriteLine("Flow boundary {0} condition cell ({1},{2}) in grid", group.Name, cell.IQS, cell.JQS);
            result = CheckEFDCDataResult.ERROR;
          }
        }
      }

      foreach (BoundaryGroup group in BcGroupJet)
      {
        foreach (BcJetPlumeCell cell in group.Cells)
        {
          // Jet/plume cells carry two positions, and each is checked and reported separately.
          if (cell.IUPJP != 0 && cell.JUPJP != 0 && Grid.Cell(cell.IUPJP, cell.JUPJP) == null)
          {
            Console.WriteLine("Jet/Plume {0} discharge cell ({1},{2}) not in the grid.", group.Name, cell.IUPJP, cell.JUPJP);
            result = CheckEFDCDataResult.ERROR;
          }
          if (cell.IQJP != 0 && cell.JQJP != 0 && Grid.Cell(cell.IQJP, cell.JQJP) == null)
          {
            Console.WriteLine("Jet/Plume {0} source discharge cell ({1},{2}) not in the grid.", group.Name, cell.IQJP, cell.JQJP);
            result = CheckEFDCDataResult.ERROR;
          }
        }
      }
      foreach (BoundaryGroup group in BcGroupLevel)
      {
        foreach (BcLevelCell cell in group.Cells)
        {
          if (cell.IBBC != 0 && cell.JBBC != 0 && Grid.Cell(cell.IBBC, cell.JBBC) == null)
          {
            Console.WriteLine("Open boundary {0} condition cell ({1},{2}) not defined in grid", group.Name, cell.IBBC, cell.JBBC);
            result = CheckEFDCDataResult.ERROR;
          }
        }
      }
      foreach (BoundaryGroup group in BcGroupStruct)
      {
        foreach (BcStructCell cell in group.Cells)
        {
          // Structure cells check both control positions (the U and D pairs) with the same message
          // text, so the printed coordinates tell the two apart.
          if (cell.IQCTLU != 0 && cell.JQCTLU != 0 && Grid.Cell(cell.IQCTLU, cell.JQCTLU) == null)
          {
            Console.WriteLine("Structure {0} control cell (cell: {1},{2}) not defined in grid.", group.Name, cell.IQCTLU, cell.JQCTLU);
            result = CheckEFDCDataResult.ERROR;
          }
          if (cell.IQCTLD != 0 && cell.JQCTLD != 0 && Grid.Cell(cell.IQCTLD, cell.JQCTLD) == null)
          {
            Console.WriteLine("Structure {0} control cell (cell: {1},{2}) not defined in grid.", group.Name, cell.IQCTLD, cell.JQCTLD);
            result = CheckEFDCDataResult.ERROR;
          }
        }
      }
      foreach (BoundaryGroup group in BcGroupWR)
      {
        foreach (BcWRCell cell in group.Cells)
        {
          // Both the upstream and downstream estimation positions of each cell are checked
          // independently.
          if (cell.IWRU != 0 && cell.JWRU != 0 && Grid.Cell(cell.IWRU, cell.JWRU) == null)
          {
            Console.WriteLine("{0} upstream dry-wet estimation cell ({1},{2}) not defined in grid", group.Name, cell.IWRU, cell.JWRU);
            result = CheckEFDCDataResult.ERROR;
          }
          if (cell.IWRD != 0 && cell.JWRD != 0 && Grid.Cell(cell.IWRD, cell.JWRD) == null)
          {
            Console.WriteLine("{0} downstream dry-wet estimation cell ({1},{2}) not defined in grid", group.Name, cell.IWRD, cell.JWRD);
            result = CheckEFDCDataResult.ERROR;
          }
        }
      }
      return result;
    }//end CheckBoundaryGroup

    /// <summary>
    /// Checks the JetPlume correctness
    /// </summary>
    /// <returns></returns>
    public CheckEFDCDataResult CheckJetPlume()
    {
      // Only a non-positive jet diameter makes the result ERROR; the other out-of-range values are
      // replaced with defaults written back into the cell, with no message.
      CheckEFDCDataResult result = CheckEFDCDataResult.OK;

      foreach (BoundaryGroup group in BcGroupJet)
      {
        foreach (BcJetPlumeCell cell in group.Cells)
        {
          // Counts below 1 are raised to 1.
          if (cell.NUDJP < 1)
          {
            cell.NUDJP = 1;
          }
          // DJPER outside the range (0, 0.2] is replaced by 1.0e-06: for example 0.3 and 0 both
          // become 1.0e-06, while 0.2 is kept.
          if (cell.DJPER <= 0 || cell.DJPER > 0.2)
          {
            cell.DJPER = 1.0e-06f;
          }
          if (cell.NPORT < 1)
          {
            cell.NPORT = 1;
          }
          // The bed elevation comes from the cell at IQJP/JQJP; if that position is not in the
          // grid, ZJET is left unchanged.
          Cell boundaryCell  = Grid.Cell(cell.IQJP, cell.JQJP);
          if (boundaryCell != null)
          {
            // A jet set below the bed is moved to one diameter above it: with BELV = 2.0, DJET =
            // 0.5 and ZJET = 1.0, ZJET becomes 2.5.
            if (cell.ZJET < boundaryCell.BELV)
            {
              cell.ZJET = boundaryCell.BELV + cell.DJET;
            }
          }
          // A non-positive diameter is reported rather than replaced with a default.
          if (cell.DJET <= 0)
          {
            Console.WriteLine("Jet/Plume {0} jet diameter ({1},{2}) is not positive.", group.Name, cell.IQJP, cell.JQJP);
            result = CheckEFDCDataResult.ERROR;
          }
        }
      }
      return result;
    }//end CheckJetPlume

  }//end Model class
}//end namespace
