/*
 * Loads a model from its input folder. LoadFromFiles reads the master input first, sizes the
 * progress dialog from the total file size, and reads the grid and its cell indices. It then reads
 * each optional input, each one gated by a flag or series count. The ReadInput helpers each handle
 * one module; a helper creates its module or field object if none exists yet. Every read reports
 * progress through MoveForward with a line count taken from fileList or FileLinesList, and most
 * update diag.Text first. Several helpers reset an NCSER entry to the number of series actually
 * read. Order matters because the per-cell steps need the grid and cell indices read first.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC.Fields;


namespace EVRALIX.EFDC
{
	public partial class Model
	{
		#region Methods

		/// <summary>
		/// Reads every input from diag.WorkPath into this model. If the Analysis folder is missing
		/// and cannot be created, it shows an error and returns before reading anything, so
		/// FolderSettings.ModelFolder is left unchanged.
		/// </summary>
		public void LoadFromFiles(IODiagnostic diag)
		{

			string folder = diag.WorkPath;
			Console.WriteLine("Folder = " + folder);
			// originalFolder is the model root. When the work folder itself ends with "Analysis",
			// its parent is used, so a work folder "run/Analysis" gives AnalysisPath
			// "run/Analysis" rather than a nested "run/Analysis/Analysis".
			originalFolder = folder;
			if (originalFolder.EndsWith("Analysis"))
				originalFolder = Path.GetDirectoryName(originalFolder);

			// WorkPath keeps the folder exactly as given, so the map, MHK and propwash reads that
			// use WorkPath look in the same folder as the reads that use folder.
			WorkPath = folder;

			AnalysisPath = Path.Combine(originalFolder, "Analysis");
			if (Directory.Exists(AnalysisPath) == false)
			{
				try { Directory.CreateDirectory(AnalysisPath); }
				catch (Exception e)
				{
					MessageBox.Show(e.Message, "File Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			// Prefix for the status text shown in the dialog during each later read.
			string msg0 = "Reading Model Data Files... ";

			// Runs before the progress bar is sized and before every flag and count test below.
			InputMaster.ReadFromFile(this, diag);

			GetTotalFileSize();
			// The dialog range is the total byte size of the input files, cast to int. Each later
			// MoveForward call reports one file with its line count from fileList.
			diag.Reset((int) fileList.TotalFileSize);
			MoveForward(diag, this.inputFilename + ": " + fileList.List[0].LineCount + " lines read");

			// some back compatibility checks here
			if (IsEFDC_EVRALIX == false && IsEFDC_TT == true && IsEFDC_GVC == false)
			{
				// Files that are neither EVRALIX nor GVC but are marked TT are treated as GVC, so
				// the GVC-specific branches below also apply to them.
				IsEFDC_GVC = true;
			}

			// HOFF takes the dry depth HDRY only when ISDRY is nonzero; otherwise it is zero.
			if (HydroModule.ISDRY != 0)
				HOFF = HydroModule.HDRY;
			else
				HOFF = 0f;

			// read Grid file
			this.Grid.ReadFromFiles(folder, diag);
			// read Grid (.inp file components)
			this.Grid.ReadGridComponents(folder, diag);
			// Must follow both grid reads, because the per-cell steps below, such as the AHO maps,
			// index Grid.Cells.
			GetCellIndices();

			//now that we have cells, update msg dialog
			MoveForward(diag, this.GridFile + ": " + fileList.List[1].LineCount + " lines read");
			MoveForward(diag, this.OBCDynamicOut + ": " + fileList.List[2].LineCount + " lines read");
			MoveForward(diag, this.RSTIFile + ": " + fileList.List[3].LineCount + " lines read");

			BCSeriesData.InitializeHeaderArray();
			TransportData.InitializeHeaderArray();

			// read Active Hydro data
			if (HydroModule.AHD < 0)
			{
				// A negative AHD means the values come from a per-cell map file. AHO is then not
				// checked at all.
				HydroModule.Read_AHMAP(this, folder, Constants.FILE_AHMAP, diag); // the name its writer writes ("AHMAP" was none)
			}
			else if (HydroModule.AHO < 0)
			{
				// When AHD is not negative but AHO is, uniform maps are built with one entry per
				// cell. If both are non-negative, neither branch runs and the existing maps stay
				// as they are.
				int n = this.Grid.Cells.Count;
				HydroModule.MapAHO = new float[n];
				HydroModule.MapAHD = new float[n];

				for (int i = 0; i < n; i++)
				{
					// The viscosity term is scaled by cell area. For example, AHO = -0.5 with DX =
					// 10 and DY = 20 gives 0.5 × 10 × 20 = 100 for that cell.
					HydroModule.MapAHO[i] = (float)Math.Abs(HydroModule.AHO) * this.Grid.Cells[i].DX * this.Grid.Cells[i].DY;
					HydroModule.MapAHD[i] = (float)HydroModule.AHD;
				}
			}

			// AVO->l, AVD->nl, AVMIN->l
			HydroModule.Read_AVMAP(this, folder, Constants.FILE_AVMAP, diag); // the name its writer writes

			// read ground water
			ReadInputGroundwater(folder, msg0, diag);

			// read channel geometry if channels are modeled
			if (ISCHAN > 0)
			{
				// Channel geometry is read from MODCHAN.INP in folder, only when ISCHAN is
				// positive.
				diag.Text = msg0 + "Channel Geometry File... ";
				ModChan.ReadMODCHAN(Path.Combine(folder, "MODCHAN.INP"), diag);
				MoveForward(diag, ModChan.FileName + ": " + fileList.List[4].LineCount + " lines read");
			}

			// read EVAPORATION data, evaporation may be open/closed surface
			if (HydroModule.ISEVER > 0)
			{
				diag.Text = msg0 + "Evaporation File... ";
				HydroModule.Read_MAPHMD(this, folder, Constants.FILE_MAPMD, diag); // the name its writer writes
				MoveForward(diag, "mapHMD.INP" + ": " + fileList.List[5].LineCount + " lines read");
			}

			//////// READ WIND DATA ///////////
			ReadInputWinds(folder, msg0, diag);

			//read atmospheric metero data
			ReadInputAtmospheric(folder, msg0, diag);

			// Each series file is read only when its count is positive, and that count is passed
			// to the reader.
			if (NPSER > 0)
			{
				diag.Text = msg0 + "Water Level Series File... ";
				WSELData.ReadFromFile(this.PSER, 0, folder, diag, NPSER);
				MoveForward(diag, this.WSEL_PSERT + ": " + fileList.List[6].LineCount + " lines read");
			}

			if (NQCTLT > 0)
			{
				diag.Text = msg0 + "Control Structure File... ";
				// The structure reader also receives Grid.KC, so it relies on the grid read above.
				HydraulicStructureData.ReadFromFile(this, this.STRSER, this.Grid.KC, folder, diag, NQCTLT);
				MoveForward(diag, this.STRTFile + ": " + fileList.List[7].LineCount + " lines read");
			}

			if (NQCTLSER > 0)
			{
				diag.Text = msg0 + "Control Set File... ";
				HydraulicControlData.ReadFromFile(this, this.QCTLSER, folder, diag, NQCTLSER);
				MoveForward(diag, this.QCTLPFile + ": " + fileList.List[8].LineCount + " lines read");
			}


			if (NQCTRULES > 0)
			{
				diag.Text = msg0 + "Control Logic Ruleset File(s)... ";
				// QCTRULES is replaced by the ruleset list the reader returns.
				QCTRULES = ControlRules.ReadQCTRULES(this, folder, diag);
				MoveForward(diag, this.QCTRulesFile + ": " + fileList.List[10].LineCount + " lines read");
			}

			// Runs after the structure, control set and ruleset reads, whether or not any of them
			// ran.
			CheckStructureControl(this);

			// read NCDISCU -> NDSACD
			if (this.NQSER > 0)
			{
				diag.Text = msg0 + "Flow Series File... ";
				FlowData.ReadFromFile(this.QSER, this.Grid.KC, folder, diag, this.NQSER);
				MoveForward(diag, this.QSERT + ": " + fileList.List[10].LineCount + " lines read");
			}

			// read NSALTR -> NSSLWQ
			if (this.IsSalinityOn == true)
				ReadInputSalinity(folder, msg0, diag);

			// read temperature file
			if (this.IsTemperatureOn == true)
				ReadInputTemperature(folder, msg0, diag);

			// read NDYE -> NSDYE
			if (this.IsDyeOn)
				ReadInputDye( folder, msg0, diag);

			if (this.IsSedimentOn)
				ReadInputSediments(folder, msg0, diag);

			if (this.IsToxicsOn)
				ReadInputToxics(folder, msg0, diag);

			if (this.IsWaterQualityOn == true)
				ReadInputWaterQuality(folder, msg0, diag);

			if (IsShellfishFarmOn == true)
				ReadInputShellfish(folder, msg0, diag);

			if (IsIceOn == true)
				ReadInputIce(folder, msg0, diag);

			if (NQWRSR > 0)
			{
				diag.Text = msg0 + "Wdr/Ret Series File... ";
				WithdrawalReturnData.ReadFromFile(this, this.QWRSR, folder, diag, this.NQWRSR);
				// Runs after ReadFromFile because it reworks the QWRSR series just loaded.
				if(WQModule.IsWR102)
				{
					//splits QWRSR data series into surface and bottom cell series accordingly
					//following the vertical distribution weighted by cell volume changes
					WithdrawalReturnData.UpdateDataSeries(this);
				}
				MoveForward(diag, this.QWRTFile + ": " + fileList.List[11].LineCount + " lines read");
			}

			// Field maps follow one pattern. A field object is created once with its flag and a
			// path under WorkPath, then rereads its file on every load. A field that already
			// exists keeps the path it was created with.
			if (this.TopoFlag > 0)
			{
				diag.Text = msg0 + "Topography Series File... ";
				string pth = Path.Combine(this.WorkPath, "Topo.map");
				if (this.Topo == null)
				{
					this.Topo = new EfdcField(this, FieldDataType.Topography, this.TopoFlag, pth);
				}
				this.Topo.ReadFromFile();
			}
			if (this.RoughnessFlag > 0)
			{
				diag.Text = msg0 + "Roughness Series File... ";
				string pth = Path.Combine(this.WorkPath, "CBKMAP.INP");
				if (this.Roughness == null)
				{
					this.Roughness = new EfdcField(this, FieldDataType.Roughness, this.RoughnessFlag, pth);
				}
				this.Roughness.ReadFromFile();
			}
			if (VegetationFlag > 0)
			{
				diag.Text = msg0 + "Vegetation File... ";
				string pth = Path.Combine(this.WorkPath, "VEGMAP.INP");
				if (this.Vegetation == null)
				{
					this.Vegetation = new EfdcField(this, FieldDataType.Vegetation, this.VegetationFlag, pth);
				}
				this.Vegetation.ReadFromFile();
			}


			// read LINKAGE -> ISLNKEFDC
			diag.Text = msg0 + "Linkage File... ";
			// SHOW.INP is read on every load, with no flag check; its progress uses the last
			// fileList entry.
			Linkage.ReadSHOW(Path.Combine(folder, "SHOW.INP"), diag);
			MoveForward(diag, Linkage.FileName + ": " + fileList.List[fileList.Count - 1].LineCount + " lines read");

			// read HYDROVEG
			if (HydroModule.ISVEG > 0)
			{
				diag.Text = msg0 + "Hydro Vegetation File... ";
				HydroModule.Read_VEGE(this, folder, "VEGE.INP", diag);
				MoveForward(diag, "VEGE.INP" + ": " + fileList.List[12].LineCount + " lines read");
			}

			ReadInputWaves(folder, msg0, diag);

			// Runs after the grid, hydro, wave and other per-cell inputs above have been read.
			FloodArrays();

			// read restart file
			if (Linkage.UseSnapShots == true)
					Linkage.ReadSnapshot(Path.Combine(folder, "SSOUT.TRL"), diag);

			// The subset time file is read only when HFREOUT is exactly 1.
			if (Linkage.HFREOUT == 1)
			{
				diag.Text = msg0 + "Subset Time File... ";
				Linkage.ReadSubset(Path.Combine(folder, "SUBDTIN.INP"), diag);
				MoveForward(diag, Linkage.SubsetFile + ": " + fileList.List[13].LineCount + " lines read");
			}


			// Both restart files are read only when ISRESTI is positive and ICONTINUE is zero;
			// otherwise neither is read.
			if (this.Restart.ISRESTI > 0)
			{
				if(this.Restart.ICONTINUE == 0)
				{
					diag.Text = msg0 + "Main Restart File... ";
					this.Restart.ReadMainRestart(this, Path.Combine(folder, this.Restart.outMainFile), diag);
					this.Restart.ReadTempRestart(this, Path.Combine(folder, this.Restart.outTempFile), diag);
					MoveForward(diag, this.InputRestartFile + ": " + fileList.List[14].LineCount + " lines read");
				}
			}


			if (IsLPTOn == true)
				ReadInputLPT(folder, msg0, diag);

			if (IsMHKOn == true)
			{
				// The MHK module is created on first use, then checked with CheckQA right after
				// its input file is read.
				if (MHK == null)
					MHK = new MHKModule(this);

				string MHKpath = Path.Combine(WorkPath, "MHKinput.txt");
				MHK.ReadFromFile(MHKpath);

				MHK.CheckQA();
			}

			// The ship tracks file the save writes (with the ships and mesh files beside it).
			string propFPath = Path.Combine(WorkPath, Constants.Default_Tracks_Filename);
			// Propwash is loaded only if the tracks file exists, and then a new PropWashModel
			// replaces any previous one. If the file is absent, PropWash and ISPROPWASH are left
			// untouched.
			if (System.IO.File.Exists(propFPath))
			{
				this.PropWash = new PropWashModel(this);
				diag.Text = msg0 + "Propwash...";
				this.PropWash.LoadFromFile(propFPath, null);
				MoveForward(diag, this.PropWash.FileName + ": " + fileList.List[fileList.Count - 1].LineCount + " lines read");

				if(this.PropWash.Ships == null || this.PropWash.Ships.Count <1)
				{
					// With no ships loaded, propwash is switched off even though the tracks file
					// was present.
					this.ISPROPWASH = 0;
				}

			}
			// local and temporal arrays not typically saved

			AtmModule.AssignArrays();

			// Closes the dialog. ModelFolder is recorded only when the whole load reaches this
			// point.
			diag.Done();

			FolderSettings.ModelFolder = folder;
		}

		/// <summary>
		/// Reads the wind series when NWSER is positive and Wind.map when WindFlag is positive. Any
		/// exception is written to the console and swallowed, so LoadFromFiles carries on with the
		/// next inputs.
		/// </summary>
		public void ReadInputWinds(string folder, string msg, IODiagnostic diag)
		{
			try
			{
				if (this.NWSER > 0)
				{
					diag.Text = msg + this.WSERT;
					this.WindModule.ReadFromFiles(this, folder, diag);
					MoveForward(diag, this.WSERT + ": " + this.FileLinesList[13].ToString() + " lines read");
				}

				if (WindFlag > 0)
				{
					// Unlike the series files, the map is taken from WorkPath rather than folder.
					string pth = Path.Combine(this.WorkPath, "Wind.map");	//Hardcoded Default
					if (this.Wind == null)
						this.Wind = new EfdcField(this, FieldDataType.Wind, this.WindFlag, pth);

					this.Wind.ReadFromFile();
				}
			}
			catch(Exception e)
			{
				Console.WriteLine(e);
			}
		}

		/// <summary>
		/// InitArrays always runs, even when NASER is zero. Only the heating series, bed
		/// temperature, shade and heat-factor reads depend on NASER; the pressure, rainfall,
		/// evaporation and shelter maps do not.
		/// </summary>
		public void ReadInputAtmospheric(string folder, string msg, IODiagnostic diag)
		{
			// need to dimension the arrays
			AtmModule.InitArrays();

			// read HEATING -> NASER,TEMBO
			if (NASER > 0)
			{
				diag.Text = msg + this.HeatingInp;
				AtmModule.ReadFromFiles(this, folder, diag);
				MoveForward(diag, this.HeatingInp + ": " + this.FileLinesList[15].ToString() + " lines read");
				// Bed temperature comes from a file when TEMTHKO is positive. GVC runs with
				// ISBEDTEMI of zero read TSED.INP; all others read the name stored in
				// InputFileNamesList[34].
				if (AtmModule.TEMTHKO > 0)
				{
					if (IsEFDC_GVC == true && ISBEDTEMI == 0)
					{
						diag.Text = msg + "TSED.INP";
						AtmModule.Read_TEMB(Path.Combine(folder, "TSED.INP"), diag);
						MoveForward(diag, "TSED.INP" + ": " + fileList.List[27].LineCount + " lines read");
					}
					else
					{
						diag.Text = msg + this.InputFileNamesList[34];
						AtmModule.Read_TEMB(Path.Combine(folder, this.InputFileNamesList[34]), diag);
						MoveForward(diag, this.InputFileNamesList[34] + ": " + fileList.List[27].LineCount + " lines read");
					}
				}
				else if (AtmModule.ASER.Count > 0)
				{
					// Without a bed temperature file, a constant is used: |TEMBO| when heating
					// series exist, else |TEMO|. For example, TEMBO = -4 gives 4.
					AtmModule.SetTEMB((float)Math.Abs(AtmModule.TEMBO));
				}
				else
				{
					AtmModule.SetTEMB((float)Math.Abs(this.TEMO));
				}

				if (AtmModule.IsUseShade == true)
				{
					diag.Text = msg + "read ShadeMap";
					// ResizeArray runs before the shade map is read into the arrays.
					AtmModule.ResizeArray();
					AtmModule.Read_ShadeMap("SHADEMAP.INP", diag);
					MoveForward(diag, "SHADEMAP.INP" + ": " + fileList.List[28].LineCount + " lines read");
				}

				string factorPath = Path.Combine(WorkPath, "SVHTFACT.INP");
				// Heat factors are read only when both the option is on and SVHTFACT.INP exists in
				// WorkPath. A missing file is skipped without a message.
				if (AtmModule.HeatFactors == true && File.Exists(factorPath))
				{
					diag.Text = msg + "read SVHTFACT";
					AtmModule.Read_SVHTFACT("SVHTFACT.INP", diag);
				}

				if (AtmShadingFlag > 0)
				{
					diag.Text = msg + "Reading Surface Heat Shading";
					string pth = Path.Combine(this.WorkPath, "SolarShadingMap.map");
					if (this.AtmShading == null)
						this.AtmShading = new EfdcField(this, FieldDataType.AtmShading, AtmShadingFlag, pth);

					this.AtmShading.ReadFromFile();
				}
			}

			if (PressureFlag > 0)
			{
				diag.Text = msg + "Reading Atmospheric Pressure";

				string pth = Path.Combine(this.WorkPath, "Pressure.map");
				if (this.Pressure == null)
					this.Pressure = new EfdcField(this, FieldDataType.Pressure, this.PressureFlag, pth);

				this.Pressure.ReadFromFile();
			}

			if (RainfallFlag > 0)
			{
				diag.Text = msg + "Reading Rainfall";

				string pth = Path.Combine(this.WorkPath, "Rainfall.map");
				if (this.Rainfall == null)
					this.Rainfall = new EfdcField(this, FieldDataType.Rainfall, this.RainfallFlag, pth);

				this.Rainfall.ReadFromFile();
			}

			if (EvaporationFlag > 0)
			{
				diag.Text = msg + "Reading Evaporation";

				string pth = Path.Combine(this.WorkPath, "Evaporation.map");
				if (this.Evaporation == null)
					this.Evaporation = new EfdcField(this, FieldDataType.Evaporation, this.EvaporationFlag, pth);

				this.Evaporation.ReadFromFile();
			}

			if (WindShelterFlag > 0)
			{
				diag.Text = msg + "Reading Wind Shelter";

				string pth = Path.Combine(this.WorkPath, "WindShelter.map");
				if (this.WindShelter == null)
					this.WindShelter = new EfdcField(this, FieldDataType.WindShelter, this.WindShelterFlag, pth);

				this.WindShelter.ReadFromFile();
			}

		}

		/// <summary>
		/// Creates the salinity module if needed and reads its own files only when ISTOPT[1] is
		/// positive. The salinity series file is read every time, with NCSER[1] as the expected
		/// count.
		/// </summary>
		public void ReadInputSalinity(string folder, string msg, IODiagnostic diag)
		{
			if (SaltModule == null)
				SaltModule = new SalinityModule(this);

			// read salinity module if NSTBC (ISTOPT[1]) > 0
			if (this.ISTOPT[1] > 0)
			{
				this.SaltModule.ReadFromFiles(this, folder, diag);
				MoveForward(diag, this.SPLROTFile + ": " + this.FileLinesList[13].ToString() + " lines read");
			}

			//Nc05 - Salinity Time Series. Ns01 - Salinity Source Time Series. 
			TransportData.ReadFromFile(
				this.SSER,
				DataSeriesType.Salinity,
				this.Grid.KC,
				folder,
				diag,
				this.NCSER[1]);

			// The stored count follows what was actually read. For example, if NCSER[1] is 3 but
			// only 2 series load, it becomes 2 and the change is logged.
			if (this.NCSER[1] != this.SSER.Count)
			{
				this.NCSER[1] = this.SSER.Count;
				Console.WriteLine("Setting NCSER[1] to {0}", this.NCSER[1]);
			}
			MoveForward(diag, this.SSERFile + ": " + fileList.List[17].LineCount + " lines read");
		}

		/// <summary>
		/// Creates the temperature module if needed and always reads its files. The temperature
		/// series are then read with NCSER[2] as the expected count.
		/// </summary>
		public void ReadInputTemperature(string folder, string msg, IODiagnostic diag)
		{
			if (this.TempModule == null)
				this.TempModule = new TemperatureModule(this);

			this.TempModule.ReadFromFiles(this, folder, diag);

			MoveForward(diag, this.HeatingInp + ": " + fileList.List[16].LineCount + " lines read");

			// Nc06 - Temperature Constituent,  Nh01 - Heat Source Time Series
			TransportData.ReadFromFile(
				this.TSER,
				DataSeriesType.Temp,
				this.Grid.KC,
				folder,
				diag,
				this.NCSER[2]);

			// Same reconciliation as for salinity: NCSER[2] is set to the number of series
			// actually read.
			if (this.NCSER[2] != this.TSER.Count)
			{
				this.NCSER[2] = this.TSER.Count;
				Console.WriteLine("Setting NCSER[2] to {0}", this.NCSER[2]);
			}
			MoveForward(diag, this.TSERFile + ": " + fileList.List[18].LineCount + " lines read");

		}

		/// <summary>
		/// A single IceModule read covers the ice inputs, and progress is then reported for five
		/// files in turn. The ice thickness map is read only when IceThicknessFlag is positive.
		/// </summary>
		public void ReadInputIce(string folder, string msg, IODiagnostic diag)
		{
			diag.Text = this.ICEINP;
			IceModule.ReadFromFiles(this, folder, diag);

			MoveForward(diag, this.ICEINP + ": " + fileList.List[34].LineCount + " lines read");
			MoveForward(diag, this.ICEPRP + ": " + fileList.List[35].LineCount + " lines read");
			MoveForward(diag, this.ICEDPF + ": " + fileList.List[36].LineCount + " lines read");
			MoveForward(diag, this.ICEDSF + ": " + fileList.List[37].LineCount + " lines read");
			MoveForward(diag, this.ICEDSF1 + ": " + fileList.List[38].LineCount + " lines read");

			if (IceThicknessFlag > 0)
			{
				string pth = Path.Combine(this.WorkPath, "IceThickness.map");
				if (this.IceThickness == null)
				{
					this.IceThickness = new EfdcField(this, FieldDataType.Ice, this.IceThicknessFlag, pth);
				}
				this.IceThickness.ReadFromFile();
			}
		}

		/// <summary>
		/// The dye arrays are resized before reading. The dye series are read only when NCSER[3] is
		/// positive, with m_NDYE passed along.
		/// </summary>
		public void ReadInputDye( string folder, string msg, IODiagnostic diag)
		{
			this.DyeModule.ResizeDyeArrays();

			DyeModule.ReadFromFiles(this,folder, diag);
			MoveForward(diag, this.DYEINP + ": " + fileList.List[19].LineCount + " lines read");

			// read NDYE -> NSDYE
			if (NCSER[3] > 0)
			{
				BCSeriesData.ReadFromFile(
					this.DSER,
					DataSeriesType.Dye,
					this.Grid.KC,
					m_NDYE,
					folder,
					diag,
					this.NCSER[3]);
			}

			// The reconciliation runs even when no series were read, so NCSER[3] then takes
			// whatever count DSER already holds.
			if (this.NCSER[3] != this.DSER.Count)
			{
				this.NCSER[3] = this.DSER.Count;
				Console.WriteLine("Setting NCSER[3] to {0}", this.NCSER[3]);
			}
			MoveForward(diag, DyeModule.DCS + ": " + fileList.List[20].LineCount + " lines read");
		}

		/// <summary>
		/// Creates the shellfish module on first use, shows its input file name, then reads that
		/// module's files.
		/// </summary>
		public void ReadInputShellfish(string folder, string msg, IODiagnostic diag)
		{
			if (this.SFLModule == null)
				this.SFLModule = new ShellfishModule(this);
			diag.Text = msg + this.SFLModule.SHLFINP;

			SFLModule.ReadFromFiles(this,folder, diag);
			MoveForward(diag, this.SFLModule.SHLFINP + ": " + fileList.List[36].LineCount + " lines read");

		}

		/// <summary>
		/// Creates the zooplankton module on first use, then reads its files and reports progress
		/// from fileList entry 37.
		/// </summary>
		public void ReadInputZooplankton(string folder, string msg, IODiagnostic diag)
		{
			diag.Text = this.ZOOPINP;
			if (ZoopModule == null)
				ZoopModule = new ZooplanktonModule(this);
			ZoopModule.ReadFromFiles(this, folder, diag);
			MoveForward(diag, this.ZOOPINP + ": " + fileList.List[37].LineCount + " lines read");

		}

		#endregion Methods
	}
}
