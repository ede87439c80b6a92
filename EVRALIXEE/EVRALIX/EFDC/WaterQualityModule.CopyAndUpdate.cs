/*
 * Copies, remaps and reshapes water quality settings. GetDataFrom copies every setting from
 * another module into this one, deep-cloning collections and delegating two sub-objects to their
 * own GetDataFrom. UpdateCellIndices resizes the zone and initial-condition arrays to the current
 * grid and remaps their cells through the grid. UpdateDataSeries rewrites the class slots of three
 * lists of data series on the model's module. Afterwards each series holds FIXEDPARAMS shared
 * parameters followed by one slot per algae group.
 */
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class WaterQualityModule : WCTransportModule<WaterQualityClass>
    {
        /// <summary>
        /// Overwrites this module's state with that of wq. Plain fields are assigned. Collections
        /// such as Classes, KineticZones, WQV, psCells, WQZone, IC and CWQSR go through
        /// DeepCopyByExpressionTrees.DeepClone, so later edits to those members on either module do
        /// not reach the other. Several fields are set more than once. In each case the later
        /// assignment reads the same source field, so the result is unchanged.
        /// </summary>
        public void GetDataFrom(WaterQualityModule wq)
        {
            // RPEM is filled in place rather than replaced, so this module's RPEM must already
            // exist before the call.
            RPEM.GetDataFrom(wq.RPEM);
            IWQLVL = wq.IWQLVL;
            IWQZONES = wq.IWQZONES;
            IWQSTL = wq.IWQSTL;
            IWQAGR = wq.IWQAGR;
            WQKDPT = wq.WQKDPT;
            KineticZones = DeepCopyByExpressionTrees.DeepClone(wq.KineticZones);
            IWQSRP = wq.IWQSRP;
            IWQICI = wq.IWQICI;
            Classes = DeepCopyByExpressionTrees.DeepClone(wq.Classes);
            IDNOTRVA = wq.IDNOTRVA;
            NWQPS = wq.NWQPS;
            NWQTS = wq.NWQTS;
            IWQTS = wq.IWQTS;
            NSMZ = wq.NSMZ;
            NWQZ = wq.NWQZ;
            IWQNC = wq.IWQNC;
            IWQRST = wq.IWQRST;
            NPSTMSR = wq.NPSTMSR;
            IWQAGR = wq.IWQAGR;
            NWQCSR = wq.NWQCSR;
            ISRPEM = wq.ISRPEM;
            Title = DeepCopyByExpressionTrees.DeepClone(wq.Title);
            IWQLVL = wq.IWQLVL;
            NWQV = wq.NWQV;
            NWQPS = wq.NWQPS;
            NWQTD = wq.NWQTD;
            NWQTS = wq.NWQTS;
            NTSWQV = wq.NTSWQV;
            NSMG = wq.NSMG;
            NTSSMV = wq.NTSSMV;
            NSMTS = wq.NSMTS;
            // WQ Options
            IWQDT = wq.IWQDT;
            IWQM = wq.IWQM;
            IWQBEN = wq.IWQBEN;
            IWQSI = wq.IWQSI;
            IWQSTOX = wq.IWQSTOX;
            IWQKA = wq.IWQKA;
            IWQVLIM = wq.IWQVLIM;
            LDMWQ = wq.LDMWQ;
            WQHRAVG = wq.WQHRAVG;
            NDLTAVG = wq.NDLTAVG;
            IWQICI = wq.IWQICI;
            IWQSUN = wq.IWQSUN;
            IWQPSL = wq.IWQPSL;
            IWQNPL = wq.IWQNPL;
            WQDIUDT = wq.WQDIUDT;
            TWQTSB = wq.TWQTSB;
            TWQTSE = wq.TWQTSE;
            WQTSDT = wq.WQTSDT;
            isWQAVG = wq.isWQAVG;
            isWQMIN = wq.isWQMIN;
            isWQMAX = wq.isWQMAX;
            isCOMP = wq.isCOMP;
            WQTS_Ind = DeepCopyByExpressionTrees.DeepClone(wq.WQTS_Ind);
            WQTS_Cells = wq.WQTS_Cells;
            IWQTS = wq.IWQTS;
            // WQ Kinetic Rates
            KHNc = wq.KHNc;
            KHNd = wq.KHNd;
            KHNg = wq.KHNg;
            KHNm = wq.KHNm;

            KHPc = wq.KHPc;
            KHPd = wq.KHPd;
            KHPg = wq.KHPg;
            KHPm = wq.KHPm;
            KHS = wq.KHS;

            STOX = wq.STOX;

            WQKHCO2C = wq.WQKHCO2C;
            KHCO2D = wq.KHCO2D;
            KHCO2G = wq.KHCO2G;
            KHCO2M = wq.KHCO2M;

            KeChl = wq.KeChl;
            KeChle = wq.KeChle;
            KeDOC = wq.KeDOC;

            CChlc = wq.CChlc;
            CChld = wq.CChld;
            CChlg = wq.CChlg;
            CChlm = wq.CChlm;

            DOPTc = wq.DOPTc;
            DOPTd = wq.DOPTd;
            DOPTg = wq.DOPTg;
            DOPTm = wq.DOPTm;
            KePOC = wq.KePOC;
            I0 = wq.I0;
            IsMIN = wq.IsMIN;
            FD = wq.FD;
            CIa = wq.CIa;
            CIb = wq.CIb;
            CIc = wq.CIc;
            CIm = wq.CIm;

            ReaAdj = wq.ReaAdj;
            PARadj = wq.PARadj;

            //Photosynthesis and Light Adaptation parameters
            PMc = wq.PMc;
            PMd = wq.PMd;
            PMg = wq.PMg;
            PMm = wq.PMm;
            BMRc = wq.BMRc;
            BMRd = wq.BMRd;
            BMRg = wq.BMRg;
            BMRm = wq.BMRm;
            PRRc = wq.PRRc;
            PRRd = wq.PRRd;
            PRRg = wq.PRRg;
            PRRm = wq.PRRm;
            Keb = wq.Keb;

            SIceAdj = wq.SIceAdj;
            TMc1 = wq.TMc1;
            TMc2 = wq.TMc2;
            TMd1 = wq.TMd1;
            TMd2 = wq.TMd2;
            TMg1 = wq.TMg1;
            TMg2 = wq.TMg2;
            TMm1 = wq.TMm1;
            TMm2 = wq.TMm2;
            TMp1 = wq.TMp1;
            TMp2 = wq.TMp2;

            KTG1c = wq.KTG1c;
            KTG2c = wq.KTG2c;
            KTG1d = wq.KTG1d;
            KTG2d = wq.KTG2d;
            KTG1g = wq.KTG1g;
            KTG2g = wq.KTG2g;
            KTG1m = wq.KTG1m;
            KTG2m = wq.KTG2m;
            KTG1p = wq.KTG1p;
            KTG2p = wq.KTG2p;
            TRc = wq.TRc;
            TRd = wq.TRd;
            TRg = wq.TRg;
            TRm = wq.TRm;
            KTBc = wq.KTBc;
            KTBd = wq.KTBd;
            KTBg = wq.KTBg;
            KTBm = wq.KTBm;

            FCRP = wq.FCRP;
            FCLP = wq.FCLP;
            FCDP = wq.FCDP;
            FCDc = wq.FCDc;
            FCDd = wq.FCDd;
            FCDg = wq.FCDg;
            KHRc = wq.KHRc;
            KHRd = wq.KHRd;
            KHRg = wq.KHRg;

            FCRPM = wq.FCRPM;
            FCLPM = wq.FCLPM;
            FCDPM = wq.FCDPM;
            FCDM = wq.FCDM;
            KHRm = wq.KHRm;
            KRC = wq.KRC;
            KLC = wq.KLC;
            KDC = wq.KDC;

            KRCalg = wq.KRCalg;
            KLCalg = wq.KLCalg;
            KDCalg = wq.KDCalg;
            KDCalgm = wq.KDCalgm;

            TRHDR = wq.TRHDR;
            TRMNL = wq.TRMNL;
            KTHDR = wq.KTHDR;
            KTMNL = wq.KTMNL;

            KHORDO = wq.KHORDO;
            KHDNN = wq.KHDNN;
            AANOX = wq.AANOX;

            //* Phosphorus Parameters
            FPRP = wq.FPRP;
            FPLP = wq.FPLP;
            FPDP = wq.FPDP;
            FPIP = wq.FPIP;
            FPRc = wq.FPRc;
            FPRd = wq.FPRd;
            FPRg = wq.FPRg;
            FPLc = wq.FPLc;
            FPLd = wq.FPLd;
            FPLg = wq.FPLg;

            FPRPM = wq.FPRPM;
            FPLPM = wq.FPLPM;
            FPDPM = wq.FPDPM;
            FPIPM = wq.FPIPM;
            FPRm = wq.FPRm;
            FPLm = wq.FPLm;
            APCM = wq.APCM;
            FPDc = wq.FPDc;
            FPDd = wq.FPDd;
            FPDg = wq.FPDg;
            FPDm = wq.FPDm;
            FPIc = wq.FPIc;
            FPId = wq.FPId;
            FPIg = wq.FPIg;
            FPIm = wq.FPIm;
            KPO4p = wq.KPO4p;

            KRP = wq.KRP;
            KLP = wq.KLP;
            KDP = wq.KDP;
            KRPalg = wq.KRPalg;
            KLPalg = wq.KLPalg;
            KDPalg = wq.KDPalg;
            CPprm1 = wq.CPprm1;
            CPprm2 = wq.CPprm2;
            CPprm3 = wq.CPprm3;

            FNRP = wq.FNRP;
            FNLP = wq.FNLP;
            FNDP = wq.FNDP;
            FNIP = wq.FNIP;
            FNRc = wq.FNRc;
            FNRd = wq.FNRd;
            FNRg = wq.FNRg;
            FNLc = wq.FNLc;
            FNLd = wq.FNLd;
            FNLg = wq.FNLg;

            FNRPM = wq.FNRPM;
            FNLPM = wq.FNLPM;
            FNDPM = wq.FNDPM;
            FNIPM = wq.FNIPM;
            FNRm = wq.FNRm;
            FNLm = wq.FNLm;
            FNDc = wq.FNDc;
            FNDd = wq.FNDd;
            FNDg = wq.FNDg;
            FNDm = wq.FNDm;
            FNIc = wq.FNIc;
            FNId = wq.FNId;
            FNIg = wq.FNIg;
            FNIm = wq.FNIm;

            ANCc = wq.ANCc;
            ANCd = wq.ANCd;
            ANCg = wq.ANCg;
            ANCm = wq.ANCm;
            ANDC = wq.ANDC;
            rNitM = wq.rNitM;
            KHNitDO = wq.KHNitDO;
            KHNitN = wq.KHNitN;
            TNit = wq.TNit;
            KNit1 = wq.KNit1;
            Knit2 = wq.Knit2;

            KRN = wq.KRN;
            KLN = wq.KLN;
            KDN = wq.KDN;
            KRNalg = wq.KRNalg;
            KLNalg = wq.KLNalg;
            KDNalg = wq.KDNalg;

            FSPP = wq.FSPP;
            FSIP = wq.FSIP;
            FSPd = wq.FSPd;
            FSId = wq.FSId;
            ASCd = wq.ASCd;
            KSAp = wq.KSAp;
            KSU = wq.KSU;
            TRSUA = wq.TRSUA;
            KTSUA = wq.KTSUA;

            AOCR = wq.AOCR;
            AONT = wq.AONT;
            KRO = wq.KRO;
            KTR = wq.KTR;
            KHCOD = wq.KHCOD;
            KCD = wq.KCD;
            TRCOD = wq.TRCOD;
            KTCOD = wq.KTCOD;

            AOCRpm = wq.AOCRpm;
            AOCRrm = wq.AOCRrm;

            KHbmf = wq.KHbmf;
            BFTAM = wq.BFTAM;
            Ttam = wq.Ttam;
            Ktam = wq.Ktam;
            TAMdmx = wq.TAMdmx;
            Kdotam = wq.Kdotam;

            KFCB = wq.KFCB;
            TFCB = wq.TFCB;
            NWQCSR = DeepCopyByExpressionTrees.DeepClone(wq.NWQCSR);
            NWQOBS = wq.NWQOBS;
            NWQOBW = wq.NWQOBW;
            NWQOBE = wq.NWQOBE;
            NWQOBN = wq.NWQOBN;
            // A new list is built so this module never shares the boundary list object with wq.
            // Each entry is a fresh WQ_Boundary filled by its own Clone method. A null wq.bcCells
            // makes the foreach throw.
            bcCells = new List<WQ_Boundary>();
            foreach(WQ_Boundary b in wq.bcCells)
            {
                WQ_Boundary bb = new WQ_Boundary();
                bb.Clone(b);
                bcCells.Add(bb);
            }
            WQV = DeepCopyByExpressionTrees.DeepClone(wq.WQV);
            Classes = DeepCopyByExpressionTrees.DeepClone(wq.Classes);
            PMc = wq.PMc;
            PMd = wq.PMd;
            PMg = wq.PMg;
            PMm = wq.PMm;
            BMRc = wq.BMRc;
            BMRd = wq.BMRd;
            BMRg = wq.BMRg;
            BMRm = wq.BMRm;
            PRRc = wq.PRRc;
            PRRd = wq.PRRd;
            PRRg = wq.PRRg;
            PRRm = wq.PRRm;
            Keb = wq.Keb;
            FPO4 = wq.FPO4;
            FNH4 = wq.FNH4;
            FNO3 = wq.FNO3;
            FSAD = wq.FSAD;
            FCOD = wq.FCOD;
            SOD = wq.SOD;
            NPSTMSR = wq.NPSTMSR;
            STEMFAC = wq.STEMFAC;

            // The explicit generic argument fixes the clone's type as List<WQ_PointSource>, the
            // same type psCells is assigned to.
            psCells = DeepCopyByExpressionTrees.DeepClone<List<WQ_PointSource>>(wq.psCells);

            XDSL = DeepCopyByExpressionTrees.DeepClone(wq.XDSL);
            XDSQ = wq.XDSQ;

            WQATM = DeepCopyByExpressionTrees.DeepClone(wq.WQATM);
            WQC51 = DeepCopyByExpressionTrees.DeepClone(wq.WQC51);

            WQZone = DeepCopyByExpressionTrees.DeepClone(wq.WQZone);
            IC = DeepCopyByExpressionTrees.DeepClone(wq.IC);

            CWQSR = DeepCopyByExpressionTrees.DeepClone(wq.CWQSR);

            // Like RPEM, SD is filled in place through its own GetDataFrom, so it must be non-null
            // on this instance.
            SD.GetDataFrom(wq.SD);

            IsWQ102 = wq.IsWQ102;
            IsWR102 = wq.IsWR102;
            Bmin = wq.Bmin;
        }

        /// <summary>
        /// Brings WQZone and IC in line with the current grid. Call it after the grid's LC or KC
        /// changes, or cell-indexed lookups into these arrays can run past their ends.
        /// </summary>
        public void UpdateCellIndices()
        {
            // Resizes WQZone to LC rows by KC columns. The loop below then indexes it per row, so
            // the resize must come first or rows could be missing or too short.
            ArrayResize.Resize2D(ref WQZone, m_model.Grid.LC, m_model.Grid.KC);
            // Each row l of WQZone is passed to the grid's UpdateCellArray with 1 as the second
            // argument. IC below is passed with 0, so the two arrays are handled differently by
            // the grid.
            for (int l = 0; l < m_model.Grid.LC; l++)
                m_model.Grid.UpdateCellArray(ref WQZone[l], 1);
            m_model.Grid.UpdateCellArray(ref IC, 0);
        }


        /// <summary>
        /// Rebuilds the class dimension of every series in CWQSR, PSLSRC and PSLSR. The same steps
        /// run for each list. The method works on model.WQModule, not on this instance. Each series
        /// gets FIXEDPARAMS parameter slots taken from old slots 3 onward, followed by nalg algae
        /// slots. Each algae slot is taken in order from a first-three class with ISTRWQ above
        /// zero. The rewrite changes ds in place and leaves it with the new layout, so running it
        /// twice on the same series would shift the data again.
        /// </summary>
        public void UpdateDataSeries(Model model)
        {
            WaterQualityModule wq = model.WQModule;
            
            // i counts series within a list and is passed to each temporary series' constructor.
            // It is reset before each of the three lists.
            int i = 0;
            // nalg sets how many algae slots are written, independent of how many first-three
            // classes are active.
            int nalg = model.NALGAE;

            foreach (WaterQualityDataSeries ds in wq.CWQSR)
            {
                // tmp takes a copy of the series before ds is rewritten. The reads of old slots
                // below therefore come from this copy, so the in-place shift of ds does not affect
                // them.
                WaterQualityDataSeries tmp = new WaterQualityDataSeries(ds.ColCnt, ds.ClassCnt, i, wq.IWQPSL);
                tmp.CloneSeries(ds);
                tmp.ClassCnt = nalg;

                // kin is the next free slot in tmp. It ends equal to the number of the first three
                // classes with ISTRWQ above zero.
                int kin = 0;
                // Packs the active first-three classes to the front of tmp. For example, if only
                // classes 0 and 2 have ISTRWQ above zero, tmp slot 0 gets ds slot 0 and tmp slot 1
                // gets ds slot 2, and kin ends at 2.
                for (int c = 0; c < 3; c++)
                {
                    if (wq.Classes[c].ISTRWQ > 0)
                    {
                        for (int j = 0; j < ds.RowCnt; j++)
                            for (int k = 0; k < ds.ColCnt; k++)
                                tmp.Values[kin, j, k] = ds.Values[c, j, k];
                        kin++;
                    }
                }
                // When IDNOTRVA is positive and the series has more than 22 classes, slot 22 of
                // the copy is placed right after the packed classes. In the example above it would
                // land in tmp slot 2. The ClassCnt above 22 guard keeps index 22 within the cloned
                // classes.
                if (wq.IDNOTRVA > 0 && ds.ClassCnt > 22)
                {
                    for (int j = 0; j < ds.RowCnt; j++)
                        for (int k = 0; k < ds.ColCnt; k++)
                            tmp.Values[kin, j, k] = tmp.Values[22, j, k];
                }

                // Shifts parameter slots down by three: ds slot l takes ds slot l + 3. The loop
                // runs in ascending l and each source index is above its target. Each slot is
                // therefore read before any later step overwrites it.
                for (int l = 0; l < FIXEDPARAMS; l++)
                    for (int j = 0; j < ds.RowCnt; j++)
                        for (int k = 0; k < ds.ColCnt; k++)
                            ds.Values[l, j, k] = ds.Values[l + 3, j, k];

                // Writes tmp slots 0 to nalg - 1 after the fixed parameters. For example, with
                // nalg 3 and two active classes plus the slot-22 copy, the three packed slots fill
                // ds slots FIXEDPARAMS to FIXEDPARAMS + 2. If nalg exceeds the packed count, the
                // extra slots come from whatever tmp held at those indices after cloning.
                for (int l = 0; l < nalg; l++)
                    for (int j = 0; j < ds.RowCnt; j++)
                        for (int k = 0; k < ds.ColCnt; k++)
                            ds.Values[l + FIXEDPARAMS, j, k] = tmp.Values[l, j, k];

                // ClassCnt must be updated last so later users see only the rewritten slots. Slots
                // past FIXEDPARAMS + nalg keep their old values.
                ds.ClassCnt = FIXEDPARAMS + nalg;
                i++;
            }

            i = 0;
            // Same steps as for CWQSR, applied to each series in PSLSRC.
            foreach (WaterQualityDataSeries ds in wq.PSLSRC)
            {
                WaterQualityDataSeries tmp = new WaterQualityDataSeries(ds.ColCnt, ds.ClassCnt, i, wq.IWQPSL);
                tmp.CloneSeries(ds);
                tmp.ClassCnt = nalg;

                int kin = 0;
                for (int c = 0; c < 3; c++)
                {
                    if (wq.Classes[c].ISTRWQ > 0)
                    {
                        for (int j = 0; j < ds.RowCnt; j++)
                            for (int k = 0; k < ds.ColCnt; k++)
                                tmp.Values[kin, j, k] = ds.Values[c, j, k];
                        kin++;
                    }
                }
                if (wq.IDNOTRVA > 0 && ds.ClassCnt > 22)
                {
                    for (int j = 0; j < ds.RowCnt; j++)
                        for (int k = 0; k < ds.ColCnt; k++)
                            tmp.Values[kin, j, k] = tmp.Values[22, j, k];
                }

                for (int l = 0; l < FIXEDPARAMS; l++)
                    for (int j = 0; j < ds.RowCnt; j++)
                        for (int k = 0; k < ds.ColCnt; k++)
                            ds.Values[l, j, k] = ds.Values[l + 3, j, k];

                for (int l = 0; l < nalg; l++)
                    for (int j = 0; j < ds.RowCnt; j++)
                        for (int k = 0; k < ds.ColCnt; k++)
                            ds.Values[l + FIXEDPARAMS, j, k] = tmp.Values[l, j, k];

                ds.ClassCnt = FIXEDPARAMS + nalg;
                i++;
            }

            i = 0;
            // Same steps again for each series in PSLSR. The only difference is the blank line
            // before the slot-22 step.
            foreach (WaterQualityDataSeries ds in wq.PSLSR)
            {
                WaterQualityDataSeries tmp = new WaterQualityDataSeries(ds.ColCnt, ds.ClassCnt, i, wq.IWQPSL);
                tmp.CloneSeries(ds);
                tmp.ClassCnt = nalg;

                int kin = 0;
                for (int c = 0; c < 3; c++)
                {
                    if (wq.Classes[c].ISTRWQ > 0)
                    {
                        for (int j = 0; j < ds.RowCnt; j++)
                            for (int k = 0; k < ds.ColCnt; k++)
                                tmp.Values[kin, j, k] = ds.Values[c, j, k];
                        kin++;
                    }
                }

                if (wq.IDNOTRVA > 0 && ds.ClassCnt > 22)
                {
                    for (int j = 0; j < ds.RowCnt; j++)
                        for (int k = 0; k < ds.ColCnt; k++)
                            tmp.Values[kin, j, k] = tmp.Values[22, j, k];
                }

                for (int l = 0; l < FIXEDPARAMS; l++)
                    for (int j = 0; j < ds.RowCnt; j++)
                        for (int k = 0; k < ds.ColCnt; k++)
                            ds.Values[l, j, k] = ds.Values[l + 3, j, k];

                for (int l = 0; l < nalg; l++)
                    for (int j = 0; j < ds.RowCnt; j++)
                        for (int k = 0; k < ds.ColCnt; k++)
                            ds.Values[l + FIXEDPARAMS, j, k] = tmp.Values[l, j, k];

                ds.ClassCnt = FIXEDPARAMS + nalg;
                i++;
            }
        }
    }
}
