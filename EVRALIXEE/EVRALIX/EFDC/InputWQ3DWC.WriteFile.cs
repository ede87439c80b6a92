/*
 * Turns the water quality and phytoplankton settings on a Model into a positional text input file,
 * one card at a time. WriteToFile gets the ordered card list from WaterQualityCards and lets each
 * card's Function write its own text. It then appends that card's values from the
 * WaterQualityModule and PhytoplanktonModule, chosen by comparing the card name. Many cards change
 * layout when model.IsEFDC_GVC is set, dropping or capping fields. Phytoplankton values are merged
 * into the rows of the water quality arrays by finding the active class for each group. Boundary
 * cards go to WriteOpenBoundary and WriteConstantBoundary with the shared writer, and writing can
 * change the model's titles and LDMWQ.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using OpenTK;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DWC : IDisposable
    {
        /// <summary>
        /// Writes one line group per input card, in the order WaterQualityCards returns them; the
        /// output file is read positionally, so card order and the number of values per line must
        /// not change. The file name is lower-cased before the file is opened.
        /// </summary>
        public static void WriteToFile(Model model, string strPath, string strFileMDB, IODiagnostic diag)
        {
            // WQ is dereferenced without a check, so the model must have a water quality module.
            // Phyto may be null, and every use below checks it first.
            WaterQualityModule WQ = model.WQModule;
            PhytoplanktonModule Phyto = model.PhytoModule;
            // The list order sets the order of everything in the output. A card whose name matches
            // no branch below contributes only the text from its Function.
            List<InputCard> cards = WaterQualityCards();
            // The writer is opened before the try block. If opening fails, nothing has been
            // written and there is nothing to close.
            StreamWriter fullWriter = new StreamWriter(Utilities.LowerFileName(strPath));
            string cardname, strValue;
            try
            {
            foreach (InputCard card in cards)
            {
                cardname = card.Name;
                strValue = "";
                // Text from the card's Function is written ahead of the card-specific values. A
                // card with no Function starts with an empty string, so only the values below
                // appear for it.
                if (card.Function != null)
                {
                    card.Function(model, out strValue, Constants.InputFormat.EEMS10);
                }
                fullWriter.Write(strValue);

                // This branch runs only when Title holds at least three entries, and it writes the
                // changes back into WQ.Title, so they outlive this call.
                if (cardname == "TITLE1")
                {
                    if (WQ.Title != null && WQ.Title.Length > 2)
                    {
                        // Begin by comparing to see if title 1 already has project title int it
                        if (!string.IsNullOrEmpty(WQ.Title[0]) && !WQ.Title[0].StartsWith(model.ProjectTitle))
                        {
                            // The StartsWith check stops the project title being added twice. For
                            // example, with project title "Bay" and Title[0] "Run A", the first
                            // write stores "Bay Run A", and a second write leaves it unchanged
                            // because it already starts with "Bay".
                            WQ.Title[0] = model.ProjectTitle + " " + WQ.Title[0];
                        }
                        else if (string.IsNullOrEmpty(WQ.Title[0]))
                        {
                            // An empty first title is replaced by the bare project title.
                            WQ.Title[0] = model.ProjectTitle;
                        }
                        
                        // Only an empty or null third title gets the default text. A non-empty one
                        // is written as it stands.
                        if (string.IsNullOrEmpty(WQ.Title[2]))
                        {
                            WQ.Title[2] = "Coliform water quality model was run ";
                        }
                    }

                    // Exactly three "C" lines are always written. A null Title array, a missing
                    // entry or a null entry gives a bare "C" line, so the reader still finds three
                    // lines.
                    for (int i = 0; i <= 2; i++)
                    {
                        fullWriter.WriteLine("C{0}", WQ.Title != null && i < WQ.Title.Length && WQ.Title[i] != null ? WQ.Title[i] : "");
                    }
                }
                else if (cardname == "IWQINIT")
                {
                    int num_wqv = WQ.NWQV;
                    // Cannot use NWQV for EFDC_GVC because constants v22, v24, and v25 are being reserved for BFCOLIND dynamic sediment model, time variable volume rain and evap options, 
                    // and effectively capping the number of EFDC constants at 22
                    if (model.IsEFDC_GVC)
                    {
                        // The cap applies only to EFDC_GVC output. For example, NWQV 25 is written
                        // as 21 there but as 25 otherwise, while WQ.NWQV itself is left unchanged.
                        num_wqv = num_wqv > 21 ? 21 : num_wqv;
                    }
                    fullWriter.Write("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9} {10} {11}", 
                        WQ.IWQLVL, num_wqv, WQ.NWQZ, WQ.NWQPS, WQ.NWQTD, 
                        WQ.NWQTS, WQ.NTSWQV, WQ.NSMG, WQ.NSMZ, 
                        WQ.NTSSMV, WQ.NSMTS, WQ.WQKDPT);
                    // Both branches end the line. Only the non-GVC layout appends the ISRPEM flag
                    // as a thirteenth value.
                    if (!model.IsEFDC_GVC)
                    {
                        fullWriter.WriteLine(" {0} Read Sorbed Phase Data? (ISRPEM)", WQ.ISRPEM);
                    }
                    else
                    {
                        fullWriter.WriteLine();
                    }
                }
                else if (cardname == "IWQS")
                {
                    // With no class list, nothing is written for this card, not even a line break.
                    if (WQ.Classes != null)
                    {
                        // Three phytoplankton flags lead the line when a phytoplankton module
                        // exists, padded with 0 when there are fewer classes. For example, two
                        // classes (active, inactive) give " true false 0". Without a module, the
                        // line holds only the ISTRWQ values.
                        if (Phyto != null && Phyto.Classes != null)
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                if (i < Phyto.Classes.Count)
                                    fullWriter.Write(" {0}", Phyto.Classes[i].IsActive ? "true" : "false");
                                else
                                    fullWriter.Write(" {0}", 0);
                            }
                        }
                        // At most 18 ISTRWQ values are written. The loop stops early when Classes
                        // is shorter.
                        for (int i = 0; i < 18; i++)
                        {
                            if (i >= WQ.Classes.Count)
                                break;
                            fullWriter.Write(" {0}", WQ.Classes[i].ISTRWQ);
                        }
                        fullWriter.WriteLine();
                    }
                }
                else if (cardname == "IWQOPT")
                {
                    // The fifth value is read straight from the eighteenth class, so Classes must
                    // be non-null and hold at least 18 entries when this card is reached.
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                        WQ.IWQDT, WQ.IWQM, WQ.IWQBEN, WQ.IWQSI, WQ.Classes[17].ISTRWQ, WQ.IWQSRP,
                        WQ.IWQSTOX, WQ.IWQKA, WQ.IWQVLIM);
                }
                else if(cardname == "RESTART")
                {
                    // LDMWQ is set to the grid cell count minus one before the line is written.
                    WQ.LDMWQ = model.Grid.LC - 1;
                    // LDMWQ has just been overwritten on the model, so the value written here and
                    // the one left in WQ.LDMWQ afterwards are the same.
                    fullWriter.Write("{0} {1} {2} {3} {4}", 
                        WQ.NWQZ, WQ.IWQNC, WQ.IWQRST, WQ.NDMWQ, WQ.LDMWQ);

                    if (model.IsEFDC_GVC)
                    {
                        // Under EFDC_GVC, WQHRAVG is cast to int, which drops any fractional part,
                        // so 2.5 is written as 2. The other layout writes the value unchanged.
                        fullWriter.Write(" {0}", (int)WQ.WQHRAVG );
                    }
                    else
                    {
                        fullWriter.Write(" {0}", WQ.WQHRAVG );
                    }
                    fullWriter.WriteLine(" {0} Average WQ for the last day (NDLTAVG)? Read history from file {1} (IDNOTRVA)?", 
                        WQ.NDLTAVG, WQ.IDNOTRVA);
                }
                else if (cardname == "IWQMORPH")
                {
                    // The next cards through IWQTC each write one line of coefficients in a fixed
                    // order. Adding, removing or reordering a value shifts every later value the
                    // reader picks up on that line.
                    fullWriter.WriteLine("{0}   {1}    {2}   {3}   {4}   {5}   {6}   {7}   {8}",
                        WQ.IWQICI, WQ.IWQAGR, WQ.IWQSTL, WQ.IWQSUN,
                        WQ.IWQPSL, WQ.IWQNPL, WQ.ISDIURDO, WQ.WQDIUDT, WQ.IWQZONES);
                }
                else if (cardname == "IWQTS")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7}",
                        WQ.IWQTS, WQ.TWQTSB, WQ.TWQTSE, WQ.WQTSDT,
                        WQ.isWQAVG, WQ.isWQMIN, WQ.isWQMAX, WQ.isCOMP);
                }
                else if (cardname == "WQTSC")
                {
                    if (!model.IsEFDC_GVC)
                    {
                        // Outside EFDC_GVC, this writes the variable numbers from 22 up to NWQV
                        // and ends the line after the last one. For example, NWQV 24 writes " 22
                        // 23 24" and a newline. If NWQV is below 22, no line is written at all.
                        for (int i = 22; i <= WQ.NWQV; i++)
                        {
                            fullWriter.Write(" {0}", i);
                            if (i == WQ.NWQV)
                                fullWriter.WriteLine();
                        }
                    }
                    // WQTS_Cells needs at least IWQTS entries, and WQTS_Ind needs IWQTS rows with
                    // columns up to NTSWQV - 1 and IDNOTRVA - 1.
                    for (int i = 0; i < WQ.IWQTS; i++)
                    {
                        // Each time series cell takes two lines. The first holds the column, the
                        // row and the first 13 indices.
                        fullWriter.Write("{0} {1}", WQ.WQTS_Cells[i].Col, WQ.WQTS_Cells[i].Row);
                        for (int j = 0; j < 13; j++)
                        {
                            fullWriter.Write(" {0}", WQ.WQTS_Ind[i, j]);
                        }
                        fullWriter.WriteLine();
                        // This writes a lone "$" to start the continuation line. It holds indices
                        // 13 through NTSWQV - 1, so NTSWQV 20 gives seven values here, or none if
                        // NTSWQV is 13 or less.
                        fullWriter.Write("{0}$", "");
                        for (int j = 13; j < WQ.NTSWQV; j++)
                        {
                            fullWriter.Write(" {0}", WQ.WQTS_Ind[i, j]);
                        }

                        // IDNOTRVA is treated as one-based, so IDNOTRVA 5 appends WQTS_Ind[i, 4].
                        // A value of zero or less appends 0 instead, keeping the value count the
                        // same.
                        if (WQ.IDNOTRVA > 0)
                            fullWriter.Write(" {0}", WQ.WQTS_Ind[i, WQ.IDNOTRVA - 1]);
                        else
                            fullWriter.Write(" {0}", 0);
                        fullWriter.WriteLine();
                    }
                }
                else if (cardname == "IWQIN3")
                {
                    fullWriter.Write("{0} {1} {2} {3} {4} {5} {6} {7} {8}", 
                        WQ.KHNc, WQ.KHNd, WQ.KHNg, WQ.KHNm, WQ.KHPc,
                        WQ.KHPd, WQ.KHPg, WQ.KHPm, WQ.KHS);
                    // The five CO2 half-saturation values follow STOX only outside EFDC_GVC and
                    // only when NWQV is at least 21. Otherwise the line ends after STOX.
                    if (!model.IsEFDC_GVC && WQ.NWQV >= 21)
                    {
                        fullWriter.WriteLine(" {0} {1} {2} {3} {4}", WQ.STOX, WQ.WQKHCO2C,
                            WQ.KHCO2D, WQ.KHCO2G, WQ.KHCO2M);
                    }
                    else
                    {
                        fullWriter.WriteLine(" {0}", WQ.STOX);
                    }
                }
                else if(cardname == "IWQIN4")
                {
                    // The two layouts differ in count and order. GVC writes 11 values, with KePOC
                    // last and no KeChle or KeDOC, while the other layout writes 13, with KePOC
                    // fourth.
                    if (model.IsEFDC_GVC)
                    {
                        fullWriter.WriteLine("{0} {1}{2}{3}{4}{5}{6}{7}{8}{9}{10}",
                          model.KeTSS,
                          WQ.KeChl,
                          WQ.CChlc,
                          WQ.CChld,
                          WQ.CChlg,
                          WQ.CChlm,
                          WQ.DOPTc,
                          WQ.DOPTd,
                          WQ.DOPTg,
                          WQ.DOPTm,
                          WQ.KePOC);
                    }
                    else
                    {
                        fullWriter.WriteLine("{0} {1} {2} {3}  {4} {5}{6}{7}{8}{9}{10}{11}{12}",
                          model.KeTSS,
                          WQ.KeChl,
                          WQ.KeChle,
                          WQ.KePOC,
                          WQ.KeDOC,
                          WQ.CChlc,
                          WQ.CChld,
                          WQ.CChlg,
                          WQ.CChlm,
                          WQ.DOPTc,
                          WQ.DOPTd,
                          WQ.DOPTg,
                          WQ.DOPTm);
                    }
                }
                else if(cardname == "IWQIN5")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}",
                        WQ.I0, WQ.IsMIN, WQ.FD,
                        WQ.CIa, WQ.CIb, WQ.CIc,
                        WQ.CIm, WQ.ReaAdj, WQ.PARadj, WQ.SIceAdj);
                }
                else if(cardname == "IWQIN6")
                {
                    fullWriter.WriteLine("{0} {1}{2}{3}{4}{5}{6}{7}{8}{9}",
                        WQ.TMc1, WQ.TMc2, WQ.TMd1, WQ.TMd2,
                        WQ.TMg1, WQ.TMg2, WQ.TMm1, WQ.TMm2,
                        WQ.TMp1, WQ.TMp2);
                }
                else if(cardname == "IWQINK")
                {
                    fullWriter.WriteLine("{0} {1}{2}{3}{4}{5}{6}{7}{8}{9}",
                        WQ.KTG1c, WQ.KTG2c, WQ.KTG1d, WQ.KTG2d,
                        WQ.KTG1g, WQ.KTG2g, WQ.KTG1m, WQ.KTG2m,
                        WQ.KTG1p, WQ.KTG2p);
                }
                else if(cardname == "IWQTBD")
                {
                    // The temperature coefficients for the four algal groups (c, d, g, m) come
                    // before the four basal rates in the same order.
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7}",
                        WQ.TRc, WQ.TRd, WQ.TRg, WQ.TRm,
                        WQ.KTBc, WQ.KTBd, WQ.KTBg, WQ.KTBm);
                }
                else if(cardname == "IWQBKR")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                        WQ.FCRP, WQ.FCLP, WQ.FCDP, WQ.FCDc, WQ.FCDd,
                        WQ.FCDg, WQ.KHRc, WQ.KHRd, WQ.KHRg);
                }
                else if(cardname == "IWQBKRM")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4}",
                        WQ.FCRPM, WQ.FCLPM, WQ.FCDPM, WQ.FCDM, WQ.KHRm);
                }
                else if(cardname == "IWQIN7")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6}",
                        WQ.KRC, WQ.KLC, WQ.KDC, WQ.KRCalg,
                        WQ.KLCalg, WQ.KDCalg, WQ.KDCalgm);
                }
                else if(cardname == "IWQIN8")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6}",
                        WQ.TRHDR, WQ.TRMNL,
                        WQ.KTHDR, WQ.KTMNL,
                        WQ.KHORDO, WQ.KHDNN,
                        WQ.AANOX);
                }
                else if(cardname == "IWQIN9")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3}   {4} {5} {6}   {7} {8} {9}",
                        WQ.FPRP, WQ.FPLP, WQ.FPDP, WQ.FPIP,
                        WQ.FPRc, WQ.FPRd, WQ.FPRg,
                        WQ.FPLc, WQ.FPLd, WQ.FPLg);
                }
                else if(cardname == "IWQINPM")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3}  {4} {5}  {6}",
                        WQ.FPRPM, WQ.FPLPM, WQ.FPDPM, WQ.FPIPM,
                        WQ.FPRm, WQ.FPLm, WQ.APCM);
                }
                else if(cardname == "IWQINA")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                        WQ.FPDc, WQ.FPDd, WQ.FPDg, WQ.FPDm,
                        WQ.FPIc, WQ.FPId, WQ.FPIg, WQ.FPIm, WQ.KPO4p);
                }
                else if(cardname == "IWQINPR")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                        WQ.KRP, WQ.KLP, WQ.KDP, WQ.KRPalg,
                        WQ.KLPalg, WQ.KDPalg, WQ.CPprm1, WQ.CPprm2, WQ.CPprm3);
                }
                else if(cardname == "IWQNR")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3}  {4} {5} {6} {7} {8} {9}",
                        WQ.FNRP, WQ.FNLP, WQ.FNDP, WQ.FNIP,
                        WQ.FNRc, WQ.FNRd, WQ.FNRg, WQ.FNLc,
                        WQ.FNLd, WQ.FNLg);
                }
                else if(cardname == "IWQNRM")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3}  {4} {5}",
                        WQ.FNRPM, WQ.FNLPM, WQ.FNDPM, WQ.FNIPM, WQ.FNRm, WQ.FNLm);
                }
                else if(cardname == "IWQNF")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3}  {4} {5} {6} {7} {8} {9} {10} {11}",
                        WQ.FNDc, WQ.FNDd, WQ.FNDg, WQ.FNDm,
                        WQ.FNIc, WQ.FNId, WQ.FNIg, WQ.FNIm,
                        WQ.ANCc, WQ.ANCd, WQ.ANCg, WQ.ANCm);
                }
                else if(cardname == "IWQIN10")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6}",
                        WQ.ANDC, WQ.rNitM, WQ.KHNitDO, WQ.KHNitN,
                        WQ.TNit, WQ.KNit1, WQ.Knit2);
                }
                else if(cardname == "IWQINSR")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5}",
                        WQ.KRN, WQ.KLN, WQ.KDN, WQ.KRNalg, WQ.KLNalg, WQ.KDNalg);
                }
                else if(cardname == "IWQIN11")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                        WQ.FSPP, WQ.FSIP, WQ.FSPd, WQ.FSId, WQ.ASCd, WQ.KSAp,
                        WQ.KSU, WQ.TRSUA, WQ.KTSUA);
                }
                else if(cardname == "IWQIN12")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}",
                        WQ.AOCR, WQ.AONT, WQ.KRO, WQ.KTR,
                        WQ.KHCOD, WQ.KCD, WQ.TRCOD, WQ.KTCOD, WQ.AOCRpm, WQ.AOCRrm);
                }
                else if(cardname == "IWQTC")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7}",
                        WQ.KHbmf, WQ.BFTAM, WQ.Ttam, WQ.Ktam,
                        WQ.TAMdmx, WQ.Kdotam, WQ.KFCB, WQ.TFCB);
                }
                else if(cardname == "WQCSR")
                {
                    // With no class list, nothing is written for this card, not even the "WQCSR="
                    // label.
                    if (WQ.Classes != null)
                    {
                        fullWriter.Write("WQCSR=");
                        // first three WQCSR are for algae, stored at indices 19, 20, 21
                        if (Phyto != null && Phyto.Classes != null)
                        {
                            for (int i = 19; i < 22; i++)
                            {
                                // The phytoplankton slots are filled by position, not by whether a
                                // class is active. For example, one class writes NWQCSR[19]
                                // followed by 0 and 0.
                                if (i - 19 < Phyto.Classes.Count)
                                    fullWriter.Write(" {0}", WQ.NWQCSR[i]);
                                else
                                    fullWriter.Write(" {0}", 0);
                            }
                        }

                        // Up to 18 values from NWQCSR[0..17] follow on the same line.
                        for (int i = 0; i < 18 && i < WQ.Classes.Count; i++)
                        {
                            fullWriter.Write(" {0}", WQ.NWQCSR[i]);
                        }
                        fullWriter.WriteLine();
                    }
                }
                else if(cardname == "NWQOBS")
                {
                    // The four counts go on one line ahead of the per-side boundary cards that
                    // follow.
                    fullWriter.WriteLine("{0} {1} {2} {3}", WQ.NWQOBS, WQ.NWQOBW, WQ.NWQOBE, WQ.NWQOBN);
                }
                else if(cardname == "South")
                {
                    // Each side has three cards. The plain name goes to WriteOpenBoundary, and the
                    // "2" and "3" variants go to WriteConstantBoundary with index 0 and 1. All of
                    // them share this writer, so their output lands at this point in the file.
                    WriteOpenBoundary(model, fullWriter, cardname, BoundaryType.South, diag);
                }
                else if(cardname == "South2")
                {
                    WriteConstantBoundary(model, fullWriter, cardname, 0, BoundaryType.South, diag);
                }
                else if(cardname == "South3")
                {
                    WriteConstantBoundary(model, fullWriter, cardname, 1, BoundaryType.South, diag);
                }
                else if(cardname == "West")
                {
                    WriteOpenBoundary(model, fullWriter, cardname, BoundaryType.West, diag);
                }
                else if(cardname == "West2")
                {
                    WriteConstantBoundary(model, fullWriter, cardname, 0, BoundaryType.West, diag);
                }
                else if(cardname == "West3")
                {
                    WriteConstantBoundary(model, fullWriter, cardname, 1, BoundaryType.West, diag);
                }
                else if(cardname == "East")
                {
                    WriteOpenBoundary(model, fullWriter, cardname, BoundaryType.East, diag);
                }
                else if(cardname == "East2")
                {
                    WriteConstantBoundary(model, fullWriter, cardname, 0, BoundaryType.East, diag);
                }
                else if(cardname == "East3")
                {
                    WriteConstantBoundary(model, fullWriter, cardname, 1, BoundaryType.East, diag);
                }
                else if(cardname == "North")
                {
                    WriteOpenBoundary(model, fullWriter, cardname, BoundaryType.North, diag);
                }
                else if(cardname == "North2")
                {
                    WriteConstantBoundary(model, fullWriter, cardname, 0, BoundaryType.North, diag);
                }
                else if(cardname == "North3")
                {
                    WriteConstantBoundary(model, fullWriter, cardname, 1, BoundaryType.North, diag);
                }
                else if(cardname == "WQV") // Intial conditions
                {
                    // With no WQV array, the initial condition card contributes nothing beyond its
                    // Function text.
                    if (WQ.WQV != null)
                    {
                        float[] PhytoCI = new float[4];
                        int j = 0;
                        if (Phyto != null && Phyto.Classes != null)
                        {
                            // For each of the four groups, the IC of the first active class with
                            // that group_index is taken, and inactive classes are skipped. A group
                            // with no active class keeps 0.
                            for (int group = 1; group <= 4; group++)
                            {
                                foreach (PhytoplanktonClass pc in Phyto.Classes)
                                {
                                    if (pc.IsActive && pc.group_index == group)
                                    {
                                        PhytoCI[group - 1] = pc.IC;
                                        break;
                                    }
                                }
                            }
                        }
                        // j is reused only as the index for writing the first three group values.
                        j = 0;
                        for (; j < 3; j++)
                        {
                            fullWriter.Write(" {0}", PhytoCI[j]);
                        }
                        // The layout is spread over three lines. Line one holds groups 1 to 3 and
                        // WQV[0..2], line two holds WQV[3..9], and line three holds WQV[10..17],
                        // followed by the group 4 IC and Bmin. A WQV shorter than 18 shortens
                        // these lines instead of padding them.
                        for (int i = 0; i < 18 && i < WQ.WQV.Length; i++)
                        {
                            fullWriter.Write(" {0}", WQ.WQV[i]);
                            if (i == 2 || i == 9)
                            {
                                fullWriter.WriteLine();
                            }
                        }

                        fullWriter.Write(" {0}", PhytoCI[3]);
                        fullWriter.Write(" {0}", WQ.Bmin);
                        fullWriter.WriteLine();
                    }
                }
                else if(cardname == "IWQP1")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3}  {4} {5} {6} {7} {8} {9} {10} {11} {12}",
                        WQ.PMc, WQ.PMd, WQ.PMg, WQ.PMm, WQ.BMRc,
                        WQ.BMRd, WQ.BMRg, WQ.BMRm,
                        WQ.PRRc, WQ.PRRd, WQ.PRRg, WQ.PRRm, WQ.Keb);
                }
                else if(cardname == "WQBEN")
                {
                    float[] bcoefs = new float[8];
                    // Settling velocities are taken only when there are more than three
                    // phytoplankton classes. Classes 0 to 2 fill slots 0 to 2 and class 3 fills
                    // slot 6, and otherwise those slots stay 0.
                    if (Phyto != null && Phyto.Classes != null && Phyto.Classes.Count > 3)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            bcoefs[i] = Phyto.Classes[i].settling_velocity;
                        }
                        bcoefs[6] = Phyto.Classes[3].settling_velocity;
                    }
                    // The remaining slots come from column 0 of KineticZones: rows 8, 9 and 10
                    // fill slots 3 to 5, and row 3 fills slot 7. KineticZones must have at least
                    // 11 rows.
                    bcoefs[3] = WQ.KineticZones[8, 0];
                    bcoefs[4] = WQ.KineticZones[9, 0];
                    bcoefs[5] = WQ.KineticZones[10, 0];
                    bcoefs[7] = WQ.KineticZones[3, 0];

                    for (int i = 0; i < 8; i++)
                    {
                        fullWriter.Write(" {0}", bcoefs[i]);
                    }
                    fullWriter.WriteLine();
                }
                else if(cardname == "STEMFAC")
                {
                    fullWriter.WriteLine("{0} {1} {2} {3}  {4} {5} {6}",
                        WQ.FPO4, WQ.FNH4, WQ.FNO3, WQ.FSAD, WQ.FCOD, WQ.SOD, WQ.STEMFAC);
                }
                else if(cardname == "IWQPS")
                {
                    // Under EFDC_GVC, the second value is the largest N over all point sources,
                    // clamped to at most the CWQSR series count. For example, N values 2, 5 and 3
                    // with 4 series give 4. The other layout writes NPSTMSR instead.
                    if (model.IsEFDC_GVC)
                    {
                        int dye_constant = 0;
                        foreach (WQ_PointSource ps in WQ.psCells)
                        {
                            dye_constant = Math.Max(dye_constant, ps.N);
                        }

                        if (dye_constant < 0)
                            dye_constant = 0;
                        // The upper bound is the CWQSR series count.
                        if (dye_constant > model.WQModule.CWQSR.Count)
                            dye_constant = model.WQModule.CWQSR.Count;

                        fullWriter.WriteLine("{0} {1}", WQ.NWQPS, dye_constant);
                    }
                    else
                    {
                        fullWriter.WriteLine("{0} {1}", WQ.NWQPS, WQ.NPSTMSR);
                    }

                    // These three "!" lines are written as fixed text between the count line and
                    // the per-source rows.
                    fullWriter.WriteLine("!  IPSWQ   JPSWQ     KPSWQ    NPSWQ   QCONSTWQ");
                    fullWriter.WriteLine("!  PSLSR...(j).....(j)............(j)......(j)....(j)");
                    fullWriter.WriteLine("!      PHYTO-1   PHYTO-2   PHYTO-3   PHYTO-4 PHYTO-SED   MACRO-1   MACRO-2 REFRACT-C     LABILE-C           P4T       PO4t        PHOSP         NH3       NH4           NO2       NO2DN        NO3      SRPSI1      SRPSI2         LPOC         RPOC        DOC1          DOC2            BC        SAND         SAND        DIAT      GREEN-1    BLU-GRN        SAL            T            D        COLI         POC         DOC        MACRO      ALKALIN          TIC         HOST         BDOC        CBOD1          XG1          XG2          XG3          XG4 REFRACT-C 2 LABILE-C 2");
                    
                    foreach (WQ_PointSource ps in WQ.psCells)
                    {
                        if (ps.I == 0)
                            continue;

                        fullWriter.Write("    {0}        {1}        {2}   {3}   {4} ", ps.I, ps.J, ps.K, ps.N, ps.QConst);
                        // Phytoplankton values in XPSL start at index 19. A class at position j in
                        // Phyto.Classes reads XPSL[19 + j].
                        int indexOffset = 19;
                        float[] array = new float[3];
                        int j = 0;
                        if (Phyto != null && Phyto.Classes != null)
                        {
                            for (int group = 1; group < 4; group++)
                            {
                                j = 0;
                                foreach (PhytoplanktonClass pc in Phyto.Classes)
                                {
                                    // j counts every class visited, including inactive ones and
                                    // those in other groups, so the index follows list position.
                                    // For example, with classes [group 1 inactive, group 2 active,
                                    // group 1 active], group 1 reads XPSL[21] and group 2 reads
                                    // XPSL[20]. Only groups 1 to 3 are looked up.
                                    if (pc.IsActive && pc.group_index == group && j + indexOffset < ps.XPSL.Length)
                                    {
                                        array[group - 1] = ps.XPSL[j + indexOffset];
                                        break;
                                    }
                                    j++;
                                }
                            }
                        }
                        for (int i = 0; i < 3; i++)
                        {
                            fullWriter.Write(" {0}", array[i]);
                        }
                        // Extra spacing comes before values 3 and 10, and line breaks come after
                        // values 2 and 9. This splits the 18 values into rows of 3, 7 and 8, the
                        // first row sharing its line with the three group values.
                        for (int i = 0; i < 18 && i < ps.XPSL.Length; i++)
                        {
                            if (i == 3 || i == 10)
                            {
                                fullWriter.Write("    ");
                            }
                            fullWriter.Write(" {0}", ps.XPSL[i]);
                            if (i == 2 || i == 9)
                            {
                                fullWriter.WriteLine();
                            }
                        }
                        // The source name is written as a trailing "!" text on the same line as
                        // the last value, and that line is ended here.
                        fullWriter.WriteLine("!{0}", ps.Name);
                    }
                }
                else if(cardname == "XDSQ")
                {
                    // Both XDSL and the class list must be present, or the card writes nothing of
                    // its own.
                    if (WQ.XDSL != null && WQ.Classes != null)
                    {
                        // The phytoplankton lookup matches the one in the point source rows: class
                        // position j reads XDSL[19 + j], and groups with no active class write 0.
                        int indexOffset = 19;
                        float[] array = new float[3];
                        int j = 0;
                        if (Phyto != null && Phyto.Classes != null)
                        {
                            for (int group = 1; group < 4; group++)
                            {
                                j = 0;
                                foreach (PhytoplanktonClass pc in Phyto.Classes)
                                {
                                    if (pc.IsActive && pc.group_index == group && j + indexOffset < WQ.XDSL.Length)
                                    {
                                        array[group - 1] = WQ.XDSL[j + indexOffset];
                                        break;
                                    }
                                    j++;
                                }
                            }
                        }
                        // XDSQ and the three group values lead the first line. XDSL[0..17] then
                        // follows with line breaks after indices 2 and 9, and a final line break
                        // ends the card.
                        fullWriter.Write("XDSQ= {0}", WQ.XDSQ);
                        for (int i = 0; i < 3; i++)
                        {
                            fullWriter.Write(" {0}", array[i]);
                        }
                        for (int i = 0; i < 18 && i < WQ.XDSL.Length; i++)
                        {
                            fullWriter.Write(" {0}", WQ.XDSL[i]);
                            if (i == 2 || i == 9)
                            {
                                fullWriter.WriteLine();
                            }
                        }
                        fullWriter.WriteLine();
                    }
                }
                else if(cardname == "WQATM")
                {
                    // Both WQATM and the class list must be present, or the card writes nothing of
                    // its own.
                    if (WQ.WQATM != null && WQ.Classes != null)
                    {
                        // The phytoplankton slots use the same lookup: class position j reads
                        // WQATM[19 + j], and only active classes in groups 1 to 3 count.
                        int indexOffset = 19;
                        float[] array = new float[3];
                        int j = 0;
                        if (Phyto != null && Phyto.Classes != null)
                        {
                            for (int group = 1; group < 4; group++)
                            {
                                j = 0;
                                foreach (PhytoplanktonClass pc in Phyto.Classes)
                                {
                                    if (pc.IsActive && pc.group_index == group && j + indexOffset < WQ.WQATM.Length)
                                    {
                                        array[group - 1] = WQ.WQATM[j + indexOffset];
                                        break;
                                    }
                                    j++;
                                }
                            }
                        }
                        for (int i = 0; i < 3; i++)
                        {
                            fullWriter.Write(" {0}", array[i]);
                        }
                        // The line layout matches XDSQ but without a leading label: three group
                        // values, then WQATM[0..17] split after indices 2 and 9.
                        for (int i = 0; i < 18 && i < WQ.WQATM.Length; i++)
                        {
                            fullWriter.Write(" {0}", WQ.WQATM[i]);
                            if (i == 2 || i == 9)
                            {
                                fullWriter.WriteLine();
                            }
                        }
                        fullWriter.WriteLine();
                    }
                }
            }
            }
            finally
            {
                // The writer is closed whether or not an exception occurs inside the loop.
                fullWriter.Close();
            }
        }
    }
}
