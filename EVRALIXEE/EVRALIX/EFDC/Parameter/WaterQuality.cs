using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EVRALIX.EFDC.Parameter
{
	/// <summary>
	/// Water quality parameter
	/// </summary>
	public class WaterQuality : Parameter
	{
		#region Member variables

		protected int[] savewq;
		#endregion

		/// <summary>
		/// WaterQuality class constructor
		/// </summary>
		/// <param name="model">EVRALIX_EFDC.Model object</param>
		/// <param name="parId">parameter ID</param>
		public WaterQuality(Model model, Parameters parId) : base(model, parId)
		{
			this.Name = "Water Quality";
			this.Desc = "Water Quality (all classes)";
			this.Abbr = "wqc";
			this.Group = Group.WaterQuality;
			m_NC = (model.WQModule).NWQV;
			m_NK = (model.Grid).KC;
			m_units = new Units[2] { new UnitDensityMilligramPerLiter(), new UnitDensityMilligramPerLiter() };
			m_out = model.Results.OutputWQ;
			m_outHF = model.Results.OutputHFWQ;
			m_prefixNameHF = "WQV";
			m_ValidMin = 0f;
			this.m_3D = View3DType.VolumeWC;

			ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;

		}

		/// <summary>
		/// WaterQuality class constructor
		/// </summary>
		/// <param name="model">EVRALIX_EFDC.Model object</param>
		public WaterQuality(Model model) : this(model, Parameters.WaterQuality) {}

		#region Method

		/// <summary>
		/// Get water quality inital condition
		/// </summary>
		/// <param name="cellIdx">queried cell indexes, if null, get all</param>
		/// <returns>3D array of water quality inital condition value[class index][ cell index][layer index], e.g., [CHC][8][0]</returns>
		public override float[][][] GetIC(int[] cellIdx = null)
		{
			return GetWQIC(ID, cellIdx);
		}

		/// <summary>
		/// Check if the current water quality module version is ver 1.0.3 or later
		/// </summary>
		/// <returns>true if model version is 1.0.3 or greater</returns>
		public bool IsVer103()
		{
			// Version is an integer code, where 10300 stands for 1.0.3. Without loaded output, the
			// module flag decides, and anything that is not 1.0.2 is treated as 1.0.3 or later.
			if (m_out != null)
			{
				return (m_out.Version >= 10300);
			}
			else
			{
				return (m_model.WQModule.IsWQ102) ? false : true;
			}
		}

		/// <summary>
		/// Get the water quality initial condition of queried cells
		/// </summary>
		/// <param name="parId">Parameters.WaterQualityBase to Parameters.WaterQuality</param>
		/// <param name="cellIdx">queried cell indexes, if null, get all</param>
		/// <returns></returns>
		public float[][][] GetWQIC(Parameters parId, int[] cellIdx = null)
		{
			return GetWQIC10300(parId, cellIdx);
		}

		/// <summary>
		/// Get the water quality initial condition of queried cells
		/// </summary>
		/// <param name="parId">Parameters.WaterQualityBase to Parameters.WaterQuality</param>
		/// <param name="cellIdx">queried cell indexes, if null, get all</param>
		/// <returns></returns>
		public float[][][] GetWQIC10300(Parameters parId, int[] cellIdx = null)
		{
			float[][][] values = null;
			int LC = (cellIdx == null || cellIdx.Length == 0) ? m_model.Grid.LC : cellIdx.Length;
			WaterQualityModule wq = m_model.WQModule;
			// Class offset from WQ_Bio. A negative value means the parameter precedes WQ_Bio in
			// the enum, which is the all-classes WaterQuality case handled in the else branch
			// below.
			int idx = ((int)parId) - (int)Parameters.WQ_Bio;
			// IC layout: slots 0..18 hold the intrinsic state variables, then NALGAE Bio slots,
			// then NZOOP zooplankton slots. For example, with NALGAE = 3, Bio is at 19..21 and
			// zooplankton starts at 22.
			int iSRToff = 19;//release 1.0.3
			//The first classes 0..NALGAE of IC are Bio, i.e, observed chlorophyll a combining CHC, CHD, and CHG
			int idx1 = iSRToff + m_model.NALGAE;
			//Condition: when parameter is one of the water quality classs. The Bottom_Elevation doesnot have class
			var nmac = m_model.PhytoModule.CountMobility(0);
			if (idx >= 0)
			{
				if (parId == Parameters.WQ_Bio)
				{
					ArrayResize.Resize3D(ref values, m_model.NALGAE, LC, m_NK);
				}
				else if (parId == Parameters.WQ_Zoo)
				{
					ArrayResize.Resize3D(ref values, m_model.NZOOP, LC, m_NK);
				}
				else if (parId == Parameters.WQ_MAC)
				{
					ArrayResize.Resize3D(ref values, nmac, LC, m_NK);
				}
				else
				{
					ArrayResize.Resize3D(ref values, 1, LC, m_NK);
				}
				// IWQICI > 0 means spatially varying IC arrays exist. Otherwise a single WQV value
				// per class is spread over the active layers of every cell.
				if (wq.IWQICI > 0)
				{
					for (int iLC = 0; iLC < LC; iLC++)
					{
						int idx2 = cellIdx == null ? iLC : cellIdx[iLC];
						if (parId == Parameters.WQ_Bio)
						{
							for (int ic = 0; ic < m_model.NALGAE; ic++)
							{
								// Assigns the whole layer array by reference, so the result shares
								// rows with wq.IC. Writing into the returned values changes the
								// stored IC.
								values[ic][iLC] = wq.IC[iSRToff + ic][idx2];
							}
						}
						else if (parId == Parameters.WQ_MAC)
						{
							int iLP = 0;
							// Only classes with mobility_flag == 0 are packed into consecutive
							// slots, in class order. The count equals nmac, so iLP never exceeds
							// the array sized above.
							for (int ic = 0; ic < m_model.NALGAE; ic++)
							{
								if (m_model.PhytoModule.Classes[ic].mobility_flag == 0)
								{
									values[iLP][iLC] = wq.IC[iSRToff + ic][idx2];
									iLP++;
								}
							}
						}
						else if (parId == Parameters.WQ_Zoo)
						{
							for (int ic = 0; ic < m_model.NZOOP; ic++)
							{
								values[ic][iLC] = wq.IC[idx1 + ic][idx2];
							}
						}
						else
						{
							values[0][iLC] = wq.IC[idx][idx2];
						}

					}
				}
				else
				{
					for (int iLC = 0; iLC < LC; iLC++)
					{
						int idx2 = (cellIdx == null) ? iLC : cellIdx[iLC];
						// Layers start at the cell's bottom layer KL-1 (KL is 1-based). Layers
						// below it keep the zero left by Resize3D.
						for (int k = m_model.Grid.Cells[idx2].KL - 1; k < m_NK; k++)
						{
							if (parId == Parameters.WQ_Bio)//alg, ratio N(NHx), P(NOx), L, and T
							{
								for (int ic = 0; ic < m_model.NALGAE; ic++)
								{
									// WQV is indexed by class only. Every active layer and every
									// cell gets the same value.
									values[ic][iLC][k] = wq.WQV[iSRToff + ic];
								}
							}
							else if (parId == Parameters.WQ_MAC)
							{
								int iLP = 0;
								for (int ic = 0; ic < m_model.NALGAE; ic++)
								{
									if (m_model.PhytoModule.Classes[ic].mobility_flag == 0)
									{
										values[iLP][iLC][k] = wq.WQV[iSRToff + ic];
										iLP++;
									}
								}
							}
							else if (parId == Parameters.WQ_Zoo)
							{
								for (int ic = 0; ic < m_model.NZOOP; ic++)
								{
									values[ic][iLC][k] = wq.WQV[idx1 + ic];
								}
							}
							else
							{
								values[0][iLC][k] = wq.WQV[idx];
							}
						}
					}
				}

			}//Condition: when parameter is water quality, which contains 19  S_Phys + Zoo
			else
			{
				if (wq.IWQICI > 0)
				{
					// The all-classes count is 19 intrinsic plus NALGAE plus NZOOP, matching the
					// IC layout above. For example, 19 + 3 + 2 = 24.
					int NC = (parId == Parameters.WaterQuality) ? 19 + m_model.NALGAE + m_model.NZOOP : m_NC;
					ArrayResize.Resize3D(ref values, NC, LC, m_NK);
					for (int ic = 0; ic < NC; ic++)
					{
						for (int iLC = 0; iLC < LC; iLC++)
						{
							int idx2 = cellIdx == null ? iLC : cellIdx[iLC];
							values[ic][iLC] = wq.IC[ic][idx2];
						}
					}
				}
				else
				{
					int NC = (parId == Parameters.WaterQuality) ? 19 + m_model.NALGAE + m_model.NZOOP : m_NC;
					ArrayResize.Resize3D(ref values, NC, LC, m_NK);
					for (int ic = 0; ic < NC; ic++)
					{
						for (int iLC = 0; iLC < LC; iLC++)
						{
							int idx2 = (cellIdx == null) ? iLC : cellIdx[iLC];
							for (int k = m_model.Grid.Cells[idx2].KL - 1; k < m_NK; k++)
							{
								values[ic][iLC][k] = wq.WQV[ic];
							}
						}
					}
				}
			}

			return values;
		}

		/// <summary>
		/// Get the water quality initial condition of queried cells
		/// </summary>
		/// <param name="parId">Parameters.WaterQualityBase to Parameters.WaterQuality</param>
		/// <param name="cellIdx">queried cell indexes, if null, get all</param>
		/// <returns></returns>
		public float[][][] GetWQIC85(Parameters parId, int[] cellIdx = null)
		{
			float[][][] values = null;
			int LC = (cellIdx == null || cellIdx.Length == 0) ? m_model.Grid.LC : cellIdx.Length;
			WaterQualityModule wq = m_model.WQModule;
			// In this layout the per-class offset is counted from the slot after WQ_DOX. A
			// parameter at WQ_DOX or before it yields a negative idx and takes the all-classes
			// branch.
			int idx = ((int)parId) - (int)Parameters.WQ_DOX - 1;

			//Condition: when parameter is one of the water quality classs. The Bottom_Elevation doesnot have class
			if (idx >= 0)
			{
				ArrayResize.Resize3D(ref values, 1, LC, m_NK);

				if (wq.IWQICI > 0)
				{
					for (int iLC = 0; iLC < LC; iLC++)
					{
						int idx2 = cellIdx == null ? iLC : cellIdx[iLC];
						// Row reference, not a copy, as in GetWQIC10300.
						values[0][iLC] = wq.IC[idx][idx2];
					}
				}
				else
				{
					for (int iLC = 0; iLC < LC; iLC++)
					{
						int idx2 = (cellIdx == null) ? iLC : cellIdx[iLC];
						for (int k = m_model.Grid.Cells[idx2].KL - 1; k < m_NK; k++)
						{
							values[0][iLC][k] = wq.WQV[idx];
						}
					}
				}

			}
			//Condition: when parameter is water quality
			else
			{
				if (wq.IWQICI > 0)
				{
					int NC = (parId == Parameters.WaterQuality) ? m_model.WQModule.NWQV : m_NC;
					ArrayResize.Resize3D(ref values, NC, LC, m_NK);

					for (int ic = 0; ic < NC; ic++)
					{
						for (int iLC = 0; iLC < LC; iLC++)
						{
							int idx2 = cellIdx == null ? iLC : cellIdx[iLC];
							values[ic][iLC] = wq.IC[ic][idx2];
						}
					}
				}
				else
				{
					int NC = (parId == Parameters.WaterQuality) ? m_model.WQModule.NWQV : m_NC;
					ArrayResize.Resize3D(ref values, NC, LC, m_NK);
					for (int ic = 0; ic < NC; ic++)
					{
						for (int iLC = 0; iLC < LC; iLC++)
						{
							int idx2 = (cellIdx == null) ? iLC : cellIdx[iLC];
							for (int k = m_model.Grid.Cells[idx2].KL - 1; k < m_NK; k++)
							{
								values[ic][iLC][k] = wq.WQV[ic];
							}
						}
					}
				}
			}
			return values;
		}

		/// <summary>
		/// Set the water quality IC of thie parameter. Array order same parameter saved in inp scenario file
		/// </summary>
		/// <param name="values">[class index][cell index][layer index]</param>
		public override void SetIC(float[][][] values)
		{
			SetIC1030(values);
		}

		/// <summary>
		/// Set the water quality IC of thie parameter. Array order same parameter saved in inp scenario file
		/// </summary>
		/// <param name="values">[class index][cell index][layer index]</param>
		public void SetIC1030(float[][][] values)
		{
			int idx = ((int)ID) - (int)Parameters.WQ_Bio;
			// Same IC layout as GetWQIC10300: 19 intrinsic slots, then Bio, then zooplankton.
			int iSRToff = 19; //starting index isrtox in water quality module code
							  //The first clases  from 0 to NALGAE of IC are Bio, i.e, observed Chalophyll a combining CHC, CHD, and CHG
			int idx1 = iSRToff + m_model.NALGAE;
			//Condition: when parameter is water quality
			if (ID == Parameters.WaterQuality)//IC has all classes: observed bio + intrisic Alga(SAAL) + zoo (NZOOP)
			{
				// Replaces the whole IC table with the caller's array. The caller's order must
				// match the scenario file order, with all classes present.
				m_model.WQModule.IC = values;
			}
			else if (ID == Parameters.WQ_Zoo)
			{
				for (int ic = 0; ic < m_model.NZOOP; ic++)
				{
					// Each zooplankton class row is stored by reference into IC starting at 19 +
					// NALGAE.
					m_model.WQModule.IC[idx1 + ic] = values[ic];
				}

			}//Condition: when parameter is one of the water quality classs
			// This test continues the chain above, so the IWQICI branch below is reached only for
			// single classes.
			else if (ID == Parameters.WQ_Bio)// in IC for Bio is position from iSRToff to iSRToff + NALGAE-1
			{
				for (int ic = 0; ic < m_model.NALGAE; ic++)
				{
					// Bio rows go into slots 19..19+NALGAE-1 in class order. values must hold at
					// least NALGAE rows.
					m_model.WQModule.IC[iSRToff + ic] = values[ic];
				}
			}
			else if (m_model.WQModule.IWQICI > 0) //the oder in IC is 19 intrisic, NALGAE, zoo..., for example, the first CHC (if CHC is the first state variable) in IC index 3 (or 19+1)
			{
				// A single-class write only happens when spatial IC arrays exist. Without them
				// there is no per-cell IC to update.
				m_model.WQModule.IC[idx] = values[0];
			}
		}

		/// <summary>
		/// Set the water quality IC of thie parameter. Array order same parameter saved in inp scenario file
		/// </summary>
		/// <param name="values">[class index][cell index][layer index]</param>
		public void SetIC85(float[][][] values)
		{
			int idx = ((int)ID) - (int)Parameters.WQ_DOX - 1;
			//Condition: when parameter is one of the water quality classs
			if (m_model.WQModule.IWQICI > 0)
			{
				// With no spatial IC (IWQICI <= 0) this call changes nothing.
				m_model.WQModule.IC[idx] = values[0];
			}
		}

		/// <summary>
		/// Set IC value of the queried cell/layer
		/// </summary>
		/// <param name="value">value to be set</param>
		/// <param name="clsIdx">class index, all class if -1</param>
		/// <param name="cellIdx">cell index</param>
		/// <param name="lyrIdx">layer index</param>
		public override void UpdateCellLayerIC(float value, int clsIdx, int cellIdx, int lyrIdx)
		{
			// clsIdx is not used by the delegated method. Which classes are written depends only
			// on this parameter's ID.
			UpdateCellLayerIC1030(value, clsIdx, cellIdx, lyrIdx);
		}

		/// <summary>
		/// Set IC value of the queried cell/layer
		/// </summary>
		/// <param name="value">value to be set</param>
		/// <param name="clsIdx">class index, all class if -1</param>
		/// <param name="cellIdx">cell index</param>
		/// <param name="lyrIdx">layer index</param>
		public void UpdateCellLayerIC1030(float value, int clsIdx, int cellIdx, int lyrIdx)
		{
			int idx = ((int)ID) - (int)Parameters.WQ_Bio;
			int iSRToff = 19; //starting index isrtox in water quality module code
							  //The first clases  from 0 to NALGAE of IC are Bio, i.e, observed Chalophyll a combining CHC, CHD, and CHG
			int idx1 = iSRToff + m_model.NALGAE;
			//Condition: when parameter is water quality
			if (ID == Parameters.WaterQuality)//IC has all classes: observed bio + intrisic Alga(SAAL) + zoo (NZOOP)
			{
				// For the all-classes parameter, the intrinsic and Bio slots 0..19+NALGAE-1 are
				// set. Zooplankton slots are left as they were.
				for (int ic = 0; ic < idx1; ic++)
				{
					// Precondition: IC must be allocated per cell and layer. cellIdx and lyrIdx
					// must be within its bounds.
					m_model.WQModule.IC[ic][cellIdx][lyrIdx] = value;
				}

			}
			else if (ID == Parameters.WQ_Zoo)
			{
				for (int ic = 0; ic < m_model.NZOOP; ic++)
				{
					m_model.WQModule.IC[idx1 + ic][cellIdx][lyrIdx] = value;
				}
			}//Condition: when parameter is one of the water quality classs
			else if (ID == Parameters.WQ_Bio)// in IC for Bio is position from iSRToff to iSRToff + NALGAE-1
			{
				for (int ic = 0; ic < m_model.NALGAE; ic++)
				{
					m_model.WQModule.IC[iSRToff + ic][cellIdx][lyrIdx] = value;
				}
			}
			else if (m_model.WQModule.IWQICI > 0) //the oder in IC is 19 intrisic, NALGAE, zoo..., for example, the first CHC (if CHC is the first state variable) in IC index 3 (or 19+1)
			{
				// Same chain layout as SetIC1030. Single classes are written only when
				// IWQICI > 0.
				m_model.WQModule.IC[idx][cellIdx][lyrIdx] = value;
			}
		}

		/// <summary>
		/// Set IC value of the queried cell/layer
		/// </summary>
		/// <param name="value">value to be set</param>
		/// <param name="clsIdx">class index, all class if -1</param>
		/// <param name="cellIdx">cell index</param>
		/// <param name="lyrIdx">layer index</param>
		public void UpdateCellLayerIC85(float value, int clsIdx, int cellIdx, int lyrIdx)
		{
			int idx = ((int)ID) - (int)Parameters.WQ_DOX - 1;
			//Condition: when parameter is one of the water quality classs
			if (m_model.WQModule.IWQICI > 0)
			{
				m_model.WQModule.IC[idx][cellIdx][lyrIdx] = value;
			}
		}

		/// <summary>
		/// Maps each class index to its position in the saved output. A class that was not saved
		/// maps to -1. At time index 0, or when no output is ready, the IC is used instead, and
		/// every class maps to itself.
		/// </summary>
		public int[] IndexWQSaved(int timeIdx)
		{
			int NWQ = m_model.WQModule.NWQV;
			int[] idxWQ;
			int[] idxIC = null;

			if (timeIdx > 0 && m_model.Results.IsOutputWQReady && m_out != null)
			{
				// iWQSaved lists the saved classes in file order. Entries outside 0..NWQ-1 are
				// skipped so they cannot index past idxIC.
				idxWQ = ((OutputWQ)m_out).iWQSaved;
				idxIC = new int[NWQ];
				for (int i = 0; i < NWQ; i++)
				{
					idxIC[i] = -1;
				}
				for (int i = 0; i < idxWQ.Length; i++)
				{
					if (idxWQ[i] >= 0 && idxWQ[i] < NWQ)
						idxIC[idxWQ[i]] = i;
				}
			}
			else
			{
				idxWQ = new int[NWQ];
				for (int i = 0; i < NWQ; i++)
				{
					idxWQ[i] = i;
				}
				// Identity map: class i is at position i.
				idxIC = idxWQ;
			}
			return idxIC;
		}

		/// <summary>
		/// Get the water quality classes
		/// </summary>
		/// <param name="clsOpt">class option</param>
		/// <returns>parmeter of sub class</returns>
		public Parameters GetCDGM(int clsOpt)
		{
			// The per-class chlorophyll split only applies to output older than 1.0.3. From 1.0.3
			// on, Bio is read as one parameter with NALGAE classes.
			if (this.ID == Parameters.WQ_Bio && !IsVer103())
			{
				// clsOpt is 1-based. A value of 0 or less, or one beyond the class count, keeps
				// this parameter's own ID.
				if (clsOpt > 0 && m_model.PhytoModule != null && m_model.PhytoModule.Classes != null && (m_model.PhytoModule.Classes.Count() >= clsOpt))
				{
					// CDGM 0..3 selects CHC, CHD, CHG or MAC. Any other code falls back to this
					// parameter's ID.
					switch (m_model.PhytoModule.Classes[clsOpt - 1].CDGM)
					{
						case 0:
							return Parameters.WQ_CHC;
						case 1:
							return Parameters.WQ_CHD;
						case 2:
							return Parameters.WQ_CHG;
						case 3:
							return Parameters.WQ_MAC;
						default:
							return this.ID;
					}
				}
				else
					return this.ID;
			}
			else
				return this.ID;
		}

		/// <summary>
		/// Get water quality values
		/// </summary>
		/// <param name="time">time (model seconds)</param>
		/// <param name="timeIdx">simulation time index</param>
		/// <param name="cellIdx">queried cell index, if null then get all </param>
		/// <returns>[class][cell][layer]</returns>
		public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
		{
			// The all-classes parameter takes a separate path that always reads every class.
			if (ID == Parameters.WaterQuality) return GetValuesAllClasses(time, timeIdx, cellIdx);
			float[][][] values = null;
			if (time >= 0)
			{
				// A non-negative time overrides timeIdx. With no output loaded, timeIdx becomes -1
				// and the IC is used.
				timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
			}

			Parameters ID_ = GetCDGM(ClassOpt);

			// Index 0 and negative indices both mean the initial condition. Only snapshots after
			// the first are read from output.
			if (timeIdx > 0)
			{
				values = m_out.ReadData(ID_, timeIdx, cellIdx);
			}
			else
			{
				values = GetIC(cellIdx);
			}

			return values;
		}

		/// <summary>
		/// Get high frequency values
		/// </summary>
		/// <param name="time">time (model seconds)</param>
		/// <param name="timeIdx">simulation time index</param>
		/// <param name="isub">sub index (0 based)</param>
		/// <param name="nPts">number of points</param>
		/// <param name="iPt">point index</param>
		/// <param name="cell">cell</param>
		/// <returns>[class][pt]</returns>
		public override float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null)
		{

			// The HF file for sub-index isub must exist. If it does not, null is returned and no
			// reader is created.
			string path = GetFileNameHF(isub);
			if (!File.Exists(path)) return null;
			// A WQ HF reader is created lazily, only for this parameter's own file prefix.
			if (m_outHF == null && m_prefixNameHF == "WQV")
			{
				m_outHF = new OutputHF_WQ(m_model, path);
			}
			// A reader that was already open is left open. Only a file opened here is closed
			// again.
			bool isOpened = m_outHF.IsOpened;
			if (!isOpened) m_outHF.Open(path, true);
			float[][] values = (timeIdx < 0) ? null : m_outHF.ReadDataHF(ID, timeIdx, nPts, iPt, cell);
			if (!isOpened) m_outHF.Close();
			return values;
		}


		/// <summary>
		/// Get water quality values (using 10300 version)
		/// </summary>
		/// <param name="time">time (model seconds)</param>
		/// <param name="timeIdx">simulation time index</param>
		/// <param name="cellIdx">queried cell index, if null then get all </param>
		/// <returns>[class][cell][layer]</returns>
		public float[][][] GetValuesAllClasses(double time, int timeIdx, int[] cellIdx = null)
		{
			float[][][] values = null;
			if (time >= 0)
			{
				timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
			}

			// Negative indices are clamped to 0, so a time before the first snapshot reads the IC.
			if (timeIdx < 0) timeIdx = 0;
			// Output is used only when the WQ results are flagged ready. Otherwise the IC is
			// returned even for later indices.
			if (timeIdx > 0 && m_model.Results.IsOutputWQReady)
			{
				//using master OutputWQ
				values = m_out.ReadData(Parameters.WaterQuality, timeIdx, cellIdx);
			}
			//using IC data
			else
			{
				values = GetWQIC(Parameters.WaterQuality, cellIdx);
			}

			return values;
		}

		/// <summary>
		/// Read water quality values of high frequency point/segment
		/// </summary>
		/// <param name="time">model time</param>
		/// <param name="timeIdx">time index</param>
		/// <param name="nPts">number of points</param>
		/// <param name="iPt">point index (1 based)</param>
		/// <param name="cell">cell</param>
		/// <returns>[parameter][point][layer]</returns>
		public float[][][] ReadWaterQualityHF(double time, int timeIdx, int nPts, int iPt, Cell cell = null)
		{
			float[][][] values = null;
			if (time >= 0)
			{
				timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
			}
			if (timeIdx < 0) timeIdx = 0;
			WaterQualityModule wq = m_model.WQModule;
			// Result shape is [class][1][layer]. Each class holds one point row taken from the HF
			// read.
			values = new float[wq.NWQV][][];

			float[][] values1 = null;
			if (timeIdx > 0)
			{
				values1 = m_outHF.ReadDataHF(Parameters.WaterQuality, timeIdx, nPts, iPt, cell);
				for (int i = 0; i < wq.NWQV; i++)
				{
					values[i] = new float[1][];
					values[i][0] = values1[i];
				}
			}
			else
			{
				// The IC path needs a non-null cell. Cell.ID is 1-based, hence the -1.
				int[] idx = { cell.ID - 1 };
				// This replaces the preallocated array with the IC shape [class][1 cell][layer].
				values = GetWQIC(Parameters.WaterQuality, idx);
			}

			return values;
		}

		//2022-11-17
		protected void UpdateLayer2DH(int lyrIdx, object level, int DOOpt, float DOCutOff, ref EFDC_Layer layer, bool is3D = false)
		{
			if (layer == null)
			{
				return;
			}
			// A layer the user has restyled keeps its name, format and colour ramp.
			if (layer.IsUserChanged)
			{
				return;
			}
			bool isMac = ID == Parameters.WQ_MAC || ID == Parameters.WQ_MAC_density;

			System.String name = VerticalAggregation.LayerName(this, m_model.Grid.KC, lyrIdx, level, -1, isMac);
			if (is3D)
			{
				name = Name;
			}
			// Default format: up to two decimals. For example, 12.345 is shown as "12.35".
			layer.Format = "{0:####0.##}";
			layer.WQOption = DOOpt;
			layer.DOCutoff = DOCutOff;
			switch (ID)
			{
				case Parameters.WQ_Zone: // 2021-05-03
					// Zone values are integer labels, so no decimals are shown.
					layer.Format = "{0:####0}"; //9999
					break;

				case Parameters.WQ_LimP_Alg:
				case Parameters.WQ_LimN_Alg:
				case Parameters.WQ_LimNP_Alg:
				case Parameters.WQ_LimL_Alg:
				case Parameters.WQ_LimT_Alg:
				case Parameters.WQ_LimA_Alg:
					// Limitation factors are fractions. The ramp is fixed to 0..1 and reversed, so
					// auto-scaling from the data is turned off.
					layer.ColorRamp.IsAuto = false;
					layer.ColorRamp.IsReverse = true;
					layer.ColorRamp.IsReverseLegend = true;
					layer.ColorRamp.SetLimits(0, 1);
					break;

				case Parameters.WQ_DOX:
					if (DOOpt == 0)
					{
						if (!is3D)
						{
							name = Name + VerticalAggregation.LayerName(lyrIdx, m_model.Grid.KC, level);
						}
						layer.ColorRamp.IsReverse = true;
						layer.ColorRamp.IsReverseLegend = true;
					}
					else if (DOOpt == 1)// DO saturation
					{
						// Changes this parameter's units field itself, not just the layer. The
						// units stay percent after the layer is built.
						m_units = new Units[2] { new UnitPercent(), new UnitPercent() };
						if (!is3D)
						{
							name = "DO%csat" + VerticalAggregation.LayerName(lyrIdx, m_model.Grid.KC, level);
						}
						else
						{
							name = "DO%csat";
						}
						layer.ColorRamp.IsReverse = true;
						layer.ColorRamp.IsReverseLegend = true;
					}
					else if (DOOpt == 2)// DO concentration cut off
					{
						m_units = new Units[2] { new UnitPercent(), new UnitPercent() };
						// For example, a cut-off of 2 gives the name "DO < 2.00".
						name = "DO < " + String.Format("{0:0.00}", DOCutOff);
						layer.ColorRamp.IsReverse = false;
						layer.ColorRamp.IsReverseLegend = false;
					}
					break;

				case Parameters.WQ_MAC:
					// Macroalgae names carry an areal unit suffix instead of the default name.
					name = VerticalAggregation.LayerName(this, m_model.Grid.KC, lyrIdx, level, -1, isMac) + "[g/m2]";
					break;
				case Parameters.WQ_LimNPC:
				case Parameters.WQ_LimNPD:
				case Parameters.WQ_LimNPG:
					break;
				default:
					break;
			}

			layer.Name = name;
		}

		//2022-11-17
		/// <summary>
		/// Build a 2DH layer from simulation data
		/// </summary>
		/// <param name="layer">2DH layer that will contain data</param>
		/// <param name="time">model time (seconds), used if timeIdx less than 0</param>
		/// <param name="timeIdx">simulation time index</param>
		/// <param name="lyrOpts">build layer option</param>
		public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
		{
			// Class and layer options are stored before the base build, which reads them through
			// the virtual value methods.
			m_clsOpt = lyrOpts.ClassOption;
			m_lyrOpt = lyrOpts.LayerOption;
			base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);

			if (layer != null)
			{
				// Styling is applied after the base build and reuses the layer's own DO option and
				// cut-off.
				UpdateLayer2DH(lyrOpts.LayerOption, lyrOpts.Level, layer.WQOption, layer.DOCutoff, ref layer);
			}
		}

		/// <summary>
		/// Get plane view array
		/// </summary>
		/// <param name="cellIdx">queried cell index, all cells un-query</param>
		/// <param name="time">time (model seconds)</param>
		/// <param name="timeIdx">simulation time index</param>
		/// <param name="lyrOpts">layer aggregation, class option and aggregation level</param>
		/// <returns>2D array [class][cell]</returns>
		public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
		{
			try
			{
				// Depths and bottoms are read with the caller's original time and index, before
				// timeIdx is resolved below.
				var depths = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
				float[] bottoms = null;
				if (lyrOpts.LayerOption == VerticalAggregation.LYR_OPT_BELV) bottoms = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx);
				if (time >= 0)
				{
					timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
				}
				// Negative indices are clamped to 0, so the IC is shown.
				if (timeIdx < 0) timeIdx = 0;

				float[][][] valuesCLK = GetValues(time, timeIdx, cellIdx);
				if (valuesCLK == null) return null;

				/*** get the cell queried **/
				int LC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
				int idx;
				// Sized by m_NC. GetValues must return at least m_NC classes for the loop below.
				float[][] valuesCC = new float[m_NC][];
				for (int ic = 0; ic < m_NC; ic++)
				{
					valuesCC[ic] = new float[LC];
					for (int iLC = 0; iLC < LC; iLC++)
					{
						idx = (cellIdx == null) ? iLC : cellIdx[iLC];
						Cell cell = m_model.Grid.Cells[idx];
						float depth = (depths == null) ? cell.Depth : depths[iLC];
						float bottom = (bottoms == null) ? cell.BELV : bottoms[iLC];
						if (m_NK == 1)
						{
							// Cells with depth at or below HOFF are dry and get NaN. A
							// single-layer grid takes layer 0 directly, with no vertical
							// aggregation.
							valuesCC[ic][iLC] = (depths != null && depths[iLC] <= m_model.HOFF) ? float.NaN : valuesCLK[ic][iLC][0];
						}
						else
						{
							// Multi-layer cells are reduced to one value by the chosen layer
							// option. Only the first element of the aggregation result is kept.
							valuesCC[ic][iLC] = (depths != null && depths[iLC] <= m_model.HOFF) ? float.NaN : VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, valuesCLK[ic][iLC], depth, bottom, lyrOpts.Level)[0];
						}
					}
				}

				return GetClassValues(valuesCC, lyrOpts.ClassOption, cellIdx);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Get values of all class aggregated by class option
		/// </summary>
		/// <param name="values">all values in [class][cell], class index is zero base e.g, index=0 is CHL class #1</param>
		/// <param name="clsOpt">class option: see also ClassOption, average all classes if -1, sum all classes if 0, or specific class if >0 </param>
		/// <param name="cellIdx">cell index queried</param>
		/// <returns>Values have first dimension, [class/specific class][cell]</returns>
		public virtual float[][] GetClassValues(float[][] values, int clsOpt, int[] cellIdx = null)
		{
			// clsOpt must be -1 (average), 0 (sum) or a 1-based class number no larger than the
			// class count.
			if (values == null || clsOpt < -1 || clsOpt > values.Length) return null;
			int LC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
			int NC = values.Length;
			float[][] valuesC = ArrayResize.New<float>(1, LC);
			int n;
			if (clsOpt > 0)
			{
				// The selected class row is returned by reference, not copied.
				valuesC[0] = values[clsOpt - 1];
			}
			else
			{
				for (int iLC = 0; iLC < LC; iLC++)
				{
					valuesC[0][iLC] = 0;
					n = 0;
					for (int ic = 0; ic < NC; ic++)
					{
						// A NaN class makes the cell NaN. Later additions keep it NaN, so any NaN
						// class gives NaN for the cell.
						if (!float.IsNaN(values[ic][iLC]))
						{
							valuesC[0][iLC] += values[ic][iLC];
							n++;
						}
						else
							valuesC[0][iLC] = float.NaN;
					}
					// Average divides by the count of non-NaN classes. For example, classes 2 and
					// 4 average to 3.
					if (clsOpt == -1) valuesC[0][iLC] /= n;
				}
			}
			return valuesC;
		}

		/// <summary>
		/// Get values of all class aggregated by class option
		/// </summary>
		/// <param name="values">all values in [class][layer], class index is zero base e.g, index=0 is CHL class #1</param>
		/// <param name="clsOpt">class option: see also ClassOption, average all classes if -1, sum all classes if 0, or specific class if >0 </param>
		/// <returns>Values of the specific class or aggregated classes [layer]</returns>
		public virtual float[] GetClassLayerdValuesHF(float[][] values, int clsOpt)
		{
			try
			{

				if (values == null || clsOpt < -1 || clsOpt > values.Length) return null;
				int NC = values.Length;
				int KC = m_model.Grid.KC;
				// Length KC. Every class row must have at least KC layers for the aggregation
				// loop.
				float[] valuesC = ArrayResize.New<float>(KC);
				int n;
				if (clsOpt > 0)
				{
					// Returns the class row by reference. The KC-length array allocated above is
					// discarded.
					valuesC = values[clsOpt - 1];
				}
				else
				{
					for (int iLC = 0; iLC < KC; iLC++)
					{
						valuesC[iLC] = 0;
						n = 0;
						for (int ic = 0; ic < NC; ic++)
						{
							if (!float.IsNaN(values[ic][iLC]))
							{
								valuesC[iLC] += values[ic][iLC];
								n++;
							}
							else
								valuesC[iLC] = float.NaN;
						}
						// For example, layer values 1, 2 and 6 average to 3. NaN handling follows
						// GetClassValues.
						if (clsOpt == -1) valuesC[iLC] /= n;
					}
				}
				return valuesC;
			}
			catch (Exception)
			{
				return null;
			}
		}

		#region 2DV Method
		/// <summary>
		/// Build layer 2DV
		/// </summary>
		/// <param name="layer">2DV layer to be built</param>
		/// <param name="time">model time positive, ignore if negative</param>
		/// <param name="timeIdx">simulation time index</param>
		/// <param name="lyrOpts">aggregation option</param>
		/// <param name="cellIdx">query cell index list</param>
		/// <returns>aggregated layered value [cell index but only 2D cell][layer index]</returns>
		public override float[][] BuildLayer2DV(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx)
		{
			m_clsOpt = lyrOpts.ClassOption;
			// The class option is stored before the base build so the virtual value reads use it.
			float[][] values = base.BuildLayer2DV(ref layer, time, timeIdx, lyrOpts, cellIdx);
			// Styling runs after the build using the layer's own DO settings.
			UpdateLayer2DV(lyrOpts.ClassOption, lyrOpts.Level, layer.WQOption, layer.DOCutoff, ref layer);
			return values;
		}

		protected void UpdateLayer2DV(int clsOpt, object level, int DOOpt, float DOCutOff, ref EFDC_Layer layer, bool is3D = false)
		{
			if (layer == null)
			{
				return;
			}
			// Layers changed by the user keep their styling.
			if (layer.IsUserChanged)
			{
				return;
			}
			layer.Format = "{0:####0.##}";
			layer.WQOption = DOOpt;
			layer.DOCutoff = DOCutOff;
			switch (ID)
			{

				case Parameters.WQ_Zone: // 2021-05-03
					layer.Format = "{0:####0}"; //9999
					break;

				case Parameters.WQ_LimPC:
				case Parameters.WQ_LimPD:
				case Parameters.WQ_LimPG:
				case Parameters.WQ_LimNC:
				case Parameters.WQ_LimND:
				case Parameters.WQ_LimNG:
				case Parameters.WQ_LimLC:
				case Parameters.WQ_LimLD:
				case Parameters.WQ_LimLG:
				case Parameters.WQ_LimTC:
				case Parameters.WQ_LimTD:
				case Parameters.WQ_LimTG:
				case Parameters.WQ_LimAC:
				case Parameters.WQ_LimAD:
				case Parameters.WQ_LimAG:
					// The per-group limitation factors are fractions. The ramp is fixed to a
					// reversed 0..1 scale.
					layer.ColorRamp.IsAuto = false;
					layer.ColorRamp.IsReverse = true;
					layer.ColorRamp.IsReverseLegend = true;
					layer.ColorRamp.SetLimits(0, 1);
					break;

				case Parameters.WQ_DOX:
					if (DOOpt == 0)
					{
						layer.ColorRamp.IsReverse = true;
						layer.ColorRamp.IsReverseLegend = true;
					}
					else if (DOOpt == 1)// DO saturation
					{
						// Units switch to percent for DO saturation and cut-off. The change
						// persists on this parameter.
						m_units = new Units[2] { new UnitPercent(), new UnitPercent() };
						layer.ColorRamp.IsReverse = true;
						layer.ColorRamp.IsReverseLegend = true;
					}
					else if (DOOpt == 2)// DO concentration cut off
					{
						m_units = new Units[2] { new UnitPercent(), new UnitPercent() };
						layer.ColorRamp.IsReverse = false;
						layer.ColorRamp.IsReverseLegend = false;
					}
					break;
			}
		}

		/// <summary>
		/// Get values of duration curve
		/// </summary>
		/// <param name="timeIdxBegin">beginning time index</param>
		/// <param name="timeIdxEnd">end time index</param>
		/// <param name="lyrOpts">layer aggregation option, class option and level</param>
		/// <param name="cellIdx">queried cell indexes</param>
		/// <param name="m_diag">progress diagnostic</param>
		/// <returns>[cell][time][value]</returns>
		public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
		{
			float[][][] values = null;

			double[] times = m_model.GetTimes(ID, false, null);
			// The end index is clipped to the last available snapshot. It is passed by ref, so the
			// caller sees the clipped value.
			timeIdxEnd = (times == null) ? timeIdxEnd : Math.Min(timeIdxEnd, times.Length - 1);

			// Inclusive range. For example, indices 5..9 give 5 snapshots.
			int NT = timeIdxEnd - timeIdxBegin + 1;//all time snapshots
			int LC = cellIdx.Length;
			int idxC;
			int timeIdx;
			float[][][] values1 = new float[1][][];
			float[] depths = null;
			float[] bottoms = null;

			// Each cell and time slot holds up to 3 values from the vertical aggregation. Slot 0
			// carries the aggregated value.
			ArrayResize.Resize3D(ref values, LC, NT, 3);

			//if output open close it after done reading all
			bool isOpened = m_out != null ? m_out.IsOpened : false;
			if (m_out != null && !isOpened)
				m_out.Open(false);

			var OUT = m_model.Results.OutputWS;
			bool isWSOpened = OUT != null ? OUT.IsOpened : false;
			if (OUT != null && !isWSOpened)
				OUT.Open(false);

			OutputWC oUTWC_ = null;
			bool isWCOpened = false;
			m_clsOpt = lyrOpts.ClassOption;
			m_lyrOpt = lyrOpts.LayerOption; // 2021-02-10
			// The water-column output is needed only for the bottom-elevation layer option, and
			// only when it is ready.
			if (lyrOpts.LayerOption == VerticalAggregation.LYR_OPT_BELV && m_model.Results.IsOutputWCReady)
			{
				oUTWC_ = m_model.Results.OutputWC;
				isWCOpened = oUTWC_.IsOpened;
				if (!isWCOpened) oUTWC_.Open(false);
			}

			//check ESC
			Utilities.isEscape = false;

			if (m_diag != null) m_diag.Reset(NT);
			if (times != null)
				timeIdxEnd = timeIdxEnd >= times.Length ? times.Length - 1 : timeIdxEnd;
			double time1 = 0;
			double timeEnd = (times == null) ? m_model.Timing.TEND : times[timeIdxEnd];
			for (int iT = 0; iT < NT; iT++)
			{
				timeIdx = timeIdxBegin + iT;
				if (Utilities.AskToESC("Cancel process!") || Utilities.isEscape)
				{
					// On cancel, NT and timeIdxEnd are shortened to the snapshots already filled.
					// The rest of values stays zero.
					NT = iT;
					timeIdxEnd = timeIdx - 1;
					break;
				}
				// Without a time list, every step uses TBEGIN as its model time.
				time1 = (times == null) ? m_model.Timing.TBEGIN : times[timeIdx];
				depths = m_model.Results.GetWaterDepth(time1, timeIdx, cellIdx);
				if (lyrOpts.LayerOption == VerticalAggregation.LYR_OPT_BELV)
				{
					bottoms = m_model.Results.GetBottomElevation(time1, timeIdx, cellIdx);
				}
				// Option -4 uses the withdrawal value of the BC group. That one value is written
				// to slot 0 of every queried cell.
				if (lyrOpts.LayerOption == -4)
				{
					int[] bcCells = GetBCCells(m_model, BCGroup);
					float[][] bcVals = GetLayeredValues(-1, timeIdx, lyrOpts, bcCells);

					// A failed read ends the series at the previous snapshot. The same applies to
					// the null check in the else branch.
					if (bcVals == null)
					{
						NT = iT;
						timeIdxEnd = timeIdx - 1;
						break;
					}
					float bcVal = GetValue_Withdrawal(m_model, time1, BCGroup, timeIdx, bcVals);

					for (int iLC = 0; iLC < LC; iLC++)
					{
						idxC = (cellIdx == null) ? iLC : cellIdx[iLC];
						Cell cell = m_model.Grid.Cells[idxC];
						float depth1 = (depths == null) ? cell.Depth : depths[iLC];
						values[iLC][iT][0] = bcVal;
						for (int iLPTC = 0; iLPTC < values[iLC][iT].Length; iLPTC++)
						{
							// Dry cells (depth <= HOFF) get NaN in all slots.
							if (depth1 <= m_model.HOFF)
							{
								values[iLC][iT][iLPTC] = float.NaN;
							}
						}
					}
				}
				else
				{
					values1[0] = GetLayeredValues(-1, timeIdx, lyrOpts, cellIdx);
					if (values1[0] == null)
					{
						NT = iT;
						timeIdxEnd = timeIdx - 1;
						break;
					}
					for (int iLC = 0; iLC < LC; iLC++)
					{
						idxC = (cellIdx == null) ? iLC : cellIdx[iLC];
						Cell cell = m_model.Grid.Cells[idxC];
						float depth1 = (depths == null) ? cell.Depth : depths[iLC];
						float bottom1 = (bottoms == null) ? cell.BELV : bottoms[iLC]; // 2020-12-21
						// The aggregation replaces the preallocated row, so its length sets the
						// slot count for this entry.
						values[iLC][iT] = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, values1[0][iLC], depth1, bottom1, lyrOpts.Level);
						for (int iLPTC = 0; iLPTC < values[iLC][iT].Length; iLPTC++)
						{
							if (depth1 <= m_model.HOFF)
							{
								values[iLC][iT][iLPTC] = float.NaN;
							}
						}
					}
				}
				if (m_diag != null)
				{
					m_diag.UpdateText(NT, iT, time1, timeEnd, false);
				}
			}
			// Readers are closed in the reverse of no fixed order. Each is closed only if it was
			// opened here.
			if (m_out != null && !isOpened) m_out.Close();
			if (oUTWC_ != null && !isWCOpened) oUTWC_.Close();
			if (OUT != null && !isWSOpened) OUT.Close();

			return values;
		}

		/// <summary>
		/// Get high frequency layered values aggregated by class option
		/// </summary>
		/// <param name="time">time (model seconds)</param>
		/// <param name="timeIdx">simulation time index</param>
		/// <param name="clsOpt">class option</param>
		/// <param name="isub">sub index (0 based)</param>
		/// <param name="nPts">number of points</param>
		/// <param name="iPt">point index</param>
		/// <param name="cell">cell</param>
		/// <returns>[layer]</returns>
		public override float[] GetLayeredValuesHF(double time, int timeIdx, int clsOpt, int isub, int nPts, int iPt, Cell cell = null)
		{
			float[][] valuesCLK = GetValuesHF(time, timeIdx, isub, nPts, iPt, cell);
			return GetClassLayerdValuesHF(valuesCLK, clsOpt);
		}

		public override float[][] GetTimeSeriesValuesHF(int timeIdxBegin, ref int timeIdxEnd, ref double[] times, float Tolerence, LayerOptions lyrOpts, Cell cell, IODiagnostic m_diag = null, bool isClose = true)
		{
			float[][] values = null;
			// Inclusive range of HF snapshot indices.
			int NT = timeIdxEnd - timeIdxBegin + 1;//all time snapshots

			int subIdx;
			int loc = GetLocationHF(cell, m_model, out subIdx);
			int timeIdx;
			float[][] values1 = null;
			// int.MinValue means the cell is not an HF location.
			if (loc == int.MinValue) return null;
			int nLoc = m_model.Linkage.Subsets[subIdx].Locations.Count;
			string path = GetFileNameHF(subIdx);
			if (!File.Exists(path)) return null;
			if (m_outHF == null)
			{
				m_outHF = new OutputHF_WQ(m_model, path);
			}
			bool isOpened = m_outHF.IsOpened;
			// A reader that is already open is closed when isClose is set. The read loop below
			// still uses it.
			if (!isOpened)
				m_outHF.Open(path, true);
			else if (isClose) m_outHF.Close();



			m_clsOpt = lyrOpts.ClassOption;
			m_lyrOpt = lyrOpts.LayerOption; // 2021-02-10
			// A file with no snapshots gives null.
			if (m_outHF.SnapShots == 0) { if (!isOpened) m_outHF.Close(); return null; }
			if (m_outHF.Times == null) m_outHF.Times = new double[m_outHF.SnapShots];
			// Slot 0 is forced to the run start time, whatever the file stored.
			m_outHF.Times[0] = m_model.Timing.TBEGIN;

			// Each time entry holds up to 3 aggregated values, as in GetTimeSeriesValues.
			ArrayResize.Resize2D(ref values, NT, 3);
			values1 = new float[NT][];

			Parameter depth = m_model.GetParameter(Parameters.WaterDepth);
			// The sub-index is 1-based and two digits. For example, subIdx 0 gives
			// "result_hf\water_surface_hf01.nc" under WorkPath.
			string pathWS = Path.Combine(m_model.WorkPath, string.Concat("result_hf\\", string.Format("{0}{1}.nc", "water_surface_hf", (subIdx + 1).ToString("D2"))));
			if (!File.Exists(pathWS))
			{
				if (!isOpened)
					m_outHF.Close();
				return null;
			}


			if (depth.OutputHF == null) depth.OutputHF = new OutputHF_HYD(m_model, pathWS);
			bool isWSOpened = depth.OutputHF.IsOpened;
			if (!isWSOpened)
				depth.OutputHF.Open(pathWS, true);
			else if (isClose)
			{
				depth.OutputHF.Close();
				if (!isOpened) m_outHF.Close();
				return null;
			}
			if (depth.OutputHF.Times == null) depth.OutputHF.Times = new double[depth.OutputHF.SnapShots];
			depth.OutputHF.Times[0] = m_model.Timing.TBEGIN;

			if (m_diag != null) m_diag.Reset(NT);
			float[][] values2 = null;

			//check ESC
			Utilities.isEscape = false;
			for (int iT = 0; iT < NT; iT++)
			{
				timeIdx = iT + timeIdxBegin;
				if (Utilities.AskToESC("Cancel process!") || Utilities.isEscape)
				{
					NT = iT;
					timeIdxEnd = timeIdx - 1;
					break;
				}
				// Time 0 makes GetLayeredValuesHF use timeIdx directly. The class option reduces
				// the classes to one layered row.
				values1[iT] = GetLayeredValuesHF(0, timeIdx, lyrOpts.ClassOption, subIdx, nLoc, loc, cell);
				if (values1[iT] == null)
				{
					NT = iT;
					timeIdxEnd = timeIdx - 1;
					break;
				}
				// Depth is read only for options that need it (-2 and bottom elevation). Other
				// options aggregate with depth and bottom set to 0.
				if (lyrOpts.LayerOption == -2 || lyrOpts.LayerOption == VerticalAggregation.LYR_OPT_BELV) //2020-10-01
				{
					values2 = depth.OutputHF.ReadDataHF(Parameters.WaterDepth, timeIdx, nLoc, loc, cell);
					// If the HF depth read fails, the static cell depth is used.
					float depth1 = (values2 != null) ? values2[0][0] : cell.Depth; // 2021-02-11
					float bottom = 0;
					if (lyrOpts.LayerOption == VerticalAggregation.LYR_OPT_BELV) // 2021-02-11
					{
						values2 = depth.OutputHF.ReadDataHF(Parameters.Bottom_Elevation, timeIdx, nLoc, loc, cell);
						bottom = (values2 != null) ? values2[0][0] : cell.BELV;
					}
					values[iT] = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, values1[iT], depth1, bottom, lyrOpts.Level);
				}
				else
				{
					values[iT] = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, values1[iT], 0, 0, lyrOpts.Level);
				}
				// Progress uses HF times only where the index is within the time array.
				if (m_diag != null && timeIdx < m_outHF.Times.Length)
				{
					m_diag.UpdateText(NT, iT, m_outHF.Times[timeIdx], m_model.Timing.TEND, true);
				}
			}
			// The HF time list is returned to the caller, including the overridden first entry.
			times = m_outHF.Times;

			// Non-short-circuit & is used, so both conditions are evaluated. A reader is closed
			// only if it was opened here and isClose is set.
			if (!isOpened & isClose) m_outHF.Close();
			if (!isWSOpened & isClose) depth.OutputHF.Close();
			return values;
		}

		/// <summary>
		/// Get layered values (reference CE_AggrHYD)
		/// </summary>
		/// <param name="time">time (model seconds), ignore if negative, timeIdx must be specified</param>
		/// <param name="timeIdx">simulation time index, used if model time is negative</param>
		/// <param name="lyrOpts">layer aggregation option</param>
		/// <param name="cellIdx">queried cell indexes, null if query all cells</param>
		/// <returns>[cell][layer] values</returns>
		public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
		{
			m_clsOpt = lyrOpts.ClassOption;
			float[][][] values = GetValues(time, timeIdx, cellIdx);
			if (values == null) return null;
			// Single-class parameters skip class aggregation and return [cell][layer] directly.
			if (m_NC == 1) //2020-06-02
			{
				return values[0];
			}
			// Here a class option below -1 returns null, so the -1 average is available through
			// this method.
			if (values == null || lyrOpts.ClassOption < -1 || lyrOpts.ClassOption > m_NC) return null;
			return GetClassValues(values, lyrOpts.ClassOption, cellIdx)[0];
		}

		/// <summary>
		/// Get values of all class aggregated by class option
		/// </summary>
		/// <param name="values">all values in [class][cell][layer], class index is zero base e.g, index=0 is CHL class #1</param>
		/// <param name="clsOpt">class option: see also ClassOption, average all classes if -1, sum all classes if 0, or specific class if >0 </param>
		/// <param name="cellIdx">cell index queried</param>
		/// <returns>Values have first dimension, [class/specific class][cell][layer]</returns>
		public override float[][][] GetClassValues(float[][][] values, int clsOpt, int[] cellIdx = null)
		{
			// clsOpt is -1 (average over non-NaN classes), 0 (sum) or a 1-based class up to m_NC.
			if (values == null || clsOpt < -1 || clsOpt > m_NC) return null;
			// The chosen class option is kept on the instance for later reads.
			m_clsOpt = clsOpt;
			int LC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
			float[][][] valuesCLK = ArrayResize.New<float>(1, LC, m_NK);
			int ic, k, n = 0, idx;
			for (int iLC = 0; iLC < LC; iLC++)
			{
				idx = (cellIdx == null) ? iLC : cellIdx[iLC];
				// Only active layers from KL-1 up are filled. Lower layers stay 0.
				for (k = m_model.Grid.Cells[idx].KL - 1; k < m_NK; k++)
				{
					valuesCLK[0][iLC][k] = 0;
					if (clsOpt > 0)
					{
						valuesCLK[0][iLC][k] = values[clsOpt - 1][iLC][k];
					}
					else
					{
						n = 0;
						for (ic = 0; ic < m_NC; ic++)
						{
							// NaN classes are skipped, as are classes beyond the supplied array,
							// so the sum covers only valid classes.
							if (ic < values.Length && !float.IsNaN(values[ic][iLC][k]))
							{
								valuesCLK[0][iLC][k] += values[ic][iLC][k];
								n++;
							}
						}
						// With no valid class, n is 0 and the 0/0 average is NaN. For example, 2,
						// NaN and 4 average to 3.
						if (clsOpt == -1) valuesCLK[0][iLC][k] /= n;
					}
				}
			}

			return valuesCLK;
		}

		#endregion
		#endregion

		public override string ToString()
		{
			return this.Desc;
		}
	}
}
