/*
 * Edits water-quality kinetics parameters through a shared option dialog. Each button handler
 * writes a caption, a count and parallel Prompt and Def string arrays into EE_General.GenOpts. It
 * then opens a modal frmOptionView centred on this form and, on OK, reads Def back into fields of
 * wq or m_model. The order used to fill Def must equal the order used to read it back, because
 * only the slot index ties a value to its field. Reading uses TryParse, which assigns zero to the
 * field when the text does not parse. Some handlers then copy selected values into wq.KineticZones
 * or call wq.CheckFractions.
 */
using System;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmWQ : Form
    {
        /// <summary>
        /// Shows seven dissolved-oxygen rate fields of wq (KRC, KLC, KDC, their alg versions and
        /// KHORDO) and writes them back only when the dialog returns OK.
        /// </summary>
        private void btnDOKinetics_Click(object sender, System.EventArgs e) {
            // Every GenOpts value is set again here, because GenOpts still holds whatever the
            // previous dialog left in it.
            EVRALIX.EE_General.GenOpts.Caption = "Water Column Dissolved Oxygen Kinetics Parameters";
            // nOpts sets the length of the three arrays allocated next, so it must equal the
            // number of slots filled below, here 7 (indices 0..6).
            EVRALIX.EE_General.GenOpts.nOpts = 7;
            // Fresh arrays replace those of any earlier dialog; DefToolTips is allocated but left
            // with null entries.
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            // idx is a base offset fixed at 0, so Prompt[idx + k] is simply Prompt[k].
            int idx = 0;
            EVRALIX.EE_General.GenOpts.Prompt[idx + 0] = "Total reaeration rate order-1 (USER,ADDOFF,PHYSOFF)\nDefine K2*theta^(T-20) Reaeration (OPTION G3)  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 1] = "Benthic layer source-sink term (POS,NEG; SEDFLUX,SEDTOX,WATERTOX)\nDefine K29 Benthic layer source-sink reaeration rate  (mgO2/m2/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 2] = "Water column source-sink term (POS,NEG; SEDFLUX,SEDTOX,WATERTOX)\nDefine K30 Water Column source-sink reaeration rate  (mgO2/m2/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 3] = "Total biological pr. phot. reason. ord-1 (USER,ADDOFF,PHYSOFF)\nDefine K2B*theta^(T-20) Phytoplankton Respiration (OPTION G5)  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 4] = "Total growth photosyn. reason. ord-1 (USER,ADDOFF,PHYSOFF)\nDefine K2B*theta^(T-20) Phytoplankton Photosynthesis (OPTION G4)  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 5] = "Total benth. alg.pr.phot. reason. or-1 (USER,ADDOFF,PHYSOFF)\nDefine K2B*theta^(T-20) Benthic Algae Respiration (OPTION G7)  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 6] = "Total benth. alg.grow. photosyn. reason. ord-1 (USER,ADDOFF,PHYSOFF)\nDefine K2B*theta^(T-20) Benthic Algae Photosynthesis (OPTION G6)  (1/d)";
            // Def carries the current values as text formatted with the current culture, and
            // Def[k] must line up with Prompt[k]; for example, Def[2] holds KDC and sits beside
            // the third prompt.
            EVRALIX.EE_General.GenOpts.Def[0] = wq.KRC.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = wq.KLC.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = wq.KDC.ToString();
            EVRALIX.EE_General.GenOpts.Def[3] = wq.KRCalg.ToString();
            EVRALIX.EE_General.GenOpts.Def[4] = wq.KLCalg.ToString();
            EVRALIX.EE_General.GenOpts.Def[5] = wq.KDCalg.ToString();
            EVRALIX.EE_General.GenOpts.Def[6] = wq.KHORDO.ToString();
            // The constructor receives null; the field values reach the dialog only through
            // GenOpts, filled above, and come back in GenOpts.Def.
            EVRALIX.frmOptionView optsdlg = new EVRALIX.frmOptionView(null);
            EVRALIX.Utilities.SetControlCenter(this, optsdlg);
            // ShowDialog blocks until the dialog closes, and any result other than OK leaves every
            // wq field as it was.
            if (optsdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                int i = 0;
                // Reads back in the same slot order used above; float.TryParse returns false on
                // text such as "abc" and still assigns 0, so that field becomes 0 instead of
                // keeping its old value.
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i], out wq.KRC);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 1], out wq.KLC);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 2], out wq.KDC);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 3], out wq.KRCalg);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 4], out wq.KLCalg);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 5], out wq.KDCalg);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 6], out wq.KHORDO);
                // Copies the new KDC into row 4, column 0 of KineticZones; this must follow the
                // parse of KDC so the table receives the edited value, not the previous one.
                wq.KineticZones[4, 0] = wq.KDC;
                // Runs only on OK and only after all seven parses and the zone copy, so it sees
                // the complete set of new values.
                wq.CheckFractions(1, false);
            }
        }

        /// <summary>
        /// Runs the same fill, show and read-back cycle for fifteen nitrogen-related fields, from
        /// rNitM through Knit2.
        /// </summary>
        private void btnNutrientKinetics_Click(object sender, System.EventArgs e) {
            EVRALIX.EE_General.GenOpts.Caption = "Water Column Nutrient Kinetics Parameters";
            // Fifteen slots, indices 0..14; every fill and read-back line below must stay within
            // this range.
            EVRALIX.EE_General.GenOpts.nOpts = 15;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];//optional
            int idx = 0;
            // Each prompt holds two lines separated by a newline; the prompt text does not decide
            // which field a slot edits, because only the Def indices below do that.
            EVRALIX.EE_General.GenOpts.Prompt[idx + 0] = "Nitrification rate constant (USER,ADDOFF,PHYSOFF)\nDefine rNitM Nitrification Rate Constant  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 1] = "Total reaeration rate order-1 (USER,ADDOFF,PHYSOFF)\nDefine K2*theta^(T-20) Phytoplankton Settling  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 2] = "Total biological pr. phot. reason. ord-1 (USER,ADDOFF,PHYSOFF)\nDefine K2B*theta^(T-20) Phytoplankton Respiration (OPTION G5)  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 3] = "Total growth photosyn. reason. ord-1 (USER,ADDOFF,PHYSOFF)\nDefine K2B*theta^(T-20) Phytoplankton Photosynthesis (OPTION G4)  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 4] = "Total benth. alg.pr.phot. reason. or-1 (USER,ADDOFF,PHYSOFF)\nDefine K2B*theta^(T-20) Benthic Algae Respiration (OPTION G7)  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 5] = "Total benth. alg.grow. photosyn. reason. ord-1 (USER,ADDOFF,PHYSOFF)\nDefine K2B*theta^(T-20) Benthic Algae Photosynthesis (OPTION G6)  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 6] = "BRMNC1  SOD fraction for DispN (RPEM/BURT)\nDefine G7  SOD fraction for DispN (RPEM/BURT)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 7] = "Benthic layer source-sink term (POS,NEG; SEDFLUX,SEDTOX,WATERTOX)\nDefine ANDC Benthic layer source-sink reaeration rate  (mgO2/m2/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 8] = "Low DO Rel Diff for Nitrf (USER,ADDOFF,PHYSOFF)\nDefine KHNitDO Half Saturation, DO Limit for Nitrification (mgO2/L)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 9] = "Nitrification-RtoC algae eating NH4 (USER,ADDOFF,PHYSOFF)\nDefine KHNitN Half Saturation, Ammonium Nitrogen Limit for Nitrification (mg/L)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 10] = "Low DO Rel Diff for Denitr (USER,ADDOFF,PHYSOFF)\nDefine KHDNN Half Sat, DO Limit for Denitrification  (mg/L)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 11] = "Temperature(C) Rel Diff, Denitrific.(USER,PHYSOFF)\nDefine AANOX Aquatic Anoxia Threshold DO concentration  (mg/L)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 12] = "Temperature(C) Rel Diff, Nitrific.(USER,PHYSOFF)\nDefine TNit Nitrification Reference Temperature, Low Limit  (C)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 13] = "Temperature(C) Rel Diff, Nitrific.(USER,PHYSOFF)\nDefine KNit1  Nitrification Reference Temperature, Rel Rate at Low Limit  (C)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 14] = "Temperature(C) Rel Diff, Nitrific.(USER,PHYSOFF)\nDefine KNit2  Nitrification Reference Temperature, Rel Rate at High Limit  (C)";
            //values:
            EVRALIX.EE_General.GenOpts.Def[0] = wq.rNitM.ToString();
            // Slots 1..6 hold KRN, KLN, KDN and their alg versions, slot 7 holds ANDC, and slots
            // 8..14 hold the nitrification and denitrification limits and temperature terms.
            EVRALIX.EE_General.GenOpts.Def[1] = wq.KRN.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = wq.KLN.ToString();
            EVRALIX.EE_General.GenOpts.Def[3] = wq.KDN.ToString();
            EVRALIX.EE_General.GenOpts.Def[4] = wq.KRNalg.ToString();
            EVRALIX.EE_General.GenOpts.Def[5] = wq.KLNalg.ToString();
            EVRALIX.EE_General.GenOpts.Def[6] = wq.KDNalg.ToString();
            EVRALIX.EE_General.GenOpts.Def[7] = wq.ANDC.ToString();
            EVRALIX.EE_General.GenOpts.Def[8] = wq.KHNitDO.ToString();
            EVRALIX.EE_General.GenOpts.Def[9] = wq.KHNitN.ToString();
            EVRALIX.EE_General.GenOpts.Def[10] = wq.KHDNN.ToString();
            EVRALIX.EE_General.GenOpts.Def[11] = wq.AANOX.ToString();
            EVRALIX.EE_General.GenOpts.Def[12] = wq.TNit.ToString();
            EVRALIX.EE_General.GenOpts.Def[13] = wq.KNit1.ToString();
            // Index 14 is nOpts - 1; adding a field means raising nOpts, adding a prompt, and
            // adding matching lines to both the fill list and the read-back list.
            EVRALIX.EE_General.GenOpts.Def[14] = wq.Knit2.ToString();
            EVRALIX.frmOptionView optsdlg = new EVRALIX.frmOptionView(null);
            EVRALIX.Utilities.SetControlCenter(this, optsdlg);
            // Nothing changes on Cancel; unlike the oxygen and BOD handlers, no KineticZones entry
            // or CheckFractions call follows, so these values are only stored on wq.
            if (optsdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                int i = 0;
                // i is 0, so Def[i + k] is Def[k]; a slot whose text fails to parse sets its field
                // to 0.
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i], out wq.rNitM);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 1], out wq.KRN);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 2], out wq.KLN);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 3], out wq.KDN);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 4], out wq.KRNalg);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 5], out wq.KLNalg);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 6], out wq.KDNalg);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 7], out wq.ANDC);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 8], out wq.KHNitDO);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 9], out wq.KHNitN);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 10], out wq.KHDNN);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 11], out wq.AANOX);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 12], out wq.TNit);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 13], out wq.KNit1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 14], out wq.Knit2);
            }
        }

        /// <summary>
        /// Edits ten phosphorus fields: KRP, KLP, KDP, their alg versions, the three CPprm values
        /// and KPO4p.
        /// </summary>
        private void btnPO4Kinetics_Click(object sender, System.EventArgs e) {
            EVRALIX.EE_General.GenOpts.Caption = "PO4 Kinetics (T C ) Parameters";
            // Ten slots, indices 0..9.
            EVRALIX.EE_General.GenOpts.nOpts = 10;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];//optional
            int idx = 0;
            EVRALIX.EE_General.GenOpts.Prompt[idx + 0] = "Total reaeration rate order-1 (USER,ADDOFF,PHYSOFF)\nDefine K2*theta^(T-20) Water Column Settling  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 1] = "Benthic layer source-sink term (POS,NEG; SEDFLUX,SEDTOX,WATERTOX)\nDefine K29 Benthic Flux Rate (gP/m2/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 2] = "Water column source-sink term (POS,NEG; SEDFLUX,SEDTOX,WATERTOX)\nDefine K30 Water Column Flux Rate (gP/m2/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 3] = "Total biological pr. phot. reason. ord-1 (USER,ADDOFF,PHYSOFF)\nDefine K2B*theta^(T-20) Phytoplankton Respiration (OPTION G5)  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 4] = "Total growth photosyn. reason. ord-1 (USER,ADDOFF,PHYSOFF)\nDefine K2B*theta^(T-20) Phytoplankton Photosynthesis (OPTION G4)  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 5] = "Total benth. alg.pr.phot. reason. or-1 (USER,ADDOFF,PHYSOFF)\nDefine K2B*theta^(T-20) Benthic Algae Respiration (OPTION G7)  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 6] = "Total benth. alg.grow. photosyn. reason. ord-1 (USER,ADDOFF,PHYSOFF)\nDefine K2B*theta^(T-20) Benthic Algae Photosynthesis (OPTION G6)  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 7] = "CPARM1 OPTION      REQD  CHECK\nPD Model-SWPDM CHECK-BRMNrtoC  0.180 (USER-DEF) (or subroutine)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 8] = "Adsorption (T dep) CHECK-BRMNitMra  1.500 (USER-DEF) (or subroutine)";
            EVRALIX.EE_General.GenOpts.Prompt[idx + 9] = "PD Model - use KPO4p, then 500 1. (USER,ADDOFF,PHYSOFF)\nDefine KPO4p Partition Coefficient (l/kg)  (l/kg)";
            EVRALIX.EE_General.GenOpts.Def[0] = wq.KRP.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = wq.KLP.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = wq.KDP.ToString();
            EVRALIX.EE_General.GenOpts.Def[3] = wq.KRPalg.ToString();
            EVRALIX.EE_General.GenOpts.Def[4] = wq.KLPalg.ToString();
            EVRALIX.EE_General.GenOpts.Def[5] = wq.KDPalg.ToString();
            // Slots 6..8 take CPprm1..3 and slot 9 takes KPO4p; the ammonia dialog also edits
            // KPO4p, so whichever of the two is closed with OK last sets its value.
            EVRALIX.EE_General.GenOpts.Def[6] = wq.CPprm1.ToString();
            EVRALIX.EE_General.GenOpts.Def[7] = wq.CPprm2.ToString();
            EVRALIX.EE_General.GenOpts.Def[8] = wq.CPprm3.ToString();
            EVRALIX.EE_General.GenOpts.Def[9] = wq.KPO4p.ToString();
            EVRALIX.frmOptionView optsdlg = new EVRALIX.frmOptionView(null);
            EVRALIX.Utilities.SetControlCenter(this, optsdlg);
            // On OK all ten fields are overwritten in slot order, and no zone table entry is
            // updated here.
            if (optsdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                int i = 0;
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i], out wq.KRP);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 1], out wq.KLP);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 2], out wq.KDP);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 3], out wq.KRPalg);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 4], out wq.KLPalg);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 5], out wq.KDPalg);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 6], out wq.CPprm1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 7], out wq.CPprm2);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 8], out wq.CPprm3);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[i + 9], out wq.KPO4p);
            }
        }

        /// <summary>
        /// Edits five fields for oxidation of organic carbon and copies three of them into
        /// KineticZones.
        /// </summary>
        private void btnBODKinetics_Click(object sender, System.EventArgs e) {
            EVRALIX.EE_General.GenOpts.Caption = "Water Column BOD/DOC Kinetics Parameters";
            // Five slots, indices 0..4.
            EVRALIX.EE_General.GenOpts.nOpts = 5;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            // Prompts are written at fixed indices without the idx offset used by the other
            // handlers, which gives the same slots.
            EVRALIX.EE_General.GenOpts.Prompt[0] = "Total reaeration rate order-1 (USER,ADDOFF,PHYSOFF)\nDefine K2*theta^(T-20) Heterotrophic Respiration  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[1] = "Low DO Rel Diff for Nitrf (USER,ADDOFF,PHYSOFF)\nDefine KHCOD Limiting DO Conc for Oxid of Organic C  (mg/L)";
            EVRALIX.EE_General.GenOpts.Prompt[2] = "Carbonaceous BOD decay rate constant (1/d) (USER,ADDOFF,PHYSOFF)\nDefine KCD Equivalent Carbonaceous BOD Decay Rate Constant  (1/d)";
            EVRALIX.EE_General.GenOpts.Prompt[3] = "Temperature(C) Rel Diff, Denitrific.(USER,PHYSOFF)\nDefine TRCOD Ref Temperature for Oxidation of Organic C  (C)";
            EVRALIX.EE_General.GenOpts.Prompt[4] = "Temperature(C) Rel Diff, Denitrific.(USER,PHYSOFF)\nDefine KTCOD  Temperature Coefficient for Oxidation of Organic C";
            // Slot 0 is KTR, slot 1 KHCOD, slot 2 KCD, slot 3 TRCOD and slot 4 KTCOD; the
            // read-back below uses the same mapping.
            EVRALIX.EE_General.GenOpts.Def[0] = wq.KTR.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = wq.KHCOD.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = wq.KCD.ToString();
            EVRALIX.EE_General.GenOpts.Def[3] = wq.TRCOD.ToString();
            EVRALIX.EE_General.GenOpts.Def[4] = wq.KTCOD.ToString();
            EVRALIX.frmOptionView optsdlg = new EVRALIX.frmOptionView(null);
            EVRALIX.Utilities.SetControlCenter(this, optsdlg);
            if (optsdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out wq.KTR);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out wq.KHCOD);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[2], out wq.KCD);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[3], out wq.TRCOD);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[4], out wq.KTCOD);
                // Column 0 of zone rows 2, 5 and 6 receives KTR, KCD and KHCOD after parsing,
                // while TRCOD and KTCOD are not copied; if a slot failed to parse, the 0 written
                // to its field also goes into the table.
                wq.KineticZones[2, 0] = wq.KTR;
                wq.KineticZones[5, 0] = wq.KCD;
                wq.KineticZones[6, 0] = wq.KHCOD;
            };
        }

        /// <summary>
        /// Edits either two phosphate fields or those two plus six total-ammonia fields, depending
        /// on the check boxes, which are tested again after the dialog closes to choose which slots
        /// to read back.
        /// </summary>
        private void btnAmmoniaKinetics_Click(object sender, System.EventArgs e)
        {
            EVRALIX.EE_General.GenOpts.Caption = "Water Column Ammonia and Total Ammonia Kinetics Parameters";
            // With chkTAMKinetics checked the arrays hold 8 slots, otherwise 2. The branch below
            // picks which slots get prompts and values.
            if (chkTAMKinetics.Checked) { EVRALIX.EE_General.GenOpts.nOpts = 8; }
            else { EVRALIX.EE_General.GenOpts.nOpts = 2; }
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            // This test is checked first. When chkPO4Option1 or chkPO4Option2 is checked, only KPO4p
            // and KSAp go into slots 0 and 1, even if chkTAMKinetics is also checked.
            if (chkPO4Option1.Checked || chkPO4Option2.Checked) {
                EVRALIX.EE_General.GenOpts.Prompt[0] = "Total Partition Coefficient (USER,ADDOFF,PHYSOFF)\nDefine KPO4p Partition Coefficient (l/kg)  (l/kg)";
                EVRALIX.EE_General.GenOpts.Prompt[1] = "Total Half Saturation follows the previous Option? (POS,NEG; SEDFLUX,SEDTOX,WATERTOX)\nDefine KSAp Half Saturartion Constant for Phosphate-P (ugP/L)";
                EVRALIX.EE_General.GenOpts.Def[0] = wq.KPO4p.ToString();
                EVRALIX.EE_General.GenOpts.Def[1] = wq.KSAp.ToString();
            } else if (chkTAMKinetics.Checked) {
                // Slots 0 and 1 repeat the KPO4p and KSAp pair of the branch above, followed by
                // six TAM fields in slots 2..7.
                EVRALIX.EE_General.GenOpts.Prompt[0] = "Total Partition Coefficient (USER,ADDOFF,PHYSOFF)\nDefine KPO4p Partition Coefficient (l/kg)  (l/kg)";
                EVRALIX.EE_General.GenOpts.Prompt[1] = "Total Half Saturation follows the previous Option? (POS,NEG; SEDFLUX,SEDTOX,WATERTOX)\nDefine KSAp Half Saturartion Constant for Phosphate-P (ugP/L)";
                EVRALIX.EE_General.GenOpts.Prompt[2] = "Low DO Rel Diff for Nitrf (USER,ADDOFF,PHYSOFF)\nDefine KHbmf";
                EVRALIX.EE_General.GenOpts.Prompt[3] = "Process associated w/Benthic TAM Flux - value (mgN/m2/d) (USER,ADDOFF,PHYSOFF)\nDefine BFTAM Benthic Flux of TAM (mgN/m2/d)";
                EVRALIX.EE_General.GenOpts.Prompt[4] = "Temperature(C) Rel Diff, Denitrific.(USER,PHYSOFF)\nDefine Ttam Ref Temp for Rel Diff of Benthic TAM Flux (C)";
                EVRALIX.EE_General.GenOpts.Prompt[5] = "Temperature(C) Rel Diff, Denitrific.(USER,PHYSOFF)\nDefine Ktam Rel Diff for Unit Temp Chg, Benthic TAM Flux (l/C)";
                EVRALIX.EE_General.GenOpts.Prompt[6] = "Low DO Rel Diff for Denitr (USER,ADDOFF,PHYSOFF)\nDefine TAMdmx CHECK INPUT";
                EVRALIX.EE_General.GenOpts.Prompt[7] = "Carbonaceence BOD decay rate constant (1/d) (USER,ADDOFF,PHYSOFF)\nDefine Kdotam DO Weighted TAM Decay  (1/d)";
                // Def indices match the prompt indices; for example, slot 3 is BFTAM and slot 7 is
                // Kdotam.
                EVRALIX.EE_General.GenOpts.Def[0] = wq.KPO4p.ToString();
                EVRALIX.EE_General.GenOpts.Def[1] = wq.KSAp.ToString();
                EVRALIX.EE_General.GenOpts.Def[2] = wq.KHbmf.ToString();
                EVRALIX.EE_General.GenOpts.Def[3] = wq.BFTAM.ToString();
                EVRALIX.EE_General.GenOpts.Def[4] = wq.Ttam.ToString();
                EVRALIX.EE_General.GenOpts.Def[5] = wq.Ktam.ToString();
                EVRALIX.EE_General.GenOpts.Def[6] = wq.TAMdmx.ToString();
                EVRALIX.EE_General.GenOpts.Def[7] = wq.Kdotam.ToString();
            };
            // Reached in all three cases: with no box checked, nOpts is 2 and Prompt and Def hold
            // only nulls because neither branch ran; with a PO4 box and chkTAMKinetics both
            // checked, the arrays have 8 slots but slots 2..7 stay null.
            EVRALIX.frmOptionView optsdlg = new EVRALIX.frmOptionView(null);
            EVRALIX.Utilities.SetControlCenter(this, optsdlg);
            // The dialog is modal, so the user cannot toggle the check boxes while it is open, and
            // the same tests pick the same branch that filled the slots; with no box checked,
            // nothing is read back even on OK.
            if (optsdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                if (chkPO4Option1.Checked || chkPO4Option2.Checked) {
                    // Only slots 0 and 1 are parsed in this branch, even when the arrays have 8
                    // slots.
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out wq.KPO4p);
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out wq.KSAp);
                }//eif
                else if (chkTAMKinetics.Checked) {
                    // Each of the eight slots goes back into the field it was filled from, and a
                    // failed parse writes 0.
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out wq.KPO4p);
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out wq.KSAp);
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[2], out wq.KHbmf);
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[3], out wq.BFTAM);
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[4], out wq.Ttam);
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[5], out wq.Ktam);
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[6], out wq.TAMdmx);
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[7], out wq.Kdotam);
                }//eif
            }//eif
        }

        /// <summary>
        /// Edits six light-attenuation fields spread over two objects: WQKEB and KeTSS live on
        /// m_model, while KeChl, KeChle, KePOC and KeDOC live on wq.
        /// </summary>
        private void btnChlorophyllKinetics_Click(object sender, System.EventArgs e) {
            EVRALIX.EE_General.GenOpts.Caption = "Water Column Chlorophyll-A Kinetics Parameters";
            // Six slots, indices 0..5.
            EVRALIX.EE_General.GenOpts.nOpts = 6;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];//optional
            EVRALIX.EE_General.GenOpts.Prompt[0] = "Chlorophyll A light absorption coeff (USER,ADDOFF,PHYSOFF)\nDefine WQKEB Background Light Attenuation (1/m)";
            EVRALIX.EE_General.GenOpts.Prompt[1] = "Cal_Sed Partition Coefficient (USER,ADDOFF,PHYSOFF)\nDefine KeTSS TSS light attenuation (m3/n/gSS)";
            EVRALIX.EE_General.GenOpts.Prompt[2] = "Algal-C per unit of Chlorophyll in all classes (USER,ADDOFF,PHYSOFF)\nDefine KeChl Chlorphyll- carbon ratio (mgC/ugChl-a)";
            EVRALIX.EE_General.GenOpts.Prompt[3] = "RtoCCHL/(EXTINC*AOCR/ALPHCHL*CHLD) INPUT\nDefine KeChle Terrestrial algae Chlorophyll- carbon ratio (mg C/ ug Chla)";
            EVRALIX.EE_General.GenOpts.Prompt[4] = "PMORDCAL-RSRPMR/EXTINC/PMORDCAL GRZRTPFAC (gC/gCHL/m/d RSRDOM 0.25)\nDefine KePOC POC light attenuation (1/ (ugChla/d /gC/d) (1/m)";
            EVRALIX.EE_General.GenOpts.Prompt[5] = "PMORDCAL-RSRPMR/EXTINC/PMORDCAL GRZRTPFAC (gC/gCHL/m/d RSRDOM 0.25)\nDefine KeDOC DOC Light Attenuation (1/ (ugChla/d /gC/d) (1/m)";
            // Slots 0 and 1 come from m_model and slots 2..5 from wq; the read-back below must
            // target the same objects in the same slots.
            EVRALIX.EE_General.GenOpts.Def[0] = m_model.WQKEB.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = m_model.KeTSS.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = wq.KeChl.ToString();
            EVRALIX.EE_General.GenOpts.Def[3] = wq.KeChle.ToString();
            EVRALIX.EE_General.GenOpts.Def[4] = wq.KePOC.ToString();
            EVRALIX.EE_General.GenOpts.Def[5] = wq.KeDOC.ToString();
            EVRALIX.frmOptionView optsdlg = new EVRALIX.frmOptionView(null);
            EVRALIX.Utilities.SetControlCenter(this, optsdlg);
            // On OK the six values are written back, and no KineticZones entry is updated for
            // them.
            if (optsdlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out m_model.WQKEB);
                // KeTSS is read with double.TryParse while the others use float.TryParse, because
                // the out argument must match the type of the field it writes.
                double.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out m_model.KeTSS);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[2], out wq.KeChl);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[3], out wq.KeChle);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[4], out wq.KePOC);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[5], out wq.KeDOC);
            };
        }
    }//cls
}//ns
