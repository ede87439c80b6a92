/*
 * Holds sediment bed layer data and builds the per-cell, per-layer bed initial condition arrays
 * stored on the model's SedimentModule (ThicknessIC, PorosityIC, VoidRatioIC, WetDensityIC,
 * MassIC, FractionIC, MassLayerIC, TopLayerIC). BedLayer is a template for one layer. SedimentBed
 * sizes those arrays and fills them in one of three ways: from the LayerData templates
 * (CreateSedimentBeds), from input fractions or masses (GenerateBeds), or from class SEDBO values
 * (GenerateUniformBed). Each fill finishes with SetTopLayer. CleanSedimentBeds and
 * UpdateLayerThickness repair and compact layers after edits. BedWC reads bed bottom elevations
 * back from a written output and must be closed after use.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
	/// <summary> Summary description for Bed.</summary>
	public class BedLayer
	{
		public float Thickness;
		public float WetDensity;
		public float Porosity;
		public float VoidRatio;
		/// <summary>
		/// One entry per sediment class; the constructor and ResizeArrays split them evenly, e.g.
		/// NSXD = 4 gives 0.25 each.
		/// </summary>
		public float[] MassFrac;
		
		/// <summary>
		/// VoidRatio is left at 0 here; CreateSedimentBeds derives void ratio from Porosity when it
		/// applies the template.
		/// </summary>
		public BedLayer(int NSXD)
		{
			Thickness = 0.5F;
			WetDensity = 1330F;
			Porosity = 0.8F;
			MassFrac = ArrayResize.Assign(NSXD, 1.0F / NSXD);
		}
		
		/// <summary>
		/// Sums the mass fractions, not masses, so a freshly built layer reports 1 (within float
		/// rounding).
		/// </summary>
		public float TotalMass
		{
			get
			{
				float total = 0F;
				for (int n = 0; n < MassFrac.Length; n++)
				{
					total += MassFrac[n];
				}
				return total;
			}
		}
		
		/// <summary>
		/// Any existing fractions are discarded and replaced by an even split over the new class
		/// count.
		/// </summary>
		public void ResizeArrays(int NSXD)
		{
			MassFrac = ArrayResize.Assign(NSXD, 1.0F / NSXD);
		}
		
		/// <summary>
		/// The MassFrac array keeps its length; only its entries are zeroed.
		/// </summary>
		public void Clear()
		{
			Thickness = 0F;
			WetDensity = 0F;
			Porosity = 0F;
			VoidRatio = 0F;
			Array.Clear(MassFrac, 0, MassFrac.Length);
		}
	}
	
	/// <summary>
	/// Reads bed bottom elevations from the model's OutputWC results for one snapshot at a time.
	/// </summary>
	public class BedWC
	{
		protected Model m_model;
		protected OutputWC m_output;
		protected SedimentBed m_bed;
		protected SedimentModule m_sed;
		protected string ErrorMessage;
		
		/// <summary>
		/// Opens the output and reads the bed top for timeId. The caller must call Close afterwards
		/// to release it.
		/// </summary>
		public BedWC(Model model, int timeId, int[] cellIdx = null)
		{
			ErrorMessage = "";
			// If the output is not ready every field stays null; ReadBottomElevations then returns
			// null and Close does nothing.
			if (model.Results.IsOutputWCReady)
			{
				m_model = model;
				m_sed = m_model.SedimentModule;
				m_bed = m_model.SedimentBed;
				m_output = m_model.Results.OutputWC;
				m_output.Open(false);
				m_output.ReadBedTop(timeId, cellIdx);
			}
		}

		/// <summary>
		/// Returns data only for 0 &lt; timeIdx &lt; SnapShots, so snapshot 0 always yields null.
		/// Without sediment output it hands back the grid's own BottomElevation array rather than a
		/// new one.
		/// </summary>
		public float[] ReadBottomElevations(int timeIdx, double timeValue = 0.0, int[] cellIdx = null)
		{
			float[] results = null;
			int snapShots = m_output != null ? m_output.SnapShots : 0;
			if (m_output != null && m_output.IsOpened && timeIdx > 0 && timeIdx < snapShots)
			{
				if (m_output.HasSediment == true)
				{
					float[][][] layData = null;
					if (cellIdx == null)
						layData = m_output.ReadData(Parameters.Bottom_Elevation, timeIdx, cellIdx);
					else
						layData = m_output.ReadCellData(Parameters.Bottom_Elevation, timeIdx, cellIdx);
					if (layData != null)
					{
						int i;
						// Results follow the order of cellIdx when given, otherwise all LC cells.
						// Only the first entry of the first layer block of each cell is kept.
						int CLN = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
						results = new float[CLN];
						for (i = 0; i < CLN; i++)
							results[i] = layData[0][i][0];
					}
				}
				else
					return m_model.Grid.BottomElevation;
			}
			return results;
		}
		
		public void Close()
		{
			if (m_output != null && m_output.IsOpened)
				m_output.Close();
		}
	}
	
	public class SedimentBed
	{
		protected Model m_model;
		protected SedimentModule m_sed;
		protected int m_LC;
		protected int m_KB;
		protected string ErrorMessage;
		
		public int Precision;
		
		/// <summary>
		/// Per-cell map of LC entries; Initialize_BedMap sets every entry to 1.
		/// </summary>
		public int[] BedMap;
		
		public int ISEDDT;
		public double SEDSTEP;
		public double SEDSTART;
		public int IMORPH;
		public double BEDPORC;
		public double MorphD;
		public int NSEDFLUME;
		public int ISBEDMAP;
		public int NBEPAIR;
		public int NBESER;
		public bool bSEDFLUME = true;
		
		public int MaxUniformLayers;

		/// <summary>
		/// Template layers indexed by layer k. ResizeUniformLayerArrays keeps the length equal to
		/// KB, and CreateSedimentBeds copies the first tKB of them into every selected cell.
		/// </summary>
		public BedLayer[] LayerData;
			
		public float MinDepthApply;
		public Dictionary<string, string> header = new Dictionary<string, string>();
		
		/// <summary>
		/// The model's SedimentModule must already exist, because ResizeArrays resizes arrays that
		/// live on it.
		/// </summary>
		public SedimentBed(Model model)
		{
			ErrorMessage = "";
			Precision = 5;
			
			ISEDDT = 1;
			SEDSTEP = 1.0;
			SEDSTART = 1.0;
			BEDPORC = 0.4;

			m_model = model;
			m_sed = m_model.SedimentModule;
			ResizeArrays(m_model.Grid.LC, m_model.KB, m_model.NSXD);
		}
		
		public virtual void UpdateCellIndices()
		{
			m_model.Grid.UpdateCellArray(ref BedMap, 0);
		}
		
		public void Initialize_BedMap()
		{
			if (m_model != null && m_model.Grid != null && m_model.Grid.LC > 0)
			{
				BedMap = new int[m_model.Grid.LC];
				for (int L = 0; L < m_model.Grid.LC; L++)
					BedMap[L] = 1;
			}
		}
		
		/// <summary>
		/// Shapes used throughout: 2D arrays are [cell][layer] and 3D arrays are
		/// [class][cell][layer], as the indexing in the other methods shows.
		/// </summary>
		public void ResizeArrays(int newLC, int newKB, int NSXD)
		{
			m_LC = newLC;
			m_KB = newKB;
			ArrayResize.Resize1D(ref BedMap, newLC);
			
			ArrayResize.Resize2D(ref m_sed.ThicknessIC, newLC, newKB);
			ArrayResize.Resize2D(ref m_sed.WetDensityIC, newLC, newKB);
			ArrayResize.Resize2D(ref m_sed.PorosityIC, newLC, newKB);
			ArrayResize.Resize2D(ref m_sed.VoidRatioIC, newLC, newKB);
			ArrayResize.Resize3DBedLay(ref m_sed.MassIC, NSXD, newLC, newKB);
			ArrayResize.Resize3DBedLay(ref m_sed.FractionIC, NSXD, newLC, newKB);
			ArrayResize.Resize2D(ref m_sed.MassLayerIC, newLC, newKB);
            ArrayResize.Resize1D(ref m_sed.TopLayerIC, newLC);
		
			// uniform suspended sediment
			ResizeUniformLayerArrays(ref LayerData, newKB, NSXD);
		}
		
		/// <summary>
		/// Handles three cases. Null creates KB default layers. A different length keeps the first
		/// min(old, new) layers and appends defaults, e.g. old 3 to new 5 keeps 0 to 2 and creates
		/// 3 and 4. The same length only resizes MassFrac where the class count changed.
		/// </summary>
		public static void ResizeUniformLayerArrays(ref BedLayer[] LayerData, int newKB, int NSXD)
		{
			if (LayerData == null)
			{
				LayerData = new BedLayer[newKB];
				for (int k = 0; k < newKB; k++)
					LayerData[k] = new BedLayer(NSXD);
			}
			else if (LayerData.Length != newKB)
			{
				int oldKB = LayerData.Length;
				BedLayer[] newData = new BedLayer[newKB];

				// Preserve existing entries
				for (int k = 0; k < oldKB && k < newKB; k++)
				{
					// A null slot within the kept range is replaced by a default layer.
					newData[k] = LayerData[k] ?? new BedLayer(NSXD);
					// Resize inner MassFrac if its length differs
					if (newData[k].MassFrac.Length != NSXD)
					{
						newData[k].ResizeArrays(NSXD);
					}
				}

				// Initialize new entries
				for (int k = oldKB; k < newKB; k++)
				{
					newData[k] = new BedLayer(NSXD);
				}

				LayerData = newData;
			}
			else
			{
				// Same length — just ensure inner arrays are sized correctly
				foreach (var layer in LayerData)
				{
					if (layer.MassFrac.Length != NSXD)
					{
						layer.ResizeArrays(NSXD);
					}
				}
			}
		}
		
		/// <summary>
		/// Despite the name, it returns a thickness-weighted mean of each layer's fraction-weighted
		/// diameter. For example, layers of thickness 0.1 and 0.3 with weighted diameters 20 and 40
		/// give (2 + 12) / 0.4 = 35. thickness is [cell][layer] and fraction is
		/// [class][cell][layer]. Any exception is written to the console and null is returned.
		/// </summary>
		public float[] GetBedD50(int[] topLayer, float[][] thickness, float[][][] fraction, int lyrIdx, int[] cellIdx = null)
		{
			int botIdx = 0;
			int topIdx = 0;
			double fracD;
			try
			{
				int i, j, k;
                int CLN = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
				float[] D50 = new float[CLN];
                int NSX = m_model.NSED + m_model.NSND;
				// With zero or one class, no per-cell data is read: every cell gets the single
				// class diameter, or 0 when there is none.
				if (NSX <= 1)
				{
					D50[0] = NSX == 1 ? (float)m_sed.Classes[0].SEDDIA : 0f;
					for (j = 1; j < CLN; j++)
						D50[j] = D50[0];
					return D50;
				}

				double[] dia = new double[NSX];

				// Diameters that are not positive are replaced by 10, and this value is written
				// back into the class object, so the call changes the sediment classes.
				if (m_sed.IsSedZLJ)
				{
					for (i = 0; i < NSX; i++)
					{
						if (m_sed.Classes[i].D50 <= 0)
						{
							m_sed.Classes[i].D50 = 10.0f;
						}
						dia[i] = m_sed.Classes[i].D50;
					}
				}
				else
				{
					for (i = 0; i < NSX; i++)
					{
						if (m_sed.Classes[i].SEDDIA <= 0.0)
						{
							m_sed.Classes[i].SEDDIA = 10.0;
						}
						dia[i] = m_sed.Classes[i].SEDDIA;
					}
				}

				for (j = 0; j < CLN; j++)
				{
					// lyrIdx 0 averages all KB layers, -2 uses each cell's top layer from
					// topLayer, and a positive value selects that one-based layer.
					if (lyrIdx == 0)
					{
						botIdx = 0;
						topIdx = m_model.KB;
					}
					else if (lyrIdx == -2)
					{
						// topLayer holds one-based layer numbers, so subtracting 1 gives the array
						// index.
						botIdx = topLayer[j] - 1;
						topIdx = botIdx + 1;
					}
					else if (lyrIdx > 0)
					{
						botIdx = lyrIdx - 1;
						topIdx = botIdx + 1;
					}

					double thickTotal = 0.0;
					double dThick = 0.0;
					for (k = botIdx; k < topIdx; k++)
					{
						fracD = 0.0;

						// do not consider bed porosity 0 for making total equal 100%
						for (i = 1; i < NSX; i++)
							fracD = fracD + fraction[i][j][k] * dia[i];

                        thickTotal += thickness[j][k];
                        dThick = dThick + (fracD * thickness[j][k]);
					}
                    // A zero total thickness gives 0, and a negative total gives NaN.
                    if (thickTotal > 0.0)
                        D50[j] = (float)(dThick / thickTotal);
                    else if (thickTotal == 0.0)
						D50[j] = 0f;
					else
						D50[j] = float.NaN;
				}
				return D50;
			}
			catch (Exception ex)
			{
				Console.WriteLine(Constants.ErrorPrefix + "GetBedD50: " + ex.Message);
				return null;
			}
		}
		
		/// <summary>
		/// With morphology on, the change is the current bottom elevation minus the grid cell's
		/// BELV, and cellIdx maps each result slot to its grid cell. Otherwise it is the supplied
		/// thickness minus the initial thickness aggregated from ThicknessIC. If either array is
		/// null, all entries stay zero.
		/// </summary>
		public float[] GetBedDelta(double time, int timeIdx, int[] cellIdx, float[] thick, int[] topLayer)
		{
			int CLN = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
			float[] deltaBed = new float[CLN];
			if (m_model.IsMorphologyOn == true)
			{
				int i, j;
				j = 0;
				float[] btmElev = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx, false);
				for (i = 0; i < CLN; i++)
				{
					j = cellIdx == null ? i : cellIdx[i];
					deltaBed[i] = btmElev[i] - m_model.Grid.Cells[j].BELV;
				}
			}
			else
			{
				float[][][] thickness = new float[][][] { m_sed.ThicknessIC };
				float[] initThick = VerticalAggregation.AggregationBed(m_model, -3, topLayer, thickness[0], thickness[0], cellIdx);
				if (thick != null & initThick != null)
				{
					for (int n = 0; n < CLN; n++)
                    {
                        deltaBed[n] = thick[n] - initThick[n];
                    }
                }
			}
			return deltaBed;
		}
		
		/// <summary>
		/// Copies one cell's MassIC into a [class][layer] array. An index at or above LC returns
		/// null. Only the first m_KB columns are filled.
		/// </summary>
		public float[][] MassByCell(int cellIdx)
		{
			float[][] cellHist = null;
			if (cellIdx >= m_model.Grid.LC)
				return null;
			int NSXD = m_model.NSXD;
			ArrayResize.Resize2D(ref cellHist, NSXD, m_KB + 1);
			for (int k = 0; k < NSXD; k++)
			{
				for (int j = 0; j < m_KB; j++)
				{
					cellHist[k][j] = m_sed.MassIC[k][cellIdx][j];
				}
			}
			return cellHist;
		}

		/// <summary>
		/// Same as MassByCell but for FractionIC, with exactly m_KB columns.
		/// </summary>
		public float[][] FracByCell(int cellIdx)
		{
			float[][] cellHist = null;
			if (cellIdx >= m_model.Grid.LC)
				return null;
			int NSXD = m_model.NSXD;
			ArrayResize.Resize2D(ref cellHist, NSXD, m_KB);
			for (int k = 0; k < NSXD; k++)
			{
				for (int j = 0; j < m_KB; j++)
					cellHist[k][j] = m_sed.FractionIC[k][cellIdx][j];
			}
			return cellHist;
		}
		
		/// <summary>
		/// Stores a one-based top layer per cell: the first layer, in scan order, whose thickness
		/// is at least 1e-07. ZLJ scans upward from index 0 and defaults to KB, e.g. thicknesses
		/// [0, 0.3, 0.2] give 2. The other mode scans downward from KB-1 and defaults to 1, e.g.
		/// [0.2, 0.1, 0] give 2.
		/// </summary>
		public void SetTopLayer(int[] cellIdx = null)
		{
			int cellCount = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
			int i, j;
			for (i = 0; i < cellCount; i++)
			{
				int L = cellIdx == null ? i : cellIdx[i];
				if (m_sed.IsSedZLJ)
				{
					for (j = 0; j < m_model.KB; j++)
					{
						if (m_sed.ThicknessIC[L][j] >= 1e-07)
						{
							m_sed.TopLayerIC[L] = j + 1;
							break;
						}
					}
					if (j >= m_model.KB && m_model.KB > 0)
                        m_sed.TopLayerIC[L] = m_model.KB;
				}
				else
				{
					// With no layers, the cell's TopLayerIC value is left as it was.
					if (m_model.KB <= 0)
						continue;
					j = m_model.KB - 1;
					for (; j >= 0; j--)
					{
						if (m_sed.ThicknessIC[L][j] >= 1e-07)
						{
							m_sed.TopLayerIC[L] = j + 1;
							break;
						}
					}
					if (j < 0)
                        m_sed.TopLayerIC[L] = 1;
				}
			}
		}
		
		/// <summary>
		/// Mass per class = fraction × thickness × (wet density − 1000 × porosity) × 1000. For
		/// example, 0.5 × 0.1 × (1330 − 800) × 1000 = 26500. The same formula appears in
		/// CreateSedimentBeds, UpdateSedimentBeds and GenerateBeds.
		/// </summary>
		public float[] SetBedMass(int idx, int l, int k, float thick)
		{
			int NSXD = m_model.NSXD;
			float[] mass = new float[NSXD];
			
			for (int n = 0; n < NSXD; n++)
				mass[n] = m_sed.FractionIC[n][l][k] * thick * (m_sed.WetDensityIC[l][k] - m_sed.PorosityIC[l][k] * 1000f) * 1000f;
			return mass;
		}
		
		/// <summary>
		/// cellIdx only sets the row count; Mass is read by position i, so it must already be in
		/// that same cell order.
		/// </summary>
		public float[][] GetAllClassesMass(float[][][] Mass, int[] cellIdx = null)
		{
			int CLN = cellIdx == null ? m_LC : cellIdx.Length;
			float[][] allClassesMass = ArrayResize.New<float>(CLN, m_KB);
			int NSXD = Mass.Length;
			for (int i = 0; i < CLN; i++)
			{
				for (int j = 0; j < m_KB; j++)
				{
					for (int k = 0; k < NSXD; k++)
						allClassesMass[i][j] += Mass[k][i][j];
				}
			}
			return allClassesMass;
		}
		
		/// <summary>
		/// A denominator of zero (WD equal to 1000 × por) is skipped, leaving the thickness at 0.
		/// </summary>
		public float SetBedThickness(float mass, float WD, float por)
		{
			int NSXD = m_model.NSXD;
			float thickness = 0f;
			for (int n = 0; n < NSXD; n++)
			{
				if (WD - (1000f * por) != 0f)
					thickness = thickness + (mass / 1000f) / (WD - 1000f * por);
			}
			return thickness;
		}
		
		/// <summary>
		/// Rebuilds every layer of cell L from its class masses. Thickness is the sum over classes
		/// of mass / ((1 − por) / SDEN). Negative masses and their fractions are zeroed. When a
		/// layer has mass, its porosity, void ratio (e.g. 0.4 gives 0.667), wet density and
		/// fractions (mass_n / total) are refreshed; otherwise the layer is emptied.
		/// </summary>
		public void UpdateLayerThickness(int L)
		{
			float por, mass;
			double sped, voleff;
			for (int z = 0; z < m_model.KB; z++)
			{
				// The thickness uses BEDPORC when the stored porosity is not positive, but the
				// stored value is only replaced later, and only if the layer has mass.
				por = m_sed.PorosityIC[L][z] > 0 ? m_sed.PorosityIC[L][z] : (float) BEDPORC;
				m_sed.ThicknessIC[L][z] = 0;
				mass = 0f;
				for (int n = 0; n < m_model.NSXD; n++)
				{
					if (m_sed.MassIC[n][L][z] >= 0)
					{
						sped = 1.0 / m_sed.Classes[n].SDEN;
						voleff = (1 - por) * sped;
						m_sed.ThicknessIC[L][z] = (float) (m_sed.ThicknessIC[L][z] + m_sed.MassIC[n][L][z] / voleff);
						mass += m_sed.MassIC[n][L][z];
					}
					else
					{
						m_sed.MassIC[n][L][z] = 0f;
						m_sed.FractionIC[n][L][z] = 0f;
					}
				}
				if (mass > 0f)
				{
					if (m_sed.PorosityIC[L][z] <= 0f || m_sed.PorosityIC[L][z] > 1f)
						m_sed.PorosityIC[L][z] = (float) BEDPORC;
					m_sed.VoidRatioIC[L][z] = m_sed.PorosityIC[L][z] / (1f - m_sed.PorosityIC[L][z]);
					m_sed.WetDensityIC[L][z] = m_sed.PorosityIC[L][z] * 1000f + mass / m_sed.ThicknessIC[L][z] / 1000f;
					for (int n = 0; n < m_model.NSXD; n++)
						m_sed.FractionIC[n][L][z] = m_sed.MassIC[n][L][z] / mass;
				}
				else
				{
					m_sed.ThicknessIC[L][z] = 0f;
					for (int n = 0; n < m_model.NSXD; n++)
					{
						m_sed.MassIC[n][L][z] = 0f;
						m_sed.FractionIC[n][L][z] = 0f;
					}
				}
			}
		}
		
		/// <summary>
		/// Copies the first tKB LayerData templates into every cell, or only the cells flagged in
		/// m_cells. tKB must not exceed either LayerData.Length or KB. Out-of-range porosities
		/// (outside 0.001 to 0.999) fall back to BEDPORC, and BEDPORC itself falls back to 0.4.
		/// </summary>
		public void CreateSedimentBeds(int tKB, bool[] m_cells = null)
		{
			// Collects the touched cells so SetTopLayer updates only those; it is null when all
			// cells are written.
			List<int> used = (m_cells == null)? null : new List<int>();

			if (BEDPORC < 0.001 || BEDPORC > 0.999)
				BEDPORC = 0.4;
			for (int s = 0; s < tKB; s++)
			{
				// The fallback is written into the shared template itself, not only into the
				// cells.
				if (LayerData[s].Porosity < 0.001 || LayerData[s].Porosity > 0.999)
					LayerData[s].Porosity = (float) BEDPORC;
			}
			for (int l = 0; l < m_model.Grid.LC; l++)
			{
				if (m_cells == null || m_cells[l])
				{
					if (used != null)
						used.Add(l);
					for (int z = 0; z < tKB; z++)
					{
						m_sed.ThicknessIC[l][z] = LayerData[z].Thickness;
						m_sed.PorosityIC[l][z] = LayerData[z].Porosity;
						// A porosity of exactly 1 leaves that cell's existing void ratio
						// unchanged, which avoids a division by zero.
						if (LayerData[z].Porosity != 1f)
							m_sed.VoidRatioIC[l][z] = LayerData[z].Porosity / (1f - LayerData[z].Porosity);
						for (int n = 0; n < m_model.NSXD; n++)
							m_sed.FractionIC[n][l][z] = LayerData[z].MassFrac[n];
						m_sed.WetDensityIC[l][z] = 0f;
						for (int n = 0; n < m_model.NSXD; n++)
						{
							if (m_sed.Classes[n].SDEN != 0.0)
							{
								// Wet density adds the class-weighted solid term (1 − por) / SDEN
								// / 1000 to the water term 1000 × por below. Classes with SDEN of
								// 0 contribute nothing.
								double sped = (1f - m_sed.PorosityIC[l][z]) / m_sed.Classes[n].SDEN / 1000.0;
								m_sed.WetDensityIC[l][z] = (float) (m_sed.WetDensityIC[l][z] + sped * m_sed.FractionIC[n][l][z]);
							}
						}
						m_sed.WetDensityIC[l][z] = m_sed.WetDensityIC[l][z] + (1000f * m_sed.PorosityIC[l][z]);
						for (int n = 0; n < m_model.NSXD; n++)
						{
							m_sed.MassIC[n][l][z] = m_sed.FractionIC[n][l][z] * m_sed.ThicknessIC[l][z] * (m_sed.WetDensityIC[l][z] - 1000f * m_sed.PorosityIC[l][z]) * 1000f;
						}
					}
				}
			}
			if (used != null)
			{
				int[] used2 = used.ToArray();
				SetTopLayer(used2);
			}
			else
				SetTopLayer(null);
		}
		
		/// <summary>
		/// Recomputes class masses from fraction, thickness and wet density for all cells. Layers
		/// with no thickness lose their masses and fractions. Then the top layer is refreshed for
		/// every cell.
		/// </summary>
		public void UpdateSedimentBeds()
		{
			bool bVoidRatio = false;
			for (long i = 0; i < m_model.Grid.LC; i++)
			{
				for (int j = 0; j < m_model.KB; j++)
				{
					if (m_sed.ThicknessIC[i][j] <= 0f)
					{
						for (int k = 0; k < m_model.NSXD; k++)
						{
							m_sed.FractionIC[k][i][j] = 0f;
							m_sed.MassIC[k][i][j] = 0f;
						}
					}
					else
					{
						bVoidRatio = false;
						// Above the bottom layer, a near-zero porosity causes porosity, void ratio
						// and fractions to be taken from the layer below. The wet density of the
						// layer below is added to this layer's own value, not copied.
						if (m_sed.PorosityIC[i][j] <= 0.01f && j > 0)
						{
							// Most likely the "suspended" layer is empty and we treat it as all bottom sediments fractions
							m_sed.PorosityIC[i][j] = m_sed.PorosityIC[i][j - 1];
							m_sed.VoidRatioIC[i][j] = m_sed.VoidRatioIC[i][j - 1];
							m_sed.WetDensityIC[i][j] = m_sed.WetDensityIC[i][j] + m_sed.WetDensityIC[i][j - 1];
							bVoidRatio = true;
						}
						// The void ratio is recomputed from porosity whether or not a value was
						// copied above.
						m_sed.VoidRatioIC[i][j] = m_sed.PorosityIC[i][j] / (1f - m_sed.PorosityIC[i][j]);
						for (int k = 0; k < m_model.NSXD; k++)
						{
							if (bVoidRatio)
								m_sed.FractionIC[k][i][j] = m_sed.FractionIC[k][i][j - 1];

							m_sed.MassIC[k][i][j] = m_sed.FractionIC[k][i][j] * m_sed.ThicknessIC[i][j] * (m_sed.WetDensityIC[i][j] - 1000f * m_sed.PorosityIC[i][j]) * 1000f;
						}
					}
				}
			}
			SetTopLayer(null);
		}
		
		/// <summary>
		/// Clears classes [0, NSED) when isCohesive, otherwise [NSED, NSXD). For example, NSED 2
		/// and NSXD 5 clears 0 and 1, or 2 to 4. Each cell is then rebuilt from its remaining mass,
		/// and layers are cleaned with a minimum thickness of 0.001.
		/// </summary>
		public void TurnOffCohesiveOrNonConhesive(bool isCohesive)
		{
			int SEDTOP = isCohesive ? m_model.NSED : m_model.NSXD;
			int SEDSRT = isCohesive ? 0 : m_model.NSED;
			
			for (int L = 0; L < m_model.Grid.LC; L++)
			{
				for (int K = 0; K < m_model.KB; K++)
				{
					int i;
					for (i = SEDSRT; i < SEDTOP; i++)
					{
						m_sed.MassIC[i][L][K] = 0f;
						m_sed.FractionIC[i][L][K] = 0f;
					}
				}
				UpdateLayerThickness(L);
			}
			CleanSedimentBeds(0.001f);
		}
		
		/// <summary>
		/// Negative class masses count as zero.
		/// </summary>
		private float TotalMass(int L, int k)
		{
			float stMass = 0f;
			for (int n = 0; n < m_model.NSXD; n++)
				stMass += (m_sed.MassIC[n][L][k] < 0f) ? 0.0f : m_sed.MassIC[n][L][k];
			return stMass;
		}
		/// <summary>
		/// Two passes per cell. First, each layer that is too thin, too thick (over 1000) or too
		/// light (mass ≤ 0.1) is zeroed, including bed toxics when toxics are on. Other layers get
		/// their porosity repaired. Second, thin layers are merged with the layer above, compacting
		/// the remaining layers toward index 0.
		/// </summary>
		public void CleanSedimentBeds(float minThick)
		{
			int j;
			float mass;

			if (BEDPORC < 0.001 || BEDPORC > 0.999)
				BEDPORC = 0.4;
			for (int L = 0; L < m_model.Grid.LC; L++)
			{
				// Clear out "bad" layers based on minThick
				for (j = 0; j < m_model.KB; j++)
				{
					mass = TotalMass(L, j);
					if (m_sed.ThicknessIC[L][j] <= minThick || mass <= 0.1 || m_sed.ThicknessIC[L][j] > 1000f)
					{
						m_sed.ThicknessIC[L][j] = 0f;
						m_sed.WetDensityIC[L][j] = 0f;
						m_sed.PorosityIC[L][j] = 0f;
						m_sed.VoidRatioIC[L][j] = 0f;
						for (int n = 0; n < m_model.NSXD; n++)
						{
							m_sed.MassIC[n][L][j] = 0f;
							m_sed.FractionIC[n][L][j] = 0f;
						}


						if (m_model.IsToxicsOn)
						{
							for (int o = 0; o < m_model.NTOX; o++)
								m_model.ToxicModule.BedToxicIC[o][L][j] = 0f;
						}
					}
					else
					{
						// made bed porosity user input too 12/20/11
						if (m_sed.PorosityIC[L][j] <= 0.001 || m_sed.PorosityIC[L][j] > 0.999)
						{
							// A bad porosity is taken from the layer below if that one is
							// positive, else from the layer above if that one is in range, else
							// from BEDPORC.
							if (j > 0 && m_sed.PorosityIC[L][j - 1] > 0f)
								m_sed.PorosityIC[L][j] = m_sed.PorosityIC[L][j - 1];
							else if (j < m_model.KB - 1)
							{
								if (j < m_model.KB && m_sed.PorosityIC[L][j + 1] > 0.001 && m_sed.PorosityIC[L][j + 1] < 0.999)
									m_sed.PorosityIC[L][j] = m_sed.PorosityIC[L][j + 1];
								else
									m_sed.PorosityIC[L][j] = (float) BEDPORC;
							}
							else
								m_sed.PorosityIC[L][j] = (float) BEDPORC;
						}
						m_sed.VoidRatioIC[L][j] = m_sed.PorosityIC[L][j] / (1f - m_sed.PorosityIC[L][j]);

						// This rebuilds all layers of cell L each time, including ones this loop
						// already handled.
						UpdateLayerThickness(L);
						
						// Uses the total mass measured before the rebuild above.
						m_sed.WetDensityIC[L][j] = m_sed.PorosityIC[L][j] * 1000f + mass / m_sed.ThicknessIC[L][j] / 1000f;
					}
				}

				// Now re-bundle remaining layers (only to compact them at the bottom)
				j = m_sed.TopLayerIC[L];
				if (j >= m_model.KB)
					j = (m_model.KB - 1);
				int k = j - 1;
				float thicSum = 0f;
				while (k >= 1)
				{
					if (m_sed.ThicknessIC[L][k] < minThick - 0.001)
					{
						if (j == 1 && m_model.KB > 1)
						{
							// Simplify so only works from k - 1 (layer above) - don't know why for case both j and k are 0
							if (m_sed.ThicknessIC[L][1] > 0f)
							{
								j = 1;
								k = 0;
							}
							else
								break;
						}
						// After the swap, j is the thin lower layer and k is the one above it. The
						// pair is merged into j with thickness-weighted properties. Layers above
						// are then shifted down one slot and the top slot is emptied. For example,
						// with minThick 0.05, [0.3, 0, 0.2] becomes [0.3, 0.2, 0].
						Utilities.Swap(ref j, ref k);
						thicSum = m_sed.ThicknessIC[L][j] + m_sed.ThicknessIC[L][k];
						if (thicSum > 0f)
						{
							double r1 = m_sed.ThicknessIC[L][j] / thicSum;
							double r2 = m_sed.ThicknessIC[L][k] / thicSum;
							m_sed.ThicknessIC[L][j] = thicSum;
							m_sed.WetDensityIC[L][j] = (float) (m_sed.WetDensityIC[L][j] * r1 + m_sed.WetDensityIC[L][k] * r2);
							m_sed.PorosityIC[L][j] = (float) (m_sed.PorosityIC[L][j] * r1 + m_sed.PorosityIC[L][k] * r2);
							m_sed.VoidRatioIC[L][j] = (float) (m_sed.VoidRatioIC[L][j] * r1 + m_sed.VoidRatioIC[L][k] * r2);
							for (int n = 0; n < m_model.NSXD; n++)
							{
								m_sed.FractionIC[n][L][j] = (float) (m_sed.FractionIC[n][L][j] * r1 + m_sed.FractionIC[n][L][k] * r2);
								m_sed.MassIC[n][L][j] = (float) (m_sed.MassIC[n][L][j] * r1 + m_sed.MassIC[n][L][k] * r2);
							}
						}
						else
						{
							m_sed.ThicknessIC[L][j] = 0f;
							m_sed.WetDensityIC[L][j] = 0f;
							m_sed.PorosityIC[L][j] = 0f;
							m_sed.VoidRatioIC[L][j] = 0f;
							for (int n = 0; n < m_model.NSXD; n++)
							{
								m_sed.MassIC[n][L][j] = 0f;
								m_sed.FractionIC[n][L][j] = 0f;
							}
						}
						k = j + 1;
						for (; k < m_model.KB - 1; k++)
						{
							m_sed.ThicknessIC[L][k] = m_sed.ThicknessIC[L][k + 1];
							m_sed.WetDensityIC[L][k] = m_sed.WetDensityIC[L][k + 1];
							m_sed.PorosityIC[L][k] = m_sed.PorosityIC[L][k + 1];
							m_sed.VoidRatioIC[L][k] = m_sed.VoidRatioIC[L][k + 1];
							for (int n = 0; n < m_model.NSXD; n++)
							{
								m_sed.FractionIC[n][L][k] = m_sed.FractionIC[n][L][k + 1];
								m_sed.MassIC[n][L][k] = m_sed.MassIC[n][L][k + 1];
							}
						}
						// Fill top layer with 0 mass (but keep layer data zero so the remaining layer thickness correct)
						m_sed.ThicknessIC[L][k] = 0f;
						m_sed.WetDensityIC[L][k] = 0f;
						m_sed.PorosityIC[L][k] = 0f;
						m_sed.VoidRatioIC[L][k] = 0f;
						for (int n = 0; n < m_model.NSXD; n++)
						{
							m_sed.FractionIC[n][L][k] = 0f;
							m_sed.MassIC[n][L][k] = 0f;
						}
						// Check this layer again
						k = j - 1;
					}
					else
					{
						j -= 1;
						k = j - 1;
						continue;
					}
				}
				// This zero-based value is overwritten by the one-based SetTopLayer call after the
				// loop.
				for (int n = 0; n < m_model.KB; n++)
				{
					if (!(m_sed.ThicknessIC[L][n] > 0f))
						break;
					m_sed.TopLayerIC[L] = n;
				}
			}
			
			SetTopLayer(null);
		}

		/// <summary>
		/// Rebinds the model and sizes, then takes one of two input paths. When ISEDBINT &gt; 0,
		/// fractions and thickness are given; the wet density is derived when it is at most 1
		/// (treated as unset), and masses follow from it. Otherwise masses are given; thickness,
		/// layer mass and fractions follow from them.
		/// </summary>
		public void GenerateBeds(Model model)
		{
			m_model = model;
			m_sed = m_model.SedimentModule;
			SedOrigModule so = m_model.SedORG;
			m_KB = m_model.KB;
			m_LC = m_model.Grid.LC;
			float totalMass, stTHK;
			double WDSDEN = 0.0;
			if (so.ISEDBINT > 0)
			{
				for (int L = 0; L < m_LC; L++)
				{
					for (int k = 0; k < m_KB; k++)
					{
						totalMass = 0f;
						if (m_sed.WetDensityIC[L][k] <= 1f)
						{
							m_sed.WetDensityIC[L][k] = 0f;
							for (int n = 0; n < m_model.NSXD; n++)
							{
								if (m_sed.FractionIC[n][L][k] > 0f && m_sed.ThicknessIC[L][k] > 0f)
								{
									totalMass += m_sed.FractionIC[n][L][k];
									if (m_sed.PorosityIC[L][k] <= 0f)
										m_sed.PorosityIC[L][k] = (float) BEDPORC;
									// When SDEN is not positive, WDSDEN keeps the previous class's
									// value (0 at the start of the call).
									if (m_sed.Classes[n].SDEN > 0.0)
										WDSDEN = (1.0 - m_sed.PorosityIC[L][k]) / m_sed.Classes[n].SDEN / 1000.0;
									m_sed.WetDensityIC[L][k] = m_sed.WetDensityIC[L][k] + (float) WDSDEN * m_sed.FractionIC[n][L][k];
								}
							}
							m_sed.WetDensityIC[L][k] = m_sed.WetDensityIC[L][k] + m_sed.PorosityIC[L][k] * 1000f;
						}
						m_sed.MassLayerIC[L][k] = 0f;
						for (int n = 0; n < m_model.NSXD; n++)
						{
							m_sed.MassIC[n][L][k] = m_sed.FractionIC[n][L][k] * m_sed.ThicknessIC[L][k] * (m_sed.WetDensityIC[L][k] - m_sed.PorosityIC[L][k] * 1000f) * 1000f;
							m_sed.MassLayerIC[L][k] = m_sed.MassLayerIC[L][k] + m_sed.MassIC[n][L][k];
						}
					}
				}
			}
			else
			{
				for (int ii = 0; ii < (m_model.Grid.LC); ii++)
				{
					for (int jj = 0; jj < m_model.KB; jj++)
					{
						totalMass = 0f;
						m_sed.ThicknessIC[ii][jj] = 0f;
						for (int kk = 0; kk < m_model.NSXD; kk++)
						{
							if (1f - m_sed.PorosityIC[ii][jj] != 0f)
							{
								// Here thickness is the mass divided by (1 − porosity) alone, e.g.
								// a mass of 0.6 with porosity 0.4 gives 1.0, without the class
								// density used in UpdateLayerThickness.
								m_sed.ThicknessIC[ii][jj] = m_sed.ThicknessIC[ii][jj] + (m_sed.MassIC[kk][ii][jj] / (1f - m_sed.PorosityIC[ii][jj]));
								totalMass = totalMass + m_sed.MassIC[kk][ii][jj];
							}
						}
						m_sed.MassLayerIC[ii][jj] = totalMass;
						if (totalMass > 0f)
						{
							stTHK = totalMass;
							for (int kk = 0; kk < m_model.NSXD; kk++)
								m_sed.FractionIC[kk][ii][jj] = m_sed.MassIC[kk][ii][jj] / stTHK;
						}
					}
				}
			}
			SetTopLayer(null);
		}

		/// <summary>
		/// Gives every cell and layer the same class masses (SEDBO), with thickness = Σ SEDBO / ((1
		/// − BEDPORC) / SDEN) and porosity BEDPORC. It uses the SedimentModule already bound to
		/// this object. Classes at or beyond Classes.Count are skipped.
		/// </summary>
		public void GenerateUniformBed(Model model)
		{
			m_model = model;
			SedOrigModule so = model.SedORG;
			// For example, BEDPORC 0.4 gives a void ratio of 0.4 / 0.6 ≈ 0.667.
			double VR = BEDPORC / (1.0 - BEDPORC);
			double totalMass = 0.0;
			double WDSDEN;
			int i, j;
			for (i = 0; i < m_model.Grid.LC; i++)
			{
				for (j = 0; j < m_model.KB; j++)
				{
					totalMass = 0.0;
					m_sed.ThicknessIC[i][j] = 0f;
					for (int k = 0; k < m_model.NSXD; k++)
					{
						if (k < m_sed.Classes.Count && m_sed.Classes[k].SDEN > 0.0)
						{
							WDSDEN = (1.0 - BEDPORC) / m_sed.Classes[k].SDEN;
							double SEDBO = m_sed.Classes[k].SEDBO;
							if (WDSDEN != 0.0)
								m_sed.ThicknessIC[i][j] = m_sed.ThicknessIC[i][j] + (float) (SEDBO / WDSDEN);
							m_sed.MassIC[k][i][j] = (float) SEDBO;
							totalMass = totalMass + SEDBO;
						}
					}
					// The top layer (index KB - 1) gets the active-layer setup when armoring is on.
					if (j == m_model.KB - 1 && so.ISNDAL == 2 && so.IALSTUP == 1)
					{
						totalMass = 0.0;
						for (int k = 0; k < m_model.NSXD; k++)
						{
							if (k < m_sed.Classes.Count)
							{
								double SEDBO = m_sed.Classes[k].SEDBO;
								m_sed.MassIC[k][i][j] = (float) SEDBO;
								totalMass += SEDBO;
							}
						}
						// Masses are scaled to the HBEDAL thickness, e.g. a computed thickness of
						// 0.5 and HBEDAL of 0.1 scale each mass by 0.2. Without mass or thickness,
						// the top layer is emptied.
						if (totalMass > 0.0 && m_sed.ThicknessIC[i][j] > 0f)
						{
							for (int k = 0; k < m_model.NSXD; k++)
								m_sed.MassIC[k][i][j] = m_sed.MassIC[k][i][j] * (float) so.HBEDAL / m_sed.ThicknessIC[i][j];
							m_sed.ThicknessIC[i][j] = (float) so.HBEDAL;
						}
						else
						{
							for (int k = 0; k < m_model.NSXD; k++)
								m_sed.MassIC[k][i][j] = 0.0f;
							m_sed.ThicknessIC[i][j] = 0f;
						}
					}
					m_sed.PorosityIC[i][j] = (float) BEDPORC;
					m_sed.VoidRatioIC[i][j] = (float) VR;
					if (m_sed.ThicknessIC[i][j] <= 0f)
					{
						m_sed.ThicknessIC[i][j] = 0f;
						m_sed.WetDensityIC[i][j] = 0f;
					}
					else
						m_sed.WetDensityIC[i][j] = (float) (1000d * BEDPORC + totalMass / m_sed.ThicknessIC[i][j] / 1000d);
					if (totalMass > 0.0)
					{
						for (int k = 0; k < m_model.NSXD; k++)
							m_sed.FractionIC[k][i][j] = m_sed.MassIC[k][i][j] / (float) totalMass;
					}
				}
			}
			SetTopLayer(null);

		}
		
	}
}
