/*
 * Writes the grid's cell geometry, corner coordinates, masks, blockages and north-south and
 * east-west passages as fixed-width text input files. Most writers pick one of two layouts from
 * the format argument, EEMS85 or the default EEMS10; the blockage writer has a single layout. Each
 * writer opens the named file, writes a header, then walks the cells or passage lists of this
 * partial Grid and writes one formatted record per item. The mask and blockage writers also store
 * the counts they compute in m_MskCnt and NBLOCKED, and GetBlockingMasks recomputes NBLOCKED
 * without writing a file.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace EVRALIX.EFDC
{
	/// <summary>
	/// Represents the grid spatial construct of the model.
	/// </summary>
	public partial class Grid
	{
		/// <summary>
		/// Writes cell morphology information to a cell file.
		/// </summary>
		/// <param name="filename">Name of the file to write.</param>
		/// <param name="b">Information needed for file diagnostics.</param>
		/// <param name="f">Type of file to format for compatibility, default is EEMS 1.0.</param>
		private void WriteCELLS_INP(string filename, IODiagnostic b, Constants.InputFormat f = Constants.InputFormat.EEMS10)
		{
			// When the grid is not ready the method returns before the file is opened, so any
			// existing file at filename is left untouched.
			if (!IsReady) { return; }

			// Check the length precision, will need one more digit when cell sizes are < 2m
			int prec = Settings.LengthPrec;
			if (MinDxDy() < 2.0f)
			{
				prec += 1;
			}

			// Write the file
			Console.WriteLine("Writing the {0}", "Cell Data File (CELLS.INP)");
			// Column and row are integers in 9-wide fields, Xc and Yc take two decimals in 11-wide
			// fields, and CUE, CVE, CUN and CVN take up to six decimals with trailing zeros
			// dropped, e.g. Xc = 1234.5 is written as "    1234.50".
			string fmt = "{0,9:0} {1,9:0} {2,11:0.00} {3,11:0.00} {4,10:0.######} {5,10:0.######} {6,10:0.######} {7,10:0.######}";
			try
			{
				// StreamWriter replaces any existing file, and the using block disposes it even
				// when a write throws, after which control passes to the catch below.
				using (StreamWriter sw = new StreamWriter(filename))
				{
					if (f == Constants.InputFormat.EEMS85)
					{
						// The EEMS85 header writes m_Cells.Count plus one with thousands
						// separators, so 1000 cells give "1,001"; the EEMS10 header writes
						// m_Cells.Count itself.
						sw.WriteLine("   {1:#,##0}  {0}", "Grid & Bathymetry Information for the EFDLPC", this.m_Cells.Count + 1);
						sw.WriteLine("          Title " + this.Model.ProjectTitle);
						sw.WriteLine("MC");
						// ISCORV also decides, per cell below, whether FCORC is appended to the
						// record.
						if (this.Model.HydroModule.ISCORV > 0)
						{
							sw.WriteLine("coriolis w/Latitude");
						}
						else
						{
							sw.WriteLine("Cartesian Coordinates");
						}

						// Writing has a side effect here: a zero DXYCVT on the model's hydro
						// module is set to 1.0 and stays so after the file is written.
						if (this.Model.HydroModule.DXYCVT == 0.0d)
							this.Model.HydroModule.DXYCVT = 1.0d;
						// Columns form the outer loop and rows the inner, both 1-based, so records
						// run column by column with rows rising within each column; positions
						// where Cell(c, r) is null or inactive are skipped.
						for (int c = 1; c <= m_ColCnt; c++)
						{
							for (int r = 1; r <= m_RowCnt; r++)
							{
								Cell cell = Cell(c, r);
								if ((cell != null) && (cell.IsActive == true))
								{
									// Sheltering is indexed from zero while cell IDs are taken as
									// 1-based, so ID 1 reads Sheltering[0].
									int id = cell.ID - 1;
									sw.Write(fmt, cell.Col, cell.Row, cell.Xc, cell.Yc, cell.CUE, cell.CVE, cell.CUN, cell.CVN);
									if (this.Model.WindModule != null && this.Model.WindModule.Sheltering != null)
									{
										// The "#.##" format drops a leading zero and writes
										// nothing for zero, so 0.5 becomes "   .5" and 0 becomes
										// six spaces.
										sw.Write(" {0,6:#.##}", this.Model.WindModule.Sheltering[id]);
									}
									// FCORC is appended only when Coriolis is on and the value is
									// positive, giving records of uneven length across cells.
									if (this.Model.HydroModule.ISCORV > 0 && cell.FCORC > 0.0f)
									{
										sw.Write(" {0,8}", cell.FCORC);
									}

									sw.WriteLine();
								}
							}
						}
					}
					else
					{
						//  EEMS(EFDC_Ver) 16Sep04 (10.0) for compatible
						sw.WriteLine(";****  {0} (Version {2})  ****;", "Grid & Bathymetry Information for the EFDLPC", this.m_Cells.Count, EFDC_Data.Version);
						sw.WriteLine(";****  Title: " + this.Model.ProjectTitle);
						sw.WriteLine(";MC              ;Maximum dimension for scratch arrays");
						if (this.Model.HydroModule.ISCORV > 0)
						{
							sw.WriteLine(";ISCORV          ;coriolis w/Latitude");
						}
						else
						{
							sw.WriteLine(";ISCORV          ;Cartesian Coordinates");
						}

						// Same column-by-row walk as the EEMS85 branch, but DXYCVT is not adjusted
						// in this layout.
						for (int c = 1; c <= m_ColCnt; c++)
						{
							for (int r = 1; r <= m_RowCnt; r++)
							{
								Cell cell = Cell(c, r);
								if ((cell != null) && (cell.IsActive == true))
								{
									int id = cell.ID - 1;
									sw.Write(fmt, cell.Col, cell.Row, cell.Xc, cell.Yc, cell.CUE, cell.CVE, cell.CUN, cell.CVN);
									if (this.Model.WindModule != null && this.Model.WindModule.Sheltering != null)
									{
										// Unlike the EEMS85 branch there is no separating space
										// before this field.
										sw.Write("{0,6:#.##}", this.Model.WindModule.Sheltering[id]);
									}
									if (this.Model.HydroModule.ISCORV > 0 && cell.FCORC > 0.0f)
									{
										sw.Write(" {0,8}", cell.FCORC);
									}
									sw.WriteLine();
								}
							}
						}
					}
				}

			}
			catch (Exception ex)
			{   // File write error
				// The error is reported rather than rethrown, so the caller continues normally and
				// a partly written file may remain.
				CommonLib.ShowReadWriteFileError(filename, ex, true);
			}
		}

		/// <summary>
		/// Writes the four corner X/Y pairs of each active cell, taken from indices 0 to 3 of
		/// cell.X and cell.Y, so each cell needs at least four corners.
		/// </summary>
		private void WriteCORNERS_INP(string filename, IODiagnostic b, Constants.InputFormat f = Constants.InputFormat.EEMS10)
		{
			if (!IsReady)
			{ return; }

			var lengthFormat = Settings.LengthFormat;
			MinDxDy();

			// Write the file
			Console.WriteLine("Writing the {0}", "Model Cell Corner Coordinate Data File (CORNERS.INP)");
			// Each corner pair is two 14-wide fields with two decimals, each preceded by a space.
			string fmt = " {0,14:0.00} {1,14:0.00}";
			try
			{
				using (StreamWriter sw = new StreamWriter(filename))
				{
					if (f == Constants.InputFormat.EEMS85)
					{
						sw.WriteLine("   {0}", "Model Cell Corner Coordinates");
						sw.Write("{0,9} {1,9}", "IC", "JC");
						for (int i = 1; i <= 4; i++)
						{
							// Blank titles padded to the data widths keep this header row aligned
							// with the corner columns below.
							sw.Write(fmt, "   ", "  ");
						}
						sw.WriteLine();
						// Records follow m_Cells list order, not the column-by-row walk used for
						// CELLS.INP.
						foreach (Cell cell in this.m_Cells)
						{
							if (cell.IsActive == true)
							{
								sw.Write("{0,9} {1,9}", cell.Col, cell.Row);
								for (int i = 0; i < 4; i++)
								{
									sw.Write(fmt, cell.X[i], cell.Y[i]);
								}
								sw.WriteLine();
							}
						}
					}
					else
					{
						sw.WriteLine(";****  {0} (Version {1})  ****;", "Corner Coordinate Information for the EFDLPC", EFDC_Data.Version);
						sw.WriteLine(";****  Title: " + this.Model.ProjectTitle);
						// The EEMS10 header row starts with ";" while data rows do not, so its IC
						// and JC labels sit at different widths than the values under them.
						sw.Write(";{0}  {1}", "IC", "JC");
						for (int i = 1; i <= 4; i++)
						{
							sw.Write(fmt, "X" + i.ToString(), "Y" + i.ToString());
						}
						sw.WriteLine();
						foreach (Cell cell in this.m_Cells)
						{
							if (cell.IsActive == true)
							{
								sw.Write("{0,9} {1,9}", cell.Col, cell.Row);
								for (int i = 0; i < 4; i++)
								{
									sw.Write(fmt, cell.X[i], cell.Y[i]);
								}
								sw.WriteLine();
							}
						}

					}
				}
			}
			catch (Exception ex)
			{   // File write error
				CommonLib.ShowReadWriteFileError(filename, ex, true);
			}

		}

		/// <summary>
		/// Writes one record per masked cell (nonzero Masks); unlike the cell and corner writers it
		/// does not check IsReady.
		/// </summary>
		private void WriteMASK_INP(string filename, IODiagnostic b, Constants.InputFormat f = Constants.InputFormat.EEMS10)
		{
			Console.WriteLine("Writing the {0}", "Cell Masking File (MASK.INP)");
			try
			{
				using (StreamWriter sw = new StreamWriter(filename))
				{
					//  EEMS(EFDC_Ver) 16Sep04 (10.0) for compatible
					sw.WriteLine(";****  {0} (Version {1})  ****;", "Cell Masking Data for the EFDLPC", EFDC_Data.Version);
					sw.WriteLine(";****  Title: " + this.Model.ProjectTitle);

					if (f == Constants.InputFormat.EEMS85)
					{
						sw.WriteLine("                 * Boundary left side = 2  Boundary right side = 1");
						sw.WriteLine("                 * Boundary bottom side = 8  Boundary top side = 4");
						sw.WriteLine("                 * Boundary corners 1 thru 4 = 9 6 A 5");
						sw.WriteLine("");
					}
					else
					{
						sw.WriteLine(";************************************************************************ ");
						sw.WriteLine(";*            * Boundary left side = 2  Boundary right side = 1            *");
						sw.WriteLine(";*            * Boundary bottom side = 8  Boundary top side = 4           *");
						sw.WriteLine(";*            * Boundary corners 1 thru 4 = 9 6 A 5                       *");
						sw.WriteLine(";************************************************************************ ");
						sw.WriteLine("");
					}

					// A first pass counts the records so the total can be written before them.
					int mskcnt = 0;
					foreach (Cell c in this.m_Cells)
					{
						if ((c != null) && (c.Masks != 0))
						{
							mskcnt++;
							// For GVC models a Masks value of 3 is split into two records, so it
							// counts twice; cells with Masks 1, 3 and 2 give a count of 4.
							if ((this.Model.IsEFDC_GVC) && (c.Masks == 3))
							{
								mskcnt++;        // Double up
							}

						}
					}

					// The count is kept on the grid in m_MskCnt as well as written.
					m_MskCnt = mskcnt;
					sw.WriteLine("{0,9}", m_MskCnt);
					foreach (Cell c in this.m_Cells)
					{
						if ((c != null) && (c.Masks != 0))
						{
							if ((this.Model.IsEFDC_GVC) && (c.Masks == 3))
							{
								// Each of the south and west flags that is set yields its own
								// record, with code 1 for south and code 2 for west.
								if (c.MaskedSouth)
									sw.WriteLine("{0,13}{1,8}{2,8}", c.Col, c.Row, 1);
								if (c.MaskedWest)
									sw.WriteLine("{0,13}{1,8}{2,8}", c.Col, c.Row, 2);
							}
							else
							{
								// Any other code, or code 3 in a non-GVC model, is written
								// unchanged as one record.
								sw.WriteLine("{0,13}{1,8}{2,8}", c.Col, c.Row, c.Masks);
							}

						}
					}
				}
			}
			catch (Exception ex)
			{   // File write error
				CommonLib.ShowReadWriteFileError(filename, ex, true);
			}

		}

		/// <summary>
		/// Writes blocking information to a blocking file.
		/// </summary>
		/// <param name="filename">Name of the file to write.</param>
		/// <param name="b">Unused, but needed for file diagnostic information.</param>
		/// <param name="f">Type of file to format for compatibility.</param>
		private void WriteBLOCKAGE_INP(string filename, IODiagnostic b, Constants.InputFormat f = Constants.InputFormat.EEMS10)
		{
			Console.WriteLine("Writing the {0}", "Cell Blockage File (BLOCKAGE.INP)");
			try
			{
				using (StreamWriter sw = new StreamWriter(filename))
				{
					//  EEMS(EFDC_Ver) 16Sep04 (10.0) for compatible
					sw.WriteLine(";****  {0} (Version {1})  ****;", "Cell Blockage Data for the EFDLPC", EFDC_Data.Version);
					sw.WriteLine(";****  Title: " + this.Model.ProjectTitle);
					sw.WriteLine("");
					sw.WriteLine(";************************************************************************ ");
					sw.WriteLine(";*            * 1-U panel-top ANCHOR                                      *");
					sw.WriteLine(";*            * 2-U panel-top DRAFT                                       *");
					sw.WriteLine(";*            * 3-U panel-top SILL                                        *");
					sw.WriteLine(";*            * 4-V panel-top ANCHOR                                      *");
					sw.WriteLine(";*            * 5-V panel-top DRAFT                                       *");
					sw.WriteLine(";*            * 6-V panel-top SILL                                        *");
					sw.WriteLine("");
					sw.WriteLine(";************************************************************************ ");

					// A cell gets a record when the sum of its two drafts and two sills is
					// nonzero; anchors are not part of the test, and values that cancel, such as
					// BLDRAFTU 1.0 with BLSILLU -1.0, leave the cell out.
					int blkcnt = 0;
					foreach (Cell c in this.m_Cells)
					{
						if ((c != null) && ((c.BLDRAFTU + c.BLSILLU + c.BLDRAFTV + c.BLSILLV) != 0.0f))
						{
							// Anchors are written as 5-wide integers and drafts and sills with one
							// decimal in 9-wide fields.
							sw.WriteLine("{0,13:0} {1,8:0} {2,5:0} {3,9:0.0} {4,9:0.0} {5,5:0} {6,9:0.0} {7,9:0.0}",
								c.Col, c.Row, c.BLANCHORU, c.BLDRAFTU, c.BLSILLU, c.BLANCHORV, c.BLDRAFTV, c.BLSILLV);
							blkcnt++;
						}

					}
					// NBLOCKED is set only after every record is written, so an exception during
					// writing leaves its previous value.
					NBLOCKED = blkcnt;
				}
			}
			catch (Exception ex)
			{   // File write error
				CommonLib.ShowReadWriteFileError(filename, ex, true);
			}
		}

		/// <summary>
		/// Recomputes NBLOCKED with the same draft and sill test as WriteBLOCKAGE_INP, without
		/// writing a file.
		/// </summary>
		public void GetBlockingMasks()
		{
			int blkcnt = 0;
			foreach (Cell c in this.m_Cells)
			{
				if ((c != null) && ((c.BLDRAFTU + c.BLSILLU + c.BLDRAFTV + c.BLSILLV) != 0.0f))
				{
					blkcnt++;
				}

			}
			NBLOCKED = blkcnt;
		}


		/// <summary>
		/// Writes north-south connection information to a NORTHSOUTH connection file.
		/// </summary>
		/// <param name="filename">Name of the file to write.</param>
		/// <param name="b">Unused, but needed for file diagnostic information.</param>
		/// <param name="f">Type of file to format for compatibility.</param>
		private void WriteNORTHSOUTH_INP(string filename, IODiagnostic b, Constants.InputFormat f = Constants.InputFormat.EEMS10)
		{
			if (!IsReady) return;
			Console.WriteLine("Writing the {0}", "North-South Connection File (NORTHSOUTH.INP)");
			try
			{
				using (StreamWriter sw = new StreamWriter(filename))
				{
					if (f == Constants.InputFormat.EEMS85)
					{
						sw.WriteLine("   North-South Passages Data");
						sw.WriteLine("          Title");
						sw.WriteLine("");
						sw.WriteLine("MC");
						sw.WriteLine("NSCM               ; Number of north-south passages");
						sw.WriteLine("   North-South connections");
						sw.WriteLine("");
						sw.WriteLine("   North  IC JC   South  IC JC");
						// The passage count precedes one line per passage giving the north cell's
						// column and row, then the south cell's.
						sw.WriteLine("{0,8}", NS.Count);
						for (int i = 0; i < NS.Count; i++)
						{
							sw.WriteLine("{0,37}{1,8}{2,6}{3,7}", NS[i].North.Col, NS[i].North.Row, NS[i].South.Col, NS[i].South.Row);
						}
					}
					else
					{
						//  EEMS(EFDC_Ver) 16Sep04 (10.0) for compatible
						sw.WriteLine(";****  {0} (Version {1})  ****;", "North-South Passages Data for the EFDLPC", EFDC_Data.Version);
						sw.WriteLine(";****  Title: " + this.Model.ProjectTitle);
						sw.WriteLine("{0,-17};Maximum dimension for scratch arrays", "MC");
						sw.WriteLine("");
						sw.WriteLine("NSCM             ;Number of north-south passages");
						sw.WriteLine("");
						sw.WriteLine(";*   North IC JC   South  IC JC                                          *");
						sw.WriteLine(";************************************************************************ ");
						sw.WriteLine("");
						// The count is written as a bare integer with no padding, unlike the
						// 8-wide count of the EEMS85 layout.
						sw.WriteLine(NS.Count);
						for (int i = 0; i < NS.Count; i++)
						{
							sw.WriteLine("{0,10}{1,5}{2,10}{3,5}", NS[i].North.Col, NS[i].North.Row, NS[i].South.Col, NS[i].South.Row);
						}
					}
				}
			}
			catch (Exception ex)
			{   // File write error
				CommonLib.ShowReadWriteFileError(filename, ex, true);
			}
		}

		private void WriteEASTWEST_INP(string filename, IODiagnostic b, Constants.InputFormat f = Constants.InputFormat.EEMS10)
		{
			if (!IsReady)
			{ return; }
			Console.WriteLine("Writing the {0}", "East-West Connection File (EASTWEST.INP)");
			try
			{
				using (StreamWriter sw = new StreamWriter(filename))
				{
					if (f == Constants.InputFormat.EEMS85)
					{
						sw.WriteLine("   East-West Passages Data");
						sw.WriteLine("          Title");
						sw.WriteLine("");
						sw.WriteLine("ECM                ; Maximum dimension for Passage Cell Array");
						sw.WriteLine("EWCM               ; Number of east-west passages");
						sw.WriteLine("   Cell #1    xxxxx    Cell #2  Direction of connection");
						sw.WriteLine("");
						sw.WriteLine("   IC  JC               IC  JC");
						sw.WriteLine("{0,8}", EW.Count);
						for (int i = 0; i < EW.Count; i++)
						{
							// The "#,##0" format inserts group separators from the current
							// culture, so a column index of 1234 is written as "1,234".
							sw.WriteLine("{0,17:#,##0}{1,8:#,##0}{2,10:#,##0}{3,8:#,##0}", EW[i].East.Col, EW[i].East.Row, EW[i].West.Col, EW[i].West.Row);
						}
					}
					else
					{
						// EEMS(EFDC_Ver) 16Sep04 (10.0) for compatible
						sw.WriteLine(";****  {0} (Version {1})  ****;", "East-West Passages Data for the EFDLPC", EFDC_Data.Version);
						sw.WriteLine(";****  Title: " + this.Model.ProjectTitle);
						sw.WriteLine("{0,-17};Maximum dimension for scratch arrays", "MC");
						sw.WriteLine("EWCM             ;Number of east-west passages");
						sw.WriteLine("");
						sw.WriteLine(";*   Cell #1    xxxxx    Cell #2  Direction of connection                  *");
						sw.WriteLine(";*   IC  JC               IC  JC                                         *");
						sw.WriteLine(";************************************************************************ ");
						sw.WriteLine("");
						sw.WriteLine("{0}", EW.Count);
						for (int i = 0; i < EW.Count; i++)
						{
							// The EEMS10 layout writes plain integers in 11, 5, 9 and 5-wide
							// fields, east cell first and then west cell.
							sw.WriteLine("{0,11}{1,5}{2,9}{3,5}", EW[i].East.Col, EW[i].East.Row, EW[i].West.Col, EW[i].West.Row);
						}
					}
				}
			}
			catch (Exception ex)
			{   // File write error
				// As in the other writers, the error is reported and the method returns normally.
				CommonLib.ShowReadWriteFileError(filename, ex, true);
			}
		}
	}
}
