/*
 * Reads a binary boundary-flow output file in one of two layouts, chosen by m_ver: 8400 and later,
 * or older files handled by the 7300 code. Open with scanning, or either mass-balance reader,
 * first sets the layout fields: header size, block size, grid sizes, boundary counts and the
 * _BcCells list. The other readers then seek to headerSize + timeIdx * blockSize and walk each
 * block's sections in a fixed order: an 8-byte time, QSUME per cell, QSUM per boundary and layer
 * (3-D only), an optional groundwater section per cell, the NPBS, NPBW, NPBE and NPBN sections,
 * QCTUS/QCTDS structure pairs, then trailing control and withdrawal data. Single-cell and group
 * loads leave their result in m_QBC, which SumData totals, while the mass-balance readers fill the
 * per-time arrays the properties expose. Readers that open the file themselves close it only when
 * they did the opening.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using EVRALIX.EFDC;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
	// ==============================================================================
	// OUTPUTBC = class("outputbc", {_super = output.OUTPUT})
	// ==============================================================================
	public class OutputBC : Output
	{
		/// <summary>
		/// Total count of flow-boundary entries. The constructor sums the model's eight counts, and
		/// the 8400 and 7300 header readers replace it with the value stored in the file.
		/// </summary>
		private int _NBCS;
		private int _NumQBCPts;
		private int _NumPairs;
		/// <summary>
		/// Cell identifiers listed in the file header, _NumPairs long. LocateCellIndex matches them
		/// against cell.ID + 1, and in 3-D files a cell's position in this array selects its
		/// KC-float slice after QSUME.
		/// </summary>
		private int[] _BcCells;
		private int _NPBS;
		private int _NPBW;
		private int _NPBE;
		private int _NPBN;
		private int _NQCTL;
		private int _NQWR;
		private int _NQSIJ;
		private int _NQJPIJ;
		private int _NQCTLSER;
		private int _NQCTRULES;
		/// <summary>
		/// _IOPTDEBUG and _ISGWIT together decide whether an LC-float groundwater section follows
		/// QSUM in 3-D blocks; either being nonzero switches that section on.
		/// </summary>
		private int _IOPTDEBUG;
		private int _ISGWIT;
		private int[] _LBCS;
		private int[] _LPBS;
		private int[] _LPBW;
		private int[] _LPBE;
		private int[] _LPBN;
		/// <summary>
		/// Result of Load_BC_Cell or Load_BC_Group, indexed [cell][layer]. Rows may stay null, and
		/// the whole array may be null; SumData handles both.
		/// </summary>
		private float[][] m_QBC;
		/// <summary>
		/// Filled by the mass-balance readers and indexed [time within the selected
		/// range][boundary][layer]. m_QSUME and m_QGW are indexed [time][cell].
		/// </summary>
		private float[][][] m_QSUM;
		private float[][] m_QSUME;
		private float[][] m_QGW;
		private float[][][] m_QBCS;
		private float[][][] m_QBCW;
		private float[][][] m_QBCE;
		private float[][][] m_QBCN;
		private float[][][] m_QCTUS;
		private float[][][] m_QCTDS;

		// ==============================================================================
		public int NBCS { get { return _NBCS; } }
		public int[] LBCS { get { return _LBCS; } }
		public int NPBS { get { return _NPBS; } }
		public int[] LPBS { get { return _LPBS; } }
		public int NPBW { get { return _NPBW; } }
		public int[] LPBW { get { return _LPBW; } }
		public int NPBE { get { return _NPBE; } }
		public int[] LPBE { get { return _LPBE; } }
		public int NPBN { get { return _NPBN; } }
		public int[] LPBN { get { return _LPBN; } }
		public int[] BcCells { get { return _BcCells; } }
		public int NQCTL { get { return _NQCTL; } }
		/// <summary>
		/// QBC exposes m_QSUM, the mass-balance QSUM array, not the m_QBC result of the single-cell
		/// and group loads.
		/// </summary>
		public float[][][] QBC { get { return m_QSUM; } }
		public float[][] QSUME { get { return m_QSUME; } }
		public float[][] QGW { get { return m_QGW; } }
		public float[][][] QBCS { get { return m_QBCS; } }
		public float[][][] QBCW { get { return m_QBCW; } }
		public float[][][] QBCE { get { return m_QBCE; } }
		public float[][][] QBCN { get { return m_QBCN; } }
		public float[][][] QCTUS { get { return m_QCTUS; } }
		public float[][][] QCTDS { get { return m_QCTDS; } }
		// ==============================================================================
	
		// ==============================================================================
		// BoundaryConditions
		// ==============================================================================
		public OutputBC(Model model, string fileName = "") : base(model, fileName)
		{
			// Counts start from the model so that ScanData7300, whose header lacks them, can size
			// blocks. The 8400 header readers overwrite them.
			_NPBS = model.NPBS;
			_NPBW = model.NPBW;
			_NPBE = model.NPBE;
			_NPBN = model.NPBN;
			_NQSIJ = model.NQSIJ;
			_NQCTL = model.NQCTL;
			_NQWR = model.NQWR;
			_NQJPIJ = model.NQJPIJ;
			_NQCTLSER = model.NQCTLSER;
			_NQCTRULES = model.NQCTRULES;

			_IOPTDEBUG = 0;
			_ISGWIT = 0;
			// Example: NPBS=1, NPBN=2, NQCTL=1, NQSIJ=3 and the rest zero give _NBCS=7, so the
			// header size below becomes (7+20)*4 = 108 bytes until a header read replaces it.
			_NBCS = _NPBS + _NPBW + _NPBE + _NPBN + _NQJPIJ + _NQCTL + _NQWR + _NQSIJ;

			m_model = model;

			// Default layout until a header is read: time at byte 4, data at byte 8, and 4-byte
			// values.
			m_HeaderSize = (_NBCS+20) * 4;
			m_TimeOffset = 4;
			m_FieldOffset = 8;
			m_CellSize = 4;

			// Only an empty or null name is replaced here, by the BC output file under
			// model.WorkPath.
			if (string.IsNullOrEmpty(fileName))
			{
				m_FileName = Path.Combine(model.WorkPath, FileOut.BC);
			}
		}// OUTPUTBC = function(model, fileName)

		/// <summary>
		/// Reopens m_FileName with isScan false, so no header is reread. The layout fields must
		/// already be set by a scan or a mass-balance read.
		/// </summary>
		public void Open()
		{
			Open(m_FileName);
		}


		/// <summary>
		/// Load time-variable boundary contion for a single model grid cell
		/// </summary>
		/// <param name="timeIdx">time step index</param>
		/// <param name="cell">grid cell</param>
		/// <returns></returns>
		public bool Load_BC_Cell(int timeIdx, Cell cell)
		{
			try
			{
				// Start of this step's data: skip the header, timeIdx whole blocks, then the
				// 8-byte time. Example: header 200, block 492 and timeIdx 2 give 200 + 984 + 8 =
				// 1192.
				long posBlockStart = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
				long pos = 0;
				BoundaryCell bcCell = m_model.FindBCCell(cell);
				if (bcCell == null) return false;

				// idx is the cell's position in _BcCells, or -1 when the cell is not listed there.
				// In that case a model with KC > 1 has no data for the cell and false is returned.
				int idx = LocateCellIndex(cell);
				if (idx == -1 && m_KC > 1) return false;
				if (idx != -1 && m_KC > 1)
				{
					// 3-D: skip QSUME (LC floats) and the KC-float slices of the idx entries
					// listed before this cell. Example: LC=100, KC=3 and idx=2 give 400 + 24 = 424
					// bytes past the data start.
					pos = posBlockStart + m_LC * 4 + idx * 4 * KC;
					if (!Goto(pos)) return false;

					// Read data
					var bytes = m_Reader.ReadBytes(m_KC * 4);
					m_QBC = new float[1][];
					m_QBC[0] = new float[m_KC];
					for (int j = 0; j < m_KC; j++)
						m_QBC[0][j] = BitConverter.ToSingle(bytes, j * 4);
				}
				else
				{
					// Otherwise i is the cell's position within its boundary group, found by
					// asking each group member for the cell's column and row. One float is read at
					// slot LC + i, right after QSUME.
					int i = 0;
					foreach (var c in bcCell.Group.Cells)
					{
						if (c.FindBcCell(cell.Col, cell.Row) != null) break;
						i++;
					}
					pos = posBlockStart + (m_LC + i) * 4;
					if (!Goto(pos)) return false;

					// Read data
					var bytes = m_Reader.ReadBytes(4);
					// The result is a single row holding one value, so SumData returns exactly
					// that value.
					m_QBC = new float[1][];
					m_QBC[0] = new float[1];
					m_QBC[0][0] = BitConverter.ToSingle(bytes, 0);
				}
				return true;
			}
			catch (Exception ex)
			{
				Console.WriteLine(Constants.ErrorPrefix + "\nLoad_BC_Cell:" + ex.Message);
				return false;
			}
		} //Load_BC_Cell = function(self, timeIdx, cell)



		/// <summary>
		/// Load boundary time-series for a boundary group at specified time step
		/// </summary>
		/// <param name="timeIdx">time step index, zero-based</param>
		/// <param name="bcGroup">boundary group</param>
		/// <param name="readDS">unused</param>
		/// <returns></returns>
		public bool Load_BC_Group(int timeIdx, BoundaryGroup bcGroup, bool readDS)
		{
			try
			{
				if (bcGroup == null) return false;

				long posBlockStart = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;

				long pos = 0;
				bool fnd = false, flow3d = m_KC > 1;
				int id = 0, bcIdx = 0; // 0-based index
				if (flow3d)
				{	// 3-D flow
					// Rows follow the group's own cell order. A group cell that is not found among
					// _BcCells keeps a null row.
					m_QBC = new float[bcGroup.Cells.Count][];
					fnd = false;
					for (int i = 0; i < _NumPairs; i++)
					{
						BoundaryCell bcCell = null;
						// Each listed cell is resolved through the grid and tested for membership
						// in this group. Its header position i gives its slice: KC floats located
						// after QSUME.
						Cell cell = m_model.Grid.Cell(_BcCells[i]);
						if (cell != null)
						{
							bcCell = bcGroup.FindBcCell(cell.Col, cell.Row);
						}
						if (bcCell != null)
						{
							fnd = true;
							pos = posBlockStart + m_LC * 4 + i * 4 * KC;
							if (!Goto(pos)) return false;

							// Read data
							var bytes = m_Reader.ReadBytes(m_KC * 4);
							// The slice is stored at the cell's index in the group rather than at
							// i, so rows line up with bcGroup.Cells.
							bcIdx = bcGroup.Cells.IndexOf(bcCell);
							m_QBC[bcIdx] = new float[m_KC];
							for (int j = 0; j < m_KC; j++)
								m_QBC[bcIdx][j] = BitConverter.ToSingle(bytes, j * 4);
						}
					} //for loop
					// When no group cell is in the header list, the result is null rather than an
					// array of null rows.
					if (!fnd) m_QBC = null;
				}
				else
				{	// 2-D flow
					if (bcGroup.Cells.Count > 0)
					{
						m_QBC = new float[bcGroup.Cells.Count][];
						// 2-D: the group's values are read as one run of Cells.Count floats right
						// after QSUME, in group order. Example: 3 cells with LC=100 read bytes 400
						// to 411 of the step's data.
						pos = posBlockStart + m_LC * 4;
						if (!Goto(pos)) return false;

						// Read data
						var bytes = m_Reader.ReadBytes(bcGroup.Cells.Count * 4);
						id = 0;
						foreach (BoundaryCell bcCell in bcGroup.Cells)
						{
							m_QBC[id] = new float[1];
							m_QBC[id][0] = BitConverter.ToSingle(bytes, id * 4);
							id++;
						}
					}
					else
						m_QBC = null;
				}//if flow3d
				return true;
			}
			catch (Exception ex)
			{
				Console.WriteLine(Constants.ErrorPrefix + "\nLoad_BC_Group:" + ex.Message);
				return false;
			}
		} //Load_BC_Group = function(self, timeIdx, bcGroup, readDS)


		/// <summary>
		/// Linear search of _BcCells for cell.ID + 1. Returns the first matching position, or -1
		/// when nothing matches, including when _NumPairs is zero.
		/// </summary>
		private int LocateCellIndex(Cell cell)
		{
			int index = -1;
			for (int i = 0; i<_NumPairs; i++)
			{
				if (cell.ID+1 == _BcCells[i])
				{
					index = i;
					break;
				}
			}
			return index;
		} //_LocateIndex = function(self, I, J)


		/// <summary>
		/// Only type 1 is handled, summing m_QBC; any other type, or a null m_QBC, gives 0. Every
		/// layer of every non-null row is added, so rows {1,2}, null, {3,0.5} give 6.5.
		/// </summary>
		public float SumData(int type)
		{
			float[][] data = null;
			if (type == 1) data = m_QBC;
			if (data == null) return 0f;

			float sum = 0f;
			int j = data.Length;
			for (int i = 0; i< j; i++)
			{
				if (data[i] != null)
					sum += data[i].Sum();
			}
			return sum;
		} //SUMDATA = function(self, type)


		// ==============================================================================
		public override void Open(string fileName, bool isScan = false)
		{
			// A missing file is ignored silently, and the object stays unopened.
			if (!File.Exists(fileName)) return;
			base.Open(fileName);
			// The header scan runs only with isScan set, after a successful open, and is skipped
			// once an earlier scan has succeeded.
			if (IsOpened == false || isScan == false || m_IsScanned == true) return;
			m_items.Clear();

			// m_ver picks the layout. 8400 and above store block size, grid sizes and all counts
			// in the header, while older files need them from the model.
			if (m_ver >= 8400)
				m_IsScanned = ScanData8400();
			else
				m_IsScanned = ScanData7300();

			// The file name is recorded only after a scan, so a later Open() reopens the scanned
			// file.
			m_FileName = fileName;
		} // Open = function(self, fileName, isScan)

		// ==============================================================================
		public bool ScanData8400()
		{
			// Fields are read in this exact order from the reader's current position. Each
			// ReadInt32 consumes 4 bytes, and each variable-length list follows its count.
			m_TimeIsDouble = true;

			m_HeaderSize = m_Reader.ReadInt32();
			m_BlockSize = m_Reader.ReadInt32();

			m_IC = m_Reader.ReadInt32();
			m_JC = m_Reader.ReadInt32();
			m_KC = m_Reader.ReadInt32();
			m_LC = m_Reader.ReadInt32();

			_NBCS = m_Reader.ReadInt32();
			_NumQBCPts = m_Reader.ReadInt32();
			_NumPairs = m_Reader.ReadInt32();
			if (_NumPairs > 0)
			{
				// When _NumPairs is zero, _BcCells keeps its previous value, which may be null.
				_BcCells = new int[_NumPairs];
				for (int i = 0; i < _NumPairs; i++)
					_BcCells[i] = m_Reader.ReadInt32();
			}

			_NPBS = m_Reader.ReadInt32();
			_NPBW = m_Reader.ReadInt32();
			_NPBE = m_Reader.ReadInt32();
			_NPBN = m_Reader.ReadInt32();
			_NQCTL = m_Reader.ReadInt32();
			_NQWR = m_Reader.ReadInt32();
			_NQCTLSER = m_Reader.ReadInt32();
			_NQCTRULES = m_Reader.ReadInt32();
			_IOPTDEBUG = m_Reader.ReadInt32();
			_ISGWIT = m_Reader.ReadInt32();

			if (_NBCS > 0)
			{
				_LBCS = new int[_NBCS];
				for (int i = 0; i < _NBCS; i++)
					_LBCS[i] = m_Reader.ReadInt32();
			}

			m_TimeIsDouble = true;
			// Time sits at the very start of each block as an 8-byte double, so data fields begin
			// 8 bytes in and take the rest of the block.
			m_TimeOffset = 0;
			m_FieldOffset = 8;
			m_FieldSize = m_BlockSize - m_FieldOffset;

			return true;
		} //scanData8400


		// ==============================================================================
		public bool ScanData7300()
		{
			// LC and KC come from the model grid because this layout's header stores only the
			// header size, NBCS, NumQBCPts and the cell list.
			m_LC = m_model.Grid.LC;
			m_KC = m_model.Grid.KC;

			long headerSize = m_Reader.ReadInt32();
			m_HeaderSize = headerSize;
			m_TimeIsDouble = true;

			_NBCS = m_Reader.ReadInt32();
			_NumQBCPts = m_Reader.ReadInt32();
			_NumPairs = m_Reader.ReadInt32();
			_BcCells = new int[_NumPairs];
			for (var i = 0; i < _NumPairs; i++)
				_BcCells[i] = m_Reader.ReadInt32();

			// Block size is rebuilt from the section sizes. It starts with 8 bytes of time plus
			// QSUME. 3-D files add QSUM, and add an LC-float groundwater section when the
			// groundwater module has series and ISGWIT is nonzero.
			if (m_KC > 1)
			{
				m_BlockSize = (8 + m_LC * 4);
				m_BlockSize += _NBCS * 4 * m_KC;
				_ISGWIT = m_model.ISGWIT;
				if (m_model.GroundwaterModule.GWSeries.Length > 0 && _ISGWIT != 0)
					m_BlockSize += m_LC * 4;

			}
			else
				m_BlockSize = (8 + m_LC * 4);

			// Open-boundary sections use the counts taken from the model in the constructor.
			// Example: LC=100, KC=3, NBCS=5, NPBS=2 and no groundwater give 8 + 400 + 60 + 24 =
			// 492 bytes.
			m_BlockSize += _NPBS * m_KC * 4;
			m_BlockSize += _NPBW * m_KC * 4;
			m_BlockSize += _NPBE * m_KC * 4;
			m_BlockSize += _NPBN * m_KC * 4;

			m_FieldOffset = 8;
			m_FieldSize = m_BlockSize - m_FieldOffset;

			return true;
		} //ScanData7300

		//====================================================================
		public float[][][] ReadBCs(Parameters parID, int timeIdx, int[] cellIdx = null)
		{
			// Returns an array shaped [1][cells][1]. With cellIdx, output row i takes grid index
			// cellIdx[i]; otherwise rows map one to one onto the LC cells.
			int parCells = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;

			int parKC = 1;
			int numPars = 1;
			float[][][] data = null;
			ArrayResize.Resize3D(ref data, numPars, parCells, parKC);

			// The file is closed on return only if this call opened it.
			bool isOpened = IsOpened;
			if (isOpened == false) Open();

			long posBlockStart = m_HeaderSize + timeIdx * m_BlockSize;
			if (!Goto(posBlockStart + m_TimeOffset))
			{
				if (isOpened == false) Close();
				return null;
			}
			// The step's time is read and discarded.
			m_Reader.ReadDouble();

			posBlockStart += m_FieldOffset;
			if (m_KC > 1)
			{
				// Only 3-D files with the groundwater section hold per-cell values here. The seek
				// skips QSUME and QSUM; for example, LC=100, NBCS=5 and KC=3 skip 460 bytes.
				posBlockStart += 4 * (m_LC + _NBCS * KC);
				if (_IOPTDEBUG > 0 || _ISGWIT != 0)
				{
					// Only Parameters.GWFluxes is filled. When the step is reachable, every other
					// parameter and every 2-D file return the zero-filled array.
					if (parID == Parameters.GWFluxes)
					{
						if (!Goto(posBlockStart))
						{
							if (isOpened == false) Close();
							return null;
						}
						var buffer = m_Reader.ReadBytes(m_LC * 4);

						for (int i = 0; i < parCells; i++)
						{
							// cellIdx entries are zero-based positions into the LC-float
							// groundwater section.
							int j = cellIdx == null ? i : cellIdx[i];
							data[0][i][0] = BitConverter.ToSingle(buffer, j * 4);
						}
					}
					posBlockStart += 4 * m_LC;
				}
			}
			else {
	 			posBlockStart += 4 * m_LC;
			}
			if (isOpened == false) Close();

			return data;
		} //ReadBCs


		// Get time series of sum of hydrodynamic structure flows
		public void ReadHydStrFlow(int idx, out double[] times, out float[,] values)
		{
			times = null;
			values = null;
			// Structure flows are read only from 8400-layout files with at least one control
			// structure; otherwise both outputs stay null.
			if (_NQCTL < 1 || m_ver < 8400)
				return;

			int numTimes = SnapShots;
			// Each structure stores KC floats and then another KC floats, so valsPerTime is that
			// pair's byte span. For example, KC=3 gives 24 bytes.
			int valsPerTime = m_KC * 2 * 4;
			byte[] buffer = null;

			times = new double[numTimes];
			values = new float[numTimes, 1];

			for (int i = 0; i < numTimes; i++)
			{
				long posBlockStart = m_HeaderSize + i * m_BlockSize;
				// On a failed seek the method returns with both arrays already allocated, so the
				// remaining steps stay zero.
				if (!Goto(posBlockStart + m_TimeOffset)) return; 
				times[i] = m_Reader.ReadDouble();

				posBlockStart += m_FieldOffset;
				if (m_KC > 1)
				{
					posBlockStart += 4 * (m_LC + _NBCS * KC);
					if (_IOPTDEBUG > 0 || _ISGWIT != 0)
					{
						posBlockStart += 4 * m_LC;
					}
				}
				else
				{
					posBlockStart += 4 * m_LC;
				}

				// Skip the four NPB sections to reach the structure pairs, then jump to structure
				// idx.
				posBlockStart += 4 * m_KC * (_NPBS + _NPBW + _NPBE + _NPBN);
				if (!Goto(posBlockStart + idx * valsPerTime)) return;
				// Only the first half is read: the KC floats that ReadTimeStep returns as QCTUS.
				// They are summed over layers, so 1.0, 2.5 and 0.5 give 4.0 for that time.
				buffer = m_Reader.ReadBytes(valsPerTime/2);

				values[i,0] = 0;
				for (int j = 0; j < m_KC; j++)
					values[i,0] += BitConverter.ToSingle(buffer, 4 * j);
			} //i-loop through time
		} //ReadHydStrFlow

		// ==============================================================================
		public void ReadTimeStep(int timeIdx, out float[][] QSUM, out float[] QSUME, out float[] QGW, 
			out float[][] QBCS, out float[][] QBCW, out float[][] QBCE, out float[][] QBCN, 
			out float[][] QCTUS, out float[][] QCTDS)
		{
			// Outputs start null so that sections absent from the file come back null; QSUME is
			// always assigned below.
			QSUM = null;
			QGW = null;
			QCTUS = null;
			QCTDS = null;
			QBCS = null;
			QBCW = null;
			QBCE = null;
			QBCN = null;
			bool isOpened = IsOpened;
			if (isOpened == false) Open();

			// Layout offsets are reset to the 8400 values: time at offset 0 and data 8 bytes in.
			m_TimeIsDouble = true;
			m_TimeOffset = 0;
			m_FieldOffset = 8;
			m_FieldSize = m_BlockSize - m_FieldOffset;

			int NumTimes = (int)((m_FileSize - m_HeaderSize) / m_BlockSize);

			byte[] buffer = null;
			long posBlockStart = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
			int posBuffer = 0;

			// Sections are read back to back from this position with no seek between them, so the
			// read order must match the file's section order exactly.
			m_Stream.Position = posBlockStart;

			buffer = m_Reader.ReadBytes(4 * m_LC);
			QSUME = new float[m_LC];
			for (int i = 0; i < m_LC; i++)
			{
				QSUME[i] = BitConverter.ToSingle(buffer, posBuffer);
				posBuffer += 4;
			}

			// QSUM and the groundwater section exist only in 3-D files.
			if (m_KC > 1)
			{
				buffer = m_Reader.ReadBytes(4 * m_KC * _NBCS);
				QSUM = new float[_NBCS][];
				posBuffer = 0;

				for (int i = 0; i < _NBCS; i++)
				{
					QSUM[i] = new float[m_KC];
					for (int kc = 0; kc < m_KC; kc++)
					{
						QSUM[i][kc] = BitConverter.ToSingle(buffer, posBuffer);
						posBuffer += 4;
					}
				}//i
				if (_IOPTDEBUG > 0 || _ISGWIT != 0)
				{
					buffer = m_Reader.ReadBytes(4 * m_LC);
					QGW = new float[m_LC];
					posBuffer = 0;
					for (int i = 0; i < m_LC; i++)
					{
						QGW[i] = BitConverter.ToSingle(buffer, posBuffer);
						posBuffer += 4;
					}
				}
			}//k

			if (_NPBS > 0)
			{
				buffer = m_Reader.ReadBytes(4 * m_KC * _NPBS);
				QBCS = new float[_NPBS][];
				posBuffer = 0;

				for (int i = 0; i < _NPBS; i++)
				{
					QBCS[i] = new float[m_KC];
					for (int kc = 0; kc < m_KC; kc++)
					{
						QBCS[i][kc] = BitConverter.ToSingle(buffer, posBuffer);
						posBuffer += 4;
					}
				}//i
			}
			if (_NPBW > 0)
			{
				buffer = m_Reader.ReadBytes(4 * m_KC * _NPBW);
				QBCW = new float[_NPBW][];
				posBuffer = 0;
				for (int i = 0; i < _NPBW; i++)
				{
					QBCW[i] = new float[m_KC];
					for (int kc = 0; kc < m_KC; kc++)
					{
						QBCW[i][kc] = BitConverter.ToSingle(buffer, posBuffer);
						posBuffer += 4;
					}
				}//i
			}//westbc
			if (_NPBE > 0)
			{
				buffer = m_Reader.ReadBytes(4 * m_KC * _NPBE);
				QBCE = new float[_NPBE][];
				posBuffer = 0;
				for (int i = 0; i < _NPBE; i++)
				{
					QBCE[i] = new float[m_KC];
					for (int kc = 0; kc < m_KC; kc++)
					{
						QBCE[i][kc] = BitConverter.ToSingle(buffer, posBuffer);
						posBuffer += 4;
					}
				}//i
			}//eastbc
			if (_NPBN > 0)
			{
				buffer = m_Reader.ReadBytes(4 * m_KC * _NPBN);
				QBCN = new float[_NPBN][];
				posBuffer = 0;
				for (int i = 0; i < _NPBN; i++)
				{
					QBCN[i] = new float[m_KC];
					for (int kc = 0; kc < m_KC; kc++)
					{
						QBCN[i][kc] = BitConverter.ToSingle(buffer, posBuffer);
						posBuffer += 4;
					}
				}//i
			}//northbc
			// Structure values are interleaved per structure: KC QCTUS floats, then KC QCTDS
			// floats, then the next structure.
			if (_NQCTL > 0)
			{
				buffer = m_Reader.ReadBytes(4 * m_KC * _NQCTL * 2);
				QCTUS = new float[_NQCTL][];
				QCTDS = new float[_NQCTL][];
				posBuffer = 0;
				for (int i = 0; i < _NQCTL; i++)
				{
					QCTUS[i] = new float[m_KC];
					for (int kc = 0; kc < m_KC; kc++)
					{
						QCTUS[i][kc] = BitConverter.ToSingle(buffer, posBuffer);
						posBuffer += 4;
					}
					QCTDS[i] = new float[m_KC];
					for (int kc = 0; kc < m_KC; kc++)
					{
						QCTDS[i][kc] = BitConverter.ToSingle(buffer, posBuffer);
						posBuffer += 4;
					}
				}//i
			}//NQCTL
			// The control-series and withdrawal sections are read into the buffer and not
			// returned.
			if ((_NQCTLSER > 0) || (_NQCTRULES > 0))
			{
				buffer = m_Reader.ReadBytes(4 * _NQCTL * 7);
			}
			if (_NQWR > 0)
			{
				//WithdrID ==> _NQWR * 2
				buffer = m_Reader.ReadBytes(4 * _NQWR * 2);
			}//_NQWR

			if (isOpened == false) Close();
		} // ReadTimeStep = function(self, timeIdx)


		public bool ReadMassBalance(EVRALIX.EFDC.ComputationalOptions opt, System.ComponentModel.BackgroundWorker bgw,System.ComponentModel.DoWorkEventArgs e)
		{
			// Dispatches on m_ver as Open does. 8400 and later read the full header, while older
			// files take their counts from the model.
			if (m_ver >= 8400)
				return ReadMassBalance8400(opt, bgw, e);
			else
				return ReadMassBalance7300(opt, bgw, e);
		} // ReadMassBalance = function(self, opt)

		/// <summary>
		/// Closes the file only when it was closed before the read began, matching the
		/// open-if-needed pattern.
		/// </summary>
		private void CloseMB(bool isopen)
		{
			if (isopen == false) Close();
		}

		private bool ReadMassBalance7300(EVRALIX.EFDC.ComputationalOptions opt, System.ComponentModel.BackgroundWorker bgw, System.ComponentModel.DoWorkEventArgs e)
		{
			string title = "Mass Balance Report";

			double beginTime = opt.BeginTime;
			double endTime = opt.EndTime;

			bool isOpened = IsOpened;
			if (isOpened == false) Open();

			// pos is reused: first as the byte count each read must return, then as the decode
			// offset within that buffer.
			int pos = 0;
			// Header fields are read in sequence from the reader's current position. This layout
			// stores only the header size, NBCS, NumQBCPts and the cell list.
			m_HeaderSize = m_Reader.ReadInt32();
			_NBCS = m_Reader.ReadInt32();
			_NumQBCPts = m_Reader.ReadInt32();
			_NumPairs = m_Reader.ReadInt32();

			if (_NumPairs > 0)
			{
				_BcCells = new int[_NumPairs];
				for (int i = 0; i < _NumPairs; i++)
					_BcCells[i] = m_Reader.ReadInt32();
			}

			// Grid sizes and boundary counts come from the model, and the per-section cell lists
			// are cleared because this layout carries none.
			m_IC = m_model.Grid.IC;
			m_JC = m_model.Grid.JC;
			m_KC = m_model.Grid.KC;
			m_LC = m_model.Grid.LC;

			_NPBS = m_model.NPBS;
			_NPBW = m_model.NPBW;
			_NPBE = m_model.NPBE;
			_NPBN = m_model.NPBN;
			_NQCTL = m_model.NQCTL;
			_NQWR = m_model.NQWR;
			_NQCTLSER = m_model.NQCTLSER;
			_NQCTRULES = m_model.NQCTRULES;
			_ISGWIT = m_model.ISGWIT;

			_LBCS = null; _LPBS = null; _LPBW = null; _LPBE = null; _LPBN = null;

			m_TimeIsDouble = true;
			m_TimeOffset = 0;
			m_FieldOffset = 8;
			// m_BlockSize is not set in this method, so the value already held, such as the one
			// ScanData7300 computes, drives every seek below.
			m_FieldSize = m_BlockSize - m_FieldOffset;

			// ReadTimes(false) collects the time of each block; an escape raised during it aborts
			// the load.
			m_Times = ReadTimes(false);

			if (Utilities.isEscape)
			{
				CloseMB(isOpened);
				return false;
			}

			// Begin and end times map to block indexes, and the inclusive range is read. Example:
			// indexes 3 and 7 give numTimes 5, with row i from block 3 + i. m_Times is not trimmed
			// here, so row i pairs with m_Times[id0 + i].
			int id0 = m_model.Results.FindTime(m_Times, beginTime);
			int end0 = m_model.Results.FindTime(m_Times, endTime);
			int numTimes = end0-id0+1;
			int id = 0;
			bool flow3d = m_KC > 1;

			// Per-time arrays are allocated only for sections the file holds; arrays for other
			// sections keep whatever they held before.
			m_QSUME = new float[numTimes][];			
			if (flow3d)
			{
				m_QSUM = new float[numTimes][][];
				if (_IOPTDEBUG > 0 || _ISGWIT != 0)
					m_QGW = new float[numTimes][];
			}
			if (_NPBS > 0) m_QBCS = new float[numTimes][][];
			if (_NPBW > 0) m_QBCW = new float[numTimes][][];
			if (_NPBE > 0) m_QBCE = new float[numTimes][][];
			if (_NPBN > 0) m_QBCN = new float[numTimes][][];

			byte[] buffer=null;

			for (int i = 0; i < numTimes; i++)
			{
				// On cancel this path closes the file and returns false.
				if (!Utilities.ReportProgress(title, (i * 100) / numTimes, bgw, e) || Utilities.AskToESC("Cancel this operation?") || Utilities.isEscape)
				{
					CloseMB(isOpened);
					return false;
				}
				id = id0 + i;

				// Each step seeks directly to its block, past the 8-byte time. Progress is
				// i*100/numTimes, so step 2 of 5 reports 40.
				m_Stream.Position = m_HeaderSize + id * m_BlockSize + m_FieldOffset;
				//QSUME ==> LC
				buffer = m_Reader.ReadBytes(pos = (4 * m_LC));
				// A short read means the file ends inside this block, so ReadError is called and
				// the load fails.
				if (buffer.Length < pos)
				{
					ReadError(isOpened);
					return false;
				}
				m_QSUME[i] = new float[m_LC];

				int pos2 = 0;
				for (int j = 0; j < m_LC; j++)
				{
					m_QSUME[i][j] = BitConverter.ToSingle(buffer, pos2);
					pos2 += 4;
				}

				if (flow3d)
				{	// 3-D flow
					//QSUM ==> NBCS * KC
					buffer = m_Reader.ReadBytes(pos = (4 * m_KC * _NBCS));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
					m_QSUM[i] = new float[_NBCS][];
					int pos0 = 0;
					for (int j = 0; j < _NBCS; j++)
					{
						m_QSUM[i][j] = new float[m_KC];
						for (int kc = 0; kc < m_KC; kc++)
						{
							m_QSUM[i][j][kc] = BitConverter.ToSingle(buffer, pos0);
							pos0 += 4;
						}
					}

					if (_IOPTDEBUG > 0 || _ISGWIT != 0)
					{
						//QGW ==> LC
						buffer = m_Reader.ReadBytes(pos = (4 * m_LC));
						if (buffer.Length < pos)
						{
							ReadError(isOpened);
							return false;
						}
						m_QGW[i] = new float[m_LC];
						pos0 = 0;
						for (int j = 0; j < m_LC; j++)
						{
							m_QGW[i][j] = BitConverter.ToSingle(buffer, pos0);
							pos0 += 4;
						}
					}
				}

				if (_NPBS > 0)
				{
					//QBCS ==> NPBS * KC
					buffer = m_Reader.ReadBytes(pos = (4 * m_KC * _NPBS));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
					m_QBCS[i] = new float[_NPBS][];
					pos = 0;
					for (int j = 0; j < _NPBS; j++)
					{
						m_QBCS[i][j] = new float[m_KC];
						for (int kc1 = 0; kc1 < m_KC; kc1++)
						{
							m_QBCS[i][j][kc1] = BitConverter.ToSingle(buffer, pos);
							pos += 4;
						}
					}
				}
				if (_NPBW > 0)
				{
					//QBCW ==> NPBW * KC
					buffer = m_Reader.ReadBytes(pos = (4 * m_KC * _NPBW));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
					m_QBCW[i] = new float[_NPBW][];
					pos = 0;
					for (int j = 0; j < _NPBW; j++)
					{
						m_QBCW[i][j] = new float[m_KC];
						for (int kc1 = 0; kc1 < m_KC; kc1++)
						{
							m_QBCW[i][j][kc1] = BitConverter.ToSingle(buffer, pos);
							pos += 4;
						}
					}
				}//westbc
				if (_NPBE > 0)
				{
					//QBCE ==> NPBE * KC
					buffer = m_Reader.ReadBytes(pos = (4 * m_KC * _NPBE));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
					m_QBCE[i] = new float[_NPBE][];
					pos = 0;
					for (int j = 0; j < _NPBE; j++)
					{
						m_QBCE[i][j] = new float[m_KC];
						for (int kc1 = 0; kc1 < m_KC; kc1++)
						{
							m_QBCE[i][j][kc1] = BitConverter.ToSingle(buffer, pos);
							pos += 4;
						}
					}
				}
				if (_NPBN > 0)
				{
					//QBCN ==> NPBN * KC
					buffer = m_Reader.ReadBytes(pos = (4 * m_KC * _NPBN));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
					m_QBCN[i] = new float[_NPBN][];
					pos = 0;
					for (int j = 0; j < _NPBN; j++)
					{
						m_QBCN[i][j] = new float[m_KC];
						for (int kc1 = 0; kc1 < m_KC; kc1++)
						{
							m_QBCN[i][j][kc1] = BitConverter.ToSingle(buffer, pos);
							pos += 4;
						}
					}
				}
				// This layout has no structure data, so the structure arrays are cleared.
				m_QCTUS=null;m_QCTDS=null;
			}
			if (isOpened == false) Close();
			return true;
		} //ReadMassBalance7300

			// ==============================================================================
		private bool ReadMassBalance8400(EVRALIX.EFDC.ComputationalOptions opt, System.ComponentModel.BackgroundWorker bgw, System.ComponentModel.DoWorkEventArgs e)
		{
			string title = "Mass Balance Report";
			double beginTime = opt.BeginTime;
			double endTime = opt.EndTime;

			bool isOpened = IsOpened;
			if (isOpened == false) Open();

			//numbers
			int pos = 0;
			// Uses the same header order as ScanData8400, and then also reads the cell lists of
			// the four NPB sections after LBCS.
			m_HeaderSize = m_Reader.ReadInt32();
			m_BlockSize = m_Reader.ReadInt32();
			m_IC = m_Reader.ReadInt32();
			m_JC = m_Reader.ReadInt32();
			m_KC = m_Reader.ReadInt32();
			m_LC = m_Reader.ReadInt32();
			_NBCS = m_Reader.ReadInt32();
			_NumQBCPts = m_Reader.ReadInt32();
			_NumPairs = m_Reader.ReadInt32();
			if (_NumPairs > 0)
			{
				_BcCells = new int[_NumPairs];
				for (int i = 0; i < _NumPairs; i++)
					_BcCells[i] = m_Reader.ReadInt32();
			}
			_NPBS = m_Reader.ReadInt32();
			_NPBW = m_Reader.ReadInt32();
			_NPBE = m_Reader.ReadInt32();
			_NPBN = m_Reader.ReadInt32();
			_NQCTL = m_Reader.ReadInt32();
			_NQWR = m_Reader.ReadInt32();
			_NQCTLSER = m_Reader.ReadInt32();
			_NQCTRULES = m_Reader.ReadInt32();
			_IOPTDEBUG = m_Reader.ReadInt32();
			_ISGWIT = m_Reader.ReadInt32();
			if (_NBCS > 0)
			{
				_LBCS = new int[_NBCS];
				for (int i = 0; i < _NBCS; i++)
					_LBCS[i] = m_Reader.ReadInt32();
			}
			if (_NPBS > 0)
			{
				_LPBS = new int[_NPBS];
				for (int i = 0; i < _NPBS; i++)
					_LPBS[i] = m_Reader.ReadInt32();
			}
			if (_NPBW > 0)
			{
				_LPBW = new int[_NPBW];
				for (int i = 0; i < _NPBW; i++)
					_LPBW[i] = m_Reader.ReadInt32();
			}
			if (_NPBE > 0)
			{
				_LPBE = new int[_NPBE];
				for (int i = 0; i < _NPBE; i++)
					_LPBE[i] = m_Reader.ReadInt32();
			}
			if (_NPBN > 0)
			{
				_LPBN = new int[_NPBN];
				for (int i = 0; i < _NPBN; i++)
					_LPBN[i] = m_Reader.ReadInt32();
			}

			m_TimeIsDouble = true;
			m_TimeOffset = 0;
			m_FieldOffset = 8;
			m_FieldSize = m_BlockSize - m_FieldOffset;

			m_Times = ReadTimes(false);
			if (Utilities.isEscape)
			{
				CloseMB(isOpened);
				return false;
			}

			int id0 = m_model.Results.FindTime(m_Times, beginTime);
			int end0 = m_model.Results.FindTime(m_Times, endTime);

			int numTimes = end0-id0+1;
			int id = 0;
			// mergeActz marks the optional per-cell groundwater section of 3-D blocks.
			bool flow3d = m_KC > 1, mergeActz = _IOPTDEBUG > 0 || _ISGWIT != 0;

			// m_Times is trimmed to the selected range of the values read by ReadTimes.
			m_Times = m_Times.Skip(id0).Take(numTimes).ToArray();
			m_QSUME = new float[numTimes][];
			if (flow3d)
			{
				m_QSUM = new float[numTimes][][];
				if (mergeActz)
					m_QGW = new float[numTimes][];
			}
			if (_NPBS > 0) m_QBCS = new float[numTimes][][];
			if (_NPBW > 0) m_QBCW = new float[numTimes][][];
			if (_NPBE > 0) m_QBCE = new float[numTimes][][];
			if (_NPBN > 0) m_QBCN = new float[numTimes][][];
			// Structure arrays are allocated here and filled at each step, whereas the 7300 reader
			// clears them.
			if (_NQCTL > 0) { m_QCTUS = new float[numTimes][][]; m_QCTDS = new float[numTimes][][]; }

			byte[] buffer =null;

			for (int i = 0; i < numTimes; i++)
			{
				// As in the 7300 reader, cancelling here closes the file and returns false.
				if (!Utilities.ReportProgress(title, (i * 100) / numTimes, bgw, e)) 
				{
					CloseMB(isOpened);
					return false;
				}

				if (Utilities.AskToESC("Cancel this operation?")	|| Utilities.isEscape)
				{
					CloseMB(isOpened);
					return false;
				}
				id = id0 + i;

				m_Stream.Position = m_HeaderSize + id * m_BlockSize + m_FieldOffset;

				//QSUME ==> LC
				buffer = m_Reader.ReadBytes(pos = (4 * m_LC));
				if (buffer.Length < pos)
				{
					ReadError(isOpened);
					return false;
				}
				m_QSUME[i] = new float[m_LC];

				int prevPos = 0;
				for (int j = 0; j < m_LC; j++)
				{
					m_QSUME[i][j] = BitConverter.ToSingle(buffer, prevPos);
					prevPos += 4;
				}

				if (flow3d)
				{	
					// load BC flows only for 3-D simulation
					//QSUM ==> NBCS * KC
					buffer = m_Reader.ReadBytes(pos = (4 * m_KC * _NBCS));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
					m_QSUM[i] = new float[_NBCS][];
					int pos0 = 0;
					for (int j = 0; j < _NBCS; j++)
					{
						m_QSUM[i][j] = new float[m_KC];
						for (int kc = 0; kc < m_KC; kc++)
						{
							m_QSUM[i][j][kc] = BitConverter.ToSingle(buffer, pos0);
							pos0 += 4;
						}
					}

					if (mergeActz)
					{
						//QGW ==> LC
						buffer = m_Reader.ReadBytes(pos = (4 * m_LC));
						if (buffer.Length < pos)
						{
							ReadError(isOpened);
							return false;
						}
						m_QGW[i] = new float[m_LC];
						pos0 = 0;
						for (int j = 0; j < m_LC; j++)
						{
							m_QGW[i][j] = BitConverter.ToSingle(buffer, pos0);
							pos0 += 4;
						}
					}
				}// flow3d

				if (_NPBS > 0)
				{
					//QBCS ==> NPBS * KC
					buffer = m_Reader.ReadBytes(pos = (4 * m_KC * _NPBS));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
					m_QBCS[i] = new float[_NPBS][];
					int pos0 = 0;
					for (int j = 0; j < _NPBS; j++)
					{
						m_QBCS[i][j] = new float[m_KC];
						for (int kc = 0; kc < m_KC; kc++)
						{
							m_QBCS[i][j][kc] = BitConverter.ToSingle(buffer, pos0);
							pos0 += 4;
						}
					}
				}
				if (_NPBW > 0)
				{
					//QBCW ==> NPBW * KC
					buffer = m_Reader.ReadBytes(pos = (4 * m_KC * _NPBW));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
					m_QBCW[i] = new float[_NPBW][];
					int pos0 = 0;
					for (int j = 0; j < _NPBW; j++)
					{
						m_QBCW[i][j] = new float[m_KC];
						for (int kc = 0; kc < m_KC; kc++)
						{
							m_QBCW[i][j][kc] = BitConverter.ToSingle(buffer, pos0);
							pos0 += 4;
						}
					}
				}//westbc
				if (_NPBE > 0)
				{
					//QBCE ==> NPBE * KC
					buffer = m_Reader.ReadBytes(pos = (4 * m_KC * _NPBE));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
					m_QBCE[i] = new float[_NPBE][];
					int pos0 = 0;
					for (int j = 0; j < _NPBE; j++)
					{
						m_QBCE[i][j] = new float[m_KC];
						for (int kc = 0; kc < m_KC; kc++)
						{
							m_QBCE[i][j][kc] = BitConverter.ToSingle(buffer, pos0);
							pos0 += 4;
						}
					}
				}
				if (_NPBN > 0)
				{
					//QBCN ==> NPBN * KC
					buffer = m_Reader.ReadBytes(pos = (4 * m_KC * _NPBN));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
					m_QBCN[i] = new float[_NPBN][];
					int pos0 = 0;
					for (int j = 0; j < _NPBN; j++)
					{
						m_QBCN[i][j] = new float[m_KC];
						for (int kc = 0; kc < m_KC; kc++)
						{
							m_QBCN[i][j][kc] = BitConverter.ToSingle(buffer, pos0);
							pos0 += 4;
						}
					}
				}
				// QCTUS and QCTDS values for each structure share one buffer, interleaved as in
				// ReadTimeStep.
				if (_NQCTL > 0)
				{
					//QCTUS, QCTDS ==> NQCTL * KC * 2
					buffer = m_Reader.ReadBytes(pos = (4 * m_KC * _NQCTL * 2));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
					m_QCTUS[i] = new float[_NQCTL][];
					m_QCTDS[i] = new float[_NQCTL][];
					int pos0 = 0;
					for (int j = 0; j < _NQCTL; j++)
					{
						m_QCTUS[i][j] = new float[m_KC];
						for (int kc = 0; kc < m_KC; kc++)
						{
							m_QCTUS[i][j][kc] = BitConverter.ToSingle(buffer, pos0);
							pos0 += 4;
						}
						m_QCTDS[i][j] = new float[m_KC];
						for (int kc = 0; kc < m_KC; kc++)
						{
							m_QCTDS[i][j][kc] = BitConverter.ToSingle(buffer, pos0);
							pos0 += 4;
						}
					}
				}
				// The control-series and withdrawal sections are read only to check that they are
				// complete; their contents are not kept.
				if ((_NQCTLSER > 0) || (_NQCTRULES > 0))
				{
					buffer = m_Reader.ReadBytes(pos = (4 * _NQCTL * 7));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
				}
				if (_NQWR > 0)
				{
					//WithdrID ==> _NQWR * 2
					buffer = m_Reader.ReadBytes(pos = (4 * _NQWR * 2));
					if (buffer.Length < pos)
					{
						ReadError(isOpened);
						return false;
					}
				}
			}
			// True is returned only after every step in the selected range has been read in full.
			if (isOpened == false) Close();
				return true;
			} //ReadMassBalance8400

	} // OUTPUTBC
}
