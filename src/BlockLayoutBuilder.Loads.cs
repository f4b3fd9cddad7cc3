/*
 * Fills row iNum of the tBlocks table with the schematic blocks for one load. Each entry is a
 * tuple of block name, X and Y position and four text fields. Operational_load first parses the
 * current and power text. It then picks the cable section, terminal models and switching-device
 * models from BlockConfigManager tables by current band. Finally it writes slots according to
 * Type, Phase, FC, Reserv and the damper and thermostat fields. The method only assigns into row
 * iNum and never clears it, so slots a call does not reach keep their earlier contents; reserve
 * wiring refers to partner loads only through the number text of rows iNum+1 and iNum-1.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;

namespace App.Placeholders
{
    partial class BlockLayoutBuilder
    {      

        //Основная нагрузка
        public void Operational_load(int iNum, string Type, string Name, string FC, string TypeFC, string Current, string Power, string Phase, string Reserv, string TS, string TypeTS, string Y1, string TypeY1, string NameSys, string TypePDSR, string PDSR, string Y1O, string Y1R, string TypeY1R, string Y1OR)
        {
            // Three number texts are prepared up front. sNum labels this load's own contacts,
            // while sNumP1 and sNumM1 label contacts taken from the next and previous rows in
            // reserve schemes. For iNum 5 they are "5", "6" and "4"; for iNum 0, sNumM1 is "-1".
            string sNum = Convert.ToString(iNum);
            string sNumM1 = Convert.ToString(iNum -1);
            string sNumP1 = Convert.ToString(iNum + 1);
            string sCable = "";
            // Commas become dots before parsing with the invariant culture, so both "7,5" and
            // "7.5" give 7.5. The dotted text sPower, not the parsed number, is what later goes
            // into the motor and PG_REC blocks.
            string sPower = Power.Replace(",", ".");
            double dPower = 0;
            bool powerParsed;
            double parsedPower;
            // NumberStyles.Float accepts a sign, an exponent and surrounding spaces but no
            // thousands separators, so "1,000.5" becomes "1.000.5" and fails. Any failure,
            // including an empty string, leaves the value 0 rather than throwing.
            powerParsed = Double.TryParse(sPower, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedPower);
            if (powerParsed)
            {
                dPower = parsedPower;
            }
            else
            {
                dPower = 0;
            }
            // Current drives every size choice below. Its dotted text sCurrent is also printed in
            // the motor, QFM and QF blocks, so an unparsable entry is shown as typed while all
            // sizing falls back to the 0 A bands: cable "2,5" and the first model columns.
            string sCurrent = Current.Replace(",", ".");
            double dCurrent = 0;
            bool currentParsed;
            double parsedCurrent;
            currentParsed = Double.TryParse(sCurrent, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedCurrent);
            if (currentParsed)
            {
                dCurrent = parsedCurrent;
            }
            else
            {
                dCurrent = 0;
            }
            // sKlemPower is the power terminal model and is filled by the cable bands below.
            // sKlemCtrl, used for every control terminal, always takes column 1 of the iKlemma
            // row, the same column as the smallest power band.
            string sKlemPower = "";
            String sKlemCtrl = BlockConfigManager.sKLEMTYPE[iKlemma,1];

            // Cable section and power terminal column follow six disjoint current bands. Up to 15
            // A gives "2,5" and column 1; the limits 23, 30, 50, 63 and 100 A give "4", "6", "10",
            // "16" and "35" with columns 2 to 6. A current of 40 lands only in the 30–50 band, so
            // sCable is "10" and the column is 4. Zero and negative values fall into the first
            // band. The single & on bools evaluates both sides but gives the same result as &&.
            if (dCurrent <= 15)
            {
                sCable = "2,5";
                sKlemPower = BlockConfigManager.sKLEMTYPE[iKlemma,1];
            }
            if (dCurrent > 15 & dCurrent <= 23)
            {
                sCable = "4";
                sKlemPower = BlockConfigManager.sKLEMTYPE[iKlemma,2];
            }
            if (dCurrent > 23 & dCurrent <= 30)
            {
                sCable = "6";
                sKlemPower = BlockConfigManager.sKLEMTYPE[iKlemma,3];
            }
            if (dCurrent > 30 & dCurrent <= 50)
            {
                sCable = "10";
                sKlemPower = BlockConfigManager.sKLEMTYPE[iKlemma,4];
            }
            if (dCurrent > 50 & dCurrent <= 63)
            {
                sCable = "16";
                sKlemPower = BlockConfigManager.sKLEMTYPE[iKlemma,5];
            }
            // The top band ends at 100 A. For larger currents no band matches, so the KLEMX1
            // blocks carry empty model and cable text.
            if (dCurrent > 63 & dCurrent <= 100)
            {
                sCable = "35";
                sKlemPower = BlockConfigManager.sKLEMTYPE[iKlemma,6];
            }

            // The model texts for the 1-pole and 3-pole breakers, the motor breaker, the contactor
            // and its accessory all start empty. They are filled by the bands below, and any band
            // that does not set one leaves it empty, which is what the blocks then print.
            string sQF1PModel = "";
            string sQF3PModel = "";
            string sQFMModel = "";
            string sKMModel = "";
            string sKMDop = "";
            // The K2P, K2P2 and K4P relay models come from fixed columns of the rows chosen by
            // iK2Type and iK4Type. They do not depend on current.
            string sK2PModel = BlockConfigManager.sK2TYPE[iK2Type,1];
            string sK2P2Model = BlockConfigManager.sK2TYPE[iK2Type,3];
            String sK4PModel = BlockConfigManager.sK4TYPE[iK4Type,1];
            // sQFDop, column 10 of the 1-pole table, is the accessory text for both the QF1P and
            // QF3P blocks. sQFMDop, column 15, is used for QFM. Neither depends on current.
            String sQFDop = BlockConfigManager.sQF1TYPE[iQFType,10];
            String sQFMDop = BlockConfigManager.QmTypeTable[iQFMType,15];

            // Twelve disjoint bands up to 63 A pick the breaker, motor breaker and contactor
            // columns. Up to 5 A only the QFM column changes, from 1 to 6, while the breakers and
            // contactor stay on column 1 and the accessory uses column 14. For example, 2.0 A
            // falls in (1.5, 2.4] and gives QFM column 4, QF column 1 and KM column 1.
            if (dCurrent <= 0.6)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,1];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 1];
                sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,1];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,1];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,14];

            }
            if (dCurrent > 0.6 & dCurrent <= 0.9)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,1];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 1];
                sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,2];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,1];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,14];

            }
            if (dCurrent > 0.9 & dCurrent <= 1.5)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,1];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 1];
                sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,3];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,1];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,14];

            }
            if (dCurrent > 1.5 & dCurrent <= 2.4)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,1];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 1];
                sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,4];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,1];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,14];

            }
            if (dCurrent > 2.4 & dCurrent <= 3.8)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,1];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 1];
                sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,5];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,1];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,14];

            }
            if (dCurrent > 3.8 & dCurrent <= 5)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,1];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 1];
                sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,6];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,1];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,14];

            }
            // From 5 A the contactor accessory switches to column 15, and the breaker and
            // contactor columns start stepping up together with QFM.
            if (dCurrent > 5 & dCurrent <= 8)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,2];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 2];
                sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,7];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,2];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,15];

            }
            if (dCurrent > 8 & dCurrent <= 14)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,3];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 3];
                sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,8];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,3];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,15];

            }
            if (dCurrent > 14 & dCurrent <= 18)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,4];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 4];
                sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,9];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,4];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,15];

            }
            // The 14–18 and 18–23 bands share breaker column 4 but differ in their QFM columns (9
            // and 10) and KM columns (4 and 5).
            if (dCurrent > 18 & dCurrent <= 23)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,4];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 4];
                sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,10];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,5];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,15];

            }
            if (dCurrent > 23 & dCurrent <= 30)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,5];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 5];
                sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,11];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,6];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,15];

            }
            // From 30 A up the bands no longer set sQFMModel. A QFM block for such a load gets an
            // empty model unless the iQFMType 2 override below reaches it.
            if (dCurrent > 30 & dCurrent <= 40)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,6];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 6];
               
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,7];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,15];

            }
            if (dCurrent > 40 & dCurrent <= 50)
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,7];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 7];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,8];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,15];

            }
            // This last band ends at 63 A, the same limit as the "16" cable band. Above it
            // sQF1PModel, sQF3PModel, sKMModel and sKMDop all stay empty.
            if (dCurrent > 50 & dCurrent <= 63) 
            {

                sQF1PModel = BlockConfigManager.sQF1TYPE[iQFType,8];
                sQF3PModel = BlockConfigManager.sQF3TYPE[iQFType, 8];
                sKMModel = BlockConfigManager.KmTypeTable[iKMType,9];
                sKMDop = BlockConfigManager.KmTypeTable[iKMType,15];

            }


            // When iQFMType is 2, the motor breaker column is chosen again on a separate grid that
            // runs to 32 A, replacing what the bands above chose. With 13 A the general band (8,
            // 14] gave column 8, but here (12, 16] gives column 9. With 31 A the general bands
            // left the model empty and this grid gives column 12. Currents of 8 A or less keep the
            // earlier result.
            if (iQFMType == 2)
            {

                if (dCurrent > 8 & dCurrent <= 12)
                {
                    sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,8];

                }
                if (dCurrent > 12 & dCurrent <= 16)
                {
                    sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,9];

                }
                if (dCurrent > 16 & dCurrent <= 20)
                {
                    sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,10];

                }
                if (dCurrent > 20 & dCurrent <= 23)
                {
                    sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,11];

                }
                if (dCurrent > 23 & dCurrent <= 32)
                {
                    // The grid stops at 32 A. With iQFMType 2, a 35 A load in the 30–40 band
                    // therefore still ends with an empty sQFMModel.
                    sQFMModel = BlockConfigManager.QmTypeTable[iQFMType,12];

                }
            }


            //Шина
            tBlocks[iNum,60] = Tuple.Create("Busbar_3F", 0.0, 0.0, "1-1L1", "1-1L2", "1-1L3", "");
            // Slot 60 is first set to the three-phase bar with 1-1 wires, and each line below may
            // replace it by Phase suffix. The _31 suffix keeps the 1-1 wires, _32 gives 1-2 and _3
            // gives the 1- wires. All of these use Busbar_3F, even for the single-phase L1, L2 and
            // L3 forms. Any other Phase, such as "3" or "L2_11", keeps the default set just
            // before.
            if (Phase == "3_31" | Phase == "L1_31" | Phase == "L2_31" | Phase == "L3_31") { tBlocks[iNum, 60] = Tuple.Create("Busbar_3F", 0.0, 0.0, "1-1L1", "1-1L2", "1-1L3", ""); }
            if (Phase == "3_32" | Phase == "L1_32" | Phase == "L2_32" | Phase == "L3_32") { tBlocks[iNum, 60] = Tuple.Create("Busbar_3F", 0.0, 0.0, "1-2L1", "1-2L2", "1-2L3", ""); }
            if (Phase == "3_3" | Phase == "L1_3" | Phase == "L2_3" | Phase == "L3_3") { tBlocks[iNum, 60] = Tuple.Create("Busbar_3F", 0.0, 0.0, "1-L1", "1-L2", "1-L3", ""); }
            // Only L1_11, L1_12 and L1_1 give the single-phase Busbar_1F. It fills just the first
            // wire field and leaves the other two empty.
            if (Phase == "L1_11") { tBlocks[iNum, 60] = Tuple.Create("Busbar_1F", 0.0, 0.0, "1-1L1", "", "", ""); }
            if (Phase == "L1_12") { tBlocks[iNum, 60] = Tuple.Create("Busbar_1F", 0.0, 0.0, "1-2L1", "", "", ""); }
            if (Phase == "L1_1") { tBlocks[iNum, 60] = Tuple.Create("Busbar_1F", 0.0, 0.0, "1-L1", "", "", ""); }


            //ПГ-ЩДС
            if (Type == "П" | Type == "В")
            {
                // The Type values tested in this method do not overlap, so at most one of the
                // three branches runs; any other Type writes only the bus bar in slot 60. Reserv
                // "0" or empty selects PG_CD for slot 1, "1" selects PG_CD_R and "2" selects
                // PG_CD_2R. Any other Reserv value writes no slot 1 block, and the later Reserv
                // checks skip it too.
                if (Reserv == "0" | Reserv == "")
                { tBlocks[iNum,  1] = Tuple.Create("PG_CD", 0.0, 0.0, Type, Name, NameSys, ""); }
                if (Reserv == "1")
                { tBlocks[iNum,  1] = Tuple.Create("PG_CD_R", 0.0, 0.0, Type, Name, NameSys, ""); }
                if (Reserv == "2")
                { tBlocks[iNum, 1] = Tuple.Create("PG_CD_2R", 0.0, 0.0, Type, Name, NameSys, ""); }
                

                // Without a drive (FC exactly empty), the motor is fed through QFM and a
                // contactor. Slot 2 gets the motor, 3 the QFM, 4 the KM_3NO main contacts, 13 the
                // KM coil and 29 a K2P relay tagged TK. Slot 41 gets a power terminal, and slots
                // 44 and 45 get control terminals with a jumper in slot 36 at the X of slot 44.
                // Phases such as "L2_1" or "L1_x" forms outside these lists match no group here,
                // so no motor blocks are written for them.
                if (FC == "" & (Phase == "L1_1" | Phase == "L1_11" | Phase == "L1_12" | Phase == "L1_31" | Phase == "L1_32" | Phase == "L1_3"))
                {
                    tBlocks[iNum,  2] = Tuple.Create("MOTOR1F1L", 0.0, 0.0, Type, Name, sCurrent, sPower);
                    tBlocks[iNum,  3] = Tuple.Create("QFM", 60.0, 235.0, "", sQFMDop, sCurrent, sQFMModel);
                    // KM_3NO carries this load's number sNum and the text "123", which every
                    // contactor main-contact block in this method uses.
                    tBlocks[iNum,  4] = Tuple.Create("KM_3NO", 60.0, 191.30, "KM", sNum, "", "123");
                    tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 135.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 142.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 36] = Tuple.Create("перемычка_ТК", 135.0, 137.0, "", "", "", "");
                    // The contactor coil takes the current-band model sKMModel and accessory
                    // sKMDop. Above 63 A both are empty.
                    tBlocks[iNum, 13] = Tuple.Create("KM", 229.34, 166.0, "KM", sKMDop, "220VAC", sKMModel);
                    
                    tBlocks[iNum, 29] = Tuple.Create("K2P", 165.0, 166.0, "TK", "", "220VAC", sK2PModel);
                }
                // This set is the same as the L1 case with motor block MOTOR1F2L. The Phase list
                // here has only the _31, _32 and _3 forms.
                if (FC == "" & (Phase == "L2_31" | Phase == "L2_32" | Phase == "L2_3"))
                {
                    tBlocks[iNum,  2] = Tuple.Create("MOTOR1F2L", 0.0, 0.0, Type, Name, sCurrent, sPower);
                    tBlocks[iNum,  3] = Tuple.Create("QFM", 60.0, 235.0, "", sQFMDop, sCurrent, sQFMModel);
                    tBlocks[iNum,  4] = Tuple.Create("KM_3NO", 60.0, 191.30, "KM", sNum, "", "123");
                    tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 135.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 142.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 36] = Tuple.Create("перемычка_ТК", 135.0, 137.0, "", "", "", "");
                    tBlocks[iNum, 13] = Tuple.Create("KM", 229.34, 166.0, "KM", sKMDop, "220VAC", sKMModel);
                    
                    tBlocks[iNum, 29] = Tuple.Create("K2P", 165.0, 166.0, "TK", "", "220VAC", sK2PModel);
                }
                if (FC == "" & (Phase == "L3_31" | Phase == "L3_32" | Phase == "L3_3"))
                {
                    tBlocks[iNum,  2] = Tuple.Create("MOTOR1F3L", 0.0, 0.0, Type, Name, sCurrent, sPower);
                    tBlocks[iNum,  3] = Tuple.Create("QFM", 60.0, 235.0, "", sQFMDop, sCurrent, sQFMModel);
                    tBlocks[iNum,  4] = Tuple.Create("KM_3NO", 60.0, 191.30, "KM", sNum, "", "123");
                    tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 135.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 142.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 36] = Tuple.Create("перемычка_ТК", 135.0, 137.0, "", "", "", "");
                    tBlocks[iNum, 13] = Tuple.Create("KM", 229.34, 166.0, "KM", sKMDop, "220VAC", sKMModel);
                   
                    tBlocks[iNum, 29] = Tuple.Create("K2P", 165.0, 166.0, "TK", "", "220VAC", sK2PModel);
                }
                // The three-phase case is the only one with three KLEMX1 power terminals. They sit
                // at X 60, 67 and 74, and each carries sKlemPower and sCable.
                if (FC == "" & (Phase == "3_31" | Phase == "3_32" | Phase == "3_3"))
                {
                    tBlocks[iNum, 2] = Tuple.Create("MOTOR3F", 0.0, 0.0, Type, Name, sCurrent, sPower);
                    tBlocks[iNum, 3] = Tuple.Create("QFM", 60.0, 235.0, "", sQFMDop, sCurrent, sQFMModel);
                    tBlocks[iNum, 4] = Tuple.Create("KM_3NO", 60.0, 191.30, "KM", sNum, "", "123");
                    tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 42] = Tuple.Create("KLEMX1", 67.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 43] = Tuple.Create("KLEMX1", 74.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 135.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 142.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 36] = Tuple.Create("перемычка_ТК", 135.0, 137.0, "", "", "", "");
                    tBlocks[iNum, 13] = Tuple.Create("KM", 229.34, 166.0, "KM", sKMDop, "220VAC", sKMModel);
                    
                    tBlocks[iNum, 29] = Tuple.Create("K2P", 165.0, 166.0, "TK", "", "220VAC", sK2PModel);
                }
                //УВ
                if (FC != "" & TypeFC != "")
                {
                    // The drive path needs both FC and TypeFC to be non-empty. FC "0" with a
                    // TypeFC therefore enters it, although the checks further down treat FC "0"
                    // like no drive. FC set with an empty TypeFC writes neither motor set. Control
                    // terminals 44–49 sit at X 95.7 to 137.7 in steps of 7, with 130.7 skipped.
                    if (Phase == "L1_1" | Phase == "L1_11" | Phase == "L1_12" | Phase == "L1_31" | Phase == "L1_32" | Phase == "L1_3")
                    {
                        tBlocks[iNum,  2] = Tuple.Create("MOTOR1F1L_FC", 0.0, 0.0, Type, Name, sCurrent, sPower);
                        // With a drive, slot 3 holds a plain breaker with accessory sQFDop instead
                        // of QFM. A single-phase load uses the 1-pole model and the FC1F_DF drive
                        // block in slot 7.
                        tBlocks[iNum,  3] = Tuple.Create("QF1P", 60.0, 235.0, "", sQFDop, sCurrent, sQF1PModel);
                        tBlocks[iNum,  7] = Tuple.Create("FC1F_DF", 0.0, 0.0, Type, Name, FC, TypeFC);
                        tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                        tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 95.7, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 102.7, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 46] = Tuple.Create("KLEMX2", 109.7, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 47] = Tuple.Create("KLEMX2", 116.7, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 48] = Tuple.Create("KLEMX2", 123.70, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 49] = Tuple.Create("KLEMX2", 137.7, 137.0, Type, "", sKlemCtrl, "");
                        
                    }
                    if (Phase == "L2_31" | Phase == "L2_32" | Phase == "L2_3")
                    {
                        tBlocks[iNum,  2] = Tuple.Create("MOTOR1F2L_FC", 0.0, 0.0, Type, Name, sCurrent, sPower);
                        tBlocks[iNum,  3] = Tuple.Create("QF1P", 60.0, 235.0, "", sQFDop, sCurrent, sQF1PModel);
                        tBlocks[iNum,  7] = Tuple.Create("FC1F_DF", 0.0, 0.0, Type, Name, FC, TypeFC);
                        tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                        tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 95.7, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 102.7, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 46] = Tuple.Create("KLEMX2", 109.7, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 47] = Tuple.Create("KLEMX2", 116.7, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 48] = Tuple.Create("KLEMX2", 123.70, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 49] = Tuple.Create("KLEMX2", 137.7, 137.0, Type, "", sKlemCtrl, "");
                        
                    }
                    if (Phase == "L3_31" | Phase == "L3_32" | Phase == "L3_3")
                    {
                        tBlocks[iNum,  2] = Tuple.Create("MOTOR1F3L_FC", 0.0, 0.0, Type, Name, sCurrent, sPower);
                        tBlocks[iNum,  3] = Tuple.Create("QF1P", 60.0, 235.0, "", sQFDop, sCurrent, sQF1PModel);
                        tBlocks[iNum,  7] = Tuple.Create("FC1F_DF", 0.0, 0.0, Type, Name, FC, TypeFC);
                        tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                        tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 95.7, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 102.7, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 46] = Tuple.Create("KLEMX2", 109.7, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 47] = Tuple.Create("KLEMX2", 116.7, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 48] = Tuple.Create("KLEMX2", 123.70, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 49] = Tuple.Create("KLEMX2", 137.7, 137.0, Type, "", sKlemCtrl, "");
                        
                    }
                    if (Phase == "3_31" | Phase == "3_32" | Phase == "3_3")
                    {
                        tBlocks[iNum,  2] = Tuple.Create("MOTOR3F_FC", 0.0, 0.0, Type, Name, sCurrent, sPower);
                        // A three-phase drive load uses QF3P with the 3-pole model sQF3PModel and
                        // the FC3F_SM drive block.
                        tBlocks[iNum,  3] = Tuple.Create("QF3P", 60.0, 235.0, "", sQFDop, sCurrent, sQF3PModel);
                        tBlocks[iNum,  7] = Tuple.Create("FC3F_SM", 0.0, 0.0, Type, Name, FC, TypeFC);
                        tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                        tBlocks[iNum, 42] = Tuple.Create("KLEMX1", 67.0, 137.0, Type, "", sKlemPower, sCable);
                        tBlocks[iNum, 43] = Tuple.Create("KLEMX1", 74.0, 137.0, Type, "", sKlemPower, sCable);
                        tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 95.70, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 102.70, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 46] = Tuple.Create("KLEMX2", 109.70, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 47] = Tuple.Create("KLEMX2", 116.70, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 48] = Tuple.Create("KLEMX2", 123.70, 137.0, Type, "", sKlemCtrl, "");
                        tBlocks[iNum, 49] = Tuple.Create("KLEMX2", 137.7, 137.0, Type, "", sKlemCtrl, "");
                        
                    }
                    // After the phase blocks, every drive path rewrites slot 4 as a K1NO contact
                    // tagged PL and slot 13 as a K4P relay; the contactor path uses those same
                    // slots for KM_3NO and the KM coil. The drive path also adds K2P2 (24VDC, tag
                    // ALF) in slot 5 and a K1NOC contact in slot 6. These four blocks are written
                    // even when Phase matched none of the groups above.
                    tBlocks[iNum,  4] = Tuple.Create("K1NO", 95.68, 190.0, "PL", sNum, "", "1");
                    tBlocks[iNum,  5] = Tuple.Create("K2P2", 137.64, 166.0, "ALF", "", "24VDC", sK2P2Model);
                    tBlocks[iNum,  6] = Tuple.Create("K1NOC", 116.66, 190.0, "AVT", sNum, "", "1");
                    
                    tBlocks[iNum, 13] = Tuple.Create("K4P", 229.34, 166.0, "PL", "", "220VAC", sK4PModel);
                }
                
                // Slots 8–12 are common to every П and В load. They hold the SA_HL selector with
                // column 1 of the iSAType row and its K1NO contact tagged DO. They also hold the
                // HL_AL lamp with column 2 of the iHLType row, a K1NC contact tagged AL at X
                // 344.62 and a K2P relay tagged AVT.
                tBlocks[iNum,  8] = Tuple.Create("SA_HL", 216.0, 246.30, Type, Name, BlockConfigManager.sSATYPE[iSAType,1], "");
                tBlocks[iNum,  9] = Tuple.Create("K1NO", 216.0, 222.0, "DO", "", "", "1");
                
                tBlocks[iNum, 10] = Tuple.Create("HL_AL", 0.0, 0.0, Type, Name, BlockConfigManager.sHLTYPE[iHLType,2], "");
                tBlocks[iNum, 11] = Tuple.Create("K1NC", 344.62, 222.0, "AL", sNum, "", "2");
                
                tBlocks[iNum, 12] = Tuple.Create("K2P", 203.34, 166.0, "AVT", "", "220VAC", sK2PModel);

                // Without a reserve, slot 14 sits at Y 190. With a reserve, slot 14 moves up to
                // 203.6 and slot 15 adds a normally closed contact at 184.79 taken from the
                // partner load. Reserv "1" names the next row (sNumP1) and "2" names the previous
                // row (sNumM1), so for iNum 7 the partners are "8" and "6".
                if (Reserv == "0" | Reserv == "")
                {
                    tBlocks[iNum, 14] = Tuple.Create("K1NO", 229.34, 190.0, "AL", sNum, "", "1");
                }
                if (Reserv == "1")
                {
                    tBlocks[iNum, 14] = Tuple.Create("K1NO", 229.34, 203.6, "AL", sNum, "", "1");
                    // The PL contact with text "3" is written first and replaced at once when FC
                    // is empty or "0". A drive load therefore keeps PL/"3" and a contactor load
                    // gets KM/"13".
                    tBlocks[iNum, 15] = Tuple.Create("K1NC", 229.34, 184.79, "PL", sNumP1, "", "3");
                    if (FC == "" | FC == "0")
                    { tBlocks[iNum, 15] = Tuple.Create("K1NC", 229.34, 184.79, "KM", sNumP1, "", "13"); } 

                }
                if (Reserv == "2")
                {
                    tBlocks[iNum, 14] = Tuple.Create("K1NO", 229.34, 203.6, "AL", sNum, "", "1");
                    tBlocks[iNum, 15] = Tuple.Create("K1NC", 229.34, 184.79, "PL", sNumM1, "", "3");
                    if (FC == "" | FC == "0")
                    {  tBlocks[iNum, 15] = Tuple.Create("K1NC", 229.34, 184.79, "KM", sNumM1, "", "13"); }
                }


                if (Type == "П" | Type == "В")
                {
                    // The main damper needs both Y1 and TypeY1. Y1O then picks one of six variants
                    // for slot 16, and the variant's contacts go in slot 17, plus slot 18 for the
                    // YR forms. The Reserv test below admits exactly the four values that also
                    // select a PG block. An unrecognised Y1O writes nothing. In each variant the
                    // two FC tests are complementary, so exactly one of them fires.
                    if (Y1 != "" & TypeY1 != "")
                    {
                        if (Reserv == "0" | Reserv == "" | Reserv == "1" | Reserv == "2")
                        {



                            // 1Y_220 and 1Y_24 differ only in the damper block name. Each writes
                            // one K1NO at X 256 from this load, tagged PL with text "2" with a
                            // drive or KM with "12" without. Each also adds control terminals 50
                            // and 51 at 249 and 256.
                            if (Y1O == "1Y_220")
                            {
                                tBlocks[iNum, 16] = Tuple.Create("DAMPER1", 0.0, 0.0, Type, NameSys, TypeY1, Y1);
                                if (FC != "" & FC != "0")
                                {
                                    tBlocks[iNum, 17] = Tuple.Create("K1NO", 256.0, 222.0, "PL", sNum, "", "2");
                                }
                                if (FC == "" | FC == "0")
                                {
                                    tBlocks[iNum, 17] = Tuple.Create("K1NO", 256.0, 222.0, "KM", sNum, "", "12");
                                }
                                tBlocks[iNum, 50] = Tuple.Create("KLEMX2", 249.0, 137.0, Type, "", sKlemCtrl, "");
                                tBlocks[iNum, 51] = Tuple.Create("KLEMX2", 256.0, 137.0, Type, "", sKlemCtrl, "");
                            }

                            if (Y1O == "1Y_24")
                            {
                                tBlocks[iNum, 16] = Tuple.Create("DAMPER24", 0.0, 0.0, Type, NameSys, TypeY1, Y1);
                                if (FC != "" & FC != "0")
                                {
                                    tBlocks[iNum, 17] = Tuple.Create("K1NO", 256.0, 222.0, "PL", sNum, "", "2");
                                }
                                if (FC == "" | FC == "0")
                                {
                                    tBlocks[iNum, 17] = Tuple.Create("K1NO", 256.0, 222.0, "KM", sNum, "", "12");
                                }
                                tBlocks[iNum, 50] = Tuple.Create("KLEMX2", 249.0, 137.0, Type, "", sKlemCtrl, "");
                                tBlocks[iNum, 51] = Tuple.Create("KLEMX2", 256.0, 137.0, Type, "", sKlemCtrl, "");
                            }
                            // The _3 variants use a different contact block at X 259.5: K1NOC2
                            // with a drive, or K2NONC with text "14" without. They also add three
                            // control terminals 50–52 at 245.5, 252.5 and 259.5.
                            if (Y1O == "1Y_220_3")
                            {
                                tBlocks[iNum, 16] = Tuple.Create("DAMPER2", 0.0, 0.0, Type, NameSys, TypeY1, Y1);
                                if (FC != "" & FC != "0")
                                {
                                    tBlocks[iNum, 17] = Tuple.Create("K1NOC2", 259.50, 222.0, "PL", sNum, "", "2");
                                }
                                if (FC == "" | FC == "0")
                                {
                                    tBlocks[iNum, 17] = Tuple.Create("K2NONC", 259.50, 222.0, "KM", sNum, "", "14");
                                }
                                tBlocks[iNum, 50] = Tuple.Create("KLEMX2", 245.5, 137.0, Type, "", sKlemCtrl, "");
                                tBlocks[iNum, 51] = Tuple.Create("KLEMX2", 252.5, 137.0, Type, "", sKlemCtrl, "");
                                tBlocks[iNum, 52] = Tuple.Create("KLEMX2", 259.50, 137.0, Type, "", sKlemCtrl, "");
                            }
                            if (Y1O == "1Y_24_3")
                            {
                                tBlocks[iNum, 16] = Tuple.Create("DAMPER2_24", 0.0, 0.0, Type, NameSys, TypeY1, Y1);
                                if (FC != "" & FC != "0")
                                {
                                    tBlocks[iNum, 17] = Tuple.Create("K1NOC2", 259.50, 222.0, "PL", sNum, "", "2");
                                }
                                if (FC == "" | FC == "0")
                                {
                                    tBlocks[iNum, 17] = Tuple.Create("K2NONC", 259.50, 222.0, "KM", sNum, "", "14");
                                }
                                tBlocks[iNum, 50] = Tuple.Create("KLEMX2", 245.5, 137.0, Type, "", sKlemCtrl,  "");
                                tBlocks[iNum, 51] = Tuple.Create("KLEMX2", 252.5, 137.0, Type, "", sKlemCtrl, "");
                                tBlocks[iNum, 52] = Tuple.Create("KLEMX2", 259.50, 137.0, Type, "", sKlemCtrl,  "");
                            }

                            // The YR variants add slot 18 at X 269.3, a second contact carrying
                            // the next row's number sNumP1, so for iNum 3 the contacts carry "3"
                            // and "4". These variants do not test Reserv beyond the outer check,
                            // so a load with Reserv "0" also gets slot 18.
                            if (Y1O == "1YR_220")
                            {
                                tBlocks[iNum, 16] = Tuple.Create("DAMPER1R", 0.0, 0.0, Type, NameSys, TypeY1, Y1);
                                if (FC != "" & FC != "0")
                                {
                                    tBlocks[iNum, 17] = Tuple.Create("K1NO", 256.0, 222.0, "PL", sNum, "", "2");
                                    tBlocks[iNum, 18] = Tuple.Create("K1NO", 269.3, 222.0, "PL", sNumP1, "", "2");
                                }
                                if (FC == "" | FC == "0")
                                {
                                    tBlocks[iNum, 17] = Tuple.Create("K1NO", 256.0, 222.0, "KM", sNum, "", "12");
                                    tBlocks[iNum, 18] = Tuple.Create("K1NO", 269.3, 222.0, "KM", sNumP1, "", "12");
                                }
                                tBlocks[iNum, 50] = Tuple.Create("KLEMX2", 249.0, 137.0, Type, "", sKlemCtrl, "");
                                tBlocks[iNum, 51] = Tuple.Create("KLEMX2", 256.0, 137.0, Type, "", sKlemCtrl, "");
                            }
                            if (Y1O == "1YR_24")
                            {
                                tBlocks[iNum, 16] = Tuple.Create("DAMPER24R", 0.0, 0.0, Type, NameSys, TypeY1, Y1);
                                if (FC != "" & FC != "0")
                                {
                                    tBlocks[iNum, 17] = Tuple.Create("K1NO", 256.0, 222.0, "PL", sNum, "", "2");
                                    tBlocks[iNum, 18] = Tuple.Create("K1NO", 269.3, 222.0, "PL", sNumP1, "", "2");
                                }
                                if (FC == "" | FC == "0")
                                {
                                    tBlocks[iNum, 17] = Tuple.Create("K1NO", 256.0, 222.0, "KM", sNum, "", "12");
                                    tBlocks[iNum, 18] = Tuple.Create("K1NO", 269.3, 222.0, "KM", sNumP1, "", "12");
                                }
                                tBlocks[iNum, 50] = Tuple.Create("KLEMX2", 249.0, 137.0, Type, "", sKlemCtrl, "");
                                tBlocks[iNum, 51] = Tuple.Create("KLEMX2", 256.0, 137.0, Type, "", sKlemCtrl, "");
                            }
                        }
                    }

                    // The second damper in slot 31 is written only for Reserv "2" with both Y1R
                    // and TypeY1R set. Y1OR "2Y_220" or "2Y_24" chooses the block name. Both add
                    // slot 32 from this load at X 285.12 and slot 33 from the previous row
                    // (sNumM1) at 298.44, plus terminals 58 and 59 at 278.12 and 285.12. For iNum
                    // 4 those contacts carry "4" and "3".
                    if (Y1R != "" & TypeY1R != "")
                    {
                        if (Reserv == "2")
                        {
                            if (Y1OR == "2Y_220")
                            {
                                tBlocks[iNum, 31] = Tuple.Create("DAMPER2R220", 0.0, 0.0, Type, NameSys, TypeY1R, Y1R);
                                if (FC != "" & FC != "0")
                                {
                                    tBlocks[iNum, 32] = Tuple.Create("K1NO", 285.12, 222.0, "PL", sNum, "", "2");
                                    tBlocks[iNum, 33] = Tuple.Create("K1NO", 298.44, 222.0, "PL", sNumM1, "", "2");
                                }
                                if (FC == "" | FC == "0")
                                {
                                    tBlocks[iNum, 32] = Tuple.Create("K1NO", 285.12, 222.0, "KM", sNum, "", "12");
                                    tBlocks[iNum, 33] = Tuple.Create("K1NO", 298.44, 222.0, "KM", sNumM1, "", "12");
                                }
                                tBlocks[iNum, 58] = Tuple.Create("KLEMX2", 278.12, 137.0, Type, "", sKlemCtrl, "");
                                tBlocks[iNum, 59] = Tuple.Create("KLEMX2", 285.12, 137.0, Type, "", sKlemCtrl, "");
                            }
                            if (Y1OR == "2Y_24")
                            {
                                tBlocks[iNum, 31] = Tuple.Create("DAMPER2R24", 0.0, 0.0, Type, NameSys, TypeY1R, Y1R);
                                if (FC != "" & FC != "0")
                                { 
                                    tBlocks[iNum, 32] = Tuple.Create("K1NO", 285.12, 222.0, "PL", sNum, "", "2");
                                    tBlocks[iNum, 33] = Tuple.Create("K1NO", 298.44, 222.0, "PL", sNumM1, "", "2");
                                }
                                if (FC == "" | FC == "0")
                                {
                                    tBlocks[iNum, 32] = Tuple.Create("K1NO", 285.12, 222.0, "KM", sNum, "", "12");
                                    tBlocks[iNum, 33] = Tuple.Create("K1NO", 298.44, 222.0, "KM", sNumM1, "", "12");
                                }
                                tBlocks[iNum, 58] = Tuple.Create("KLEMX2", 278.12, 137.0, Type, "", sKlemCtrl, "");
                                tBlocks[iNum, 59] = Tuple.Create("KLEMX2", 285.12, 137.0, Type, "", sKlemCtrl, "");
                            }
                        }
                    }

                }



                //ТС для ПНС
                if (Type == "П" & TS != "" & TypeTS != "")

                {
                    // Only Type П gets a thermostat, and only with both TS and TypeTS set. It
                    // writes a slot 20 block, a K2P relay tagged TS at X 301.9 in slot 21, and
                    // terminals 54 and 55. TS "0" counts as set here, because only the empty
                    // string is excluded, while the alarm chain below treats "0" as no thermostat.
                    tBlocks[iNum, 20] = Tuple.Create("THERMOSTAT", 0.0, 0.0, Type, NameSys, TypeTS, TS);
                    tBlocks[iNum, 21] = Tuple.Create("K2P", 301.90, 166.0, "TS", "", "220VAC", sK2PModel);
                    
                    tBlocks[iNum, 54] = Tuple.Create("KLEMX2", 278.1, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 55] = Tuple.Create("KLEMX2", 285.1, 137.0, Type, "", sKlemCtrl, "");
                }

                //АЛ ПНС без ТС
                if ((TS == "" | TS == "0") & (FC != "" & FC != "0"))
                {
                    // The alarm chain without a thermostat (TS empty or "0") applies to both Type
                    // values. It writes CHAIN_AL1 in slot 22 with NameSys and then Name, a K4P
                    // relay tagged AL in slot 23, and a K1NO in slot 24. The slot 24 tag is ALF
                    // with a drive and TK without.
                    tBlocks[iNum, 22] = Tuple.Create("CHAIN_AL1", 0.0, 0.0, Type, NameSys, "", Name);
                    tBlocks[iNum, 23] = Tuple.Create("K4P", 327.87, 166.0, "AL", "", "220VAC", sK4PModel);

                    tBlocks[iNum, 24] = Tuple.Create("K1NO", 327.87, 222.0, "ALF", sNum, "", "1");
                }

                // This is the no-drive twin of the block above. The two FC tests are
                // complementary, so exactly one of the pair runs when TS is empty or "0".
                if ((TS == "" | TS == "0") & (FC == "" | FC == "0"))
                {
                    tBlocks[iNum, 22] = Tuple.Create("CHAIN_AL1", 0.0, 0.0, Type, NameSys, "", Name);
                    tBlocks[iNum, 23] = Tuple.Create("K4P", 327.87, 166.0, "AL", "", "220VAC", sK4PModel);

                    tBlocks[iNum, 24] = Tuple.Create("K1NO", 327.87, 222.0, "TK", sNum, "", "1");
                }

                //АЛ ПНС c ТС
                if (TS != "" & TS != "0" & Type == "П" & (FC == "" | FC == "0"))
                {
                    // With a thermostat, the chain block is CHAIN_AL2, and slot 25 adds a K1NO
                    // tagged TS at Y 190 under the slot 24 contact. These two checks require Type
                    // П, so a В load whose TS is neither "" nor "0" gets no slots 22–25 from this
                    // call.
                    tBlocks[iNum, 22] = Tuple.Create("CHAIN_AL2", 0.0, 0.0, Type, NameSys, "", Name);
                    tBlocks[iNum, 23] = Tuple.Create("K4P", 327.87, 166.0, "AL", "", "220VAC", sK4PModel);

                    tBlocks[iNum, 24] = Tuple.Create("K1NO", 327.87, 222.0, "TK", sNum, "", "1");

                    tBlocks[iNum, 25] = Tuple.Create("K1NO", 327.87, 190.0, "TS", sNum, "", "1");
                }

                // This is the drive variant of the thermostat chain; only the slot 24 tag changes,
                // to ALF.
                if (TS != "" & TS != "0" & Type == "П" & (FC != "" & FC != "0"))
                {
                    tBlocks[iNum, 22] = Tuple.Create("CHAIN_AL2", 0.0, 0.0, Type, NameSys, "", Name);
                    tBlocks[iNum, 23] = Tuple.Create("K4P", 327.87, 166.0, "AL", "", "220VAC", sK4PModel);

                    tBlocks[iNum, 24] = Tuple.Create("K1NO", 327.87, 222.0, "ALF", sNum, "", "1");

                    tBlocks[iNum, 25] = Tuple.Create("K1NO", 327.87, 190.0, "TS", sNum, "", "1");
                }

            }


            //ПГ-ЩСУВ



            if (Type == "НГ" | Type == "НО1" | Type == "НО2" | Type == "НХ" | Type == "НУ")
            {

                //ПГ
                if (Reserv == "0" | Reserv == "")
                {
                    // The second Type group picks its slot 1 PG block from Reserv exactly as the
                    // first group does.
                    tBlocks[iNum,  1] = Tuple.Create("PG_CD", 0.0, 0.0, Type, Name, NameSys, "");
                }
                if (Reserv == "1")
                {
                    tBlocks[iNum,  1] = Tuple.Create("PG_CD_R", 0.0, 0.0, Type, Name, NameSys, "");
                }
                if (Reserv == "2")
                {
                    tBlocks[iNum, 1] = Tuple.Create("PG_CD_2R", 0.0, 0.0, Type, Name, NameSys, "");
                }
                

                // This group has no drive path. Only FC exactly empty writes the motor, QFM,
                // contactor and terminal blocks, so any other FC value, "0" included, leaves those
                // slots unwritten. Compared with the П/В case, slot 29 holds a K4P relay instead
                // of a K2P.
                if (FC == "" & (Phase == "L1_1" | Phase == "L1_11" | Phase == "L1_12" | Phase == "L1_31" | Phase == "L1_32" | Phase == "L1_3"))
                {
                    tBlocks[iNum,  2] = Tuple.Create("MOTOR1F1L", 0.0, 0.0, Type, Name, sCurrent, sPower);
                    tBlocks[iNum,  3] = Tuple.Create("QFM", 60.0, 235.0, "", sQFMDop, sCurrent, sQFMModel);
                    tBlocks[iNum,  4] = Tuple.Create("KM_3NO", 60.0, 191.30, "KM", sNum, "", "123");
                    tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 135.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 142.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 36] = Tuple.Create("перемычка_ТК", 135.0, 137.0, "", "", "", "");

                    tBlocks[iNum, 13] = Tuple.Create("KM", 229.34, 166.0, "KM", sKMDop, "220VAC", sKMModel);
                    
                    tBlocks[iNum, 29] = Tuple.Create("K4P", 165.0, 166.0, "TK", "", "220VAC", sK4PModel);
                }

                if (FC == "" & (Phase == "L2_31" | Phase == "L2_32" | Phase == "L2_3"))
                {
                    tBlocks[iNum,  2] = Tuple.Create("MOTOR1F2L", 0.0, 0.0, Type, Name, sCurrent, sPower);
                    tBlocks[iNum,  3] = Tuple.Create("QFM", 60.0, 235.0, "", sQFMDop, sCurrent, sQFMModel);
                    tBlocks[iNum,  4] = Tuple.Create("KM_3NO", 60.0, 191.30, "KM", sNum, "", "123");
                    tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 135.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 142.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 36] = Tuple.Create("перемычка_ТК", 135.0, 137.0, "", "", "", "");
                    tBlocks[iNum, 13] = Tuple.Create("KM", 229.34, 166.0, "KM", sKMDop, "220VAC", sKMModel);
                    
                    tBlocks[iNum, 29] = Tuple.Create("K4P", 165.0, 166.0, "TK", "", "220VAC", sK4PModel);
                }
                if (FC == "" & (Phase == "L3_31" | Phase == "L3_32" | Phase == "L3_3"))
                {
                    tBlocks[iNum,  2] = Tuple.Create("MOTOR1F3L", 0.0, 0.0, Type, Name, sCurrent, sPower);
                    tBlocks[iNum,  3] = Tuple.Create("QFM", 60.0, 235.0, "", sQFMDop, sCurrent, sQFMModel);
                    tBlocks[iNum,  4] = Tuple.Create("KM_3NO", 60.0, 191.30, "KM", sNum, "", "123");
                    tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 135.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 142.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 36] = Tuple.Create("перемычка_ТК", 135.0, 137.0, "", "", "", "");
                    tBlocks[iNum, 13] = Tuple.Create("KM", 229.34, 166.0, "KM", sKMDop, "220VAC", sKMModel);
                    
                    tBlocks[iNum, 29] = Tuple.Create("K4P", 165.0, 166.0, "TK", "", "220VAC", sK4PModel);

                }
                if (FC == "" & (Phase == "3_31" | Phase == "3_32" | Phase == "3_3"))
                {
                    tBlocks[iNum, 2] = Tuple.Create("MOTOR3F", 0.0, 0.0, Type, Name, sCurrent, sPower);
                    tBlocks[iNum, 3] = Tuple.Create("QFM", 60.0, 235.0, "", sQFMDop, sCurrent, sQFMModel);
                    tBlocks[iNum, 4] = Tuple.Create("KM_3NO", 60.0, 191.30, "KM", sNum, "", "123");
                    tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 42] = Tuple.Create("KLEMX1", 67.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 43] = Tuple.Create("KLEMX1", 74.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 135.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 142.0, 137.0, Type, "", sKlemCtrl, "");
                    tBlocks[iNum, 36] = Tuple.Create("перемычка_ТК", 135.0, 137.0, "", "", "", "");
                    tBlocks[iNum, 13] = Tuple.Create("KM", 229.34, 166.0, "KM", sKMDop, "220VAC", sKMModel);
                    
                    tBlocks[iNum, 29] = Tuple.Create("K4P", 165.0, 166.0, "TK", "", "220VAC", sK4PModel);
                }


                // These common blocks match the П/В group, except that the slot 11 K1NC is tagged
                // TK instead of AL.
                tBlocks[iNum,  8] = Tuple.Create("SA_HL", 216.0, 246.30, Type, Name, BlockConfigManager.sSATYPE[iSAType,1], "");
                tBlocks[iNum,  9] = Tuple.Create("K1NO", 216.0, 222.0, "DO", "", "", "1");
                tBlocks[iNum, 10] = Tuple.Create("HL_AL", 0.0, 0.0, Type, Name, BlockConfigManager.sHLTYPE[iHLType,2], "");
                tBlocks[iNum, 11] = Tuple.Create("K1NC", 344.62, 222.0, "TK", sNum, "", "2");
                tBlocks[iNum, 12] = Tuple.Create("K2P", 203.34, 166.0, "AVT", "", "220VAC", sK2PModel);
                // Slot 14 is tagged TK here. The reserve contact in slot 15 is always PL with text
                // "3", with no drive test; Reserv "1" refers to the next row and "2" to the
                // previous one. This group writes no damper, thermostat or alarm chain blocks.
                if (Reserv == "0" | Reserv == "")
                {
                    tBlocks[iNum, 14] = Tuple.Create("K1NO", 229.34, 190.0, "TK", sNum, "", "1");
                }
                if (Reserv == "1")
                {
                    tBlocks[iNum, 14] = Tuple.Create("K1NO", 229.34, 203.6, "TK", sNum, "", "1");
                    tBlocks[iNum, 15] = Tuple.Create("K1NC", 229.34, 184.79, "PL", sNumP1, "", "3");
                }
                if (Reserv == "2")
                {
                    tBlocks[iNum, 14] = Tuple.Create("K1NO", 229.34, 203.6, "TK", sNum, "", "1");
                    tBlocks[iNum, 15] = Tuple.Create("K1NC", 229.34, 184.79, "PL", sNumM1, "", "3");
                }

            }

            

            //ПГ-ЩУРЕК

            if (Type == "РЕК")

            {
                // sFcBlock starts as the three-phase FC3F_DFR, and each single-phase group
                // switches it to FC1F_DFR. If Phase matches no group, slots 1, 3 and 41 stay
                // unwritten but slot 7 still gets FC3F_DFR.
                string sFcBlock = "FC3F_DFR";
                //ПГ
                if (Phase == "L1_1" | Phase == "L1_11" | Phase == "L1_12" | Phase == "L1_31" | Phase == "L1_32" | Phase == "L1_3")
                {
                    // The РЕК branch always uses the drive layout and never checks FC. Unlike the
                    // motor branches, its Phase lists include the _1, _11 and _12 forms for every
                    // line and also plain "3". Slot 1 carries the power text sPower in its last
                    // field.
                    tBlocks[iNum,  1] = Tuple.Create("PG_REC1L", 0.0, 0.0, Type, Name, NameSys, sPower);
                    tBlocks[iNum,  3] = Tuple.Create("QF1P", 60.0, 235.0, "", sQFDop, sCurrent, sQF1PModel);
                    
                    tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                    sFcBlock = "FC1F_DFR";
                }
                if (Phase == "L2_1" | Phase == "L2_11" | Phase == "L2_12" | Phase == "L2_31" | Phase == "L2_32" | Phase == "L2_3")
                {
                    tBlocks[iNum,  1] = Tuple.Create("PG_REC2L", 0.0, 0.0, Type, Name, NameSys, sPower);
                    tBlocks[iNum,  3] = Tuple.Create("QF1P", 60.0, 235.0, "", sQFDop, sCurrent, sQF1PModel);
                    tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                    sFcBlock = "FC1F_DFR";
                }
                if (Phase == "L3_1" | Phase == "L3_11" | Phase == "L3_12" | Phase == "L3_31" | Phase == "L3_32" | Phase == "L3_3")
                {
                    tBlocks[iNum,  1] = Tuple.Create("PG_REC3L", 0.0, 0.0, Type, Name, NameSys, sPower);
                    tBlocks[iNum,  3] = Tuple.Create("QF1P", 60.0, 235.0, "", sQFDop, sCurrent, sQF1PModel);
                    tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                    sFcBlock = "FC1F_DFR";
                }
                // The three-phase case uses QF3P with sQF3PModel and three power terminals. Plain
                // "3" is accepted here, but its bus bar stays the default three-phase 1-1 set from
                // slot 60.
                if (Phase == "3_31" | Phase == "3_32" | Phase == "3_3" | Phase == "3")
                {
                    tBlocks[iNum,  1] = Tuple.Create("PG_REC3F", 0.0, 0.0, Type, Name, NameSys, sPower);
                    tBlocks[iNum,  3] = Tuple.Create("QF3P", 60.0, 235.0, "", sQFDop, sCurrent, sQF3PModel);
                    tBlocks[iNum, 41] = Tuple.Create("KLEMX1", 60.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 42] = Tuple.Create("KLEMX1", 67.0, 137.0, Type, "", sKlemPower, sCable);
                    tBlocks[iNum, 43] = Tuple.Create("KLEMX1", 74.0, 137.0, Type, "", sKlemPower, sCable);
                    sFcBlock = "FC3F_DFR";
                }
                // Everything from here on is written for every РЕК load whatever Phase is. The
                // relay and contact blocks use the same tags and positions as the first group's
                // drive path.
                tBlocks[iNum,  4] = Tuple.Create("K1NO", 95.7, 190.0, "PL", sNum, "", "1");
                tBlocks[iNum,  5] = Tuple.Create("K2P2", 137.64, 166.0, "ALF", "", "24VDC", sK2P2Model);
                
                
                // Slot 7 gets FC and TypeFC even when they are empty, since this branch does not
                // check them. The control terminals are 44, 45 and 47–49; slot 46, which the first
                // group places at X 109.7, is not written here.
                tBlocks[iNum,  7] = Tuple.Create(sFcBlock, 0.0, 0.0, Type, Name, FC, TypeFC);
                tBlocks[iNum, 44] = Tuple.Create("KLEMX2", 95.68, 137.0, Type, "", sKlemCtrl, "");
                tBlocks[iNum, 45] = Tuple.Create("KLEMX2", 102.68, 137.0, Type, "", sKlemCtrl, "");
                tBlocks[iNum, 47] = Tuple.Create("KLEMX2", 116.68, 137.0, Type, "", sKlemCtrl, "");
                tBlocks[iNum, 48] = Tuple.Create("KLEMX2", 123.68, 137.0, Type, "", sKlemCtrl, "");
                tBlocks[iNum, 49] = Tuple.Create("KLEMX2", 137.68, 137.0, Type, "", sKlemCtrl, "");

                // Here the DO contact sits at X 229.34 rather than the 216 used by the other
                // branches, and no SA_HL selector is written in slot 8.
                tBlocks[iNum,  9] = Tuple.Create("K1NO", 229.34, 222.0, "DO", "", "", "1");

                // Slot 13 is a K4P relay tagged PL, the same block the first group's drive path
                // writes there.
                tBlocks[iNum, 13] = Tuple.Create("K4P", 229.34, 166.0, "PL", "", "220VAC", sK4PModel);

                tBlocks[iNum, 14] = Tuple.Create("K1NO", 229.34, 190.0, "AL", sNum, "", "1");

                tBlocks[iNum, 10] = Tuple.Create("HL_AL", 0.0, 0.0, Type, Name, BlockConfigManager.sHLTYPE[iHLType,2], "");
                tBlocks[iNum, 11] = Tuple.Create("K1NC", 344.62, 222.0, "AL", sNum, "", "2");

                // Here CHAIN_AL1 gets Type and Name with both last fields empty, whereas the П/В
                // branch passes NameSys and Name. Its ALF contact goes in slot 26, not slot 24, so
                // slot 24 keeps whatever it held before.
                tBlocks[iNum, 22] = Tuple.Create("CHAIN_AL1", 0.0, 0.0, Type, Name, "", "");
                tBlocks[iNum, 23] = Tuple.Create("K4P", 327.87, 166.0, "AL", "", "220VAC", sK4PModel);

                tBlocks[iNum, 26] = Tuple.Create("K1NO", 327.87, 222.0, "ALF", sNum, "", "1");

                // The bl_PDSR block carries TypePDSR and PDSR. Its K2P2 relay tagged REC and
                // terminals 56 and 57 sit at X 183.49 and 191.49, eight units apart rather than
                // the seven used elsewhere. This branch has no reserve, damper or thermostat
                // handling.
                tBlocks[iNum, 27] = Tuple.Create("bl_PDSR", 0.0, 0.0, Type, Name, TypePDSR, PDSR);
                tBlocks[iNum, 28] = Tuple.Create("K2P2", 183.49, 166.0, "REC", "", "24VDC", sK2P2Model);
                tBlocks[iNum, 56] = Tuple.Create("KLEMX2", 183.49, 137.0, Type, "", sKlemCtrl, "");
                tBlocks[iNum, 57] = Tuple.Create("KLEMX2", 191.49, 137.0, Type, "", sKlemCtrl, "");
            }
        }
    }
}
