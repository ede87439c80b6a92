/*
 * Builds the comment-header text that is written ahead of control cards C46, C46A to C46E and C47.
 * Each method appends lines that start with "C" to a fresh StringWriter and hands the text back
 * through its out parameter. The only state the methods share is the static separator field, which
 * opens every header that has any content. Flags on the model and the fileFormat argument choose
 * the layout or suppress the header entirely, and a suppressed header comes back as an empty
 * string rather than null. Only the C46 and C47 builders read fileFormat; the others accept it
 * without using it.
 */
using System;
using System.CodeDom;
using System.IO;
using System.Linq;
using EVRALIX.EFDC.Properties;
using System.Reflection;


namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {
        /// <summary>
        /// Every non-empty header begins with this line. The field is public, static and not
        /// readonly, so any code that reassigns it changes the first line of every header built
        /// afterwards.
        /// </summary>
        public static string strSeparatorShort = "C--------------------------------------------------------";

        /// <summary>
        ///     Creates card header for main control card C46
        ///     [[Output_File_Name]],[CASE],[Pagew],[number_of_columns_to_be_printed],[Formfeed],
        ///     [DRYLEV(YES/NO)],[GROW(YES/NO)],[SUPEREL(YES/NO)],[IRead_Print_Filename],[IWitfile],[IAlgal_Model],RSTART,
        ///     [LFN_FILENAME],IRCLR,NONAMEWIDTH
        /// </summary>
        public static void CardHeader_C46(Model model, out string header,
            Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // StringWriter.WriteLine ends each line with Environment.NewLine, so the header's line
            // endings follow the platform the program runs on.
            var sw = new StringWriter();
            sw.WriteLine(strSeparatorShort);
            // Either condition on its own selects the long layout. With the default EEMS10 format
            // and IsEFDC_GVC false, control falls to the short layout below. A GVC model gets the
            // long layout whatever format is passed.
            if (fileFormat == Constants.InputFormat.EEMS85 || model.IsEFDC_GVC)
            {
                // The first row names the columns, the rows after it describe the fields one per
                // line, and the last two rows repeat the column names and show sample values under
                // them.
                sw.WriteLine("C [NDRYPRT] [CASE] [PAGEW] [NUMOBLUM] [FORMFEED] [DRYLEV] [GROW]  [SUPEREL] [IREAD] [IWITFILE] [IALG] KICE NTDCOUT IDTRC IDNEWTURB WINxx");
                sw.WriteLine("C      [SNAPPRT]      Snapshot Output File Name");
                sw.WriteLine("C           [CASE]    Case Name: b1ff11 or b2ff13");
                sw.WriteLine("C             [PAGEW]    Page Width in Character");
                sw.WriteLine("C         [OBLAY]    Maximum Number of Line to be Printed Out");
                sw.WriteLine("C         [IFEED]    Form Feed During Print Out");
                sw.WriteLine("C     [DRYLEV]    Drying & Wetting Computations Flag");
                sw.WriteLine("C          [GROW]    Boundary Growing Computations Flag");
                sw.WriteLine("C     [SUPEREL]    Super Elevation Computations Flag");
                sw.WriteLine("C     [IREAD]    Read Print Record Name from File Flag");
                sw.WriteLine("C[IWITFILE]    Write Binary Control Data File Flag");
                sw.WriteLine("C    [IALG]    Construction on Water Quality Variable");

                sw.WriteLine("C      KICE    Ice simulation flag: 1:ON, 0:OFF.");
                sw.WriteLine("C     NTDCOUT    Cell I&J position Flag (0:screen, 1:file, 2:both).");
                sw.WriteLine("C     IDTRC    Type of tracer equations for mass transport: (0=common, 1=stan)");
                sw.WriteLine("C     IDNEWTURB    Square turbulent dissipation=1/common turbulent dissipation=0");
                sw.WriteLine("C     WINxx     Reserved for future use");
                sw.WriteLine("C     [NDRYPRT]    [CASE]     [PAGEW]      [NUMOBLUM]   [FORMFEED] [DRYLEV]   [GROW]     [SUPEREL]  [IREAD]     [IWITFILE] [IALG]     KICE    NTDCOUT  IDTRC    IDNEWTURB WINxx");
                // This sample row is literal text and reads nothing from the model. It therefore
                // stays the same for every model that takes this branch.
                sw.WriteLine("C        2              C             1            75             0       F         F         F           F         F        T        0          0          0        0    ");
            }
            else
            {
                // The short layout writes one column row followed by comma-separated name and
                // description rows, and ends without a sample-values row.
                sw.WriteLine("C [PFN][CASE][PAGEW][OBLAY][IFEED][DRYLEV][GROW][SUPEREL][IREAD][IWITFILE] [IALG] [IPROB][SPHEN][IBLOCK][LFN]");
                sw.WriteLine("C [PFN], FORTH 80 PRINTING OUTPUT FILE NAME");
                sw.WriteLine("C [CASE],EIGHT CHARACTER CASE NAME");
                sw.WriteLine("C [PAGEW],PRINTING PAGE WIDTH IN CHARACTERS");
                sw.WriteLine("C [OBLAY],MAX NUMBER OF LINES TO BE OUTPUT IN A BLOCK");
                sw.WriteLine("C [IFEED],USE FEED FOR PAGE ADVANCE OR NOT");
                sw.WriteLine("C [DRYLEV],DRYING-WETTING  SWITCH");
                sw.WriteLine("C [GROW],FLUCTUATING BOUNDARY GROWING SWITCH");
                sw.WriteLine("C [SUPEREL],SUPER-ELEVATION SWITCH");
                sw.WriteLine("C [IREAD],READ OUTPUT TITLES WITH SUPPLIED NAMES");
                sw.WriteLine("C [IWITFILE],WRITE OUT RESTART FILE");
                sw.WriteLine("C [IPROB],PROBLEM TYPE");
                sw.WriteLine("C [SPHEN],TYPE OF HORIZONTAL COORDINATE SYSTEM");
            }
            // This line runs on both branches. The separator is written before the branch, so the
            // C46 header is never empty.
            header = sw.ToString();
        }

        /// <summary>
        ///     Creates card header for main control card C46A
        ///     IN_HYDRO, ISDRY, IDIST, IGRIDV, ICALENDAR, NMASS, IRESTART, IWR, ICCA, ICCG, ICGAP, NADVR, IPRECISION, ISPLIT,
        ///     ISTRI, ISTEA, ISPH, IHDFIN, IHDFOUT, ISNAPFILE, ISNAPOUT, N_CPUS, NESTOUT, IUSECOMPRESS
        /// </summary>
        public static void CardHeader_C46A(Model model, out string header,
            Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Here the separator is written only inside the check. A GVC model therefore gets an
            // empty string, not a separator on its own line.
            var sw = new StringWriter();
            // Only the GVC flag controls this header, and fileFormat has no effect on it. Every
            // model that is not GVC gets the same block.
            if (!model.IsEFDC_GVC)
            {
                sw.WriteLine(strSeparatorShort);
                sw.WriteLine("C   [IN_HYDRO] [ISDRY] [IDIST] [IGRIDV] [ICALENDAR] [NMASS]  [IRESTART]  [IWR] [ICCA] [ICCG] ICGAP NADVR IPRECISION ISPLIT ISTRI ISTEA ISPH ISTERSOL ISADVH (IASO/ISAVWE/IBACKUP)");
                sw.WriteLine("C     IHDFIN   IHDFOUT  ISNAPFILE ISNAPOUT N_CPUS NESTOUT IUSECOMPRESS");
                sw.WriteLine("C   IN_HYDRO, ISDRY        Hydrodynamic input and wetting-drying options");
                sw.WriteLine("C   IDIST, IGRIDV          Distribution and vertical grid options");
                sw.WriteLine("C   ICALENDAR, NMASS       Calendar and mass balance options");
                sw.WriteLine("C   IRESTART, IWR          Restart read and write options");
                sw.WriteLine("C   ICCA, ICCG, ICGAP      Solver options");
                sw.WriteLine("C   NADVR, IPRECISION      Advection and precision options");
                sw.WriteLine("C   ISPLIT, ISTRI, ISTEA   Time splitting options");
                sw.WriteLine("C   ISPH                   Coordinate system option");
                sw.WriteLine("C   IHDFIN, IHDFOUT        HDF input and output options");
                sw.WriteLine("C   ISNAPFILE, ISNAPOUT    Snapshot file options");
                sw.WriteLine("C   N_CPUS, NESTOUT, IUSECOMPRESS  Parallel, nesting and compression options");
                // The final row of E-prefixed codes is literal text laid out under the column
                // names.
                sw.WriteLine("C      E3332     E3555        E3A2     E3A4     E3A6      E3A8    E3A10");
            }
            header = sw.ToString();
        }

        /// <summary>
        ///     Creates card header for main control card C46B
        ///     ISICE,ISBODY,ISDYNBED,ISSWAN
        /// </summary>
        public static void CardHeader_C46B(Model model, out string header,
            Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Nothing is written unless both checks below pass, so in every other case the caller
            // receives an empty string.
            var sw = new StringWriter();
            if (!model.IsEFDC_GVC)
            {
                // The && short-circuits, so ISICE is read only when IceModule is non-null. For
                // example, an IceModule with ISICE equal to 2 fails the test and yields an empty
                // header, while ISICE equal to 3 or more writes the block.
                if (model.IceModule != null && model.ISICE >= 3)
                {
                    sw.WriteLine(strSeparatorShort);
                    // The text written below describes the switch columns named in the row near
                    // the end. None of the values come from the model.
                    sw.WriteLine("C   GENERAL SNAPSHOT MODEL CONTROL PARAMETERS");
                    sw.WriteLine("C   last update: December Missing");
                    sw.WriteLine("C   ISICE          Ice module option");
                    sw.WriteLine("C   ISBODY         Body force option");
                    sw.WriteLine("C   ISDYNBED       Dynamic bed option");
                    sw.WriteLine("C   ISSWAN         Wave coupling option");
                    sw.WriteLine("C   Flag values:   0 = OFF, 1 = ON");
                    sw.WriteLine("C   SEDIMENT_FLAG  Sediment switch");
                    sw.WriteLine("C   TREEM_FLAG     Tree switch");
                    sw.WriteLine("C   TOX_FLAG       Toxics switch");
                    sw.WriteLine("C   ANIMAL_FLAG    Animal switch");
                    sw.WriteLine("C   FIRE_FLAG      Fire switch");
                    sw.WriteLine("C   SMALL_FISH     Small fish switch");
                    sw.WriteLine("C   OTHER_FLAG     Other switch");
                    sw.WriteLine("C   E3878 - E3884  Codes reported for invalid entries");
                    // These two bare "C" lines separate the descriptions from the column-name row
                    // that follows.
                    sw.WriteLine("C");
                    sw.WriteLine("C");
                    // This column-name row and the code row after it close the header. The codes
                    // are literal text placed under the names.
                    sw.WriteLine("C     SEDIMENT_FLAG  TREEM_FLAG  TOX_FLAG ANIMAL_FLAG FIRE_FLAG SMALL_FISH OTHER_FLAG");
                    sw.WriteLine("C      E3878     E3879     E3880     E3881     E3882     E3883     E3884");
                }
            }
            header = sw.ToString();
        }

        /// <summary>
        ///     Creates card header for main control card C46C
        ///     ISICE,ISBODY,ISDYNBED,ISSWAN
        /// </summary>
        public static void CardHeader_C46C(Model model, out string header,
            Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // The summary above lists ISICE through ISSWAN, but the lines written here name the KC
            // through WATERSTAGE columns.
            var sw = new StringWriter();
            // The only condition is that the model is not GVC. Layer count and the other values
            // are named in the text but never read from the model.
            if (!model.IsEFDC_GVC)
            {
                sw.WriteLine(strSeparatorShort);
                sw.WriteLine("C   KC ISADZB  ISLOD ITMAX  MRAMP WSPDEC IBACKUP ZBRADJ HPFLAG  ZBR     PTRAN GRAV FILETRANS START_SEC WATERSTAGE");
                sw.WriteLine("C   KC          Number of vertical layers");
                sw.WriteLine("C   ISADZB      Bottom roughness adjustment option");
                sw.WriteLine("C   ISLOD       Load option");
                sw.WriteLine("C   ITMAX       Maximum number of iterations");
                sw.WriteLine("C   MRAMP       Number of ramp-up steps");
                sw.WriteLine("C   WSPDEC      Wind speed option");
                sw.WriteLine("C   IBACKUP     Backup option");
                sw.WriteLine("C   ZBRADJ      Roughness adjustment");
                sw.WriteLine("C   HPFLAG      Initial depth flag");
                sw.WriteLine("C   ZBR         Bottom roughness height");
                sw.WriteLine("C   PTRAN       Transport parameter");
                sw.WriteLine("C   GRAV        Gravitational acceleration");
                sw.WriteLine("C   FILETRANS   Transport file option");
                sw.WriteLine("C   START_SEC   Start time in seconds");
                sw.WriteLine("C   WATERSTAGE  Initial water stage");
                // The closing code row is a fixed string with no sample values under it.
                sw.WriteLine("C  E3885  E3886  E3887  E3888  E3889  E3890  E3891  E3892  E3893E3894   E3895 E3896    E3897       E3898    E3899");
            }
            header = sw.ToString();
        }

        /// <summary>
        ///     Creates card header for main control card C46D
        ///     NASER, NWSER,N_NC_File,N_Ice_File,N_Tox_File,N_Sed_File,
        /// </summary>
        public static void CardHeader_C46D(Model model, out string header,
            Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();
            if (!model.IsEFDC_GVC)
            {
                // A NASER of zero or less writes nothing, so a model with NASER equal to 0 gets an
                // empty header. The test sits inside the GVC check, so a GVC model gets an empty
                // header whatever its NASER is.
                if (model.NASER > 0)
                {
                    sw.WriteLine(strSeparatorShort);
                    // Each file-count field is followed by an indented line giving its value
                    // range, which is why the descriptions here take two rows each.
                    sw.WriteLine("C   ATMOSPHERIC AND AUXILIARY FILE CONTROL");
                    sw.WriteLine("C");
                    sw.WriteLine("C   NASER            Number of atmospheric time series");
                    sw.WriteLine("C                    (0 = none)");
                    sw.WriteLine("C   IJCTLT           Cell control option");
                    sw.WriteLine("C                    (0 = OFF, 1 = ON)");
                    sw.WriteLine("C   IWRESTOUT        Restart output option");
                    sw.WriteLine("C                    (0 = OFF, 1 = ON)");
                    sw.WriteLine("C   N_ndg_File       Number of nudging files");
                    sw.WriteLine("C                    (0 = none)");
                    sw.WriteLine("C   N_ice_File       Number of ice files");
                    sw.WriteLine("C                    (0 = none)");
                    sw.WriteLine("C   N_tox_File       Number of toxics files");
                    sw.WriteLine("C                    (0 = none)");
                    sw.WriteLine("C   N_Sed_File       Number of sediment files");
                    sw.WriteLine("C                    (0 = none)");
                    sw.WriteLine("C   NSPlit_Writerst0 Restart split option");
                    sw.WriteLine("C                    (0 = OFF, 1 = ON)");
                    sw.WriteLine("C   Values: 0 = OFF, 1 = ON");
                    sw.WriteLine("C");
                    // The bracketed column names are separated by commas, unlike the
                    // space-separated names in the other headers. The final name is left
                    // unbracketed.
                    sw.WriteLine("C[NASER]    [IJCTLT],[IWRESTOUT],[N_ndg_File],[N_ice_File],[N_tox_File],[N_Sed_File], NSPlit_Writerst0");
                    // The E-prefixed codes are literal text placed under the column names.
                    sw.WriteLine("C E4040 E4041    E4042    E4043    E4044    E4045    E4046    E4047");
                }
            }
            header = sw.ToString();
        }

        /// <summary>
        ///     Creates card header for main control card C46E
        ///     IDNOP, INTSED, MDCHH, MDCHHT, ISPD, NTC, JSECS, JULDAY, ITC, IHFILE, IHTC, IHWSE, IAC, ISPECIAL,
        /// </summary>
        public static void CardHeader_C46E(Model model, out string header,
            Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();
            // C46E depends on the EVRALIX variant flag and the dye switch together; if either is
            // false the header is empty. Unlike C46A to C46D, it does not test IsEFDC_GVC.
            if (model.IsEFDC_EVRALIX && model.IsDyeOn)
            {
                // The separator is written only inside the condition, so when the condition is
                // false the header has no content at all.
                sw.WriteLine(strSeparatorShort);
                sw.WriteLine("C   DYE AND TIMING CONTROL PARAMETERS");
                sw.WriteLine("C");
                sw.WriteLine("C   IDNOP      Output option");
                sw.WriteLine("C   INTSED     Sediment interval option");
                sw.WriteLine("C   MDCHH      Channel modifier option");
                sw.WriteLine("C   MDCHHT     Channel modifier time option");
                sw.WriteLine("C   ISPD       Particle option");
                sw.WriteLine("C   NTC        Number of reference time periods");
                sw.WriteLine("C   JDAYS      Number of days");
                sw.WriteLine("C   JULDAY     Starting Julian day");
                sw.WriteLine("C   ITC        Time counter option");
                sw.WriteLine("C   IHFILE     Heat file option");
                sw.WriteLine("C   IHTC       Heat time option");
                sw.WriteLine("C   IHWSE      Water surface elevation option");
                sw.WriteLine("C   IAC        Additional computation option");
                sw.WriteLine("C   ISPECIAL   Special option");
                sw.WriteLine("C");
                // This column row lists JDAYS, matching the descriptions above, and the code row
                // that follows sits under it as literal text.
                sw.WriteLine("C   [IDNOP]   [INTSED] [MDCHH] [MDCHHT]  [ISPD]     [NTC] [JDAYS] [JULDAY] [ITC] [IHFILE] [IHTC] [IHWSE] [IAC] [ISPECIAL] ");
                sw.WriteLine("C     E4048   E4049    E4050    E4051    E4052    E4053    E4054    E4055    E4056      E4057   E4058    E4059     E4060    E4061");
            }
            // Empty unless the EVRALIX flag and the dye switch are both true.
            header = sw.ToString();
        }

        /// <summary>
        ///     Creates card header for main control card C47
        ///     [NTSPTC] [NTCSRT] [NSSTR] [NTSPPG], [START_JDave], [DAVE_PER_D], [DAVE_PER_S]
        /// </summary>
        public static void CardHeader_C47(Model model, out string header,
            Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // No model property is read in this method. The separator, the descriptions and the
            // column row are written for every model.
            var sw = new StringWriter();
            sw.WriteLine(strSeparatorShort);
            sw.WriteLine("C   TIME STEP CONTROL PARAMETERS");
            sw.WriteLine("C");
            sw.WriteLine("C   NTSPTC        Number of time steps per reference period");
            sw.WriteLine("C   NTCSRT        Number of reference periods for ramp-up");
            sw.WriteLine("C   NSSTR         Number of steps for startup");
            sw.WriteLine("C   NTSPPG        Number of time steps per print");
            sw.WriteLine("C   Start_JDAVE   Start of averaging");
            sw.WriteLine("C                 (Julian day)");
            sw.WriteLine("C   DAVE_PER_D    Averaging period");
            sw.WriteLine("C                 (days)");
            sw.WriteLine("C   DAVE_PER_S    Averaging period");
            sw.WriteLine("C                 (seconds)");
            // This column row is written before the format branch, so both layouts share it.
            sw.WriteLine("C C                      NTSPTC      NTCSRT       NSSTR       NTSPPG      [Start_JDAVE]   [DAVE_PER_D]   [DAVE_PER_S]");
            // Only EEMS85 selects the first pair of rows; the default EEMS10 and any other format
            // take the else branch. Unlike the C46 builder, this test does not consult IsEFDC_GVC.
            // A GVC model passed EEMS10 therefore gets the long C46 layout but the else branch
            // here.
            if (fileFormat == Constants.InputFormat.EEMS85)
            {
                // The EEMS85 code row is a single literal line. The sample-values row after it
                // matches the one written in the other branch.
                sw.WriteLine("C E3302    E3779     E3780    E3781       E3782       E3783        E3784           E3785         E3786      E3787");
                sw.WriteLine("C         1          3           3           0           0");
            }
            else
            {
                // This branch repeats the column names once more, in compact spacing, above its
                // own row of codes.
                sw.WriteLine("C  NTSPTC NTCSRT NSSTR NTSPPG  [Start_JDAVE] [DAVE_PER_D] [DAVE_PER_S]");
                sw.WriteLine("C E3301    E6170    E6171    E6172    E6173    E6174    E6175    E6176");
                // The same literal sample row ends both branches, so only the code row and the
                // extra column row differ between formats.
                sw.WriteLine("C         1          3           3           0           0");
            }
            // The C47 header always contains the separator and the descriptions, so it is never
            // empty.
            header = sw.ToString();
        }
    }
}
