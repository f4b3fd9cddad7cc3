/*
 * Fills one row of the tBlocks table with the schematic blocks for a heater group of one, two or
 * three heating elements. Operational_loadEH first parses the three current texts. It then picks
 * cable sizes and terminal, breaker, contactor and relay models from BlockConfigManager tables by
 * current band, and derives a bus code from Phase. Finally it writes tuples of a block name, an X
 * and Y position and four text fields into fixed slot numbers of row iNum. The table rows come
 * from class fields such as iKlemma, iQFType and iKMType, which must hold valid row indexes before
 * the call; the method only assigns slots and never clears the row.
 */
using System;
using System.Globalization;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using System.Windows.Controls;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace App.Placeholders
{
    partial class BlockLayoutBuilder
    {
        ////////////////////////////////////////////////////////////////////
        /// //////////////
        //Operation с нагревом
        //////////////////////////
        ////////////////////////////////////////////////////////////////////
        public void Operational_loadEH(int iNum, string Type, string Name,
                   string Current1, string Current2, string Current3,
                   string Power1, string Power2, string Power3,
                   string Phase, string NameSys)
        {
            // sNum is the text form of the row index and is written into contact blocks as a label
            // shared by this heater group; the three cable strings stay empty unless a current
            // band below matches.
            string sNum = Convert.ToString(iNum);
            string sCable1 = "";
            string sCable2 = "";
            string sCable3 = "";

            //Ток нагревателя
            string sI1val = Current1.Replace(",", ".");
            // A comma decimal separator is rewritten to a dot, so both "12,5" and "12.5" parse
            // under the invariant culture to 12.5. Text that does not parse, including an empty
            // string, leaves the current at 0. The normalized string sI1val, not the raw Current1,
            // is what the breaker block later receives, so "12,5" reaches it as "12.5".
            double I1val = 0;
            bool parsedI1 = double.TryParse(sI1val, NumberStyles.Float, CultureInfo.InvariantCulture, out var resultI1);
            if (parsedI1)
            {
                I1val = resultI1;
            }
            else
            {
                I1val = 0;
            }
            // The second and third currents follow the same parse rule; when they are empty, as
            // they can be for a single-element heater, they become 0.
            string sI2val = Current2.Replace(",", ".");
            double I2val = 0;
            bool parsedI2 = double.TryParse(sI2val, NumberStyles.Float, CultureInfo.InvariantCulture, out var resultI2);
            if (parsedI2)
            {
                I2val = resultI2;
            }
            else
            {
                I2val = 0;
            }
            string sI3val = Current3.Replace(",", ".");
            double I3val = 0;
            bool parsedI3 = double.TryParse(sI3val, NumberStyles.Float, CultureInfo.InvariantCulture, out var resultI3);
            if (parsedI3)
            {
                I3val = resultI3;
            }
            else
            {
                I3val = 0;
            }

            //Клемник по току
            string sKL1Item = "";
            string sKL2Item = "";
            string sKL3Item = "";
            // sKLItem is always column 1 of the iKlemma row and feeds the KLEMX2 terminals
            // whatever the current; sKL1Item to sKL3Item depend on each element's own current.
            string sKLItem = BlockConfigManager.sKLEMTYPE[iKlemma, 1];
            // Cable section and terminal column follow current bands whose upper limits are
            // inclusive: up to 15 gives "2,5" and column 1, and the limits 23, 30, 50, 63 and 100
            // give "4", "6", "10", "16" and "35" with columns 2 to 6. A current of 0, including
            // one that failed to parse, falls into the first band. Above 100 no band matches, so
            // the cable text and terminal item stay empty. For example 27 passes only the 23 to 30
            // test, giving "6" and column 3.
            if (I1val <= 15)
            {
                sCable1 = "2,5";
                sKL1Item = BlockConfigManager.sKLEMTYPE[iKlemma, 1];
            }
            if (I1val > 15 && I1val <= 23)
            {
                sCable1 = "4";
                sKL1Item = BlockConfigManager.sKLEMTYPE[iKlemma, 2];
            }
            if (I1val > 23 && I1val <= 30)
            {
                sCable1 = "6";
                sKL1Item = BlockConfigManager.sKLEMTYPE[iKlemma, 3];
            }
            if (I1val > 30 && I1val <= 50)
            {
                sCable1 = "10";
                sKL1Item = BlockConfigManager.sKLEMTYPE[iKlemma, 4];
            }
            if (I1val > 50 && I1val <= 63)
            {
                sCable1 = "16";
                sKL1Item = BlockConfigManager.sKLEMTYPE[iKlemma, 5];
            }
            if (I1val > 63 && I1val <= 100)
            {
                sCable1 = "35";
                sKL1Item = BlockConfigManager.sKLEMTYPE[iKlemma, 6];
            }

            // The same bands applied to the second element's current give sCable2 and sKL2Item for
            // the KLEMX1 terminals in slots 48 to 50.
            if (I2val <= 15)
            {
                sCable2 = "2,5";
                sKL2Item = BlockConfigManager.sKLEMTYPE[iKlemma, 1];
            }
            if (I2val > 15 && I2val <= 23)
            {
                sCable2 = "4";
                sKL2Item = BlockConfigManager.sKLEMTYPE[iKlemma, 2];
            }
            if (I2val > 23 && I2val <= 30)
            {
                sCable2 = "6";
                sKL2Item = BlockConfigManager.sKLEMTYPE[iKlemma, 3];
            }
            if (I2val > 30 && I2val <= 50)
            {
                sCable2 = "10";
                sKL2Item = BlockConfigManager.sKLEMTYPE[iKlemma, 4];
            }
            if (I2val > 50 && I2val <= 63)
            {
                sCable2 = "16";
                sKL2Item = BlockConfigManager.sKLEMTYPE[iKlemma, 5];
            }
            if (I2val > 63 && I2val <= 100)
            {
                sCable2 = "35";
                sKL2Item = BlockConfigManager.sKLEMTYPE[iKlemma, 6];
            }

            // Third element, same bands; its results are used only by the three-element layout, in
            // slots 51 to 53.
            if (I3val <= 15)
            {
                sCable3 = "2,5";
                sKL3Item = BlockConfigManager.sKLEMTYPE[iKlemma, 1];
            }
            if (I3val > 15 && I3val <= 23)
            {
                sCable3 = "4";
                sKL3Item = BlockConfigManager.sKLEMTYPE[iKlemma, 2];
            }
            if (I3val > 23 && I3val <= 30)
            {
                sCable3 = "6";
                sKL3Item = BlockConfigManager.sKLEMTYPE[iKlemma, 3];
            }
            if (I3val > 30 && I3val <= 50)
            {
                sCable3 = "10";
                sKL3Item = BlockConfigManager.sKLEMTYPE[iKlemma, 4];
            }
            if (I3val > 50 && I3val <= 63)
            {
                sCable3 = "16";
                sKL3Item = BlockConfigManager.sKLEMTYPE[iKlemma, 5];
            }
            if (I3val > 63 && I3val <= 100)
            {
                sCable3 = "35";
                sKL3Item = BlockConfigManager.sKLEMTYPE[iKlemma, 6];
            }
            //-------------Реле------------------
            string sQF1PModel1 = "";
            string sQF1PModel2 = "";
            string sQF1PModel3 = "";
            string sQF3PModel1 = "";
            string sQF3PModel2 = "";
            string sQF3PModel3 = "";

            // Contactor model and accessory item per element; these stay empty when no breaker
            // band below matches.
            string sKMModel1 = "";
            string sKMModel2 = "";
            string sKMModel3 = "";
            string sKMDop1 = "";
            string sKMDop2 = "";
            string sKMDop3 = "";
            //---------------K2P----------------
            string sK2Item = BlockConfigManager.sK2TYPE[iK2Type, 1];

            //K2PAD---------------
            string sK2PADItem = BlockConfigManager.sK2TYPE[iK2Type, 3];

            //---------------K4P-K4PAD----------------
            string sK4Item = BlockConfigManager.sK4TYPE[iK4Type, 1];

            //----------QF1----------
            string sQFDop = BlockConfigManager.sQF1TYPE[iQFType, 10];

            //---------------QM1-QM2-QM3-----------------
            string sQFMDop = BlockConfigManager.QmTypeTable[iQFMType, 15];

            //---------------Реле тепла-----------------
            string sRH1 = BlockConfigManager.sRHTYPE[1, 1];
            // sRH3 starts as a literal model name and is replaced by a column of row 1 of sRHTYPE
            // only when the first current lies in one of the bands below; a first current of 0
            // keeps the literal. sRH1, fixed at row 1, column 1, is the relay model of the
            // single-phase layout.
            string sRH3 = "TTC2000";

            // Breaker and contactor bands differ from the cable bands and need a current above 0,
            // so a zero or unparsed current leaves these models empty even though the cable band
            // still gives "2,5". The lowest band takes the contactor accessory from column 14 of
            // KmTypeTable, while every higher band uses column 15. Example: 12.5 matches only the
            // 8 to 14 band, giving breaker column 3, contactor column 3, accessory column 15 and
            // relay column 2.
            if (I1val > 0 && I1val <= 5)
            {
                sQF1PModel1 = BlockConfigManager.sQF1TYPE[iQFType, 1];
                sQF3PModel1 = BlockConfigManager.sQF3TYPE[iQFType, 1];

                sKMModel1 = BlockConfigManager.KmTypeTable[iKMType, 1];
                sKMDop1 = BlockConfigManager.KmTypeTable[iKMType, 14];
                sRH3 = BlockConfigManager.sRHTYPE[1, 2];
            }
            if (I1val > 5 && I1val <= 8)
            {
                sQF1PModel1 = BlockConfigManager.sQF1TYPE[iQFType, 2];
                sQF3PModel1 = BlockConfigManager.sQF3TYPE[iQFType, 2];

                sKMModel1 = BlockConfigManager.KmTypeTable[iKMType, 2];
                sKMDop1 = BlockConfigManager.KmTypeTable[iKMType, 15];
                sRH3 = BlockConfigManager.sRHTYPE[1, 2];
            }
            if (I1val > 8 && I1val <= 14)
            {
                sQF1PModel1 = BlockConfigManager.sQF1TYPE[iQFType, 3];
                sQF3PModel1 = BlockConfigManager.sQF3TYPE[iQFType, 3];

                sKMModel1 = BlockConfigManager.KmTypeTable[iKMType, 3];
                sKMDop1 = BlockConfigManager.KmTypeTable[iKMType, 15];
                sRH3 = BlockConfigManager.sRHTYPE[1, 2];
            }
            if (I1val > 14 && I1val <= 18)
            {
                sQF1PModel1 = BlockConfigManager.sQF1TYPE[iQFType, 4];
                sQF3PModel1 = BlockConfigManager.sQF3TYPE[iQFType, 4];

                sKMModel1 = BlockConfigManager.KmTypeTable[iKMType, 4];
                sKMDop1 = BlockConfigManager.KmTypeTable[iKMType, 15];
                sRH3 = BlockConfigManager.sRHTYPE[1, 2];
            }
            
            // The 14 to 18 and 18 to 23 bands both use breaker column 4 and differ only in
            // contactor column, 4 against 5; from here up the contactor column runs one ahead of
            // the breaker column.
            if (I1val > 18 && I1val <= 23)
            {
                sQF1PModel1 = BlockConfigManager.sQF1TYPE[iQFType, 4];
                sQF3PModel1 = BlockConfigManager.sQF3TYPE[iQFType, 4];

                sKMModel1 = BlockConfigManager.KmTypeTable[iKMType, 5];
                sKMDop1 = BlockConfigManager.KmTypeTable[iKMType, 15];
                sRH3 = BlockConfigManager.sRHTYPE[1, 2];
            }
            // The relay column of sRHTYPE steps with the first current: column 2 up to 23, column
            // 3 up to 40, column 4 up to 63.
            if (I1val > 23 && I1val <= 30)
            {
                sQF1PModel1 = BlockConfigManager.sQF1TYPE[iQFType, 5];
                sQF3PModel1 = BlockConfigManager.sQF3TYPE[iQFType, 5];

                sKMModel1 = BlockConfigManager.KmTypeTable[iKMType, 6];
                sKMDop1 = BlockConfigManager.KmTypeTable[iKMType, 15];
                sRH3 = BlockConfigManager.sRHTYPE[1, 3];
            }
            if (I1val > 30 && I1val <= 40)
            {
                sQF1PModel1 = BlockConfigManager.sQF1TYPE[iQFType, 6];
                sQF3PModel1 = BlockConfigManager.sQF3TYPE[iQFType, 6];

                sKMModel1 = BlockConfigManager.KmTypeTable[iKMType, 7];
                sKMDop1 = BlockConfigManager.KmTypeTable[iKMType, 15];
                sRH3 = BlockConfigManager.sRHTYPE[1, 3];
            }
            if (I1val > 40 && I1val <= 50)
            {
                sQF1PModel1 = BlockConfigManager.sQF1TYPE[iQFType, 7];
                sQF3PModel1 = BlockConfigManager.sQF3TYPE[iQFType, 7];

                sKMModel1 = BlockConfigManager.KmTypeTable[iKMType, 8];
                sKMDop1 = BlockConfigManager.KmTypeTable[iKMType, 15];
                sRH3 = BlockConfigManager.sRHTYPE[1, 4];
            }
            if (I1val > 50 && I1val <= 63)
            {
                sQF1PModel1 = BlockConfigManager.sQF1TYPE[iQFType, 8];
                sQF3PModel1 = BlockConfigManager.sQF3TYPE[iQFType, 8];

                sKMModel1 = BlockConfigManager.KmTypeTable[iKMType, 9];
                sKMDop1 = BlockConfigManager.KmTypeTable[iKMType, 15];
                sRH3 = BlockConfigManager.sRHTYPE[1, 4];
            }
            // Between 63 and 80 only the relay column changes, to 5, and the breaker and contactor
            // models stay empty; above 80 the relay keeps its literal default.
            if (I1val > 63 && I1val <= 80)
            {
                sRH3 = BlockConfigManager.sRHTYPE[1, 5];
            }

            // The second element uses the same breaker and contactor bands but never touches sRH3,
            // so the relay model depends on the first current alone; above 63 the second element's
            // models stay empty.
            if (I2val > 0 && I2val <= 5)
            {
                sQF1PModel2 = BlockConfigManager.sQF1TYPE[iQFType, 1];
                sQF3PModel2 = BlockConfigManager.sQF3TYPE[iQFType, 1];

                sKMModel2 = BlockConfigManager.KmTypeTable[iKMType, 1];
                sKMDop2 = BlockConfigManager.KmTypeTable[iKMType, 14];
            }
            if (I2val > 5 && I2val <= 8)
            {
                sQF1PModel2 = BlockConfigManager.sQF1TYPE[iQFType, 2];
                sQF3PModel2 = BlockConfigManager.sQF3TYPE[iQFType, 2];

                sKMModel2 = BlockConfigManager.KmTypeTable[iKMType, 2];
                sKMDop2 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            if (I2val > 8 && I2val <= 14)
            {
                sQF1PModel2 = BlockConfigManager.sQF1TYPE[iQFType, 3];
                sQF3PModel2 = BlockConfigManager.sQF3TYPE[iQFType, 3];

                sKMModel2 = BlockConfigManager.KmTypeTable[iKMType, 3];
                sKMDop2 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            if (I2val > 14 && I2val <= 18)
            {
                sQF1PModel2 = BlockConfigManager.sQF1TYPE[iQFType, 4];
                sQF3PModel2 = BlockConfigManager.sQF3TYPE[iQFType, 4];

                sKMModel2 = BlockConfigManager.KmTypeTable[iKMType, 4];
                sKMDop2 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }

            if (I2val > 18 && I2val <= 23)
            {
                sQF1PModel2 = BlockConfigManager.sQF1TYPE[iQFType, 4];
                sQF3PModel2 = BlockConfigManager.sQF3TYPE[iQFType, 4];

                sKMModel2 = BlockConfigManager.KmTypeTable[iKMType, 5];
                sKMDop2 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            if (I2val > 23 && I2val <= 30)
            {
                sQF1PModel2 = BlockConfigManager.sQF1TYPE[iQFType, 5];
                sQF3PModel2 = BlockConfigManager.sQF3TYPE[iQFType, 5];

                sKMModel2 = BlockConfigManager.KmTypeTable[iKMType, 6];
                sKMDop2 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            if (I2val > 30 && I2val <= 40)
            {
                sQF1PModel2 = BlockConfigManager.sQF1TYPE[iQFType, 6];
                sQF3PModel2 = BlockConfigManager.sQF3TYPE[iQFType, 6];

                sKMModel2 = BlockConfigManager.KmTypeTable[iKMType, 7];
                sKMDop2 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            if (I2val > 40 && I2val <= 50)
            {
                sQF1PModel2 = BlockConfigManager.sQF1TYPE[iQFType, 7];
                sQF3PModel2 = BlockConfigManager.sQF3TYPE[iQFType, 7];

                sKMModel2 = BlockConfigManager.KmTypeTable[iKMType, 8];
                sKMDop2 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            if (I2val > 50 && I2val <= 63)
            {
                sQF1PModel2 = BlockConfigManager.sQF1TYPE[iQFType, 8];
                sQF3PModel2 = BlockConfigManager.sQF3TYPE[iQFType, 8];

                sKMModel2 = BlockConfigManager.KmTypeTable[iKMType, 9];
                sKMDop2 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }

            // Third element, same bands as the second; its models feed slots 19 and 21 of the
            // three-element layout.
            if (I3val > 0 && I3val <= 5)
            {
                sQF1PModel3 = BlockConfigManager.sQF1TYPE[iQFType, 1];
                sQF3PModel3 = BlockConfigManager.sQF3TYPE[iQFType, 1];

                sKMModel3 = BlockConfigManager.KmTypeTable[iKMType, 1];
                sKMDop3 = BlockConfigManager.KmTypeTable[iKMType, 14];
            }
            if (I3val > 5 && I3val <= 8)
            {
                sQF1PModel3 = BlockConfigManager.sQF1TYPE[iQFType, 2];
                sQF3PModel3 = BlockConfigManager.sQF3TYPE[iQFType, 2];

                sKMModel3 = BlockConfigManager.KmTypeTable[iKMType, 2];
                sKMDop3 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            if (I3val > 8 && I3val <= 14)
            {
                sQF1PModel3 = BlockConfigManager.sQF1TYPE[iQFType, 3];
                sQF3PModel3 = BlockConfigManager.sQF3TYPE[iQFType, 3];

                sKMModel3 = BlockConfigManager.KmTypeTable[iKMType, 3];
                sKMDop3 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            if (I3val > 14 && I3val <= 18)
            {
                sQF1PModel3 = BlockConfigManager.sQF1TYPE[iQFType, 4];
                sQF3PModel3 = BlockConfigManager.sQF3TYPE[iQFType, 4];

                sKMModel3 = BlockConfigManager.KmTypeTable[iKMType, 4];
                sKMDop3 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }

            if (I3val > 18 && I3val <= 23)
            {
                sQF1PModel3 = BlockConfigManager.sQF1TYPE[iQFType, 4];
                sQF3PModel3 = BlockConfigManager.sQF3TYPE[iQFType, 4];

                sKMModel3 = BlockConfigManager.KmTypeTable[iKMType, 5];
                sKMDop3 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            if (I3val > 23 && I3val <= 30)
            {
                sQF1PModel3 = BlockConfigManager.sQF1TYPE[iQFType, 5];
                sQF3PModel3 = BlockConfigManager.sQF3TYPE[iQFType, 5];

                sKMModel3 = BlockConfigManager.KmTypeTable[iKMType, 6];
                sKMDop3 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            if (I3val > 30 && I3val <= 40)
            {
                sQF1PModel3 = BlockConfigManager.sQF1TYPE[iQFType, 6];
                sQF3PModel3 = BlockConfigManager.sQF3TYPE[iQFType, 6];

                sKMModel3 = BlockConfigManager.KmTypeTable[iKMType, 7];
                sKMDop3 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            if (I3val > 40 && I3val <= 50)
            {
                sQF1PModel3 = BlockConfigManager.sQF1TYPE[iQFType, 7];
                sQF3PModel3 = BlockConfigManager.sQF3TYPE[iQFType, 7];

                sKMModel3 = BlockConfigManager.KmTypeTable[iKMType, 8];
                sKMDop3 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            if (I3val > 50 && I3val <= 63)
            {
                sQF1PModel3 = BlockConfigManager.sQF1TYPE[iQFType, 8];
                sQF3PModel3 = BlockConfigManager.sQF3TYPE[iQFType, 8];

                sKMModel3 = BlockConfigManager.KmTypeTable[iKMType, 9];
                sKMDop3 = BlockConfigManager.KmTypeTable[iKMType, 15];
            }
            //------------Фаза нагревателя--------------
            string sBusCode = "1";

            // sBusCode becomes "1", "2" or "3" from the suffix _31, _32 or _3 of a three-phase or
            // per-line phase code. Single-phase codes such as "L1_11" and any unknown value leave
            // it at "1". Only the two- and three-element header blocks read it.
            if (Phase == "3_31" || Phase == "L1_31" || Phase == "L2_31" || Phase == "L3_31")
            {
                sBusCode = "1";
            }
            if (Phase == "3_32" || Phase == "L1_32" || Phase == "L2_32" || Phase == "L3_32")
            {
                sBusCode = "2";
            }
            if (Phase == "3_3" || Phase == "L1_3" || Phase == "L2_3" || Phase == "L3_3")
            {
                sBusCode = "3";
            }
            
            //******************************ЭH1*****************************************
            if (Type == "1ЭН1" || Type == "2ЭН1")
            {
                // Slot 60 is written only for the single-element types. It starts as the
                // three-phase bus on 1-1L1 to 1-1L3; suffixes 31, 32 and 3 then select the 1-1,
                // 1-2 and plain 1- buses, and L1_11, L1_12 and L1_1 select a one-phase bus. Codes
                // not tested here, such as "L2_11", keep the default three-phase bus.
                tBlocks[iNum, 60] = ("Busbar_3F", 0.0, 0.0, "1-1L1", "1-1L2", "1-1L3", "").ToTuple();

                if (Phase == "3_31" || Phase == "L1_31" || Phase == "L2_31" || Phase == "L3_31")
                {
                    tBlocks[iNum, 60] = ("Busbar_3F", 0.0, 0.0, "1-1L1", "1-1L2", "1-1L3", "").ToTuple();
                }
                if (Phase == "3_32" || Phase == "L1_32" || Phase == "L2_32" || Phase == "L3_32")
                {
                    tBlocks[iNum, 60] = ("Busbar_3F", 0.0, 0.0, "1-2L1", "1-2L2", "1-2L3", "").ToTuple();
                }
                if (Phase == "3_3" || Phase == "L1_3" || Phase == "L2_3" || Phase == "L3_3")
                {
                    tBlocks[iNum, 60] = ("Busbar_3F", 0.0, 0.0, "1-L1", "1-L2", "1-L3", "").ToTuple();
                }
                if (Phase == "L1_11")
                {
                    tBlocks[iNum, 60] = ("Busbar_1F", 0.0, 0.0, "1-1L1", "", "", "").ToTuple();
                }
                if (Phase == "L1_12")
                {
                    tBlocks[iNum, 60] = ("Busbar_1F", 0.0, 0.0, "1-2L1", "", "", "").ToTuple();
                }
                if (Phase == "L1_1")
                {
                    tBlocks[iNum, 60] = ("Busbar_1F", 0.0, 0.0, "1-L1", "", "", "").ToTuple();
                }


                // Any Phase other than the three pure three-phase codes takes the single-phase
                // layout, including per-line codes with a _31, _32 or _3 suffix and any
                // unrecognised string.
                if (Phase != "3_31" && Phase != "3_32" && Phase != "3_3")
                {
                    if (Phase == "L1_11" || Phase == "L1_12" || Phase == "L1_1" || Phase == "L1_31" || Phase == "L1_32" || Phase == "L1_3")
                    {
                        tBlocks[iNum, 1] = ("PG_EH1S1L", 0.0, 0.0, Type, Name, NameSys, "").ToTuple();
                    }
                    if (Phase == "L2_11" || Phase == "L2_12" || Phase == "L2_1" || Phase == "L2_31" || Phase == "L2_32" || Phase == "L2_3")
                    {
                        tBlocks[iNum, 1] = ("PG_EH1S2L", 0.0, 0.0, Type, Name, NameSys, "").ToTuple();
                    }
                    if (Phase == "L3_11" || Phase == "L3_12" || Phase == "L3_1" || Phase == "L3_31" || Phase == "L3_32" || Phase == "L3_3")
                    {
                        tBlocks[iNum, 1] = ("PG_EH1S3L", 0.0, 0.0, Type, Name, NameSys, "").ToTuple();
                    }

                    // The single-phase relay block R_EH1F uses sRH1, which ignores current, while
                    // the three-phase layouts use the current-based sRH3.
                    string sRH2Item = "R_EH1F";

                    // The last field of EH1def is the phase count, "1" here and "3" in the
                    // three-phase layouts; the raw Current1 and Power1 texts pass through
                    // unchanged.
                    tBlocks[iNum, 2] = ("EH1def", 0.0, 0.0, "", Current1, Power1, "1").ToTuple();

                    // The single-pole breaker takes sQF1PModel1, so a first current of 0 or above
                    // 63 leaves its model field empty; the KM1 contact block carries the pole text
                    // "12".
                    tBlocks[iNum, 3] = ("QF1P", 50.0, 245.0, "QF1", sQFDop, sI1val, sQF1PModel1).ToTuple();
                    tBlocks[iNum, 4] = ("K1NO", 50.0, 195.0, "KM1", sNum, "", "12").ToTuple();

                    // Slots 9 to 14 hold the same blocks in every layout: a TK contact, the
                    // HL_ALEH block with its model from column 2 of the iHLType row of sHLTYPE, an
                    // AL normally closed contact, a QF1 auxiliary contact, the KM1 block with its
                    // 220VAC text and a DO1 contact. The only difference is that the three-element
                    // layout moves the QF1 contact in slot 12 to Y 245.
                    tBlocks[iNum, 9] = ("K1NO", 250.0, 245.0, "TK", sNum, "", "1").ToTuple();
                    tBlocks[iNum, 10] = ("HL_ALEH", 0.0, 0.0, Type, Name, BlockConfigManager.sHLTYPE[iHLType, 2], NameSys).ToTuple();

                    tBlocks[iNum, 11] = ("K1NC", 344.62, 220.0, "AL", sNum, "", "1").ToTuple();
                    tBlocks[iNum, 12] = ("K1NO", 325.0, 220.0, "QF1", sNum, "", "11").ToTuple();
                    tBlocks[iNum, 13] = ("KM", 250.0, 166.0, "KM1", sKMDop1, "220VAC", sKMModel1).ToTuple();

                    tBlocks[iNum, 14] = ("K1NO", 250.0, 195.0, "DO1", "", "", "1").ToTuple();

                    tBlocks[iNum, 23] = ("K4P", 325.0, 166.0, "AL", "", "220VAC", sK4Item).ToTuple();

                    tBlocks[iNum, 24] = ("K2P", 145.0, 166.0, "TK", "", "220VAC", sK2Item).ToTuple();

                    tBlocks[iNum, 29] = (sRH2Item, 0.0, 0.0, Type, Name, "", sRH1).ToTuple();

                    // The single-phase layout places one KLEMX1 phase terminal at X 50 and leaves
                    // slots 42 and 43 unassigned; the four KLEMX2 terminals use sKLItem and carry
                    // no cable text.
                    tBlocks[iNum, 41] = ("KLEMX1", 50.0, 137.0, Type, "", sKL1Item, sCable1).ToTuple();
                    tBlocks[iNum, 44] = ("KLEMX2", 78.0, 137.0, Type, "", sKLItem, "").ToTuple();
                    tBlocks[iNum, 45] = ("KLEMX2", 85.0, 137.0, Type, "", sKLItem, "").ToTuple();
                    tBlocks[iNum, 46] = ("KLEMX2", 117.0, 137.0, Type, "", sKLItem, "").ToTuple();
                    tBlocks[iNum, 47] = ("KLEMX2", 124.0, 137.0, Type, "", sKLItem, "").ToTuple();
                }
                // Three-phase single element: the same slots as above, but with three-pole blocks,
                // a KM1 contact labelled "123" and three KLEMX1 terminals 7 units apart from X 50.
                if (Phase == "3_31" || Phase == "3_32" || Phase == "3_3")
                {
                    string sRH2Item = "R_EH3F";

                    tBlocks[iNum, 1] = ("PG_EH1S", 0.0, 0.0, Type, Name, NameSys, "").ToTuple();

                    tBlocks[iNum, 2] = ("EH1def", 0.0, 0.0, "", Current1, Power1, "3").ToTuple();

                    // The three-pole breaker takes its model from sQF3TYPE, using the same column
                    // as the single-pole breaker, chosen by the first current.
                    tBlocks[iNum, 3] = ("QF3P", 50.0, 245.0, "QF1", sQFDop, sI1val, sQF3PModel1).ToTuple();
                    tBlocks[iNum, 4] = ("KM_3NO", 50.0, 195.0, "KM1", sNum, "", "123").ToTuple();

                    tBlocks[iNum, 9] = ("K1NO", 250.0, 245.0, "TK", sNum, "", "1").ToTuple();
                    tBlocks[iNum, 10] = ("HL_ALEH", 0.0, 0.0, Type, Name, BlockConfigManager.sHLTYPE[iHLType, 2], NameSys).ToTuple();

                    tBlocks[iNum, 11] = ("K1NC", 344.62, 220.0, "AL", sNum, "", "1").ToTuple();
                    tBlocks[iNum, 12] = ("K1NO", 325.0, 220.0, "QF1", sNum, "", "11").ToTuple();
                    tBlocks[iNum, 13] = ("KM", 250.0, 166.0, "KM1", sKMDop1, "220VAC", sKMModel1).ToTuple();

                    tBlocks[iNum, 14] = ("K1NO", 250.0, 195.0, "DO1", "", "", "1").ToTuple();

                    tBlocks[iNum, 23] = ("K4P", 325.0, 166.0, "AL", "", "220VAC", sK4Item).ToTuple();

                    tBlocks[iNum, 24] = ("K2P", 145.0, 166.0, "TK", "", "220VAC", sK2Item).ToTuple();

                    // The relay here uses sRH3, so a first current of 0 or above 80 keeps its
                    // literal default model.
                    tBlocks[iNum, 29] = (sRH2Item, 0.0, 0.0, Type, Name, "", sRH3).ToTuple();

                    tBlocks[iNum, 41] = ("KLEMX1", 50.0, 137.0, Type, "", sKL1Item, sCable1).ToTuple();
                    tBlocks[iNum, 42] = ("KLEMX1", 57.0, 137.0, Type, "", sKL1Item, sCable1).ToTuple();
                    tBlocks[iNum, 43] = ("KLEMX1", 64.0, 137.0, Type, "", sKL1Item, sCable1).ToTuple();

                    tBlocks[iNum, 44] = ("KLEMX2", 78.0, 137.0, Type, "", sKLItem, "").ToTuple();
                    tBlocks[iNum, 45] = ("KLEMX2", 85.0, 137.0, Type, "", sKLItem, "").ToTuple();

                    tBlocks[iNum, 46] = ("KLEMX2", 117.0, 137.0, Type, "", sKLItem, "").ToTuple();
                    tBlocks[iNum, 47] = ("KLEMX2", 124.0, 137.0, Type, "", sKLItem, "").ToTuple();
                }
            }
            //******************************ЭH2*****************************************

            if (Type == "1ЭН2" || Type == "2ЭН2")
            {
                // Two-element types are laid out only for the three three-phase codes; with any
                // other Phase this method writes nothing to the row for these types.
                if (Phase == "3_31" || Phase == "3_32"|| Phase == "3_3")
                {
                    string sRH2Item = "R_EH3F";

                    // Unlike the single-element header, the two- and three-element headers carry
                    // sBusCode in their last field.
                    tBlocks[iNum, 1] = ("PG_EH2S", 0.0, 0.0, Type, Name, NameSys, sBusCode).ToTuple();

                    tBlocks[iNum, 2] = ("EH1def", 0.0, 0.0, "", Current1, Power1, "3").ToTuple();

                    tBlocks[iNum, 3] = ("QF3P", 50.0, 245.0, "QF1", sQFDop, sI1val, sQF3PModel1).ToTuple();
                    tBlocks[iNum, 4] = ("KM_3NO", 50.0, 195.0, "KM1", sNum, "", "123").ToTuple();

                    // The second element repeats the first element's blocks 50 units to the right:
                    // EH2def, breaker QF2 at X 100 and contact KM2, all driven by the second
                    // current.
                    tBlocks[iNum, 5] = ("EH2def", 0.0, 0.0, "", Current2, Power2, "3").ToTuple();

                    tBlocks[iNum, 6] = ("QF3P", 100.0, 245.0, "QF2", sQFDop, sI2val, sQF3PModel2).ToTuple();
                    tBlocks[iNum, 7] = ("KM_3NO", 100.0, 195.0, "KM2", sNum, "", "123").ToTuple();

                    tBlocks[iNum, 9] = ("K1NO", 250.0, 245.0, "TK", sNum, "", "1").ToTuple();
                    tBlocks[iNum, 10] = ("HL_ALEH", 0.0, 0.0, Type, Name, BlockConfigManager.sHLTYPE[iHLType, 2], NameSys).ToTuple();

                    tBlocks[iNum, 11] = ("K1NC", 344.62, 220.0, "AL", sNum, "", "1").ToTuple();
                    tBlocks[iNum, 12] = ("K1NO", 325.0, 220.0, "QF1", sNum, "", "11").ToTuple();
                    tBlocks[iNum, 13] = ("KM", 250.0, 166.0, "KM1", sKMDop1, "220VAC", sKMModel1).ToTuple();

                    tBlocks[iNum, 14] = ("K1NO", 250.0, 195.0, "DO1", "", "", "1").ToTuple();

                    // The QF auxiliary contacts are stacked at X 325, QF1 at Y 220 and QF2 at Y
                    // 195, and the KM2 block and DO2 contact sit 25 units right of KM1's.
                    tBlocks[iNum, 15] = ("K1NO", 325.0, 195.0, "QF2", sNum, "", "11").ToTuple();
                    tBlocks[iNum, 16] = ("KM", 275.0, 166.0, "KM2", sKMDop2, "220VAC", sKMModel2).ToTuple();

                    tBlocks[iNum, 17] = ("K1NO", 275.0, 195.0, "DO2", "", "", "1").ToTuple();

                    tBlocks[iNum, 23] = ("K4P", 325.0, 166.0, "AL", "", "220VAC", sK4Item).ToTuple();

                    // K2P moves right as elements are added, from X 145 with one element to 180
                    // with two and 225 with three. The KLEMX2 terminal in slot 46 moves with it,
                    // staying 28 units to its left: 117, 152 and 197.
                    tBlocks[iNum, 24] = ("K2P", 180.0, 166.0, "TK", "", "220VAC", sK2Item).ToTuple();

                    tBlocks[iNum, 29] = (sRH2Item, 0.0, 0.0, Type, Name, "", sRH3).ToTuple();

                    tBlocks[iNum, 41] = ("KLEMX1", 50.0, 137.0, Type, "", sKL1Item, sCable1).ToTuple();
                    tBlocks[iNum, 42] = ("KLEMX1", 57.0, 137.0, Type, "", sKL1Item, sCable1).ToTuple();
                    tBlocks[iNum, 43] = ("KLEMX1", 64.0, 137.0, Type, "", sKL1Item, sCable1).ToTuple();
                    tBlocks[iNum, 44] = ("KLEMX2", 78.0, 137.0, Type, "", sKLItem, "").ToTuple();
                    tBlocks[iNum, 45] = ("KLEMX2", 85.0, 137.0, Type, "", sKLItem, "").ToTuple();

                    tBlocks[iNum, 46] = ("KLEMX2", 152.0, 137.0, Type, "", sKLItem, "").ToTuple();
                    tBlocks[iNum, 47] = ("KLEMX2", 159.0, 137.0, Type, "", sKLItem, "").ToTuple();
                    // The second element's three terminals start at X 100, in line with its
                    // breaker, and use sKL2Item and sCable2.
                    tBlocks[iNum, 48] = ("KLEMX1", 100.0, 137.0, Type, "", sKL2Item, sCable2).ToTuple();
                    tBlocks[iNum, 49] = ("KLEMX1", 107.0, 137.0, Type, "", sKL2Item, sCable2).ToTuple();
                    tBlocks[iNum, 50] = ("KLEMX1", 114.0, 137.0, Type, "", sKL2Item, sCable2).ToTuple();
                }
            }
            //******************************ЭH3*****************************************
            if (Type == "1ЭН3" || Type == "2ЭН3")
            {
                // Three-element types are also laid out only for three-phase codes; blocks for the
                // third element sit at X 150, 50 units right of the second element's.
                if (Phase == "3_31" || Phase == "3_32" || Phase == "3_3")
                {
                    string sRH2Item = "R_EH3F";

                    tBlocks[iNum, 1] = ("PG_EH3S", 0.0, 0.0, Type, Name, NameSys, sBusCode).ToTuple();

                    tBlocks[iNum, 2] = ("EH1def", 0.0, 0.0, "", Current1, Power1, "3").ToTuple();

                    tBlocks[iNum, 3] = ("QF3P", 50.0, 245.0, "QF1", sQFDop, sI1val, sQF3PModel1).ToTuple();
                    tBlocks[iNum, 4] = ("KM_3NO", 50.0, 195.0, "KM1", sNum, "", "123").ToTuple();

                    tBlocks[iNum, 5] = ("EH2def", 0.0, 0.0, "", Current2, Power2, "3").ToTuple();

                    tBlocks[iNum, 6] = ("QF3P", 100.0, 245.0, "QF2", sQFDop, sI2val, sQF3PModel2).ToTuple();
                    tBlocks[iNum, 7] = ("KM_3NO", 100.0, 195.0, "KM2", sNum, "", "123").ToTuple();

                    tBlocks[iNum, 9] = ("K1NO", 250.0, 245.0, "TK", sNum, "", "1").ToTuple();
                    tBlocks[iNum, 10] = ("HL_ALEH", 0.0, 0.0, Type, Name, BlockConfigManager.sHLTYPE[iHLType, 2], NameSys).ToTuple();

                    tBlocks[iNum, 11] = ("K1NC", 344.62, 220.0, "AL", sNum, "", "1").ToTuple();
                    // With three elements the QF1 contact sits at Y 245 and QF2's at 220, with
                    // QF3's following at 195 (slot 18), so the three contacts at X 325 are spaced
                    // 25 units apart.
                    tBlocks[iNum, 12] = ("K1NO", 325.0, 245.0, "QF1", sNum, "", "11").ToTuple();
                    tBlocks[iNum, 13] = ("KM", 250.0, 166.0, "KM1", sKMDop1, "220VAC", sKMModel1).ToTuple();

                    tBlocks[iNum, 14] = ("K1NO", 250.0, 195.0, "DO1", "", "", "1").ToTuple();

                    tBlocks[iNum, 15] = ("K1NO", 325.0, 220.0, "QF2", sNum, "", "11").ToTuple();
                    tBlocks[iNum, 16] = ("KM", 275.0, 166.0, "KM2", sKMDop2, "220VAC", sKMModel2).ToTuple();

                    tBlocks[iNum, 17] = ("K1NO", 275.0, 195.0, "DO2", "", "", "1").ToTuple();

                    tBlocks[iNum, 18] = ("K1NO", 325.0, 195.0, "QF3", sNum, "", "11").ToTuple();
                    // KM3 and DO3 continue the 25-unit step from KM1 and KM2, at X 300.
                    tBlocks[iNum, 19] = ("KM", 300.0, 166.0, "KM3", sKMDop3, "220VAC", sKMModel3).ToTuple();

                    tBlocks[iNum, 20] = ("K1NO", 300.0, 195.0, "DO3", "", "", "1").ToTuple();

                    // Third breaker QF3 and its KM3 contact, driven by the third current and its
                    // sQF3PModel3 model.
                    tBlocks[iNum, 21] = ("QF3P", 150.0, 245.0, "QF3", sQFDop, sI3val, sQF3PModel3).ToTuple();
                    tBlocks[iNum, 22] = ("KM_3NO", 150.0, 195.0, "KM3", sNum, "", "123").ToTuple();

                    // Slots are assigned out of numeric order here, 25 before 23 and 24; only the
                    // slot index matters to readers of tBlocks, not the order of assignment.
                    tBlocks[iNum, 25] = ("EH3def", 0.0, 0.0, "", Current3, Power3, "3").ToTuple();

                    tBlocks[iNum, 23] = ("K4P", 325.0, 166.0, "AL", "", "220VAC", sK4Item).ToTuple();

                    // K2P at X 225 stays 28 units right of the KLEMX2 terminal at 197 in slot 46,
                    // the same gap as in the other layouts.
                    tBlocks[iNum, 24] = ("K2P", 225.0, 166.0, "TK", "", "220VAC", sK2Item).ToTuple();

                    tBlocks[iNum, 29] = (sRH2Item, 0.0, 0.0, Type, Name, "", sRH3).ToTuple();

                    tBlocks[iNum, 41] = ("KLEMX1", 50.0, 137.0, Type, "", sKL1Item, sCable1).ToTuple();
                    tBlocks[iNum, 42] = ("KLEMX1", 57.0, 137.0, Type, "", sKL1Item, sCable1).ToTuple();
                    tBlocks[iNum, 43] = ("KLEMX1", 64.0, 137.0, Type, "", sKL1Item, sCable1).ToTuple();
                    tBlocks[iNum, 44] = ("KLEMX2", 78.0, 137.0, Type, "", sKLItem, "").ToTuple();
                    tBlocks[iNum, 45] = ("KLEMX2", 85.0, 137.0, Type, "", sKLItem, "").ToTuple();

                    tBlocks[iNum, 46] = ("KLEMX2", 197.0, 137.0, Type, "", sKLItem, "").ToTuple();
                    tBlocks[iNum, 47] = ("KLEMX2", 204.0, 137.0, Type, "", sKLItem, "").ToTuple();

                    tBlocks[iNum, 48] = ("KLEMX1", 100.0, 137.0, Type, "", sKL2Item, sCable2).ToTuple();
                    tBlocks[iNum, 49] = ("KLEMX1", 107.0, 137.0, Type, "", sKL2Item, sCable2).ToTuple();
                    tBlocks[iNum, 50] = ("KLEMX1", 114.0, 137.0, Type, "", sKL2Item, sCable2).ToTuple();

                    // The third element's terminals at X 150, 157 and 164 use sKL3Item and
                    // sCable3; this is the only layout that fills every slot from 41 to 53.
                    tBlocks[iNum, 51] = ("KLEMX1", 150.0, 137.0, Type, "", sKL3Item, sCable3).ToTuple();
                    tBlocks[iNum, 52] = ("KLEMX1", 157.0, 137.0, Type, "", sKL3Item, sCable3).ToTuple();
                    tBlocks[iNum, 53] = ("KLEMX1", 164.0, 137.0, Type, "", sKL3Item, sCable3).ToTuple();

                }
            }
        }
    }
}
