/*
 * Writes the water quality model's settings to a text input file with a "wqi" extension, one
 * setting per line as the value followed by a label and a description. It first works out how many
 * phytoplankton groups are active. Under IsWQ102 that count comes instead from the first three
 * water quality classes and IDNOTRVA. It then builds the IWQ activation array: 19 fixed slots,
 * then one per algae group, then one per zooplankton class. After that it writes the header, the
 * activation line and the kinetic sections in a fixed order. It changes the model in two places as
 * it goes: it may lower WQModule.IWQLVL to 1, and under IsWQ102 it zeroes WQV[21].
 */
using System;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DWC : IDisposable
    {
        #region Public Methods

        /// <summary>
        /// Writes the model to ASCII file in raw WQ3D.inp format.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="diag">The diag.</param>
        public static void WriteToFileJSON(Model model, string fileName, IODiagnostic diag)
        {
            // wq is dereferenced below without a null check, while phyto and zoop are each tested
            // for null before use.
            WaterQualityModule wq = model.WQModule;
            PhytoplanktonModule phyto = model.PhytoModule;
            ZooplanktonModule zoop = model.ZoopModule;
            // The first 19 slots of the activation array hold the fixed water quality items; algae
            // slots start at this index, and zooplankton slots follow them.
            int startingOfPhytoIndex = 19;

            // Starts from the NALGAE field, with 0 when there is no phytoplankton module. Whenever
            // a class list exists, the next step replaces it with a count of active classes.
            int numAlgaePhyto = phyto != null ? phyto.NALGAE : 0;

            if (phyto != null && phyto.Classes != null)
            {
                // Example: three classes with two marked IsActive give 2, whatever NALGAE says.
                numAlgaePhyto = phyto.Classes.Where(x => x.IsActive).ToList().Count;
            }

            // Under IsWQ102 the count is rebuilt from scratch: each of the first three water
            // quality classes with ISTRWQ above 0 counts as one, and a positive IDNOTRVA adds one
            // more. This gives a range of 0 to 4.
            if (wq.IsWQ102)
            {
                numAlgaePhyto = 0;
                for (int i = 0; i < 3; i++)
                    if (wq.Classes[i].ISTRWQ > 0)
                    {
                        numAlgaePhyto += 1;
                    }
                if (wq.IDNOTRVA > 0)
                {
                    numAlgaePhyto += 1;
                }
            }

            // Every zooplankton class gets a slot, active or not; its active state is written as 1
            // or 0 further down.
            int numZooInactive = zoop != null ? zoop.Classes.Count : 0;

            // Example: 2 algae groups and 3 zooplankton classes give 19 + 2 + 3 = 24 slots, which
            // is also the MWQI value written below.
            int totalSizeIndex = startingOfPhytoIndex + numAlgaePhyto + numZooInactive;

            // Slots that are never assigned stay null, and string.Join writes a null as an empty
            // string.
            string[] wqitemCount = new string[totalSizeIndex];

            // format is a single space put in front of each activation entry and before the
            // trailing label of joined lines.
            string format = " ";

            // Indentation levels: b is 2 spaces, c is 4, c1 is 6 and c2 is 8. Deeper values sit
            // under nested "***" section headers.
            string b = "  ";
            string c = b + b;
            string c1 = b + c;
            string c2 = c + c;

            // The extension becomes "wqi" and the file name, not its folders, is lowercased. The
            // file is overwritten if it exists.
            fileName = Path.ChangeExtension(fileName, "wqi");
            fileName = Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty, Path.GetFileName(fileName).ToLower());
            // The using block disposes the writer when writing ends, which flushes and closes the
            // file.
            using (System.IO.StreamWriter file = new StreamWriter(fileName))
            {
                file.WriteLine("#input data for 3d eutrophication water quality model");
                file.WriteLine("{0}{1}  line1", b, wq.Title[0]);
                file.WriteLine("{0}{1}  line2", b, wq.Title[1]);
                file.WriteLine("{0}{1}  line3", b, wq.Title[2]);

                // This clamp writes back to the model itself, not to a copy. Because wq is the
                // same WQModule, the IWQLVL line below shows the clamped value, and the model
                // keeps it after the file is written.
                if (model.IsEFDC_EVRALIX && model.IsWaterQualityOn && model.WQModule.IWQLVL > 1)
                {
                    model.WQModule.IWQLVL = 1;
                }

                file.WriteLine("{0}{1}  IWQLVL - CONTROLS WASP COUPLING TO EFDC/EE-HYD, DEFAULT  1", b, wq.IWQLVL);
                // Recomputed with the same formula as totalSizeIndex, so MWQI always matches the
                // number of entries on the activation line.
                int newSize = 19 + numAlgaePhyto + numZooInactive;
                file.WriteLine("{0}{1:d}  MWQI  - DIMENSION OF WQ INPUT FILE, DEFAULT SET AT 17/18/19", b, newSize);
                // The IWQZONES value is written under the NWQZ label, and the next line writes
                // NWQZ itself under the same label.
                file.WriteLine("{0}{1}  NWQZ  - NUMBER OF WQ CONTROL ZONES", b, wq.IWQZONES);
                file.WriteLine("{0}{1}  NWQZ  - NUMBER OF WQ CONTROL ZONES", b, wq.NWQZ);
                file.WriteLine("{0}{1}  NWQTD - NUMBER OF TEMPERATURE KINETICS ZONES", b, wq.NWQTD);
                file.WriteLine("{0}{1}  NWQTS - NUMBER OF TDS KINETICS ZONES", b, wq.NWQTS);
                file.WriteLine("{0}{1}  NTSWQV- NUMBER OF VARIABLE SELECTED TO REPORT AS TSS.  MUST BE 3.", b, wq.NTSWQV);
                file.WriteLine("{0}{1}  NSMZ  - NUMBER OF TSS KINETICS ZONES", b, wq.NSMZ);
                file.WriteLine("{0}{1}  NTSSMV- THE WASP INDEX OF VARIABLE SELECTED TO REPORT AS TSS, MAX 3: 3,4,5", b, wq.NTSSMV);
                file.WriteLine("{0}{1}  NSMTS - NUMBER OF TSS MAPPED TO THE ITEMS REPORTED AS TSS", b, wq.NSMTS);
                file.WriteLine("{0}{1}  WQKDPT() - EXTINCTION COEFFICIENT ASSIGNED TO ZONES ONE TO THREE", b, wq.WQKDPT);
                file.WriteLine("{0}{1}  ISRPEM- USER SET PARAMETERS EXTINCT EMPIRICAL (0 OR 1) - EFDC+ VERSION", b, wq.ISRPEM);

                // Each FixedParams entry becomes "<param> <ISTRWQ>", taking ISTRWQ from the class
                // with the same index.
                for (int i = 0; i < wq.FixedParams.Length; i++)
                {
                    if (wq.IsWQ102)
                    {
                        // Under IsWQ102 the class index is shifted by three, past the three
                        // classes already counted as algae groups above.
                        wqitemCount[i] = string.Format(format + c + "{0} {1}", wq.FixedParams[i], wq.Classes[i + 3].ISTRWQ);
                    }
                    else
                    {
                        wqitemCount[i] = string.Format(format + c + "{0} {1}", wq.FixedParams[i], wq.Classes[i].ISTRWQ);
                    }
                }

                if (phyto != null && phyto.Classes != null)
                {
                    int counter1 = 0;
                    // Active phytoplankton classes fill the algae slots in list order, numbered
                    // from 1, each with flag 1. Inactive classes take no slot, so the numbering
                    // skips nothing.
                    foreach (PhytoplanktonClass phytoClass in phyto.Classes)
                    {
                        // The counter guard keeps writes inside the algae slots. This matters when
                        // IsWQ102 has replaced the count with one that may be smaller than the
                        // number of active classes.
                        if (phytoClass.IsActive && counter1 < numAlgaePhyto)
                        {
                            wqitemCount[counter1 + startingOfPhytoIndex] = string.Format(format + c + "{0} {1}", counter1 + 1, 1);
                            counter1++;
                        }
                    }
                }

                // The zooplankton slots are filled whenever the zooplankton module exists.
                if (zoop != null)
                {
                    for (int i = 0; i < zoop.Classes.Count; i++)
                    {
                        // Zooplankton slot i sits right after the algae slots. Example: with 2
                        // algae groups, class 0 goes to slot 21 as "1 1" if active or "1 0" if
                        // not.
                        wqitemCount[i + startingOfPhytoIndex + numAlgaePhyto] = string.Format(format + c + "{0} {1}", i + 1, zoop.Classes[i].IsActive ? 1 : 0);
                    }
                }

                // All slots are joined on one line with 4-space gaps and end with the
                // "IWQ(N),N=1,MWQ" label. The entry count on this line equals MWQI.
                file.WriteLine(b + string.Join(c, wqitemCount) + format + b + "IWQ(N),N=1,MWQ");

                // The ISICM line carries the IWQSI value.
                file.WriteLine("{0}{1}  ISICM", b, wq.IWQSI);
                file.WriteLine("{0}{1}  ISSFARM - TO ACTIVATE THE SIMPLIFIED FARM MODEL - Depricated", b, model.ISSFFARM);
                // Specific to SFARM
                if (model.SFLModule != null)
                {
                    file.WriteLine("{0}{1}  NSF - NUMBER OF SFL POINT SOURCES DEFINED IN WQSFLUX.INP - Depricated", b, model.SFLModule.NSF);
                }
                else
                {
                    file.WriteLine("{0}{1}  NSF - NUMBER OF SFL POINT SOURCES DEFINED IN WQSFLUX.INP - Depricated", b, 0);
                }
                if (model.SFLModule != null)
                {
                    file.WriteLine("{0}{1}  NSFCELLS - NUMBER OF EFDC/EE-HYD CELLS CONTAINING SFL SOURCES - Depricated", b, model.SFLModule.NSFCELLS);
                }
                else
                {
                    file.WriteLine("{0}{1}  NSFCELLS - NUMBER OF EFDC/EE-HYD CELLS CONTAINING SFL SOURCES - Depricated", b, 0);
                }
                // End specific to SFARM
                file.WriteLine("{0}{1}  IZOOP  - 1=USE SIMPLIFIED MESOZOOPLANKTON MODEL", b, model.IZOOP);
                // IZOOP and NZOOP come from the model, not from the zooplankton module, so they
                // are not tied to the zooplankton slot count used above.
                file.WriteLine("{0}{1}  NZOOP  - NUMBER OF MESOZOOPLANKTON TYPES SIMULATED", b, model.NZOOP);
                // NALGAE is written as the computed count, not the NALGAE field. This keeps it
                // equal to the number of algae slots on the activation line.
                file.WriteLine("{0}{1}  NALGAE - NUMBER OF PHYTOPLANKTON GROUPS SIMULATED", b, numAlgaePhyto);
                file.WriteLine("{0}{1}  IDNOTRVA - 1 STATE VARIABLES ARE SAVED EVERY NWQRST TIME STEPS", b, wq.IDNOTRVA);
                file.WriteLine("{0}{1}  IWQSRP  = INPUT CONTROL 0= CARBON BALANCE 3= SILICA CALIBR", b, wq.IWQSRP);
                file.WriteLine("{0}{1}  IWQSTOX = INPUT CONTROL FOR TOXIC MODULE, 1= ACTIVE 0= INACTIVE", b, wq.IWQSTOX);
                file.WriteLine("{0}{1}  IWQNC   = INPUT CONTROL OF NITROGEN FROM CONSTITUENT 1 VS THE USED FOR NITROGEN CYCLE", b, wq.IWQNC);
                file.WriteLine("{0}{1}  IWQRST  = INPUT CONTROL FOR RESTART FILE OUTPUT, C  1= BINARY  0= FORMATTED", b, wq.IWQRST);
                file.WriteLine("{0}{1}  NDMWQ   = NDMWQ*MWQ LINE CONTROL LOADING RECORDS TO READ IN WCLN.INP", b, wq.NDMWQ);
                file.WriteLine("{0}{1}  LDMWQ   = NORMAL OR SPARSE MATRIX INPUT TECHNIQUE 0= NORMAL 1= SPARSE", b, wq.LDMWQ);
                file.WriteLine("{0}{1}  IWQICI  = INPUT CONTROL FOR POC INITIAL CONDITIONS, 1 = USE WCGI.INP", b, wq.IWQICI);
                file.WriteLine("{0}{1}  IWQPL   = NUMBER TIMES PLAQUE MODULE PER N TIME STEPS", b, wq.IWQNPL);
                file.WriteLine("{0}{1}  WQHRAVG = WQC AVG TIME - SECONDS", b, wq.WQHRAVG);

                file.WriteLine("{0}*** CONTROL FOR CONSTITUENTS", b);
                file.WriteLine("{0}{1}  IWQSUN - 1= SUNLIGHT BY LEAF-CAIN EXPERIMENT  2= BY I/Is*EXP(1-I/Is)", c, wq.IWQSUN);
                file.WriteLine("{0}{1}  I0     = SOLAR RADIATION (LEAF-CAIN)", c, wq.I0);
                file.WriteLine("{0}{1}  IsMIN  = LIGHT SATURATION FOR DIATOM", c, wq.IsMIN);
                file.WriteLine("{0}{1}  FD     = FRACTION OF DAY FOR PHYTO CALCULATION", c, wq.FD);
                file.WriteLine("{0}{1} {2} {3} {4}  CIa, CIb, CIc, CIm HOURS FOR LIGHT ADAPTATION", c, wq.CIa, wq.CIb, wq.CIc, wq.CIm);
                file.WriteLine("{0}{1}  PARadj - CONVERT LIGHT FROM SHORTWAVE RADIATION TO PAR", c, wq.PARadj);
                file.WriteLine("{0}{1}  SICEadj - % OF LIGHT PENETRATING THROUGH SEA ICE TO WATERCOLUMN", c, wq.SIceAdj);

                file.WriteLine("{0}*** CONTROL FOR DOMINANT PHYTOPLANKTON TYPE", b);
                file.WriteLine("{0}*** LIGHT ATTENUATION PARAMETERS", b);
                file.WriteLine("{0}{1}  NDLTAVG - HOURS AVG DT LIGHT", c, wq.NDLTAVG);
                // KeTSS is read through wq.Model rather than from wq directly.
                file.WriteLine("{0}{1}  KeTSS      = TOTAL SUSPENDED SOLIDS", c, wq.Model.KeTSS);
                file.WriteLine("{0}{1}  KeChl      = PHYTOPLANKTON CHLOROPHYLL", c, wq.KeChl);
                file.WriteLine("{0}{1}  KeChle     = DEAD PHYTOPLANKTON AS ORGANIC CHLOROPHYLL", c, wq.KeChle);
                file.WriteLine("{0}{1}  KePOC      = PARTICULATE ORGANIC CARBON CONCENTRATION", c, wq.KePOC);
                file.WriteLine("{0}{1}  KeDOC      = DISOLVED ORGANIC CARBON CONCENTRATION", c, wq.KeDOC);
                file.WriteLine("{0}{1}  Keb        = WATER", c, wq.Keb);

                file.WriteLine("{0}*** REACTION CONTROL FLAGS", b);
                file.WriteLine("{0}*** REAERATION", b);
                file.WriteLine("{0}{1}  IWQKA : 0 : NONE  1 : O'CONNOR-DOBBINS  2 : CHURCHILL-ELMORE  3 : OWENS-GIBBS  4 : WIND FORMULA", c, wq.IWQKA);
                file.WriteLine("{0}{1}  KRO   : CARBONACEOUS BIOCHEMICAL OXYGEN DEMAND (CBODU1) OXIDATION", c, wq.KRO);
                file.WriteLine("{0}{1}  KTR   : CBODU1 OXIDATION TEMPERATURE RATE COEFF", c, wq.KTR);
                file.WriteLine("{0}{1}  ReaAdj: THE REAERATION RATE OF REAERATION MULTIPLIER", c, wq.ReaAdj);

                file.WriteLine("{0}*** NITROGEN AND PHOSPHORUS KINETICS", b);
                file.WriteLine("{0}*** PARTICULATE PHOSPHORUS", b);
                file.WriteLine("{0}{1}  KPO4p  - PARTICULATE P DISSOLUTION RATE", c, wq.KPO4p);
                file.WriteLine("{0}{1}  KSAp   - SATURATED PHOSPHORUS CONC. FOR SORPTION EQUILIBRIUM (PARTICULATE FRACTION)", c, wq.KSAp);

                file.WriteLine("{0}*** GLOBAL SEDIMENT KINETIC PARAMETERS", b);
                file.WriteLine("{0}*** SEDIMENT SILICA", b);
                file.WriteLine("{0}{1}  TRHDR     - TEMP REACTION RATE OF SEDIMENT SILICA DISSOLUTION RATE", c, wq.TRHDR);
                file.WriteLine("{0}{1}  KTHDR     - TEMP COEFFICIENT FOR SEDIMENT SILICA DISSOLUTION (THDR**KTHDR)", c, wq.KTHDR);

                file.WriteLine("{0}*** RESUSPENSION OF FINE SEDIMENT INTO THE WATER COLUMN", c);
                file.WriteLine("{0}*** CRITICAL VALUES", c1);
                // The KMR label carries the KRC value.
                file.WriteLine("{0}{1}  KMR  : CRITICAL SHEAR STRESS OF X in N/M**2", c2, wq.KRC);
                file.WriteLine("{0}{1}  KLC  : CRITICAL LIGHT 2mg/L Kd=3m-1  0.6 for diatoms 0.74 for others", c2, wq.KLC);
                file.WriteLine("{0}*** END CRITICAL VALUES", c1);
                file.WriteLine("{0}*** CRITICAL VALUES FOR ALGAE", c1);
                file.WriteLine("{0}{1}  KRCalg: CRITICAL SHEAR STRESS NONE ZERO IF USING SEPARATE ALGAE GROUP", c2, wq.KRCalg);
                file.WriteLine("{0}{1}  KLCalg: CRITICAL LIGHT FOR ALGAE NONE ZERO IF USING SEPARATE GROUP", c2, wq.KLCalg);
                file.WriteLine("{0}*** END CRITICAL VALUES FOR ALGAE", c1);
                file.WriteLine("{0}*** END RESUSPENSION", c);
                file.WriteLine("{0}*** RESUSPENSION RATES", c);
                file.WriteLine("{0}*** RATE CONSTANTS", c1);
                file.WriteLine("{0}{1}  KRP   : RESUSPENSION RATES CONSTANT X3.66 G/M**2/day", c2, wq.KRP);
                file.WriteLine("{0}{1}  KLP   : RESUSPENSION RATE CONSTANT FOR ALGAE ON SEDIMENTS", c2, wq.KLP);
                file.WriteLine("{0}*** END OF GROUP", c1);
                file.WriteLine("{0}*** RATE CONSTANTS FOR ALGAE", c1);
                file.WriteLine("{0}{1}  KRPalg: RESUSPENSION RATE CONSTANT FOR ALGAE IF USING SEPARATE ALGAE GROUP", c2, wq.KRPalg);
                file.WriteLine("{0}{1}  KLPalg: RESUSPENSION RATE CONSTANT FOR ALGAE IF USING SEPARATE ALGAE", c2, wq.KLPalg);
                file.WriteLine("{0}*** KPARAM : NON-LIVING PARTICULATE SUSPENSION AND DEPOSITION", c1);
                // The three critical stresses are written together on one line at the 6-space
                // level.
                file.WriteLine("{0}{1} {2} {3}  CPprm1, CPprm2, CPprm3  N/M**2   [N/M**2]	Critical Stresses for Diatoms, then for Other Groups", c1, wq.CPprm1, wq.CPprm2, wq.CPprm3);

                file.WriteLine("{0}*** ORGANIC NITROGEN", c);
                file.WriteLine("{0}*** HYDROLYSIS", c);
                file.WriteLine("{0}*** HYDROLYSIS RATES", c1);
                file.WriteLine("{0}{1}  KRN   : PART. ORGANIC N HYDROLYSIS RATE COEFFICIENT", c2, wq.KRN);
                file.WriteLine("{0}{1}  KLN   : PART. ALGAE NITROGEN HYDROLYSIS RATE", c2, wq.KLN);
                file.WriteLine("{0}*** END HYDROLYSIS RATES", c1);
                file.WriteLine("{0}*** HYDROLYSIS RATES FOR ALGAE", c1);
                file.WriteLine("{0}{1}  KRNalg: PART. ALGAE ON SEDIMENT N HYDROLYSIS  X 0= OFF", c2, wq.KRNalg);
                file.WriteLine("{0}{1}  KLNalg: PART. ALGAE IN WATER N HYDROLYSIS RATE X0=OFF", c2, wq.KLNalg);
                file.WriteLine("{0}*** END HYDROLYSIS RATES FOR ALGAE", c1);
                file.WriteLine("{0}*** END ORGANIC NITROGEN", c);

                file.WriteLine("{0}*** END OF GROUP", b);
                file.WriteLine("{0}*** MINERALIZATION", b);
                file.WriteLine("{0}{1}  TRMNL : MINERALIZATION TEMPERATURE", c, wq.TRMNL);
                file.WriteLine("{0}{1}  KTMNL : MINERALIZATION TEMPERATURE ADJUSTMENT", c, wq.KTMNL);
                file.WriteLine("{0}*** ORGANIC CARBON DECAY", c);
                file.WriteLine("{0}*** DECAY RATE", c1);
                file.WriteLine("{0}{1}  KDC   : ORGANIC CARBON DECAY TEMP ADJUST. OF KDC", c2, wq.KDC);
                file.WriteLine("{0}*** END DECAY RATE", c1);
                file.WriteLine("{0}*** DECAY RATE FOR ALGAE", c1);
                file.WriteLine("{0}{1}  KDCalg: ORGANIC CARBON DECAY TEMP ADJUST. OF KDC", c2, wq.KDCalg);
                file.WriteLine("{0}*** END DECAY RATE FOR ALGAE", c1);
                file.WriteLine("{0}*** DECAY RATE FOR ALGAE MULTIPLIER", c1);
                file.WriteLine("{0}{1}  KDCalgm: ORGANIC CARBON DECAY ALGAE MULTIPLIER", c2, wq.KDCalgm);
                file.WriteLine("{0}*** END DECAY RATE FOR ALGAE MULTIPLIER", c1);
                file.WriteLine("{0}*** END ORGANIC CARBON DECAY", c);

                file.WriteLine("{0}*** ORGANIC PHOSPHORUS", c);
                file.WriteLine("{0}*** RATE CONSTANTS", c1);
                file.WriteLine("{0}{1}  KDP   : ORGANIC P DECAY RATES /S", c2, wq.KDP);
                file.WriteLine("{0}*** END DECAY RATE", c1);
                file.WriteLine("{0}*** DECAY RATE FOR ALGAE", c1);
                file.WriteLine("{0}{1}  KDPalg: ORGANIC P DECAY RATES /S", c2, wq.KDPalg);
                file.WriteLine("{0}*** END DECAY RATE FOR ALGAE", c1);
                file.WriteLine("{0}*** END ORGANIC PHOSPHORUS", c);

                file.WriteLine("{0}*** INORGANIC NITROGEN", c);
                file.WriteLine("{0}*** DENITRIFICATION RATE", c1);
                file.WriteLine("{0}{1}  KDN   : DENITRIFICATION RATE", c2, wq.KDN);
                file.WriteLine("{0}*** END DENITRIFICATION RATE", c1);
                file.WriteLine("{0}*** NITRIFICATION RATE", c1);
                file.WriteLine("{0}{1}  KDNalg: NITRIFICATION RATE", c2, wq.KDNalg);
                file.WriteLine("{0}*** END NITRIFICATION RATE", c1);
                file.WriteLine("{0}*** END INORGANIC NITROGEN", c);

                file.WriteLine("{0}*** NITRIFICATION", b);
                file.WriteLine("{0}*** NITRIFICATION PARAMETERS", b);
                file.WriteLine("{0}{1}  ANDC   : DO NITRIFICATION ANOXIA CONTROL", c, wq.ANDC);
                file.WriteLine("{0}{1}  rNitM  : MAXIMUM SPEED FOR DENTRION PROCESS [G/M3/DAY]", c, wq.rNitM);
                file.WriteLine("{0}{1}  KHNitDO: 1/2 %O2 SATURATION CONSTANT FOR DENTRIFICATION PROCESS  [GO2/M3]", c, wq.KHNitDO);
                file.WriteLine("{0}{1}  KHNitN : 1/2 %O2 SATURATION CONSTANT FOR DENTRIFICATION PROCESS  [GN/M3]", c, wq.KHNitN);
                file.WriteLine("{0}{1}  TNit   : TEMPERATURE [DEG C]", c, wq.TNit);
                file.WriteLine("{0}{1}  KNit1  : PH REDICER WHITOUT DENSITY LIMITER", c, wq.KNit1);
                file.WriteLine("{0}{1}  Knit2  : REDUCER EXPONENTIAL BY DT/DAY", c, wq.Knit2);

                file.WriteLine("{0}*** H2S AND CH4 PARAEMTERS", b);
                file.WriteLine("{0}*** OXIDATION", b);
                file.WriteLine("{0}{1}  KHORDO : OXINATION RATE OF (H2S)", c, wq.KHORDO);
                file.WriteLine("{0}{1}  KHDNN  : NITROGEN LIMITATION IN DENITRIFICATION RATE", c, wq.KHDNN);
                file.WriteLine("{0}{1}  AANOX  : METHANE OXINATION CONTROL", c, wq.AANOX);

                file.WriteLine("{0}*** SILICA KINETICS", b);
                file.WriteLine("{0}*** SILICA DISSOLUTION", b);
                file.WriteLine("{0}{1}  KSU    : HYDROLYSIS OF BIO-AVAIL PARTICLE SILICA (1/DAY)", c, wq.KSU);
                file.WriteLine("{0}{1}  TRSUA  : SILICA DISSOLUTION REACTION TEMPERATURE RATE", c, wq.TRSUA);
                file.WriteLine("{0}{1}  KTSUA  : SILICA DISSOLUTION RATE TEMP ADJUSTMENT RATE", c, wq.KTSUA);

                file.WriteLine("{0}*** TMA", b);
                file.WriteLine("{0}*** TMA PARAMETERS", b);
                file.WriteLine("{0}{1}  KHbmf  : TMA BENTIC MASS FLUX CALCULATION", c, wq.KHbmf);
                file.WriteLine("{0}{1}  BFTAM  : TMA BENTIC MASS FLUX FRACTION", c, wq.BFTAM);
                file.WriteLine("{0}{1}  Ttam   : TEMP REACTION RATE", c, wq.Ttam);
                file.WriteLine("{0}{1}  Ktam   : TAM TEMPERATURE ADJUSTMENT RATE", c, wq.Ktam);
                file.WriteLine("{0}{1}  TAMdmx : MAXIMUM DENSITY LIMITATION OF TMA OXIDATION", c, wq.TAMdmx);
                file.WriteLine("{0}{1}  Kdotam : CONSTANT OF O2 LIMITATION", c, wq.Kdotam);

                file.WriteLine("{0}*** FECAL COLIFORM BACTERIA", b);
                file.WriteLine("{0}*** BACTERIA DECAY", b);
                file.WriteLine("{0}{1}  KFCB   : SLOPE OF SOLAR RADIATION FUNCTION", c, wq.KFCB);
                file.WriteLine("{0}{1}  TFCB   : DECAY OF FECAL COLIFORM BACTERIA", c, wq.TFCB);

                file.WriteLine("{0}*** CARBONACEOUS DEMAND", b);
                file.WriteLine("{0}*** COD DECAY", b);
                file.WriteLine("{0}{1}  KHCOD  : CARBON LIMITATION ON OXYGEN", c, wq.KHCOD);
                file.WriteLine("{0}{1}  KCD    : ORGANIC CARBON DECAY IN SEDIMENT", c, wq.KCD);
                file.WriteLine("{0}{1}  TRCOD  : TEMPERATURE REACTION RATE FOR CARBONACEOUS DEMAND", c, wq.TRCOD);
                file.WriteLine("{0}{1}  KTCOD  : TEMPERATURE ADJUSTMENT FOR CARBONACEOUS DEMAND", c, wq.KTCOD);

                file.WriteLine("{0}*** TIME VARIABLE SEDIMENT TEMPERATURE", b);
                file.WriteLine("{0}*** MULTIPLIER ON THE 4 KINETIC RATES IN THE NO3 ZONES SET IN WCZONEK.INP", b);
                file.WriteLine("{0}{1}  IWQSTL : TIME VARIABLE SEDIMENT TEMPERATURE 1=ON. 3500.INP READ WHEN HU8 IS ON. NOT USED IN RESIDUAL GROUP", c, wq.IWQSTL);
                // Only column 0 of KineticZones is written: rows 8, 9 and 10 provide the anoxic
                // zone multipliers for KDN, KHORDO and KHDNN, in that order.
                file.WriteLine("{0}{1}  ANOXIC ZONE MULT OF KDN", c, wq.KineticZones[8, 0]);
                file.WriteLine("{0}{1}  ANOXIC ZONE MULT OF KHORDO", c, wq.KineticZones[9, 0]);
                file.WriteLine("{0}{1}  ANOXIC ZONE MULT OF KHDNN", c, wq.KineticZones[10, 0]);

                file.WriteLine("{0}*** BENTIC ECOLOGY : SAV-EPYPHYTE SETTLING, SLOUGHING", b);
                file.WriteLine("{0}*** BENTIC ECOLOGY CONTROLS", b);
                file.WriteLine("{0}{1}  IWQBEN : 0- DEACTIVATED 1- ACTIVATED DTW^2", c, wq.IWQBEN);
                file.WriteLine("{0}{1}  NSMG   : DISTRIBITION Of EPHIPHYTE TO ALGAE SIMULATED BY WASP", c, wq.NSMG);

                file.WriteLine("{0}** SPECIFIED CONCENTRATION OR NON-EQUIL. FRACTIONS OF N AND P OF TIS", c);
                file.WriteLine("{0}{1}  FPO4  : NON-EQUILIBRIUM FRACTAION PARTICULATE REACTIVE PO4", c1, wq.FPO4);
                file.WriteLine("{0}{1}  FNH4  : FRACTION OF NH4 ABSORBED TO TSS", c1, wq.FNH4);
                file.WriteLine("{0}{1}  FNO3  : FRACTION OF NO3 ABSORBED TO TSS", c1, wq.FNO3);
                file.WriteLine("{0}{1}  FSAD  : FRACTION OF SILICA ABSORBED TO INORGANIC SUSPENDED SEDIMENT", c1, wq.FSAD);
                file.WriteLine("{0}{1}  FCOD  : FRACTION OF CARBON ABSORBED TO TSS", c1, wq.FCOD);
                file.WriteLine("{0}{1}  SOD   : OXYGEN SUPPLY FROM SURFACE ALGAE", c1, wq.SOD);
                file.WriteLine("{0}{1}  STEMFAC: TEMPERATURE INDEX FOR OXYGEN SUPPLY - <0 -> 0.0 >0 -> 1", c1, wq.STEMFAC);
                file.WriteLine("{0}** END OF FRACTIONS", c);
                file.WriteLine("{0}** CSNKR CONTROL", b);
                // The NWQCSR values are joined on one line with 4-space gaps and then labelled
                // IWQCSR.
                file.WriteLine(b + JoinValues<int>(model, wq.NWQCSR, c) + format + b + "IWQCSR : SPATIAL AND TEMPORAL VARIATION OF CSNKR OCCURRING VIA THE NEW CALCULATION");

                file.WriteLine("{0}** SURFACE BOUNDARY LOAD DISTRIBUTION CONSTANT IF USING IWQBC(L)=9", b);
                // Here the second placeholder is filled with the 2-space string b, not a value, so
                // the text is indented by 6 spaces.
                file.WriteLine("{0}{1}N WQNORTH-SOUTH SURFACE BOUNDAR DIST. CONSTANT IWQBC(L)=9 IS REQUIRED", c, b);
                // Each boundary block writes its count (NWQOBS, NWQOBW, NWQOBE, NWQOBN) and then a
                // line of values from FormatBoundaryValues for the matching side. The order is
                // south, west, east, north.
                file.WriteLine("{0}{1}IF USING IWQBC(L)=9 FOR ANY I", c1, wq.NWQOBS);
                file.WriteLine("{0}{1}NWQSLN() - CONC.", c1, FormatBoundaryValues(model, BoundaryType.South, c1));
                file.WriteLine("{0}*** IWQOBW TO READ PLUS NWQCOBW() PLUS NWQCOBN() VALUES", c);
                file.WriteLine("{0}{1}N WQWEST-EAST SURFACE BOUNDAR DIST. CONSTANT IWQBC(L)=9 IS REQUIRED", c, b);
                file.WriteLine("{0}{1}IF USING IWQBC(L)=9 FOR ANY I", c1, wq.NWQOBW);
                file.WriteLine("{0}{1}NWQSLW() - CONC.", c1, FormatBoundaryValues(model, BoundaryType.West, c1));
                file.WriteLine("{0}*** IWQOBE TO READ PLUS NWQCOBE() PLUS NWQCOBW() VALUES", c);
                file.WriteLine("{0}{1}N WQEAST-WEST SURFACE BOUNDAR DIST. CONSTANT IWQBC(L)=9 IS REQUIRED", c, b);
                file.WriteLine("{0}{1}IF USING IWQBC(L)=9 FOR ANY I", c1, wq.NWQOBE);
                file.WriteLine("{0}{1}NWQSLW() - CONC.", c1, FormatBoundaryValues(model, BoundaryType.East, c1));
                file.WriteLine("{0}*** IWQOBN TO READ PLUS NWQCOBN() PLUS NWQCOBS() VALUES", c);
                file.WriteLine("{0}{1}N WQNORTH-SOUTH SURFACE BOUND DIST. CONSTANT IWQBC(L)=9 IS REQUIRED", c, b);
                file.WriteLine("{0}{1}IF USING IWQBC(L)=9 FOR ANY I", c1, wq.NWQOBN);
                file.WriteLine("{0}{1}NWQSLN() - CONC.", c1, FormatBoundaryValues(model, BoundaryType.North, c1));
                file.WriteLine("{0}*** END OF BOUNDARY LOAD DISTRIBUTION", c);

                file.WriteLine("{0}** PHOTOLYSIS OF REFRATORY ORGANICS (HUMIC CPDS)", b);
                file.WriteLine("{0}{1}  IWQPSL - PHOTOLYSIS OF REFRACTORY ORGANICS (HUMICS SEE THE SINGLE LINE BELOW)", b, wq.IWQPSL);
                file.WriteLine("{0}{1}  NWQPS - DEGRADABILITY OF REFRATORY DOC BY SOLAR RADIATION (Tribute and Zepp 1996)", b, wq.NWQPS);
                file.WriteLine("{0}** PHOTOLYSIS ZONES", b);
                file.WriteLine("{0}{1}  NWQPS", c, wq.NWQPS);
                // NPSTMSR is written only when IWQPSL is exactly 1; any other setting writes 0.
                file.WriteLine("{0}{1}  NPSMSR - MAXIMUM NUMBER OF WATER COLUMN THAT SOLAR RADIATION CAN REACH FOR PHOTOLYSIS EXAMPLE 4 MEANS DEPTH IS 1 METER", c, wq.IWQPSL == 1 ? wq.NPSTMSR : 0);
                file.WriteLine("{0}{1}", c, FormatPhotolysisValues(model, c));

                file.WriteLine("{0}*** IWQHU8 - TIME VARYING SEDIMENT TEMPERATURE INTERVAL IN THE UNIT OF DAY", b);

                // Under IsWQ102 this zeroes WQV[21] on the model itself before the grid size
                // values are gathered, and the change remains after the method returns.
                if (wq.IsWQ102) wq.WQV[21] = 0;
                float[] array = GetGridSizeValues(model);
                file.WriteLine(b + JoinValues<float>(model, array, c) + format + b + "Grid Size");

                file.WriteLine("{0}*** D_Zero", b);

                // Write rather than WriteLine keeps XDSQ and the XDSL values joined after it on
                // the same line.
                file.Write("{0}{1}  XDSQ  ", c, wq.XDSQ);
                file.WriteLine(JoinValues<float>(model, wq.XDSL, c));

                file.WriteLine("{0}*** WQ_mW", b);
                // WQATM values are joined on one line, and then the "#end of input data" marker
                // closes the file.
                file.WriteLine(b + JoinValues<float>(model, wq.WQATM, c) + format + b + "LocalRes");
                file.WriteLine("#end of input data");
            }
        }
        #endregion
    }
}
