/*
 * Writes three water-quality input files from in-memory model data: a layer-by-layer restart table
 * (WQWCRST), a depth-summed initial-condition table (WQICI) and a per-cell algae parameter table
 * (WQALGMP). Each writer chooses its header and columns from the requested InputFormat. EEMS85, or
 * the IsWQ102 flag, selects a fixed-column layout; otherwise the layout is sized by FIXEDPARAMS,
 * NALGAE and NZOOP. IC is read as IC[variable][cell][layer], with the fixed variables first, then
 * one slot per algae class, then the zooplankton slots. The first two writers catch any exception
 * and only print it to the console, so the caller gets no signal that a file may be partial.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
    public partial class WaterQualityModule
    {
        #region OLD
        /// <summary>
        /// Writes the WQ restart file (WQWCRST)
        /// </summary>
        /// <param name="strPath">The folder to save the data</param>
        public void Write_WQWCRST(string strPath, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Starts at NWQV and becomes NWQV + 1 only when the NO column is added to the header;
            // only the IsWQ102 non-EEMS85 data loop reads it.
            int phytoNumberOfVariables = this.NWQV;
            string strFileName = Path.Combine(strPath, Constants.FileNames[(int)Constants.InputFilesEnum.WQWCRST]);
            // May be null or have null Classes; every algae lookup below checks both before
            // indexing.
            PhytoplanktonModule PhytoModule = m_model.PhytoModule;

            // Declared outside the try so the finally block can close whatever was opened, even
            // when writing fails partway.
            StreamWriter writer = null;
            try
            {
                Console.WriteLine("  writing: WQWCRST");
                // Written under the name the restart reader looks for (names differ by case on
                // Linux).
                writer = new StreamWriter(strFileName);

                //EFDC
                if (fileFormat == Constants.InputFormat.EEMS85)
                {
                    // The EEMS85 header is just the title line and the three WQI values, with no
                    // version line.
                    writer.WriteLine("{0}", m_model.ProjectTitle);
                    writer.WriteLine("{0} {1} {2}", this.WQI1, this.WQI2, this.WQI3);
                }
                else
                {
                    //EEMS
                    writer.WriteLine("{0}, {1}", Constants.FVER, EFDC_Data.Version);
                    writer.WriteLine("{0}{1}", Constants.FTITLE, m_model.ProjectTitle);
                    writer.WriteLine("{0} {1} {2}", this.WQI1, this.WQI2, this.WQI3);
                }

                // Both IsWQ102 and EEMS85 use the named fixed-column header; the data rows below
                // branch on the same condition so that the header and the rows match.
                if (m_model.WQModule.IsWQ102 || fileFormat == Constants.InputFormat.EEMS85)
                {
                    //path to the named columns
                    writer.Write("{0} {1} {2}     {3} {4} {5}     {6} {7}     {8} {9}     {10} {11} {12}     {13}     {14}     {15}     {16} {17} {18}     {19} {20} {21} {22} ",
                        Constants.FCOL, Constants.FROW, Constants.FLAY,
                        Constants.FRPHA, Constants.FRPHB, Constants.FRPHC,
                        Constants.FDO, Constants.FTAM,
                        Constants.FORN, Constants.FORP,
                        Constants.FNHX, Constants.FNOX, Constants.FPO4,
                        Constants.FPOS, Constants.FPO4D, Constants.FBSI,
                        Constants.FSAS, Constants.FHS, Constants.FSU,
                        Constants.FCH4, Constants.FCO2, Constants.FSF, Constants.FBC1);

                    //do we have NO due
                    if (m_model.WQModule.IDNOTRVA > 0)
                    {
                        // The NO name ends the header line, and one extra variable is then written
                        // per row in the IsWQ102 loop.
                        writer.WriteLine("{0}", Constants.FNOD);
                        phytoNumberOfVariables = NWQV + 1;
                    }
                    else
                    {
                        // Ends the header line when there is no NO column.
                        writer.WriteLine();
                    }
                }
                else
                {
                    //path to the named columns
                    writer.Write("{0} {1} {2}     {3} {4}     {5} {6}     {7} {8}  {9}     {10} {11} {12} {13} {14}",
                        Constants.FCOL, Constants.FROW, Constants.FLAY,
                        Constants.FTAM, "HET",
                        Constants.FORN, Constants.FORP,
                        Constants.FNHX, Constants.FNOX, Constants.FPOMaster, Constants.FLPOM,
                        Constants.FRPOMaster, Constants.FRPOM, Constants.FDOM, Constants.FDO);

                    //write the phytoplankton and zoo names
                    int currentPhytoIndex = 0;
                    // Header names are numbered by count of active classes, so with classes 0 and
                    // 2 active and class 1 inactive the names end in 1 and 2, not 1 and 3.
                    for (int i = 0; i < m_model.NALGAE; i++)
                    {
                        if (PhytoModule != null && PhytoModule.Classes != null
                             && i < PhytoModule.Classes.Count && PhytoModule.Classes[i].IsActive)
                        {
                            writer.Write(" {0} ", Constants.FALPPhytoNonVariable + (currentPhytoIndex + 1).ToString());
                            currentPhytoIndex++;
                        }
                    }

                    // Every zooplankton group gets a name column, with no active check, matching
                    // the data loop that writes all NZOOP slots.
                    for (int i = 0; i < m_model.NZOOP; i++)
                    {
                        writer.Write(" {0} ", Constants.FZooConstant + (i + 1).ToString());
                    }

                    writer.WriteLine();
                }


                // One output row per cell and layer, with the layer loop inside the cell loop, so
                // all layers of a cell are written together.
                for (int c = 0; c < m_model.Grid.LC; c++)
                {
                    for (int k = 0; k < m_model.Grid.KC; k++)
                    {
                        // The row label is the cell loop index plus two (the first cell is written
                        // as 2), and the layer number is 1-based.
                        writer.Write("{0} {1}", c + 2, k + 1);
                        if (m_model.WQModule.IsWQ102 || fileFormat == Constants.InputFormat.EEMS85)
                        {
                            if (fileFormat == Constants.InputFormat.EEMS85)
                            {
                                // Algae slots in IC start right after the FIXEDPARAMS fixed
                                // variables.
                                int fc_algae = FIXEDPARAMS;
                                int chlCount = 0;

                                // Holds one value per algae group 1 to 4; groups with no active
                                // class stay at 0.
                                float[] sum = new float[4];
                                // The group-4 value is written only when an active class of group
                                // 4 exists, so a row has either 21 or 22 values.
                                bool hasSummed4 = false;

                                //368 group level fixes:
                                if (PhytoModule != null && PhytoModule.Classes != null)
                                {
                                    // For each group, the scan finds the first active class with
                                    // that group_index. Every class passed over, of any kind,
                                    // increments chlCount, so chlCount ends as that class's
                                    // position in Classes. For example, class 0 active in group 2
                                    // and class 1 active in group 1 give group 1 the value from
                                    // IC[FIXEDPARAMS + 1].
                                    for (int i = 1; i <= 4; i++)
                                    {
                                        chlCount = 0;
                                        foreach (PhytoplanktonClass c_algae in PhytoModule.Classes)
                                        {
                                            // The Length test keeps the algae slot inside IC's
                                            // outer dimension; a class beyond it counts as passed
                                            // over.
                                            if (c_algae.IsActive == true && c_algae.group_index == i
                                                && chlCount + fc_algae < IC.Length)
                                            {
                                                if (i == 4)
                                                {
                                                    hasSummed4 = true;
                                                }
                                                // Takes that class's value for this cell and layer
                                                // only; the restart file is not summed over depth.
                                                sum[i - 1] = IC[chlCount + fc_algae][c][k];
                                                // Only the first matching class of a group is used;
                                                // later classes of the same group are ignored.
                                                break;
                                            }
                                            else
                                            {
                                                chlCount++;
                                            }
                                        }
                                    }
                                }

                                chlCount = 0;
                                for (; chlCount < 3; chlCount++)
                                {
                                    // Groups 1 to 3 are written before the water-quality values,
                                    // and group 4 comes after them.
                                    writer.Write(" {0} ", sum[chlCount]);
                                }

                                //go through all the WQ values
                                chlCount = 0;
                                // Writes exactly IC[0] to IC[17] with no bounds check, so IC must
                                // have at least 18 variables here.
                                for (; chlCount < 18; chlCount++)
                                {
                                    writer.Write(" {0}", IC[chlCount][c][k]);
                                }

                                if ((PhytoModule != null && PhytoModule.Classes != null) && hasSummed4)
                                {
                                    writer.Write(" {0}", sum[3]);
                                }
                            }
                            else
                            {
                                //368
                                for (int i = 0; i < phytoNumberOfVariables; i++)
                                {
                                    // Variables beyond IC's outer length are skipped silently, so
                                    // a row may be shorter than the header.
                                    if (i < IC.GetLength(0))
                                    {
                                        writer.Write(" {0}", IC[i][c][k]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Non-IsWQ102 layout: fixed variables, then active algae classes, then
                            // all zooplankton, matching the header written earlier.
                            int fc_algae, vIndex;

                            //go through all the fixed variables
                            for (int i = 0; i < FIXEDPARAMS; i++)
                            {
                                if (i < IC.GetLength(0))
                                {
                                    writer.Write(" {0}", IC[i][c][k]);
                                }
                            }

                            fc_algae = FIXEDPARAMS;
                            //go through all the algae classes
                            for (int i = 0; i < m_model.NALGAE; i++)
                            {
                                // Inactive classes, or classes beyond PhytoModule.Classes, are
                                // skipped but keep their IC slot. The slot index stays the class
                                // index i, not a count of active classes.
                                if (PhytoModule != null && PhytoModule.Classes != null && i < PhytoModule.Classes.Count && PhytoModule.Classes[i].IsActive)
                                {
                                    vIndex = i + fc_algae;
                                    if (vIndex < IC.GetLength(0))
                                    {
                                        writer.Write(" {0}", IC[vIndex][c][k]);
                                    }
                                }
                            }

                            // Zooplankton slots begin after all NALGAE algae slots, whether or not
                            // the classes are active. For example, FIXEDPARAMS 10 and NALGAE 3 put
                            // the first zooplankton at IC[13].
                            fc_algae += m_model.NALGAE;
                            //go through all the zoo classes
                            for (int i = 0; i < m_model.NZOOP; i++)
                            {
                                vIndex = i + fc_algae;
                                if (vIndex < IC.GetLength(0))
                                {
                                    writer.Write(" {0}", IC[vIndex][c][k]);
                                }
                            }
                        }
                        // Ends the row for this cell and layer in every branch.
                        writer.WriteLine();
                    }
                }
            }
            catch (Exception e)
            {
                // The error is printed and not rethrown, so the file may be left with only part of
                // its rows.
                Console.WriteLine(Constants.ErrorPrefix + "writing WQWCRST: " + e.Message);
            }
            finally
            {
                if (writer != null)
                {
                    // Runs on success and on failure, flushing and releasing the file.
                    writer.Close();
                }
            }
        }

        #endregion

        #region ICI
        /// <summary>
        /// Write the ICI file 
        /// </summary>
        /// <param name="strPath">The base path</param>
        public void Write_WQICI(string strPath, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Its value is passed on to the IsWQ102 loop below; the EEMS85 and default branches do
            // not use it.
            int phytoNumberOfVariables = this.NWQV;
            // Added to the variable index in the IsWQ102 loop; nothing here changes it from 0.
            int phytoCount = 0;

            string strFileName = Path.Combine(strPath, Constants.FileNames[(int)Constants.InputFilesEnum.WQICI]);

            PhytoplanktonModule PhytoModule = m_model.PhytoModule;
            StreamWriter Writer = null;

            //summation placeholder
            float sum = 0;

            try
            {
                Console.WriteLine("  writing: WQICI");
                Writer = new StreamWriter(strFileName);

                //EFDC
                if (fileFormat == Constants.InputFormat.EEMS85)
                {
                    Writer.WriteLine("{0}", m_model.ProjectTitle);
                    // EEMS85 puts a single 0 line after the title.
                    Writer.WriteLine("0");
                }
                else
                {
                    //EEMS
                    Writer.WriteLine("{0}, {1}", Constants.FVER, EFDC_Data.Version);
                    Writer.WriteLine("{0}{1}", Constants.FTITLE, m_model.ProjectTitle);
                }

                // The three label lines come after the title in both formats.
                Writer.WriteLine("{0}", Constants.FICI);
                Writer.WriteLine("{0}", Constants.FIC1);
                Writer.WriteLine("{0}", Constants.FAC);

                //loop through all the cells
                for (int c = 0; c < m_model.Grid.LC; c++)
                {
                    // Cells are looked up 1-based, so the loop index c maps to Cell(c + 1) while
                    // IC is indexed with c.
                    Cell o_cell = m_model.Grid.Cell(c + 1);
                    if (o_cell != null)
                    {
                        // Column and row start each line; when the cell is missing they are not
                        // written.
                        Writer.Write("{0} {1} ", o_cell.Col, o_cell.Row);
                    }

                    int whichlayer;

                    //370
                    if (m_model.WQModule.IsWQ102 || fileFormat == Constants.InputFormat.EEMS85)
                    {
                        if (fileFormat == Constants.InputFormat.EEMS85)
                        {
                            // Each value in this file is a depth sum. For each layer from the
                            // cell's KL - 1 up to KC - 1, IC is multiplied by that layer's DZCK
                            // and the products are added.
                            int fc_algae = FIXEDPARAMS;
                            int chlCount = 0;

                            float[] sum4 = new float[4];
                            bool hasSummed4 = false;

                            //368 group level fixes:
                            if (PhytoModule != null && PhytoModule.Classes != null)
                            {
                                // Group matching works as in the restart writer, but here the
                                // chosen class is summed over depth instead of being read from one
                                // layer.
                                for (int i = 1; i <= 4; i++)
                                {
                                    chlCount = 0;
                                    foreach (PhytoplanktonClass c_algae in PhytoModule.Classes)
                                    {
                                        if (c_algae.IsActive == true && c_algae.group_index == i
                                            && chlCount + fc_algae < IC.Length)
                                        {
                                            if (i == 4) { hasSummed4 = true; }

                                            // Cleared before summing, since the same group slot
                                            // could otherwise carry a value forward.
                                            sum4[i - 1] = 0;
                                            // Example: KL 2, KC 3 and an IC of 4.0 in layers 1 and
                                            // 2, each with DZCK 0.5, give 4.0 × 0.5 + 4.0 × 0.5 =
                                            // 4.0.
                                            for (int k = o_cell.KL - 1; k < m_model.Grid.KC; k++)
                                            {
                                                sum4[i - 1] += IC[chlCount + fc_algae][c][k]
                                                                    * m_model.Grid.DZCK(o_cell.ID - 1, k);
                                            }

                                            break;
                                        }
                                        else
                                        {
                                            chlCount++;
                                        }
                                    }
                                }
                            }

                            //write out the first three
                            chlCount = 0;
                            for (; chlCount < 3; chlCount++)
                            {
                                Writer.Write(" {0}", sum4[chlCount]);
                            }

                            //go through all the WQ values
                            chlCount = 0;
                            // The same 18 fixed water-quality variables as in the restart file,
                            // each summed over depth in the same way.
                            for (; chlCount < 18; chlCount++)
                            {
                                sum = 0;

                                for (whichlayer = o_cell.KL - 1; whichlayer < m_model.Grid.KC; whichlayer++)
                                {
                                    sum += IC[chlCount][c][whichlayer] * m_model.Grid.DZCK(o_cell.ID - 1, whichlayer);
                                }

                                Writer.Write(" {0}", sum);
                            }

                            // Group 4 is appended after the fixed values, as in the restart
                            // layout.
                            if ((PhytoModule != null && PhytoModule.Classes != null) && hasSummed4)
                            {
                                Writer.Write(" {0}", sum4[3]);
                            }
                        }
                        else
                        {
                            //368
                            for (int i = 0; i < phytoNumberOfVariables; i++)
                            {
                                // Variables beyond IC's outer length are skipped, so the loop may
                                // write fewer than phytoNumberOfVariables values.
                                if (i < IC.GetLength(0))
                                {
                                    sum = 0;

                                    for (whichlayer = o_cell.KL - 1; whichlayer < m_model.Grid.KC; whichlayer++)
                                    {
                                        sum += IC[i + phytoCount][c][whichlayer] * m_model.Grid.DZCK(o_cell.ID - 1, whichlayer);
                                    }

                                    Writer.Write(" {0}", sum);
                                }
                            }
                        }
                    }
                    //EEMS
                    else
                    {
                        // Same column order as the restart file's default layout (fixed variables,
                        // active algae, then all zooplankton), but every value is summed over
                        // depth.
                        int vIndex;

                        //sum out all the fixed variables
                        for (int i = 0; i < FIXEDPARAMS; i++)
                        {
                            if (i < IC.GetLength(0))
                            {
                                sum = 0;

                                for (whichlayer = o_cell.KL - 1; whichlayer < m_model.Grid.KC; whichlayer++)
                                {
                                    sum += IC[i][c][whichlayer] * m_model.Grid.DZCK(o_cell.ID - 1, whichlayer);
                                }
                                Writer.Write(" {0}", sum);
                            }
                        }

                        //sum out all the algae classes
                        int fc_algae = FIXEDPARAMS;
                        for (int i = 0; i < m_model.NALGAE; i++)
                        {
                            // Inactive classes are left out of the line but still hold their IC
                            // slot at FIXEDPARAMS + i.
                            if (PhytoModule != null && PhytoModule.Classes != null && i < PhytoModule.Classes.Count && PhytoModule.Classes[i].IsActive)
                            {
                                vIndex = i + fc_algae;

                                if (vIndex < IC.GetLength(0))
                                {
                                    sum = 0;
                                    for (whichlayer = o_cell.KL - 1; whichlayer < m_model.Grid.KC; whichlayer++)
                                    {
                                        sum += IC[vIndex][c][whichlayer] * m_model.Grid.DZCK(o_cell.ID - 1, whichlayer);
                                    }
                                    Writer.Write(" {0}", sum);
                                }
                            }
                        }

                        // Zooplankton start after all NALGAE algae slots, as in the restart
                        // writer.
                        fc_algae += m_model.NALGAE;
                        //sum out all the zoo classes
                        for (int i = 0; i < m_model.NZOOP; i++)
                        {
                            vIndex = i + fc_algae;
                            if (vIndex < IC.GetLength(0))
                            {
                                sum = 0;

                                for (whichlayer = o_cell.KL - 1; whichlayer < m_model.Grid.KC; whichlayer++)
                                {
                                    sum += IC[vIndex][c][whichlayer] * m_model.Grid.DZCK(o_cell.ID - 1, whichlayer);
                                }

                                Writer.Write(" {0}", sum);
                            }
                        }
                    }
                    // One line per cell, since the depth sums collapse the layers.
                    Writer.WriteLine();
                }

            }
            catch (Exception e)
            {
                // As with the restart file, the error is only printed, and the file may be
                // incomplete.
                Console.WriteLine(Constants.ErrorPrefix + "writing WQICI: " + e.Message);
            }
            finally
            {
                if (Writer != null)
                {
                    Writer.Close();
                }
            }
        }

        #endregion

        #region EFDC....
        /// <summary>
        /// Writes per-cell algae parameters for active cells only, first making sure the WQALGMP
        /// table has data.
        /// </summary>
        private void Write_WQALGMP(string folder, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            string strFileName = Path.Combine(folder, Constants.FileNames[(int)Constants.InputFilesEnum.WQALGMP]);

            // A second dimension of length 1 is taken to mean the table holds no per-cell data.
            // FillWQALGMP is called to fill it before writing.
            if (WQALGMP.GetLength(1) == 1)
            {
                //nothing in it - use the phyto 
                FillWQALGMP();
            }

            try
            {
                // The path is lowercased before the file is opened; the using block closes it even
                // when the inner catch handles an error.
                using (StreamWriter Writer = new StreamWriter(strFileName.ToLower()))
                {
                    try
                    {
                        Console.WriteLine("  writing WQALGMP");
                        // The fixed header lines differ by format: EEMS85 writes four
                        // semicolon-terminated lines and a final 180.0 line, while other formats
                        // write five lines after the version and title.
                        if (format == Constants.InputFormat.EEMS85)
                        {
                            Writer.WriteLine("{0}", m_model.ProjectTitle);
                            Writer.WriteLine("0.0       0.5     75.0;");
                            Writer.WriteLine("0.5       0.5     5.0;");
                            Writer.WriteLine("0.7       0.7     0.0;");
                            Writer.WriteLine("0.5       0.5     5.00;");
                            Writer.WriteLine("180.0");
                        }
                        else
                        {
                            Writer.WriteLine("{0}, {1}", Constants.FVER, EFDC_Data.Version);
                            Writer.WriteLine("{0}{1}", Constants.FTITLE, m_model.ProjectTitle);
                            Writer.WriteLine("0.0    0.5 75.0");
                            Writer.WriteLine("0.5    0.7 5.0");
                            Writer.WriteLine("0.5    0.7 0.0");
                            Writer.WriteLine("0.5    0.7 5.0");
                            Writer.WriteLine("0.5    0.7 5.0");
                        }

                        // Walks every cell through the 1-based Cell lookup and skips null or
                        // inactive cells, so lines exist only for active cells.
                        for (int i = 0; i < m_model.Grid.Cells.Count; i++)
                        {
                            Cell o_cell = m_model.Grid.Cell(i + 1);
                            if (o_cell != null && o_cell.IsActive == true)
                            {
                                //369
                                int c = o_cell.ID - 1;

                                Writer.Write("{0} {1}", o_cell.Col, o_cell.Row);
                                Writer.Write("     {0}", m_model.AtmModule.PShade[c]);
                                // Rows 0 to 7 of WQALGMP are written, so the table must have at
                                // least eight rows.
                                Writer.Write("     {0}", WQALGMP[0, c]);
                                Writer.Write(" {0}", WQALGMP[1, c]);
                                Writer.Write(" {0}", WQALGMP[2, c]);
                                Writer.Write(" {0}", WQALGMP[3, c]);
                                Writer.Write(" {0}", WQALGMP[4, c]);
                                Writer.Write(" {0}", WQALGMP[5, c]);
                                Writer.Write(" {0}", WQALGMP[6, c]);
                                Writer.Write(" {0}", WQALGMP[7, c]);
                                Writer.WriteLine();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors while writing lines are printed here, and the using block still
                        // closes the file.
                        Console.WriteLine(Constants.ErrorPrefix + "writing WQALGMP: " + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                // Reached when the file cannot be opened; the error is handed to
                // CommonLib.ShowReadWriteFileError with the file name.
                CommonLib.ShowReadWriteFileError(strFileName, e, true);
            }
        }

        #endregion
    }
}
