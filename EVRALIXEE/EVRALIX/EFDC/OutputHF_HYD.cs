/*
 * Reads a hydrodynamic high-frequency output file. Each time block holds a double time followed by
 * one record per output point, and each record holds two floats and then per-layer velocity
 * components. Open reads the point count from the header. It also takes the version from the
 * velocity output file, which decides whether records carry two or three components per layer, and
 * sets the cell and block strides from it. ReadDataHF seeks a block, loads one point's bytes and
 * passes them through GetData, which moves a shared buffer index and copies only the requested
 * field. Open must run before the read methods, because they use the strides it sets.
 */
using System;
using System.IO;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EFDC
{
	public class OutputHF_HYD: Output
	{
		/// <summary>
		/// Prefix of the hydrodynamic high-frequency files, as parameters name them.
		/// </summary>
		public const string PrefixStr = "HYD";

		public int nPoints;
		private int m_Version;

		/// <summary>
		/// These defaults hold until Open scans the file. An empty file name falls back to the
		/// default name in the model's work folder.
		/// </summary>
		public OutputHF_HYD(Model model, string fileName = "") : base(model, fileName)
		{
			this.m_model = model;
			this.m_HeaderSize = 16;
			this.m_TimeOffset = 4;
			this.m_FieldOffset = 8;
			this.m_CellSize = 4;

			if (String.IsNullOrEmpty(fileName))
				this.m_FileName = Path.Combine(model.WorkPath, "_HF_HYD.OUT");
		}

		public override void Open(string fileName, bool isScan = true)
		{
			if (!File.Exists(fileName))
				return;

			// The base opens the stream without scanning, so the header parsing below belongs to
			// this class. It is skipped when the file did not open, when no scan was asked for, or
			// when the file was already scanned.
			base.Open(fileName, isScan:false);

			if (!m_IsOpened || !isScan || m_IsScanned)
				return;

			// reads the header
			if (m_ver >= 100)
			{
				// From version 100 on, the header holds the header size, one integer that is
				// skipped, and then the number of output points. Older files are treated as having
				// no header.
				m_HeaderSize = m_Reader.ReadInt32();
				m_Reader.ReadInt32();
				this.nPoints = m_Reader.ReadInt32();
			}
			else
			{
				m_HeaderSize = 0;
			}
			// The velocity file is opened only to read its version, which decides the record
			// layout here and in ReadDataHF.
			var velFile = m_model.Results.OutputVel;
			velFile.Open(Path.Combine(m_model.WorkPath, "_VEL.OUT"), isScan:false);
			m_Version = velFile.Version;
			velFile.Close();

			// scan count and offsets
			this.m_KC = m_model.Grid.KC;

			if (m_Version > 101)
			{
				// Each record holds two floats plus three velocity components per layer, 4 bytes
				// each. For example, KC = 5 gives 8 + 60 = 68 bytes; the block adds 8 bytes for
				// the time, so 10 points make 688 bytes.
				m_CellSize = (8 + m_KC * 3 * 4);
				m_BlockSize = (8 + nPoints * m_CellSize);
			}
			else
			{
				// The older layout has two components per layer, so KC = 5 gives 8 + 40 = 48
				// bytes.
				m_CellSize = (8 + m_KC * 2 * 4);
				m_BlockSize = (8 + nPoints * m_CellSize);
			}


			if (this.m_Times == null)
				this.m_Times = new double[SnapShots];

			this.m_FileName = fileName;
		}

		/// <summary>
		/// The byte position is the header, plus the start of the block, plus the 8-byte time, plus
		/// the cell stride. The read takes the first float of that point's record.
		/// </summary>
		public float ReadCellData(int cellIdx, int timeIdx, int k = -1)
		{
			// Jump to block
			m_Stream.Position = (m_HeaderSize + (timeIdx * m_BlockSize) + m_FieldOffset) + ((cellIdx) * m_CellSize);
			return this.m_Reader.ReadSingle();
		}

		/// <summary>
		/// Reads a high frequency output
		/// </summary>
		/// <param name="parId"></param>
		/// <param name="timeIdx"></param>
		/// <param name="nPts"></param>
		/// <param name="iPt"></param>
		/// <param name="cell"></param>
		public override float[][] ReadDataHF(Parameters parId, int timeIdx, int nPts, int iPt, Cell cell = null)
		{
			var container = new float[3][];
			var parameter = m_model.GetParameter(parId);
			var LC = m_model.Grid.LC;
			int Ly = parameter.Layers;
			int cLs = parameter.Classes;
			bool allocate = false;

			// From version 100 on, the header fixes the point count. Older files take it from the
			// caller and rebuild the block stride from it.
			if (m_ver >= 100)
				nPts = nPoints;
			else
			{
				nPoints = nPts;
				m_BlockSize = (8 + nPoints * m_CellSize);
			}

			long position = m_HeaderSize + (timeIdx * m_BlockSize);
			m_Stream.Position = position;
			// A block that starts at or past the end of the stream yields null.
			if (m_Stream.Position >= m_Stream.Length)
				return null;


			if (this.m_Times != null && timeIdx < this.m_Times.Length)
				this.m_Times[timeIdx] = this.m_Reader.ReadDouble();

			// Skips to the chosen point's record. The read below takes the rest of the block from
			// there, and ReadBytes returns fewer bytes if the stream ends first.
			m_Stream.Position = position + m_FieldOffset + iPt * m_CellSize;

			m_FieldSize = (int)(m_BlockSize - m_FieldOffset);
			byte[] buffer = this.m_Reader.ReadBytes((int)m_FieldSize);
			int bufferIdx = 0;
			allocate = true;

			// The two leading floats of the record are summed into the single value at [0][0].
			if (parId == Parameters.WaterElevation)
			{
				float[][] _elev1 = null;
				float[][] _elev2 = null;
				position = GetData(position, 0, 1, 1, buffer, ref bufferIdx, ref _elev1, allocate, true);
				position = GetData(position, 0, 1, 1, buffer, ref bufferIdx, ref _elev2, allocate, true);
				ArrayResize.Resize2D(ref container, cLs, Ly);
				container[0][0] = _elev1[0][0] + _elev2[0][0];
			}
			else
			{

				// Each GetData call advances bufferIdx whether or not it copies, so the calls must
				// follow the record order. Only the call whose parameter matches fills container.
				position = GetData(position, 0, 1, 1, buffer, ref bufferIdx, ref container, allocate && parId == Parameters.Bottom_Elevation, true);
				position = GetData(position, 0, 1, 1, buffer, ref bufferIdx, ref container, allocate && parId == Parameters.WaterDepth, true);

				if (parId == Parameters.VelVec)
				{
					// As a vector, the velocity is read from the cell's bottom layer KL-1 upward,
					// with two or three components per layer depending on the version.
					if (m_Version > 101)
						position = GetData(position, cell.KL - 1, m_KC, 3, buffer, ref bufferIdx, ref container, read: allocate);
					else
						position = GetData(position, cell.KL - 1, m_KC, 2, buffer, ref bufferIdx, ref container, read: allocate);
				}
				else
				{
					position = GetData(position, 0, m_KC, 1, buffer, ref bufferIdx, ref container, read: allocate && parId == Parameters.VelX);
					position = GetData(position, 0, m_KC, 1, buffer, ref bufferIdx, ref container, read: allocate && parId == Parameters.VelY);
					if (m_Version > 101)
						position = GetData(position, 0, m_KC, 1, buffer, ref bufferIdx, ref container, read: allocate && parId == Parameters.VelZ);
				}
			}
			return container;
		}

		/// <summary>
		/// Reads clsCnt × (kc − k0) floats from buffer at bufIdx into result[class][layer],
		/// starting at layer k0; when read is false it only skips them. Both bufIdx and the
		/// returned position move by that many bytes. With lyrMajor each class's layers are
		/// contiguous; otherwise classes alternate within each layer. For example, k0 = 1, kc = 3
		/// and clsCnt = 2 give 4 floats, or 16 bytes.
		/// </summary>
		public long GetData(long position, int k0, int kc, int clsCnt, byte[] buffer, ref int bufIdx, ref float[][] result, bool read = false, bool lyrMajor = false)
		{
			int n = kc - k0;
			int m = clsCnt * n;
			if (read)
			{
				ArrayResize.Resize2D(ref result, clsCnt, kc);
				if (lyrMajor)
				{
					for (int i = 0; i < clsCnt; i++)
						for (int k = 0; k < n; k++)
						{
							result[i][k + k0] = BitConverter.ToSingle(buffer, bufIdx);
							bufIdx += 4;
						}
				}
				else
				{
					for (int k = 0; k < n; k++)
						for (int i = 0; i < clsCnt; i++)
						{
							result[i][k + k0] = BitConverter.ToSingle(buffer, bufIdx);
							bufIdx += 4;
						}
				}
			}
			else
			{
				bufIdx += m * 4;
			}
			return position + m * 4;
		}
	}




}
