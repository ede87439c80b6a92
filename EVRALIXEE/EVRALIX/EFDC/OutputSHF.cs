/*
 * Reads a farm output file whose time blocks store values only for farm cells, packed in grid
 * order. For version 10000 and later, Open calls ScanData10000, which reads the grid and farm
 * counts, builds maps both ways between grid cell index and compact farm index, and registers each
 * stored parameter with its offset inside a block. ReadCellValues walks the packed values to reach
 * one grid cell. ReadData and ReadCellData instead unpack a whole block into full-grid arrays
 * through ReadData10000, which leaves non-farm cells as NaN.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
	public class OutputSHF: Output
	{
		protected int m_NSF;
		protected int m_NSFCELLS;
		protected int m_NSFHARV;
		protected int[] m_FARMCELL;
		protected int[] m_FARMIDX;
		

		/// <summary>
		/// The scan replaces the header size assumed here. An empty file name falls back to the
		/// default name in the work folder.
		/// </summary>
		public OutputSHF(Model model, string fileName = "") : base(model, fileName)
		{
			this.m_model = model;
			this.m_HeaderSize = (10 + model.Grid.LC) * 4;
			this.m_FieldOffset = 8;
			this.m_TimeOffset = 0;

			if (String.IsNullOrEmpty(fileName))
				this.m_FileName = Path.Combine(model.WorkPath, "_SHF.OUT");

			ComputedSGZ = true;
		}

		public override void Open(string fileName, bool isScan = false)
		{
			if (!File.Exists(fileName))
				return;

			base.Open(fileName, isScan:false);

			if (!m_IsOpened || !isScan || m_IsScanned)
				return;

			// Items are rebuilt on each scan. A file older than version 10000 ends up with none
			// registered, so the reads return null for it.
			m_items.Clear();

			if (m_ver >= 10000)
				m_IsScanned = ScanData10000();

			this.m_FileName = fileName;
		}

		public bool ScanData10000()
		{
			m_HeaderSize = m_Reader.ReadInt32();
			m_BlockSize = m_Reader.ReadInt32();

			m_IC = m_Reader.ReadInt32();
			m_JC = m_Reader.ReadInt32();
			m_KC = m_Reader.ReadInt32();
			m_LC = m_Reader.ReadInt32();

			m_NSF = m_Reader.ReadInt32();
			m_NSFCELLS = m_Reader.ReadInt32();
			m_NSFHARV = m_Reader.ReadInt32();

			m_FARMCELL = new int[m_LC];

			int ksb, cnt;
			int offset = 0;
			int nbsize = m_LC * 4;

			// The per-cell farm flags, one 4-byte integer per cell, are copied straight into the
			// int array.
			Buffer.BlockCopy(m_Reader.ReadBytes(nbsize), 0, m_FARMCELL, 0, nbsize);

			// small search here
			m_FARMIDX = new int[m_NSFCELLS];
			// Turns the flags into a compact index: each flagged cell gets the next farm number in
			// grid order and m_FARMIDX maps it back, while other cells become -1. m_FARMIDX has
			// m_NSFCELLS slots, so the number of flagged cells must not exceed that.
			var fi = 0;
			for (var i = 0; i < m_LC; i++)
			{
				if (m_FARMCELL[i] > 0)
				{
					m_FARMCELL[i] = fi;
					m_FARMIDX[fi] = i;
					fi++;
					// Each farm cell stores its layers from KL-1 up to KC. For example, KC = 5 and
					// KL = 3 give 3 values; offset sums these over all farm cells.
					ksb = m_model.Grid.Cells[i].KL - 1;
					cnt = m_KC - ksb;
					offset += cnt;
				}
				else
					m_FARMCELL[i] = -1;
			}

			m_TimeIsDouble = true;

			// The fixed header is ten integers plus one flag per cell.
			m_HeaderSize = (10 + m_LC) * 4;
			m_FieldOffset = 8;
			m_TimeOffset = 0;

			m_Cell3D = offset;

			var size = m_NSF * offset;
			var pos = 0;

			// Eleven layered items of NSF × (stored layer count) values come first, then twelve
			// single-layer items of NSF × (farm cell count). Each AddParam result becomes the
			// start of the next item, and the final value is kept as the field size.
			pos = AddParam(Parameters.SHF_CELL_C, m_NSF, m_KC, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_INDI_C, m_NSF, m_KC, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_LEN, m_NSF, m_KC, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_INDI, m_NSF, m_KC, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_INDI_D, m_NSF, m_KC, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_INDI_H, m_NSF, m_KC, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_HARV_C, m_NSF, m_KC, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_NP, m_NSF, m_KC, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_PR, m_NSF, m_KC, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_CRB, m_NSF, m_KC, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_SPAWN, m_NSF, m_KC, 1, 0, typeof(float), size, pos);
			
			size = m_NSF * m_NSFCELLS;

			pos = AddParam(Parameters.SHF_WQAQ, m_NSF, 1, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_WQEA, m_NSF, 1, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_FR, m_NSF, 1, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_BMG, m_NSF, 1, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_RESPI, m_NSF, 1, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_GRAZI, m_NSF, 1, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_DEATH, m_NSF, 1, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_FECAL, m_NSF, 1, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_URINE, m_NSF, 1, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_RPOC, m_NSF, 1, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_LPOC, m_NSF, 1, 1, 0, typeof(float), size, pos);
			pos = AddParam(Parameters.SHF_DOC, m_NSF, 1, 1, 0, typeof(float), size, pos);
			
			m_FieldSize = pos;
			return true;
		}
		

		/// <summary>
		/// Seeks each class's run of packed values, then walks the farm cells in grid order,
		/// advancing by each cell's stored size until it reaches the requested cell. It returns
		/// null for an unknown parameter, a non-farm cell, an inactive item, or a timeIdx outside
		/// 0..SnapShots.
		/// </summary>
		public override float[][] ReadCellValues(Parameters parId, int cellIdx, int timeIdx, int cmpIdx = -1)
		{
			var shfcell = m_FARMCELL[cellIdx];

			if (!this.m_items.ContainsKey(parId) || shfcell < 0)
				return null;

			var itm = this.m_items[parId];
			var stg = this.SnapShots;

			if (this.m_IsOpened && itm != null && itm.Active && timeIdx >= 0 && timeIdx <= stg)
			{
				int LC = m_model.Grid.LC;
				int Ly = itm.Layers;
				int cLs = itm.Classes;
				// cnt is the item's size split evenly over its classes, and it is added to the
				// byte position once per class.
				int cnt = itm.Size / cLs;
				int ksb, kb;
				var data = new float[cLs][];
				long offs = m_HeaderSize + (timeIdx * m_BlockSize) + m_FieldOffset + itm.Offset;

				for (int cl = 0; cl < cLs; cl++)
				{
					var pos = offs + (cl * cnt);

					for( var i = 0; i< LC; i++)
					{
						Cell cell = m_model.Grid.Cells[i];

						// Only farm cells are stored in the file.
						if (m_FARMCELL[i] < 0)
							continue;

						// Items with KC layers store a cell's layers from its bottom layer KL-1
						// upward. For example, KC = 5 and KL = 2 give 4 floats written into
						// data[cl][1..4], which leaves index 0 at zero.
						if (Ly == m_model.Grid.KC)
						{
							// BOTTOM UP
							ksb = cell.KL - 1;
							kb = m_model.Grid.KC - ksb;
							if (cellIdx == i)
							{
								m_Stream.Position = pos;
								byte[] vals = m_Reader.ReadBytes(kb * 4);
								data[cl] = new float[Ly];
								for (int k = ksb, j = 0; k < Ly; k++)
								{
									data[cl][k] = BitConverter.ToSingle(vals, j);
									j += 4;
								}
							}
							pos += kb * 4;
						}
						else
						{
							// Single-layer items take one float per farm cell.
							if (cellIdx == i)
							{
								m_Stream.Position = pos;
								data[cl] = new float[Ly];
								data[cl][0] = m_Reader.ReadSingle();
							}
							pos += 4;
						}
					}
				}
				return data;
			}
			return null;
		}

		/// <summary>
		/// Reads the item's byte run for one block and spreads it over a classes × cells × layers
		/// array pre-filled with NaN. Only farm cells get values, and layered items fill only
		/// layers KL-1 and up. The stream is opened and closed here only if it was not already
		/// open.
		/// </summary>
		private float[][][] ReadData10000(Parameters parId, int timeIdx)
		{
			if (!this.m_items.ContainsKey(parId))
				return null;

			var itm = this.m_items[parId];
			int LC = m_LC;
			int Ly = itm.Layers;
			int cLs = itm.Classes;
			int n = cLs * LC * Ly;
			bool wasOpened = this.IsOpened;

			if (!wasOpened)
				Open(false);

			long head = m_HeaderSize + (timeIdx * m_BlockSize) + m_FieldOffset;
			m_Stream.Position = head + itm.Offset;
			byte[] buffer = m_Reader.ReadBytes(n * 4);

			if (!wasOpened)
				Close();

			// If nothing was read, for example for a block past the end of the file, the result is
			// null.
			if (buffer.Length ==0 )
				return null;

			float[][][] result = ArrayResize.Assign(cLs, LC, Ly, float.NaN);

			var idx = 0;
			var bIdx = 0;
			for (; idx < cLs; idx++)
			{
				for (int i = 0; i < m_NSFCELLS; i++)
				{
					var cIdx = m_FARMIDX[i];
					var kb = Ly == m_KC ? m_model.Grid.Cells[cIdx].KL - 1 : 0;
					for (int k = kb; k < Ly; k++)
					{
						result[idx][cIdx][k] = BitConverter.ToSingle(buffer, bIdx);
						bIdx += 4;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// A timeIdx past SnapShots or an empty cell list gives null. With a cell list the call
		/// goes through ReadCellData; otherwise the whole grid is unpacked.
		/// </summary>
		public override float[][][] ReadData(Parameters parId, int timeIdx, int[] cellIdx = null)
		{
			float[][][] res = null;
			if (timeIdx > this.SnapShots)
				return null;

			var cnt = cellIdx != null ? cellIdx.Length : m_LC;
			if (cnt == 0)
				return null;

			if (cellIdx != null)
				return this.ReadCellData(parId, timeIdx, cellIdx);
			else
			{
				res = ReadData10000(parId, timeIdx);
				return res;
			}
		}

		/// <summary>
		/// NOTE: Has to be done this way to avoid race conditions
		/// </summary>
		public override float[][][] ReadCellData(Parameters parId, int timeIdx, int[] cellIdx = null)
		{
			var data = ReadData10000(parId, timeIdx);
			if (data == null)
				return null;

			// The result has m_NSF classes and one row per requested cell, or one per grid cell
			// when there is no list. Rows share the arrays of the unpacked data, and a negative
			// index leaves its row as ArrayResize.New created it. The loop takes the item's class
			// count to be m_NSF.
			int LC = cellIdx != null ? cellIdx.Length : this.m_LC;
			int Ly = data[0][0].Length;
			var res = ArrayResize.New<float>(this.m_NSF, LC, Ly);

			for (int i = 0; i < this.m_NSF; i++)
			{
				for (int j = 0; j < LC; j++)
				{
					int farmidx;
					if (cellIdx != null)
						farmidx = cellIdx[j];
					else
						farmidx = j;

					if (farmidx >= 0)
						res[i][j] = data[i][farmidx];
				}
			}
			return res;
		}
	}
}
