/*
 * Holds file-type filter strings as compile-time constants. Each string is a run of label|pattern
 * pairs joined by '|', and ';' separates several patterns inside one pattern slot. Most filters
 * are built by appending shared pieces: the .EE pair, the generic EFDC input pair or the all-files
 * pair. The specific entry comes first and broader fallbacks follow. Because every piece is a
 * const, the compiler folds each concatenation into a single literal.
 */
namespace EVRALIX.EFDC
{
    /// <summary>
    /// Nothing here is instantiated or holds state. As public consts, the values are baked into any
    /// referencing assembly when that assembly compiles, so edits reach other assemblies only after
    /// they are rebuilt.
    /// </summary>
    public static class FilterEE
    {
        #region *** Constants ***
        /// <summary>
        /// Single catch-all pair appended at the end of most composed filters below, so changing it
        /// changes all of them.
        /// </summary>
        public const string AllFiles = "All Files (*.*)|*.*";
        /// <summary>
        /// Pair for any .EE file; it sits between the exact file name and the all-files pair in the
        /// EFDC, Cal*_Dat and Cal*_Fmt filters.
        /// </summary>
        public const string EEFiles = "EFDC_Explorer Files (*.EE)|*.EE";

        /// <summary>
        /// Label and pattern are both the exact file name, so the first entry matches only that one
        /// file; the whole string has three pairs: EFDC.EE, *.EE, *.*.
        /// </summary>
        public const string EFDC = "EFDC.EE|EFDC.EE|" + EEFiles + "|" + AllFiles;
        /// <summary>
        /// Each calibration data filter repeats that shape with its own name, e.g. CalTS_Data.dat,
        /// then *.EE, then *.*. A .dat file is not matched by the middle .EE pair, so only its
        /// exact name or all files will find it.
        /// </summary>
        public const string CalTS_Dat = "CalTS_Data.dat|CalTS_Data.dat|" + EEFiles + "|" + AllFiles;
        public const string CalCP_Dat = "CalCP_Data.dat|CalCP_Data.dat|" + EEFiles + "|" + AllFiles;
        public const string CalVP_Dat = "CalVP_Data.dat|CalVP_Data.dat|" + EEFiles + "|" + AllFiles;
        public const string CalLP_Dat = "CalLP_Data.dat|CalLP_Data.dat|" + EEFiles + "|" + AllFiles;
        public const string CalFX_Dat = "CalFX_Data.dat|CalFX_Data.dat|" + EEFiles + "|" + AllFiles;
        public const string CalCRP_Dat = "CalCRP_Data.dat|CalCRP_Data.dat|" + EEFiles + "|" + AllFiles;
        public const string CalCR_Dat = "CalCR_Data.dat|CalCR_Data.dat|" + EEFiles + "|" + AllFiles;

        /// <summary>
        /// Format files use the same three-pair shape, but their names end in .EE, so the middle
        /// .EE pair also catches them.
        /// </summary>
        public const string CalTS_Fmt = "CalTS_Format.EE|CalTS_Format.EE|" + EEFiles + "|" + AllFiles;
        public const string CalCP_Fmt = "CalCP_Format.EE|CalCP_Format.EE|" + EEFiles + "|" + AllFiles;
        public const string CalVP_Fmt = "CalVP_Format.EE|CalVP_Format.EE|" + EEFiles + "|" + AllFiles;
        public const string CalLP_Fmt = "CalLP_Format.EE|CalLP_Format.EE|" + EEFiles + "|" + AllFiles;
        public const string CalFX_Fmt = "CalFX_Format.EE|CalFX_Format.EE|" + EEFiles + "|" + AllFiles;
        public const string CalCR_Fmt = "CalCR_Format.EE|CalCR_Format.EE|" + EEFiles + "|" + AllFiles;
        public const string CalCRP_Fmt = "CalCRP_Format.EE|CalCRP_Format.EE|" + EEFiles + "|" + AllFiles;

        /// <summary>
        /// Layout filters are a single pair with no all-files fallback, so only the listed
        /// extension matches; most share *.tsl and differ only in label.
        /// </summary>
        public const string CalTS_Lay = "CalTS_Layout (*.tsl)|*.tsl";
        public const string CalHF_Lay = "CalHF_Layout (*.tsl)|*.tsl";
        public const string CalCP_Lay = "CalCP_Layout (*.tsl)|*.tsl";
        /// <summary>
        /// VP and CRP layouts use *.vpl, the same extension as LayoutVerticalProfile below.
        /// </summary>
        public const string CalVP_Lay = "CalVP_Layout (*.vpl)|*.vpl";
        public const string CalLP_Lay = "CalLP_Layout (*.tsl)|*.tsl";
        public const string CalFX_Lay = "CalFX_Layout (*.tsl)|*.tsl";
        public const string CalCR_Lay = "CalCR_Layout (*.tsl)|*.tsl";
        public const string CalCRP_Lay = "CalCRP_Layout (*.vpl)|*.vpl";

        /// <summary>
        /// From here, most filters are one specific pair followed by the all-files pair, two pairs
        /// in all.
        /// </summary>
        public const string Settings = "Project Settings (*.ini)|*.ini|" + AllFiles;
        public const string ProjectSettings = "Project Settings (*.eep)|*.eep|" + AllFiles;
        public const string PlanViewSettings = "2DView Settings (*.2ds)|*.2ds|" + AllFiles;
        public const string LayerSettings = "Layers Settings (*.lys)|*.lys|" + AllFiles;
        public const string Layout2D = "2D Layout (*.2dl)|*.2dl|" + AllFiles;
        public const string Layout3D = "3D Layout (*.3dl)|*.3dl|" + AllFiles;
        public const string Layout2DVView = "2DV Layout (*.vsl)|*.vsl|" + AllFiles;
        public const string LayoutVerticalProfile = "Vertical Profile Layout (*.vpl)|*.vpl|" + AllFiles;
        public const string LayoutLongitudinalProfile = "Longitudinal Profile Layout (*.lpl)|*.lpl|" + AllFiles;
        public const string LayoutTimeSeries = "Time Series Layout (*.tsl)|*.tsl|" + AllFiles;
        /// <summary>
        /// Offers three layout kinds as separate pairs before the all-files pair, four pairs in
        /// total, reusing the single-kind layout extensions.
        /// </summary>
        public const string LayoutBlankPlot = "Time Series Layout (*.tsl)|*.tsl|Vertical Profile Layout (*.vpl)|*.vpl|Longitudinal Profile Layout (*.lpl)|*.lpl|" + AllFiles;
        public const string TSLayoutSettings = "Settings Files (*.tss)|*.tss|" + AllFiles;
        public const string VPLayoutSettings = "Settings Files (*.vps)|*.vps|" + AllFiles;
        /// <summary>
        /// C# identifiers cannot begin with a digit, hence the leading underscore.
        /// </summary>
        public const string _2DVLayoutSettings = "Settings Files (*.2vs)|*.2vs|" + AllFiles;
        public const string LPLayoutSettings = "Settings Files (*.lps)|*.lps|" + AllFiles;
        public const string Selection = "Selection Set (*.sel)|*.sel|" + AllFiles;
        /// <summary>
        /// Generic pair placed as the middle entry of the named-input filters below; it has no
        /// all-files pair of its own, so each user appends one.
        /// </summary>
        public const string Input = "EFDC Input Files (*.inp,*.sdf)|*.inp";
        /// <summary>
        /// Each named-input filter is the fixed file name, then the generic pair, then all files,
        /// e.g. ASER.INP, *.inp, *.*.
        /// </summary>
        public const string ASER = "Atmospheric Time Series (aser.inp)|ASER.INP" + "|" + Input + "|" + AllFiles;
        public const string WSER = "Wind Time Series (wser.inp)|WSER.INP" + "|" + Input + "|" + AllFiles;
        public const string PSER = "Pressure Time Series (pser.inp)|PSER.INP" + "|" + Input + "|" + AllFiles;
        public const string QSER = "Flow Time Series (qser.inp)|QSER.INP" + "|" + Input + "|" + AllFiles;
        public const string QWRS = "Widthdrawal/Return Series (qwrs.inp)|QWRS.INP" + "|" + Input + "|" + AllFiles;
        public const string QCTL = "Hydraulic Structure Parameters (qctl.inp)|QCTL.INP" + "|" + Input + "|" + AllFiles;
        public const string GWSER = "Groundwater Time Series (gwser.inp)|GWSER.INP" + "|" + Input + "|" + AllFiles;
        public const string QCTLSER = "Operation rules for hydraulic structure control (qctlser.inp)|QCTLSER.INP" + "|" + Input + "|" + AllFiles;
        public const string QCTRULES = "Control Rules (qctrules.inp)|QCTRULES.INP" + "|" + Input + "|" + AllFiles;
        public const string SSER = "Salinity Time Series (sser.inp)|SSER.INP" + "|" + Input + "|" + AllFiles;
        public const string TSER = "Temperature Time Series (tser.inp)|TSER.INP" + "|" + Input + "|" + AllFiles;
        public const string DSER = "Dye Input (dser.inp)|DSER.INP" + "|" + Input + "|" + AllFiles;
        public const string ZOOSER = "Zooplankton Time Series (zooser.inp)|ZPLSER.INP" + "|" + Input + "|" + AllFiles;
        public const string TXSER = "Toxic Time Series (txser.inp)|TXSER.INP" + "|" + Input + "|" + AllFiles;
        public const string TXDRY = "Toxic Dry Deposition Series (txdry.inp)|TXDRY.INP" + "|" + Input + "|" + AllFiles;
        public const string TXWET = "Toxic Wet Deposition Series (txwet.inp)|TXWET.INP" + "|" + Input + "|" + AllFiles;
        public const string SDSER = "Cohesive Sediment Time Series (sdser.inp)|SDSER.INP" + "|" + Input + "|" + AllFiles;
        public const string SNSER = "Non-Cohesive Sediment Time Series (snser.inp)|SNSER.INP" + "|" + Input + "|" + AllFiles;
        public const string ZOOPSER = "Zooplankton Series (zoopsl.inp)|ZOOPSL.INP" + "|" + Input + "|" + AllFiles;
        /// <summary>
        /// These three are a single pair with no all-files entry; ';' joins several extensions so
        /// any listed one matches.
        /// </summary>
        public const string BedCore = "Sediment Bed Cores (*.dat)|*.dat;*.txt";
        public const string ShipTracks = "ShipTracks (*.csv,*.json,*.jnp)|*.csv;*.json;*.jnp";
        public const string Object3D = "3D Overlay Objects|*.dae;*.obj;*.stl;*.ply;*.3mf";
        public const string TSSetting = "Settings Files (*.dsp)|*.dsp|" + AllFiles;
        public const string WAVE = "Wave Data (wave.inp)|WAVE.INP" + "|" + Input + "|" + AllFiles;
        public const string WAVETIME = "Wave Time Input (wavetime.inp)|WAVETIME.INP" + "|" + Input + "|" + AllFiles;
        public const string WAVECELLS = "Wave Cells Input (wavecells.inp)|WAVECELLS.INP" + "|" + Input + "|" + AllFiles;
        /// <summary>
        /// Two prefix wildcards in one slot cover either naming of the output file, with any
        /// extension.
        /// </summary>
        public const string SWAN_GRP = "SWAN Group Output (swan_grp.out,swan_out.grp)|swan_grp.*;swan_out.*" + "|" + Input + "|" + AllFiles;
        public const string SWAN_LOC = "SWAN Location Input (swan_loc.inp)|SWAN_LOC.INP" + "|" + Input + "|" + AllFiles;
        public const string SWAN_TBL = "SWAN Table Input (swan_tbl.out)|swan_tbl.*" + "|" + Input + "|" + AllFiles;
        public const string GWSEEP = "GWSEEP Files (*.inp)|GWSEEP.INP" + "|" + Input + "|" + AllFiles;
        /// <summary>
        /// Mixes an extension wildcard with an exact name and skips the generic input pair.
        /// </summary>
        public const string BEDPROP = "Bed Property Data (*.cfg)|*.cfg;bedprop.cfg" + "|" + AllFiles;
        /// <summary>
        /// Accepts either the .INP or the .JNP control file in one entry, as WQ3DSD below also
        /// does.
        /// </summary>
        public const string WQ3DWC = "3D Water Quality Control File (wq3dwc.*)|WQ3DWC.INP;WQ_3DWC.JNP" + "|" + Input + "|" + AllFiles;
        public const string WQPSLC = "WQ Point Source Concentration File (wqpslc.inp)|WQPSLC.INP" + "|" + Input + "|" + AllFiles;
        /// <summary>
        /// Matches both name prefixes with any suffix and, unlike its neighbours, omits the generic
        /// input pair.
        /// </summary>
        public const string WQCWQSR = "WQ Concentration Time Series Files (wqcsr*.inp|WQCSR*.INP;CWQSR*.INP" + "|" + AllFiles;
        public const string WQICIFN = "WQ Initial Conditions File (icifn.inp)|ICIFN.INP" + "|" + Input + "|" + AllFiles;
        public const string WQWCRST = "WQ Initial Conditions File (wq_wcrst.inp)|WQ_WCRST.INP" + "|" + Input + "|" + AllFiles;
        public const string WQ3DSD = "Sediment Diagenesis Control File (wq3dsd.*)|WQ3DSD.INP;WQ_3DSD.JNP" + "|" + Input + "|" + AllFiles;
        public const string WQSDICI = "Sediment Diagenesis IC's (wqsdici.inp)|WQSDICI.INP" + "|" + Input + "|" + AllFiles;
        public const string WQSDRST = "Sediment Diagenesis IC's (wqsdrst.inp)|WQSDRST.INP" + "|" + Input + "|" + AllFiles;
        public const string WQRPEMSIC = "WQ RPEM Initial Conditions File (wqrpemsic.inp)|WQRPEMSIC.INP" + "|" + Input + "|" + AllFiles;
        public const string WQRPEMRST = "WQ RPEM Initial Conditions File (wqrpemrst.inp)|WQRPEMRST.INP" + "|" + Input + "|" + AllFiles;
        public const string VEGE = "VEGE File (vege.inp)|VEGE.INP" + "|" + Input + "|" + AllFiles;
        /// <summary>
        /// One entry gathers several EFDC input, output, log and batch extensions into a single ';'
        /// pattern, followed by all files.
        /// </summary>
        public const string EditInputFiles = "EFDC files (*.inp,*.jnp,*.out,*.ee,*.sdf,*.log)|*.inp;*.jnp;*.out;*.ee;*.sdf;*.log;*.dia;*.bat" + "|" + AllFiles;
        /// <summary>
        /// The habitat and channel-index filters are one extension each plus all files; HSC_Input
        /// and HC_Input share a label but not an extension.
        /// </summary>
        public const string HSC_Input = "Habitat Criteria (*.hsc)|*.hsc" + "|" + AllFiles;
        public const string HC_Input = "Habitat Criteria (*.hcl)|*.hcl" + "|" + AllFiles;
        public const string HCI_Input = "Channel Index File (*.ci)|*.ci" + "|" + AllFiles;

        #endregion
    }
}
