/*
 * Builds the block table from the sCONFIG array in two stages. The first stage scans cabinets 1 to
 * 10 and decides whether each input carries three-phase or single-phase loads. It sums load
 * currents per phase and powers per input, and rewrites each counted load's phase cell to a tag
 * such as "L2_32". It also sums 24 V control currents and picks transformer and switch types by
 * current bands. The second stage fills row 1 of tBlocks, then walks the cabinets again and hands
 * each device row, with a rising row number, to Operational_load or Operational_loadEH, which read
 * the first stage's tags.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using acApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using System;
using System.Linq;
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using static App.Placeholders.BlockConfigManager;

namespace App.Placeholders //начало кода и описание пространства имен
{
    internal partial class BlockLayoutBuilder //описание класса
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It reads the static sCONFIG, sCONFIG_CONT2 and
        /// type tables. It writes static state: tBlocks, sTypeINPUT, InputOneCurrents,
        /// InputTwoCurrents, InputPowers, KV1Name, KV2Name and the type indexes. It also makes the
        /// row calls and progress-bar updates. tBlocks and the three arrays get new instances on
        /// every call, so totals start from zero each time. sCONFIG is changed in place: the plain
        /// "1" or "3" phase cells of counted loads become tags, so a second call on the same
        /// sCONFIG no longer finds those plain marks.
        /// </summary>
        public static void Logic()
        {
            //Класс с логикой формирования пользовательского ОЛ

            //---------------------------------------------------

            sTypeINPUT = new string[2] { "Busbar_3F", "Busbar_1F" }; //для определения типов вводов один/два, 1 или 3 фазы

            //---------------------------------------------------

            tBlocks = new Tuple<string, double, double, string, string, string, string>[41, 61];
            //строка 1 - имя блока(должно совпадать)
            //строка 2 - координата Х
            //строка 3 - координата У

            InputOneCurrents = new double[4]; //ток для выбора ВА по ЦСД ОЛ = ток ввода 1ф для ВА на ввод 1ф и ток однофазной нагрузки для ВА 3Ф 
            // Indexes 1, 2 and 3 hold the L1, L2 and L3 sums of load current for each input. Index
            // 0 is never written in this method and stays 0, but it still takes part in the Max()
            // calls further down.
            InputTwoCurrents = new double[4]; //ток для выбора ВА по ЦСД ОЛ = ток ввода 3ф для ВА 3Ф и ток 1ф нагрузки для ВА 1Ф вводы
            // The additions below take the power cells (column 6) of each counted load. Index 1
            // collects input one, which is slot 65 when there are two inputs. Index 2 collects
            // input two or the single input. Indexes 0 and 3 are not written, and power is not
            // split by phase.
            InputPowers = new double[4]; //ток для выбора ВА по РТ ОЛ = ток для всех ВА

            // Round-robin cursor holding the phase that took the last single-phase load. It starts
            // at 3 so the first single-phase load lands on L1, then L2, L3 and L1 again. It
            // carries across cabinets and slots through the whole input-two pass and is set back
            // to 3 only before the input-one pass.
            int lastPhase = 3;
            // Each phase count starts at 1 and becomes 3 only when a scan below finds an active
            // load marked "3". No other value is ever assigned, which is why the suffix ifs
            // further down always pick one branch of each pair.
            int inputTwoPhases = 1;
            int inputOnePhases = 1;
            int commonPhases = 1;

            // One counter serves every scan and pass below, and each of them restarts it at 1.
            // Cabinet indexes run 1 to 10; index 0 is not scanned by these loops.
            int h;

            // Input-two scan: a cabinet counts only when its name cell is non-empty. A slot among
            // 128, 160, 39, 74, 85, 98, 115, 123 and 26 counts when its column 3 is non-empty and
            // its column 7 is exactly "3". The break leaves the loop at the first hit. Example:
            // cabinet 2 with slot 85 column 3 "1" and column 7 "3" sets inputTwoPhases to 3, and
            // cabinets 3 to 10 are not looked at. Slot 65 is left to the next scan.
            for (h = 1; h <= 10; h++)
            {
                if (sCONFIG[h, 1, 1] != "")
                {
                    // && binds tighter than ||, so each pair reads as "slot active and marked 3".
                    // A slot marked "3" whose column 3 is empty does not count.
                    if (sCONFIG[h, 128, 3] != "" && sCONFIG[h, 128, 7] == "3" || sCONFIG[h, 160, 3] != "" && sCONFIG[h, 160, 7] == "3" ||
                        sCONFIG[h, 39, 3] != "" && sCONFIG[h, 39, 7] == "3" || sCONFIG[h, 74, 3] != "" && sCONFIG[h, 74, 7] == "3" ||
                        sCONFIG[h, 85, 3] != "" && sCONFIG[h, 85, 7] == "3" || sCONFIG[h, 98, 3] != "" && sCONFIG[h, 98, 7] == "3" ||
                        sCONFIG[h, 115, 3] != "" && sCONFIG[h, 115, 7] == "3" || sCONFIG[h, 123, 3] != "" && sCONFIG[h, 123, 7] == "3" ||
                        sCONFIG[h, 26, 3] != "" && sCONFIG[h, 26, 7] == "3")
                    {

                        inputTwoPhases = 3;
                        break;

                    }

                }

            }

            // Input-one scan: only slot 65 decides whether input one is three-phase, using the
            // same active-and-marked-"3" rule and the same early break.
            for (h = 1; h <= 10; h++)
            {
                if (sCONFIG[h, 1, 1] != "")
                {
                    if (sCONFIG[h, 65, 3] != "" && sCONFIG[h, 65, 7] == "3")
                    {

                        inputOnePhases = 3;
                        break;

                    }

                }

            }

            // commonPhases is 3 when either scan found a three-phase load. It is read only for the
            // single-input case below, where the loads of both groups share one supply.
            if (inputOnePhases == 3 || inputTwoPhases == 3)
            {

                commonPhases = 3;

            }

            // Suffixes are appended to the phase tags and select the layout branches. "_31" or
            // "_11" is used for input one, "_32" or "_12" for input two, and "_3" or "_1" for a
            // single common input.
            string inputOneSuffix = "_31";
            string inputTwoSuffix = "_32";
            string commonSuffix = "_3";

            // Example: inputTwoPhases 3 keeps "_32", while 1 gives "_12" and a single-phase
            // L1-only pass further down.
            if (inputTwoPhases == 3)
            {
                inputTwoSuffix = "_32";
            }
            if (inputTwoPhases == 1)
            {
                inputTwoSuffix = "_12";
            }

            // Input one follows the same rule: 3 gives "_31" and 1 gives "_11".
            if (inputOnePhases == 3)
            {
                inputOneSuffix = "_31";
            }
            if (inputOnePhases == 1)
            {
                inputOneSuffix = "_11";
            }

            // Common suffix: 3 gives "_3" and 1 gives "_1". It is only taken over when there is
            // one input.
            if (commonPhases == 3)
            {
                commonSuffix = "_3";
            }
            if (commonPhases == 1)
            {
                commonSuffix = "_1";
            }

            // With a single input, inputTwoSuffix takes the common value "_3" or "_1" and
            // inputOneSuffix becomes empty, so neither input-one pass runs. Slot 65 loads are then
            // counted in the input-two passes through their extra inputTwoSuffix guards. Example:
            // slot 65 marked "3" and every other load "1" gives commonPhases 3 and inputTwoSuffix
            // "_3".
            if (sCONFIG[1, 0, 2] == "1") //если ввод один, то для простоты и автомата и шины считаем что все 3х фазное
            {
                inputTwoSuffix = commonSuffix;
                inputOneSuffix = "";
            }

            // Three-phase pass for input two, or for a single three-phase input. Loads are visited
            // cabinet by cabinet, 1 to 10. Within a cabinet the slot order is 128, 26, 39, 65, 74,
            // 85, 98, 115, 123, 160. Because lastPhase carries across all of them, this order
            // alone decides which phase each single-phase load gets. Moving a block changes the
            // phase tags the rows later show.
            if (inputTwoSuffix == "_32" || inputTwoSuffix == "_3")
            {

                for (h = 1; h <= 10; h++)
                {
                    if (sCONFIG[h, 1, 1] != "")
                    {
                        // A slot is counted only when column 3 is non-empty and column 5 holds
                        // current text. If the current is empty the whole slot is skipped: its
                        // power is not added and its column 7 keeps the plain "1" or "3" that the
                        // row stage later passes as the phase mark.
                        if (sCONFIG[h, 128, 3] != "" && sCONFIG[h, 128, 5] != "")
                        {
                            // Commas become dots, so "2,5" parses as 2.5 under the invariant
                            // culture. Text that still fails to parse gives 0 A, yet the slot is
                            // still tagged with a phase below and its power may still be added.
                            string loadText = sCONFIG[h, 128, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            // A three-phase load adds its full current to each phase. Example: a 4
                            // A load on totals [0, 5, 3, 4] gives [0, 9, 7, 8].
                            if (sCONFIG[h, 128, 7] == "3")
                            {
                                InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;

                                // The cell becomes "3" plus the suffix, for example "3_32", or
                                // "3_3" for a single input. The "1" test below then cannot also
                                // match this slot, and the row stage later passes this tag as the
                                // phase mark.
                                sCONFIG[h, 128, 7] = "3" + inputTwoSuffix;
                            }
                            // Single-phase loads rotate through L1, L2 and L3 using lastPhase.
                            // Trace from the start value 3 with loads of 5, 3, 4 and 6 A in visit
                            // order: L1 = 5, L2 = 3, L3 = 4, then L1 = 11. The cells become
                            // "L1_32", "L2_32", "L3_32" and "L1_32". A column 7 value other than
                            // "1" or "3" is neither tagged nor counted as current, though its
                            // power below is still added.
                            if (sCONFIG[h, 128, 7] == "1")
                            {
                                if (lastPhase == 3)
                                {
                                    lastPhase = 1;
                                    InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                    sCONFIG[h, 128, 7] = "L1" + inputTwoSuffix;
                                }
                                else if (lastPhase == 2)
                                {
                                    lastPhase = 3;
                                    InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                    sCONFIG[h, 128, 7] = "L3" + inputTwoSuffix;
                                }
                                else if (lastPhase == 1)
                                {
                                    lastPhase = 2;
                                    InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                    sCONFIG[h, 128, 7] = "L2" + inputTwoSuffix;
                                }
                            }

                            // Power goes into InputPowers[2] only when column 6 parses, and it is
                            // not split by phase. Example: "1,5" and "2" from two loads add 3.5 to
                            // the input-two total.
                            if (sCONFIG[h, 128, 6] != "")
                            {
                                string powerText = sCONFIG[h, 128, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }

                            }
                        }

                        // Slot 26 follows the same steps as slot 128 and shares lastPhase with it.
                        // If slot 128 of this cabinet took L1, a single-phase slot 26 here takes
                        // L2.
                        if (sCONFIG[h, 26, 3] != "" && sCONFIG[h, 26, 5] != "")
                        {
                            string loadText = sCONFIG[h, 26, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            if (sCONFIG[h, 26, 7] == "3")
                            {
                                InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                sCONFIG[h, 26, 7] = "3" + inputTwoSuffix;
                            }
                            if (sCONFIG[h, 26, 7] == "1")
                            {
                                if (lastPhase == 3)
                                {
                                    lastPhase = 1;
                                    InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                    sCONFIG[h, 26, 7] = "L1" + inputTwoSuffix;
                                }
                                else if (lastPhase == 2)
                                {
                                    lastPhase = 3;
                                    InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                    sCONFIG[h, 26, 7] = "L3" + inputTwoSuffix;
                                }
                                else if (lastPhase == 1)
                                {
                                    lastPhase = 2;
                                    InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                    sCONFIG[h, 26, 7] = "L2" + inputTwoSuffix;
                                }
                            }

                            if (sCONFIG[h, 26, 6] != "")
                            {
                                string powerText = sCONFIG[h, 26, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }

                        }

                        // Slot 39 follows the same steps. Trace: in cabinet 1, single-phase slots
                        // 128 and 26 take L1 and L2, so a single-phase slot 39 right after them
                        // lands on L3 and is tagged "L3_32".
                        if (sCONFIG[h, 39, 3] != "" && sCONFIG[h, 39, 5] != "")
                        {
                            string loadText = sCONFIG[h, 39, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            if (sCONFIG[h, 39, 7] == "3")
                            {
                                InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                sCONFIG[h, 39, 7] = "3" + inputTwoSuffix;
                            }

                            if (sCONFIG[h, 39, 7] == "1")
                            {
                                if (lastPhase == 3)
                                {
                                    lastPhase = 1;
                                    InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                    sCONFIG[h, 39, 7] = "L1" + inputTwoSuffix;

                                }
                                else if (lastPhase == 2)
                                {
                                    lastPhase = 3;
                                    InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                    sCONFIG[h, 39, 7] = "L3" + inputTwoSuffix;

                                }
                                else if (lastPhase == 1)
                                {
                                    lastPhase = 2;
                                    InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                    sCONFIG[h, 39, 7] = "L2" + inputTwoSuffix;

                                }
                            }

                            if (sCONFIG[h, 39, 6] != "")
                            {
                                string powerText = sCONFIG[h, 39, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }

                        }

                        // Slot 65 joins this pass only when inputTwoSuffix is "_3", that is, with
                        // a single three-phase input. With two inputs ("_32") slot 65 belongs to
                        // input one and is counted in its own pass further down, where lastPhase
                        // starts again at 3.
                        if (sCONFIG[h, 65, 3] != "" && sCONFIG[h, 65, 5] != "" && inputTwoSuffix == "_3")
                        {
                            string loadText = sCONFIG[h, 65, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            // A three-phase slot 65 here is tagged with the single-input common
                            // suffix, giving "3_3" rather than "3_31".
                            if (sCONFIG[h, 65, 7] == "3")
                            {
                                InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                sCONFIG[h, 65, 7] = "3" + inputTwoSuffix;
                            }

                            if (sCONFIG[h, 65, 7] == "1")
                            {
                                if (lastPhase == 3)
                                {
                                    lastPhase = 1;
                                    InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                    sCONFIG[h, 65, 7] = "L1" + inputTwoSuffix;
                                }
                                else if (lastPhase == 2)
                                {
                                    lastPhase = 3;
                                    InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                    sCONFIG[h, 65, 7] = "L3" + inputTwoSuffix;
                                }
                                else if (lastPhase == 1)
                                {
                                    lastPhase = 2;
                                    InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                    sCONFIG[h, 65, 7] = "L2" + inputTwoSuffix;
                                }
                            }
                            if (sCONFIG[h, 65, 6] != "")
                            {
                                string powerText = sCONFIG[h, 65, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }

                            }


                        }

                        // For slot 74, only its own columns 5 and 6 enter the totals. The
                        // stage-two and stage-three values that the row stage later reads from
                        // slots 76 and 77 are not summed by this pass.
                        if (sCONFIG[h, 74, 3] != "" && sCONFIG[h, 74, 5] != "")
                        {
                            string loadText = sCONFIG[h, 74, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            if (sCONFIG[h, 74, 7] == "3")
                            {
                                InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                sCONFIG[h, 74, 7] = "3" + inputTwoSuffix;

                            }


                            if (sCONFIG[h, 74, 7] == "1")
                            {
                                if (lastPhase == 3)
                                {
                                    lastPhase = 1;
                                    InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                    sCONFIG[h, 74, 7] = "L1" + inputTwoSuffix;
                                }
                                else if (lastPhase == 2)
                                {
                                    lastPhase = 3;
                                    InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                    sCONFIG[h, 74, 7] = "L3" + inputTwoSuffix;
                                }
                                else if (lastPhase == 1)
                                {
                                    lastPhase = 2;
                                    InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                    sCONFIG[h, 74, 7] = "L2" + inputTwoSuffix;
                                }
                            }

                            if (sCONFIG[h, 74, 6] != "")
                            {
                                string powerText = sCONFIG[h, 74, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }

                            }

                        }

                        // Slot 85 follows the same steps. Example: column 5 "2,4" with column 7
                        // "1" adds 2.4 A to the phase after lastPhase and tags the cell with that
                        // phase.
                        if (sCONFIG[h, 85, 3] != "" && sCONFIG[h, 85, 5] != "")
                        {
                            string loadText = sCONFIG[h, 85, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            if (sCONFIG[h, 85, 7] == "3")
                            {
                                InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                sCONFIG[h, 85, 7] = "3" + inputTwoSuffix;

                            }


                            if (sCONFIG[h, 85, 7] == "1")
                            {
                                if (lastPhase == 3)
                                {
                                    lastPhase = 1;
                                    InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                    sCONFIG[h, 85, 7] = "L1" + inputTwoSuffix;
                                }
                                else if (lastPhase == 2)
                                {
                                    lastPhase = 3;
                                    InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                    sCONFIG[h, 85, 7] = "L3" + inputTwoSuffix;
                                }
                                else if (lastPhase == 1)
                                {
                                    lastPhase = 2;
                                    InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                    sCONFIG[h, 85, 7] = "L2" + inputTwoSuffix;
                                }
                            }

                            if (sCONFIG[h, 85, 6] != "")
                            {
                                string powerText = sCONFIG[h, 85, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }

                        }

                        // Slot 98 is counted when column 3 is non-empty. The layout stage,
                        // however, builds its row only when column 3 is exactly "1", so an active
                        // slot with another column 3 value adds current here without getting a
                        // row.
                        if (sCONFIG[h, 98, 3] != "" && sCONFIG[h, 98, 5] != "")
                        {
                            string loadText = sCONFIG[h, 98, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            if (sCONFIG[h, 98, 7] == "3")
                            {
                                InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                sCONFIG[h, 98, 7] = "3" + inputTwoSuffix;
                            }

                            if (sCONFIG[h, 98, 7] == "1")
                            {
                                if (lastPhase == 3)
                                {
                                    lastPhase = 1;
                                    InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                    sCONFIG[h, 98, 7] = "L1" + inputTwoSuffix;
                                }
                                else if (lastPhase == 2)
                                {
                                    lastPhase = 3;
                                    InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                    sCONFIG[h, 98, 7] = "L3" + inputTwoSuffix;
                                }
                                else if (lastPhase == 1)
                                {
                                    lastPhase = 2;
                                    InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                    sCONFIG[h, 98, 7] = "L2" + inputTwoSuffix;
                                }
                            }

                            if (sCONFIG[h, 98, 6] != "")
                            {
                                string powerText = sCONFIG[h, 98, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }



                        }

                        // Slot 115 and every other input-two slot feed the same three sums.
                        // InputTwoCurrents.Max() later sizes the input-two switch by the busiest
                        // phase: sums [0, 12, 9, 10] give 12.
                        if (sCONFIG[h, 115, 3] != "" && sCONFIG[h, 115, 5] != "")
                        {
                            string loadText = sCONFIG[h, 115, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            if (sCONFIG[h, 115, 7] == "3")
                            {
                                InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                sCONFIG[h, 115, 7] = "3" + inputTwoSuffix;
                            }

                            if (sCONFIG[h, 115, 7] == "1")
                            {
                                if (lastPhase == 3)
                                {
                                    lastPhase = 1;
                                    InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                    sCONFIG[h, 115, 7] = "L1" + inputTwoSuffix;
                                }
                                else if (lastPhase == 2)
                                {
                                    lastPhase = 3;
                                    InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                    sCONFIG[h, 115, 7] = "L3" + inputTwoSuffix;
                                }
                                else if (lastPhase == 1)
                                {
                                    lastPhase = 2;
                                    InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                    sCONFIG[h, 115, 7] = "L2" + inputTwoSuffix;
                                }
                            }

                            if (sCONFIG[h, 115, 6] != "")
                            {
                                string powerText = sCONFIG[h, 115, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }

                        }

                        // As with slot 74, only columns 5 and 6 of slot 123 itself are summed. The
                        // stage values in slots 125 and 126 are read only by the row stage.
                        if (sCONFIG[h, 123, 3] != "" && sCONFIG[h, 123, 5] != "")
                        {
                            string loadText = sCONFIG[h, 123, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            if (sCONFIG[h, 123, 7] == "3")
                            {
                                InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                sCONFIG[h, 123, 7] = "3" + inputTwoSuffix;
                            }

                            if (sCONFIG[h, 123, 7] == "1")
                            {
                                if (lastPhase == 3)
                                {
                                    lastPhase = 1;
                                    InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                    sCONFIG[h, 123, 7] = "L1" + inputTwoSuffix;

                                }
                                else if (lastPhase == 2)
                                {
                                    lastPhase = 3;
                                    InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                    sCONFIG[h, 123, 7] = "L3" + inputTwoSuffix;

                                }
                                else if (lastPhase == 1)
                                {
                                    lastPhase = 2;
                                    InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                    sCONFIG[h, 123, 7] = "L2" + inputTwoSuffix;
                                }
                            }

                            if (sCONFIG[h, 123, 6] != "")
                            {
                                string powerText = sCONFIG[h, 123, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }
                        }

                        // Slot 160 comes last in each cabinet's visit order. With two inputs and
                        // one cabinet holding single-phase loads in slots 128, 26, 39, 74, 85, 98,
                        // 115, 123 and 160, lastPhase cycles L1, L2, L3 three times, so slot 160
                        // takes L3.
                        if (sCONFIG[h, 160, 3] != "" && sCONFIG[h, 160, 5] != "")
                        {
                            string loadText = sCONFIG[h, 160, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            if (sCONFIG[h, 160, 7] == "3")
                            {
                                InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                sCONFIG[h, 160, 7] = "3" + inputTwoSuffix;
                            }

                            if (sCONFIG[h, 160, 7] == "1")
                            {
                                if (lastPhase == 3)
                                {
                                    lastPhase = 1;
                                    InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                                    sCONFIG[h, 160, 7] = "L1" + inputTwoSuffix;

                                }
                                else if (lastPhase == 2)
                                {
                                    lastPhase = 3;
                                    InputTwoCurrents[3] = InputTwoCurrents[3] + loadCurrent;
                                    sCONFIG[h, 160, 7] = "L3" + inputTwoSuffix;

                                }
                                else if (lastPhase == 1)
                                {
                                    lastPhase = 2;
                                    InputTwoCurrents[2] = InputTwoCurrents[2] + loadCurrent;
                                    sCONFIG[h, 160, 7] = "L2" + inputTwoSuffix;

                                }
                            }


                            if (sCONFIG[h, 160, 6] != "")
                            {
                                string powerText = sCONFIG[h, 160, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }
                        }

                    }

                }

            }

            // Single-phase pass for input two, or for a single single-phase input. There is only
            // one phase, so every counted load goes on L1 with no rotation. An active load marked
            // "3" cannot reach this pass, because the scans above would then have chosen a
            // three-phase suffix.
            if (inputTwoSuffix == "_12" || inputTwoSuffix == "_1")
            {

                for (h = 1; h <= 10; h++)
                {
                    if (sCONFIG[h, 1, 1] != "")
                    {
                        // Here the "1" test is part of the slot condition, unlike the three-phase
                        // pass. A slot with any other column 7 value adds neither current nor
                        // power.
                        if (sCONFIG[h, 128, 3] != "" && sCONFIG[h, 128, 5] != "" && sCONFIG[h, 128, 7] == "1")
                        {
                            string loadText = sCONFIG[h, 128, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            // Example: loads of 2, 3 and "1,5" A give InputTwoCurrents [0, 6.5, 0,
                            // 0]. The tags are "L1_12" with two inputs or "L1_1" with one input.
                            sCONFIG[h, 128, 7] = "L1" + inputTwoSuffix;
                            InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;

                            if (sCONFIG[h, 128, 6] != "")
                            {
                                string powerText = sCONFIG[h, 128, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }
                        }

                        // Slots 26, 39, 74, 85, 98, 115, 123 and 160 repeat the same three steps
                        // in the visit order of the three-phase pass: parse the current, tag L1,
                        // add the power.
                        if (sCONFIG[h, 26, 3] != "" && sCONFIG[h, 26, 5] != "" && sCONFIG[h, 26, 7] == "1")
                        {
                            string loadText = sCONFIG[h, 26, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }
                            sCONFIG[h, 26, 7] = "L1" + inputTwoSuffix;
                            InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                            if (sCONFIG[h, 26, 6] != "")
                            {
                                string powerText = sCONFIG[h, 26, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }

                        }

                        if (sCONFIG[h, 39, 3] != "" && sCONFIG[h, 39, 5] != "" && sCONFIG[h, 39, 7] == "1")
                        {
                            string loadText = sCONFIG[h, 39, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }
                            sCONFIG[h, 39, 7] = "L1" + inputTwoSuffix;
                            InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                            if (sCONFIG[h, 39, 6] != "")
                            {
                                string powerText = sCONFIG[h, 39, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }
                        }

                        // Slot 65 is counted here only for a single single-phase input ("_1").
                        // With two inputs it belongs to the input-one passes below.
                        if (sCONFIG[h, 65, 3] != "" && sCONFIG[h, 65, 5] != "" && inputTwoSuffix == "_1" && sCONFIG[h, 65, 7] == "1")
                        {
                            string loadText = sCONFIG[h, 65, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            sCONFIG[h, 65, 7] = "L1" + inputTwoSuffix;
                            InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                            if (sCONFIG[h, 65, 6] != "")
                            {
                                string powerText = sCONFIG[h, 65, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }
                        }

                        if (sCONFIG[h, 74, 3] != "" && sCONFIG[h, 74, 5] != "" && sCONFIG[h, 74, 7] == "1")
                        {
                            string loadText = sCONFIG[h, 74, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            sCONFIG[h, 74, 7] = "L1" + inputTwoSuffix;
                            InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                            if (sCONFIG[h, 74, 6] != "")
                            {
                                string powerText = sCONFIG[h, 74, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }
                        }

                        if (sCONFIG[h, 85, 3] != "" && sCONFIG[h, 85, 5] != "" && sCONFIG[h, 85, 7] == "1")
                        {
                            string loadText = sCONFIG[h, 85, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            sCONFIG[h, 85, 7] = "L1" + inputTwoSuffix;
                            InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                            if (sCONFIG[h, 85, 6] != "")
                            {
                                string powerText = sCONFIG[h, 85, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }

                        }

                        if (sCONFIG[h, 98, 3] != "" && sCONFIG[h, 98, 5] != "" && sCONFIG[h, 98, 7] == "1")
                        {
                            string loadText = sCONFIG[h, 98, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            sCONFIG[h, 98, 7] = "L1" + inputTwoSuffix;
                            InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                            if (sCONFIG[h, 98, 6] != "")
                            {
                                string powerText = sCONFIG[h, 98, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }

                        }

                        if (sCONFIG[h, 115, 3] != "" && sCONFIG[h, 115, 5] != "" && sCONFIG[h, 115, 7] == "1")
                        {
                            string loadText = sCONFIG[h, 115, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            sCONFIG[h, 115, 7] = "L1" + inputTwoSuffix;
                            InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                            if (sCONFIG[h, 115, 6] != "")
                            {
                                string powerText = sCONFIG[h, 115, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }

                        }

                        if (sCONFIG[h, 123, 3] != "" && sCONFIG[h, 123, 5] != "" && sCONFIG[h, 123, 7] == "1")
                        {
                            string loadText = sCONFIG[h, 123, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            sCONFIG[h, 123, 7] = "L1" + inputTwoSuffix;
                            InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                            if (sCONFIG[h, 123, 6] != "")
                            {
                                string powerText = sCONFIG[h, 123, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }


                        }

                        if (sCONFIG[h, 160, 3] != "" && sCONFIG[h, 160, 5] != "" && sCONFIG[h, 160, 7] == "1")
                        {
                            string loadText = sCONFIG[h, 160, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            sCONFIG[h, 160, 7] = "L1" + inputTwoSuffix;
                            InputTwoCurrents[1] = InputTwoCurrents[1] + loadCurrent;
                            if (sCONFIG[h, 160, 6] != "")
                            {
                                string powerText = sCONFIG[h, 160, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[2] = InputPowers[2] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }


                        }

                    }

                }
            }

            // Three-phase pass for input one, which reads only slot 65. lastPhase is set back to 3
            // so input one's rotation starts at L1 on its own, wherever the input-two rotation
            // stopped. Currents go to InputOneCurrents and powers to InputPowers[1].
            if (inputOneSuffix == "_31")
            {
                lastPhase = 3;
                for (h = 1; h <= 10; h++)
                {
                    if (sCONFIG[h, 1, 1] != "")
                    {
                        if (sCONFIG[h, 65, 3] != "" && sCONFIG[h, 65, 5] != "")
                        {
                            string loadText = sCONFIG[h, 65, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }

                            // A three-phase slot 65 adds its current to all three phases of input
                            // one and is tagged "3_31".
                            if (sCONFIG[h, 65, 7] == "3")
                            {
                                InputOneCurrents[1] = InputOneCurrents[1] + loadCurrent;
                                InputOneCurrents[2] = InputOneCurrents[2] + loadCurrent;
                                InputOneCurrents[3] = InputOneCurrents[3] + loadCurrent;
                                sCONFIG[h, 65, 7] = "3_31";

                            }

                            // Example: cabinets 1, 2 and 3, each with a single-phase slot 65 of 6,
                            // 4 and 5 A, give InputOneCurrents [0, 6, 4, 5] and tags "L1_31",
                            // "L2_31" and "L3_31".
                            if (sCONFIG[h, 65, 7] == "1")
                            {
                                if (lastPhase == 3)
                                {
                                    lastPhase = 1;
                                    InputOneCurrents[1] = InputOneCurrents[1] + loadCurrent;
                                    sCONFIG[h, 65, 7] = "L1" + inputOneSuffix;
                                }
                                else if (lastPhase == 2)
                                {
                                    lastPhase = 3;
                                    InputOneCurrents[3] = InputOneCurrents[3] + loadCurrent;
                                    sCONFIG[h, 65, 7] = "L3" + "_31";
                                }
                                else if (lastPhase == 1)
                                {
                                    lastPhase = 2;
                                    InputOneCurrents[2] = InputOneCurrents[2] + loadCurrent;
                                    sCONFIG[h, 65, 7] = "L2" + "_31";
                                }
                            }

                            // Power is added whether or not column 7 matched "1" or "3", as long
                            // as the slot is active and has current text.
                            if (sCONFIG[h, 65, 6] != "")
                            {
                                string powerText = sCONFIG[h, 65, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[1] = InputPowers[1] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }

                        }
                    }
                }
            }
            // Single-phase pass for input one. Every slot 65 marked "1" goes on L1 and is tagged
            // "L1_11". A slot with another column 7 value is neither tagged nor counted as
            // current, but its power below is still added.
            if (inputOneSuffix == "_11")
            {
                for (h = 1; h <= 10; h++)
                {
                    if (sCONFIG[h, 1, 1] != "")
                    {
                        if (sCONFIG[h, 65, 3] != "" && sCONFIG[h, 65, 5] != "")
                        {
                            string loadText = sCONFIG[h, 65, 5].Replace(",", ".");
                            double loadCurrent = 0;
                            bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                            if (loadParsed)
                            {
                                loadCurrent = loadNumber;
                            }
                            else
                            {
                                loadCurrent = 0;
                            }
                            if (sCONFIG[h, 65, 7] == "1")
                            {
                                InputOneCurrents[1] = InputOneCurrents[1] + loadCurrent;
                                sCONFIG[h, 65, 7] = "L1" + inputOneSuffix;
                            }

                            if (sCONFIG[h, 65, 6] != "")
                            {
                                string powerText = sCONFIG[h, 65, 6].Replace(",", ".");
                                double powerValue = 0;
                                bool powerParsed = double.TryParse(powerText, NumberStyles.Float, CultureInfo.InvariantCulture, out double powerNumber);
                                if (powerParsed)
                                {
                                    powerValue = powerNumber;

                                    InputPowers[1] = InputPowers[1] + powerValue;
                                }
                                else
                                {
                                    powerValue = 0;
                                }
                            }

                        }
                    }
                }
            }

            // Control load: sums the column 5 currents of slots 11, 13, 15, 35, 44, 58, 79, 107,
            // 136 and 168 in each cabinet where column 3 is exactly "1" and column 4 is exactly
            // "24". Unlike the load passes, the cabinet name is not checked and empty current text
            // is not skipped; it fails to parse and adds 0.
            double controlLoad = 0;

            for (h = 1; h <= 10; h++)
            {
                if (sCONFIG[h, 11, 3] == "1" && sCONFIG[h, 11, 4] == "24")
                {
                    // Same comma-to-dot rule as the load passes. Example: "0,35" adds 0.35 to
                    // controlLoad.
                    string loadText = sCONFIG[h, 11, 5].Replace(",", ".");
                    double loadCurrent = 0;
                    bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                    if (loadParsed)
                    {
                        loadCurrent = loadNumber;
                    }
                    else
                    {
                        loadCurrent = 0;
                    }
                    controlLoad = controlLoad + loadCurrent;
                }

                if (sCONFIG[h, 13, 3] == "1" && sCONFIG[h, 13, 4] == "24")
                {
                    string loadText = sCONFIG[h, 13, 5].Replace(",", ".");
                    double loadCurrent = 0;
                    bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                    if (loadParsed)
                    {
                        loadCurrent = loadNumber;
                    }
                    else
                    {
                        loadCurrent = 0;
                    }
                    controlLoad = controlLoad + loadCurrent;
                }

                if (sCONFIG[h, 15, 3] == "1" && sCONFIG[h, 15, 4] == "24")
                {
                    string loadText = sCONFIG[h, 15, 5].Replace(",", ".");
                    double loadCurrent = 0;
                    bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                    if (loadParsed)
                    {
                        loadCurrent = loadNumber;
                    }
                    else
                    {
                        loadCurrent = 0;
                    }
                    controlLoad = controlLoad + loadCurrent;
                }

                if (sCONFIG[h, 35, 3] == "1" && sCONFIG[h, 35, 4] == "24")
                {
                    string loadText = sCONFIG[h, 35, 5].Replace(",", ".");
                    double loadCurrent = 0;
                    bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                    if (loadParsed)
                    {
                        loadCurrent = loadNumber;
                    }
                    else
                    {
                        loadCurrent = 0;
                    }
                    controlLoad = controlLoad + loadCurrent;

                }

                if (sCONFIG[h, 44, 3] == "1" && sCONFIG[h, 44, 4] == "24")
                {
                    string loadText = sCONFIG[h, 44, 5].Replace(",", ".");
                    double loadCurrent = 0;
                    bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                    if (loadParsed)
                    {
                        loadCurrent = loadNumber;
                    }
                    else
                    {
                        loadCurrent = 0;
                    }
                    controlLoad = controlLoad + loadCurrent;
                }

                if (sCONFIG[h, 58, 3] == "1" && sCONFIG[h, 58, 4] == "24")
                {
                    string loadText = sCONFIG[h, 58, 5].Replace(",", ".");
                    double loadCurrent = 0;
                    bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                    if (loadParsed)
                    {
                        loadCurrent = loadNumber;
                    }
                    else
                    {
                        loadCurrent = 0;
                    }
                    controlLoad = controlLoad + loadCurrent;
                }

                if (sCONFIG[h, 79, 3] == "1" && sCONFIG[h, 79, 4] == "24")
                {
                    string loadText = sCONFIG[h, 79, 5].Replace(",", ".");
                    double loadCurrent = 0;
                    bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                    if (loadParsed)
                    {
                        loadCurrent = loadNumber;
                    }
                    else
                    {
                        loadCurrent = 0;
                    }
                    controlLoad = controlLoad + loadCurrent;
                }

                if (sCONFIG[h, 107, 3] == "1" && sCONFIG[h, 107, 4] == "24")
                {
                    string loadText = sCONFIG[h, 107, 5].Replace(",", ".");
                    double loadCurrent = 0;
                    bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                    if (loadParsed)
                    {
                        loadCurrent = loadNumber;
                    }
                    else
                    {
                        loadCurrent = 0;
                    }
                    controlLoad = controlLoad + loadCurrent;

                }
                if (sCONFIG[h, 136, 3] == "1" && sCONFIG[h, 136, 4] == "24")
                {
                    string loadText = sCONFIG[h, 136, 5].Replace(",", ".");
                    double loadCurrent = 0;
                    bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                    if (loadParsed)
                    {
                        loadCurrent = loadNumber;
                    }
                    else
                    {
                        loadCurrent = 0;
                    }
                    controlLoad = controlLoad + loadCurrent;

                }
                if (sCONFIG[h, 168, 3] == "1" && sCONFIG[h, 168, 4] == "24")
                {
                    string loadText = sCONFIG[h, 168, 5].Replace(",", ".");
                    double loadCurrent = 0;
                    bool loadParsed = double.TryParse(loadText, NumberStyles.Float, CultureInfo.InvariantCulture, out double loadNumber);
                    if (loadParsed)
                    {
                        loadCurrent = loadNumber;
                    }
                    else
                    {
                        loadCurrent = 0;
                    }
                    controlLoad = controlLoad + loadCurrent;

                }

            }

            // Transformer type comes from the control load, read from row 1 of sT1TYPE. Below 1.9
            // gives column 1, 1.9 up to 4.0 column 2, 4.0 up to 6.0 column 3, 6.0 up to 8.0 column
            // 4, and 8.0 or more column 5. Example: 3.5 gives column 2, and exactly 4.0 gives
            // column 3.
            string transformerType = sT1TYPE[1, 1];

            if (controlLoad < 1.9)
            {
                transformerType = sT1TYPE[1, 1];
            }

            if (controlLoad >= 1.9 && controlLoad < 4.0)
            {
                transformerType = sT1TYPE[1, 2];
            }

            if (controlLoad >= 4.0 && controlLoad < 6.0)
            {
                transformerType = sT1TYPE[1, 3];
            }

            if (controlLoad >= 6.0 && controlLoad < 8.0)
            {
                transformerType = sT1TYPE[1, 4];
            }

            // The bands cover every number, so the start value above stays only when controlLoad
            // is NaN. NaN can appear because "NaN" parses under the invariant culture, and then no
            // comparison is true.
            if (controlLoad >= 8.0)
            {
                transformerType = sT1TYPE[1, 5];
            }

            int i;

            // Fills every cell, rows 0 to 40 and columns 0 to 60, with an empty tuple before any
            // block is placed. The writes below replace single cells, so this loop must stay ahead
            // of them or it would wipe row 1. Cells this method does not set, such as [1, 14] and
            // [1, 17], keep the empty tuple.
            for (i = 0; i <= 40; i++)
            {
                int j = 0;
                while (j <= 60)
                {
                    tBlocks[i, j] = new Tuple<string, double, double, string, string, string, string>("", 0, 0, "", "", "", "");
                    j++;
                }
            }

            //---------------Основная работа с переменными для формирования ОЛ------------------------

            BlockLayoutBuilder layoutBuilder = new BlockLayoutBuilder();

            // rowCounter is bumped before every row, so the first row number passed is 2. Row
            // numbers stay consecutive across cabinets, and rowIndex takes the bumped value for
            // each call.
            int rowIndex = 1;
            int rowCounter = 1;
            // These row variables are shared by every row of every cabinet. That is why each block
            // below first resets the ones it passes: otherwise a value such as a damper
            // designation from an earlier cabinet would reach a later row.
            string cabinetName = "";
            string designation = "";
            string deviceKind = "";
            string ratedCurrent = "0";
            string ratedPower = "0";
            string phaseMark = "0";
            string reserveMode = "";

            // Set only in the two-input branch, where it renames the input-one lamps below.
            bool hasTwoInputs = false;

            // Single-input defaults. The name 1HL2 is free here because the input-two lamp in cell
            // 24 is placed only with two inputs.
            string inputLabel = "ВВОД";
            string indicatorName = "1HL2";

            // Device-specific row fields; each stays "" unless a block finds its configuration
            // slot active.
            string fcDesignation = "";
            string damperDesignation = "";
            string thermostatDesignation = "";
            string fcType = "";
            string damperType = "";
            string thermostatType = "";
            string pdsDesignation = "";
            string pdsType = "";
            string damperScheme = "";
            string secondDamperDesignation = "";
            string secondDamperType = "";
            string secondDamperScheme = "";
            // Switch type names chosen by current band below. The 1F variants stay "" for currents
            // above 60 A, where only three-phase names are picked.
            string inputOneSwitch = "";
            string inputTwoSwitch = "";
            string commonSwitch = "";
            string inputOneSwitch1F = "";
            string inputTwoSwitch1F = "";
            string commonSwitch1F = "";


            // All these type indexes are fixed at 1, so every lookup below reads row 1 of its
            // table: sQSTYPE, sQS1TYPE, sQF1TYPE, sFUTYPE, sHLTYPE, KvTypeTable and sK2TYPE
            // through iK2Type, and sKLEMTYPE. They are static, so these values remain after the
            // call.
            iQFType = 1;
            iQFMType = 1;
            iKMType = 1;
            iK2Type = 1;
            iK4Type = 1;
            iHLType = 1;
            iSAType = 1;
            iKlemma = 1;
            iFCType = 1;

            double inputOneCurrent = 0;
            double inputTwoCurrent = 0;
            double commonCurrent = 0;

            // Input one is sized by its busiest phase, rounded to two decimals, plus a 2 A margin.
            // Example: InputOneCurrents [0, 10.456, 9, 8] gives 10.46 + 2 = 12.46, which falls in
            // the first band.
            inputOneCurrent = Math.Round(InputOneCurrents.Max(), 2) + 2; //какой больше ток - один или три фазы

            // Input two takes its busiest phase without a margin; for a single input the 2 A
            // margin is added to commonCurrent instead. Example: [0, 21.3, 18, 20] gives 21.3.
            inputTwoCurrent = Math.Round(InputTwoCurrents.Max(), 2); //какой больше ток по ЦСД

            // commonCurrent is set only for a single input; with two inputs it stays 0. Example:
            // inputTwoCurrent 12 gives 14, which still falls in the first band because upper
            // bounds are inclusive.
            if (sCONFIG[1, 0, 2] == "1") //один ввод
            {

                commonCurrent = inputTwoCurrent + 2.0;

            }

            // These bands are shared by all three currents. Up to 14 gives column 1, then above 14
            // to 23 column 3, to 30 column 4, to 38 column 5, to 48 column 6, to 60 column 7, to
            // 95 column 8, to 120 column 9 and to 160 column 10. Lower bounds are exclusive: 23.0
            // gives column 3 and 23.01 column 4. Above 160 nothing matches and the name stays "".
            // The single-phase table is read only up to 60.
            if (iQFType == 1) //Автоматы типа NB2:        
            {
                if (inputOneCurrent <= 14.0)
                {
                    inputOneSwitch = sQSTYPE[iQFType, 1];
                    inputOneSwitch1F = sQS1TYPE[iQFType, 1];
                }
                if (inputOneCurrent > 14.0 && inputOneCurrent <= 23.0)
                {
                    inputOneSwitch = sQSTYPE[iQFType, 3];
                    inputOneSwitch1F = sQS1TYPE[iQFType, 3];
                }
                if (inputOneCurrent > 23.0 && inputOneCurrent <= 30.0)
                {
                    inputOneSwitch = sQSTYPE[iQFType, 4];
                    inputOneSwitch1F = sQS1TYPE[iQFType, 4];
                }
                if (inputOneCurrent > 30.0 && inputOneCurrent <= 38.0)
                {
                    inputOneSwitch = sQSTYPE[iQFType, 5];
                    inputOneSwitch1F = sQS1TYPE[iQFType, 5];
                }
                if (inputOneCurrent > 38.0 && inputOneCurrent <= 48.0)
                {
                    inputOneSwitch = sQSTYPE[iQFType, 6];
                    inputOneSwitch1F = sQS1TYPE[iQFType, 6];
                }
                if (inputOneCurrent > 48.0 && inputOneCurrent <= 60.0)
                {
                    inputOneSwitch = sQSTYPE[iQFType, 7];
                    inputOneSwitch1F = sQS1TYPE[iQFType, 7];
                }
                // From here up only the three-phase name changes, so a single-phase input one
                // above 60 A places its QS1F block with an empty type.
                if (inputOneCurrent > 60.0 && inputOneCurrent <= 95.0)
                {
                    inputOneSwitch = sQSTYPE[iQFType, 8];
                }
                if (inputOneCurrent > 95.0 && inputOneCurrent <= 120.0)
                {
                    inputOneSwitch = sQSTYPE[iQFType, 9];
                }
                if (inputOneCurrent > 120.0 && inputOneCurrent <= 160.0)
                {
                    inputOneSwitch = sQSTYPE[iQFType, 10];
                }

                // The common switch is placed only by the single-input layout.
                if (commonCurrent <= 14.0)
                {
                    commonSwitch = sQSTYPE[iQFType, 1];
                    commonSwitch1F = sQS1TYPE[iQFType, 1];
                }
                if (commonCurrent > 14.0 && commonCurrent <= 23.0)
                {
                    commonSwitch = sQSTYPE[iQFType, 3];
                    commonSwitch1F = sQS1TYPE[iQFType, 3];
                }
                if (commonCurrent > 23.0 && commonCurrent <= 30.0)
                {
                    commonSwitch = sQSTYPE[iQFType, 4];
                    commonSwitch1F = sQS1TYPE[iQFType, 4];
                }
                if (commonCurrent > 30.0 && commonCurrent <= 38.0)
                {
                    commonSwitch = sQSTYPE[iQFType, 5];
                    commonSwitch1F = sQS1TYPE[iQFType, 5];
                }
                if (commonCurrent > 38.0 && commonCurrent <= 48.0)
                {
                    commonSwitch = sQSTYPE[iQFType, 6];
                    commonSwitch1F = sQS1TYPE[iQFType, 6];
                }
                if (commonCurrent > 48.0 && commonCurrent <= 60.0)
                {
                    commonSwitch = sQSTYPE[iQFType, 7];
                    commonSwitch1F = sQS1TYPE[iQFType, 7];
                }
                if (commonCurrent > 60.0 && commonCurrent <= 95.0)
                {
                    commonSwitch = sQSTYPE[iQFType, 8];
                }
                if (commonCurrent > 95.0 && commonCurrent <= 120.0)
                {
                    commonSwitch = sQSTYPE[iQFType, 9];
                }
                if (commonCurrent > 120.0 && commonCurrent <= 160.0)
                {
                    commonSwitch = sQSTYPE[iQFType, 10];
                }

                // Input-two switch. Example: 21.3 falls in the band above 14 up to 23 and reads
                // column 3.
                if (inputTwoCurrent <= 14.0)
                {
                    inputTwoSwitch = sQSTYPE[iQFType, 1];
                    inputTwoSwitch1F = sQS1TYPE[iQFType, 1];
                }
                if (inputTwoCurrent > 14.0 && inputTwoCurrent <= 23.0)
                {
                    inputTwoSwitch = sQSTYPE[iQFType, 3];
                    inputTwoSwitch1F = sQS1TYPE[iQFType, 3];
                }
                if (inputTwoCurrent > 23.0 && inputTwoCurrent <= 30.0)
                {
                    inputTwoSwitch = sQSTYPE[iQFType, 4];
                    inputTwoSwitch1F = sQS1TYPE[iQFType, 4];
                }
                if (inputTwoCurrent > 30.0 && inputTwoCurrent <= 38.0)
                {
                    inputTwoSwitch = sQSTYPE[iQFType, 5];
                    inputTwoSwitch1F = sQS1TYPE[iQFType, 5];
                }
                if (inputTwoCurrent > 38.0 && inputTwoCurrent <= 48.0)
                {
                    inputTwoSwitch = sQSTYPE[iQFType, 6];
                    inputTwoSwitch1F = sQS1TYPE[iQFType, 6];
                }
                if (inputTwoCurrent > 48.0 && inputTwoCurrent <= 60.0)
                {
                    inputTwoSwitch = sQSTYPE[iQFType, 7];
                    inputTwoSwitch1F = sQS1TYPE[iQFType, 7];
                }
                if (inputTwoCurrent > 60.0 && inputTwoCurrent <= 95.0)
                {
                    inputTwoSwitch = sQSTYPE[iQFType, 8];
                }
                if (inputTwoCurrent > 95.0 && inputTwoCurrent <= 120.0)
                {
                    inputTwoSwitch = sQSTYPE[iQFType, 9];
                }
                if (inputTwoCurrent > 120.0 && inputTwoCurrent <= 160.0)
                {
                    inputTwoSwitch = sQSTYPE[iQFType, 10];
                }
            }

            // Cleared on each call. KV1Name is then set only in the three-phase branches for input
            // one or a single input, and KV2Name only for a three-phase input two. Both are set
            // even when sCONFIG_CONT2[4, 6] is not "1" and no KV block is placed.
            KV1Name = "";
            KV2Name = "";


            // Both KLEMX4 blocks in row 1 share this terminal type from column 1 of the sKLEMTYPE
            // row.
            string terminalType = sKLEMTYPE[iKlemma, 1];

            //------------Подготовка данных завершена---------
            //------------Формирование ОЛ начинаем--------------

            if (sCONFIG[1, 0, 2] == "1") //один ввод
            {

                //Панели
                if (inputTwoSuffix == "_3")
                {
                    // Single three-phase input: panel PG_1 goes in cell 1 and switch QS1 in cell
                    // 21 at (31.9, 160). The switch uses commonSwitch, which is sized by the
                    // busiest phase of all loads plus 2 A.
                    tBlocks[1, 1] = new Tuple<string, double, double, string, string, string, string>("PG_1", 0, 0, sCONFIG[1, 0, 1], "", "", "");
                    tBlocks[1, 21] = new Tuple<string, double, double, string, string, string, string>("QS", 31.9, 160, "QS1", "", "", commonSwitch);
                    // The KV block in cell 22 appears only when sCONFIG_CONT2[4, 6] is "1";
                    // KV1Name below is set either way.
                    if (sCONFIG_CONT2[4, 6] == "1")
                    {

                        tBlocks[1, 22] = new Tuple<string, double, double, string, string, string, string>("KV", 70.35, 210, "1KV1", "", "", KvTypeTable[iK2Type, 1]);
                    }
                    KV1Name = "1KV1"; //глобал
                    // sTypeINPUT[1] is cleared because there is no second input.
                    sTypeINPUT[0] = "Busbar_3F";
                    sTypeINPUT[1] = "";
                }
                if (inputTwoSuffix == "_1")
                {
                    // Single single-phase input: the 1F variants of panel and switch are used, no
                    // KV block is placed, and KV1Name stays "".
                    tBlocks[1, 1] = new Tuple<string, double, double, string, string, string, string>("PG_1F1", 0, 0, sCONFIG[1, 0, 1], "", "", "");
                    tBlocks[1, 21] = new Tuple<string, double, double, string, string, string, string>("QS1F", 31.9, 160, "QS1", "", "", commonSwitch1F);
                    sTypeINPUT[0] = "Busbar_1F";
                    sTypeINPUT[1] = "";
                }



            }

            // Two inputs: cells 1 and 21 hold input one's panel and switch. Cells 2 and 23 to 26
            // hold input two's panel, switch, lamp, optional KV and fuse.
            if (sCONFIG[1, 0, 2] == "2") //два ввода
            {

                //Если оба ввода 3Ф
                if (inputOneSuffix == "_31")
                {
                    tBlocks[1, 1] = new Tuple<string, double, double, string, string, string, string>("PG_1", 0, 0, sCONFIG[1, 0, 1], "", "", "");
                    // Input one's switch is sized from inputOneCurrent, which includes the 2 A
                    // margin.
                    tBlocks[1, 21] = new Tuple<string, double, double, string, string, string, string>("QS", 31.9, 160, "QS1", "", "", inputOneSwitch);
                    if (sCONFIG_CONT2[4, 6] == "1")
                    {

                        tBlocks[1, 22] = new Tuple<string, double, double, string, string, string, string>("KV", 70.35, 210, "1KV1", "", "", KvTypeTable[iK2Type, 1]);
                    }
                    KV1Name = "1KV1"; //глобал
                    sTypeINPUT[0] = "Busbar_3F";
                }

                if (inputOneSuffix == "_11")
                {
                    tBlocks[1, 1] = new Tuple<string, double, double, string, string, string, string>("PG_1F1", 0, 0, sCONFIG[1, 0, 1], "", "", "");
                    // Single-phase input one: QS1F with the 1F type and no KV block, so KV1Name
                    // stays "".
                    tBlocks[1, 21] = new Tuple<string, double, double, string, string, string, string>("QS1F", 31.9, 160, "QS1", "", "", inputOneSwitch1F);
                    sTypeINPUT[0] = "Busbar_1F";
                }

                //Если нулевой ввод -> 3Ф
                if (inputTwoSuffix == "_32")
                {
                    tBlocks[1, 2] = new Tuple<string, double, double, string, string, string, string>("PG1_IN2", 0, 0, sCONFIG[1, 0, 1], "", "", "");
                    // Input two's switch sits at X 296.45 and is sized from inputTwoCurrent, which
                    // has no margin added.
                    tBlocks[1, 23] = new Tuple<string, double, double, string, string, string, string>("QS", 296.45, 160, "QS2", "", "", inputTwoSwitch);
                    // Input two's lamp takes the name 1HL2. This is why the two-input case renames
                    // the HLR indicator below to 1HL3.
                    tBlocks[1, 24] = new Tuple<string, double, double, string, string, string, string>("HLG", 334.91, 125.11, "1HL2", "ВВОД 2", sHLTYPE[iHLType, 1], "1-5");
                    if (sCONFIG_CONT2[4, 6] == "1")
                    {

                        tBlocks[1, 25] = new Tuple<string, double, double, string, string, string, string>("KV", 334.91, 210, "1KV2", "", "", KvTypeTable[iK2Type, 1]);
                    }
                    KV2Name = "1KV2"; //глобал
                    // Fuse 1FU4 for input two, placed at the same spot in both phase variants.
                    tBlocks[1, 26] = new Tuple<string, double, double, string, string, string, string>("FU", 334.91, 240, "1FU4", "", "", sFUTYPE[iQFType, 1]);
                    sTypeINPUT[1] = "Busbar_3F";
                }

                //Если нулевой ввод -> 1Ф
                if (inputTwoSuffix == "_12")
                {
                    // Single-phase input two: 1F panel and switch, no KV block, and KV2Name stays
                    // "".
                    tBlocks[1, 2] = new Tuple<string, double, double, string, string, string, string>("PG1_IN2F1", 0, 0, sCONFIG[1, 0, 1], "", "", "");
                    tBlocks[1, 23] = new Tuple<string, double, double, string, string, string, string>("QS1F", 296.45, 160, "QS2", "", "", inputTwoSwitch1F);
                    tBlocks[1, 24] = new Tuple<string, double, double, string, string, string, string>("HLG", 334.91, 125.11, "1HL2", "ВВОД 2", sHLTYPE[iHLType, 1], "1-5");
                    tBlocks[1, 26] = new Tuple<string, double, double, string, string, string, string>("FU", 334.91, 240, "1FU4", "", "", sFUTYPE[iQFType, 1]);
                    sTypeINPUT[1] = "Busbar_1F";
                }
                // Set for every two-input configuration, whichever phase branches ran.
                hasTwoInputs = true;

            } //если два ввода

            if (hasTwoInputs == true) //Это меняет информацию для второго ввода 1HL2 -> 1HL3, ВВОД -> ВВОД 1
            {
                inputLabel = "ВВОД 1";
                indicatorName = "1HL3";
            }

            // Placed for every layout in cells 3 to 13, 15, 16, 18 and 19. The first lamp's label
            // comes from inputLabel, either "ВВОД" or "ВВОД 1".
            tBlocks[1, 3] = new Tuple<string, double, double, string, string, string, string>("HLG", 70.36, 125.11, "1HL1", inputLabel, sHLTYPE[iHLType, 1], "1-1");
            tBlocks[1, 4] = new Tuple<string, double, double, string, string, string, string>("FU", 70.35, 240, "1FU1", "", "", sFUTYPE[iQFType, 1]);
            tBlocks[1, 5] = new Tuple<string, double, double, string, string, string, string>("HLR", 0, 0, indicatorName, "", sHLTYPE[iHLType, 2], "1-2");
            tBlocks[1, 6] = new Tuple<string, double, double, string, string, string, string>("K1NOC1", 110.0, 183.75, "FR", "1", "1K1", "1");
            // 1QF1 reads column 2 of sQF1TYPE with "C10", while 1QF2 to 1QF4 read column 1 with
            // "C6". The four are spaced 25 units apart along X at Y 240.
            tBlocks[1, 7] = new Tuple<string, double, double, string, string, string, string>("QF1P", 110.0, 240, "1QF1", "C10", "", sQF1TYPE[iQFType, 2]);
            tBlocks[1, 8] = new Tuple<string, double, double, string, string, string, string>("QF1P", 135.0, 240, "1QF2", "C6", "", sQF1TYPE[iQFType, 1]);
            tBlocks[1, 9] = new Tuple<string, double, double, string, string, string, string>("QF1P", 160.0, 240, "1QF3", "C6", "", sQF1TYPE[iQFType, 1]);
            tBlocks[1, 10] = new Tuple<string, double, double, string, string, string, string>("QF1P", 185.0, 240, "1QF4", "C6", "", sQF1TYPE[iQFType, 1]);
            tBlocks[1, 11] = new Tuple<string, double, double, string, string, string, string>("XS1", 0, 0, "XS1", "", "", "1-3");
            // T1 carries the transformer type picked from the 24 V control load.
            tBlocks[1, 12] = new Tuple<string, double, double, string, string, string, string>("T1", 0, 0, "T1", "", transformerType, "1-4");
            tBlocks[1, 13] = new Tuple<string, double, double, string, string, string, string>("FU", 163.7, 163.9, "1FU2", "", "", sFUTYPE[iQFType, 1]);
            // The Y coordinate works out to 150 + 30 + 6.73 = 186.73.
            tBlocks[1, 15] = new Tuple<string, double, double, string, string, string, string>("FU1", 237.0, 150.0 + 30.0 + 6.73, "1FU3", "", "", sFUTYPE[iQFType, 1]);
            tBlocks[1, 16] = new Tuple<string, double, double, string, string, string, string>("K2P2", 240.0, 150.0, "FR", "1K1", "24VDC", sK2TYPE[iK2Type, 3]);
            tBlocks[1, 18] = new Tuple<string, double, double, string, string, string, string>("KLEMX4", 226.0, 117.4, "", "", terminalType, "");
            tBlocks[1, 19] = new Tuple<string, double, double, string, string, string, string>("KLEMX4", 240.0, 117.4, "", "", terminalType, "");

            // Cell 20 is G1 when sCONFIG[1, 0, 5] is empty and G1_IBP when it is "1". Any other
            // value leaves the empty tuple there.
            if (sCONFIG[1, 0, 5] == "")
            {
                tBlocks[1, 20] = new Tuple<string, double, double, string, string, string, string>("G1", 0, 0, "G1", "", "", "");
            }
            if (sCONFIG[1, 0, 5] == "1")
            {
                tBlocks[1, 20] = new Tuple<string, double, double, string, string, string, string>("G1_IBP", 0, 0, "G1", "", "", "");
            }

            // Progress is reported only when the form exists, so the method also runs without it.
            // The value is 20 here, then 20 + 3 × i for cabinets 1 to 10, ending at 50.
            if (Form1.form1 != null) Form1.form1.PrBar2(20);

            // Layout pass. For each cabinet, rows are emitted in slot order: 128 (.1 and .2), 26,
            // 39, 65, 74, 85, 98, 115, 123, 160 (.1 and .2). This is the same order the current
            // passes used, and all rows share one rowCounter.
            for (i = 1; i <= 10; i++) //i- шкаф
            {

                if (Form1.form1 != null) Form1.form1.PrBar2(20 + i * 3);

                //Начинаем построчное формирование ОЛ
                //rowIndex - строка в ОЛ, i - шкаф

                if (sCONFIG[i, 1, 1] != "") //если обозначение шкафа для шкафа i не пустое
                {

                    // Passed as the cabinet name on every row built for this cabinet.
                    cabinetName = sCONFIG[i, 1, 1];

                    // Slot 128 gives a row when column 3 is "1" (single) or "2" (pair). The pair's
                    // second row comes from the next block.
                    if (sCONFIG[i, 128, 1] != "" && (sCONFIG[i, 128, 3] == "1" || sCONFIG[i, 128, 3] == "2"))
                    {
                        // Resets every value this row passes, including thermostat and damper
                        // fields, so nothing from an earlier row or cabinet reaches it.
                        designation = "";
                        deviceKind = "";
                        ratedPower = "0";
                        ratedCurrent = "0";
                        reserveMode = "0";
                        phaseMark = "1";


                        fcDesignation = "";
                        fcType = "";
                        damperDesignation = "";
                        damperType = "";
                        thermostatDesignation = "";
                        thermostatType = "";
                        pdsDesignation = "";
                        pdsType = "";
                        damperScheme = "";
                        secondDamperDesignation = "";
                        secondDamperType = "";
                        secondDamperScheme = "";

                        // Example: the first row of the first populated cabinet gets 2, and each
                        // further row adds 1.
                        rowCounter++;
                        rowIndex = rowCounter;
                        deviceKind = "П";
                        designation = sCONFIG[i, 128, 1];
                        if (sCONFIG[i, 128, 3] == "2")
                        {
                            designation = sCONFIG[i, 128, 1] + ".1"; //если 2-х полюсный автомат, то добавляем в позобозначение точку первую
                        }
                        // The fc fields come from slot 130 when its column 3 is "1" or "2", and
                        // stay "" otherwise.
                        if (sCONFIG[i, 130, 1] != "" && (sCONFIG[i, 130, 3] == "1" || sCONFIG[i, 130, 3] == "2"))
                        {
                            fcDesignation = sCONFIG[i, 130, 1];
                            fcType = sCONFIG[i, 130, 2];
                        }

                        ratedCurrent = sCONFIG[i, 128, 5];
                        ratedPower = sCONFIG[i, 128, 6];
                        // phaseMark is the tag written by the current passes, for example "L2_32"
                        // or "3_3". A slot skipped there for empty current keeps its plain "1" or
                        // "3".
                        phaseMark = sCONFIG[i, 128, 7];

                        // reserveMode is "0" for a single row and "1" for the first row of a pair;
                        // the second row passes "2".
                        if (sCONFIG[i, 128, 3] == "1")
                        {
                            reserveMode = "0";
                        }
                        if (sCONFIG[i, 128, 3] == "2")
                        {
                            reserveMode = "1";
                        }



                        // Thermostat fields come from slot 70 and reach only the first row; the
                        // second row of a pair resets them.
                        if (sCONFIG[i, 70, 1] != "" && sCONFIG[i, 70, 3] == "1")
                        {
                            thermostatDesignation = sCONFIG[i, 70, 1];
                            thermostatType = sCONFIG[i, 70, 2];
                        } //доп приводы

                        // A damper on a single slot-128 row needs slot 11 named with column 3 "1".
                        // Slot 136 column 3 picks the source: "" or "0" uses slot 11, "1" uses
                        // slot 136, and any other value leaves the damper fields empty.
                        if (sCONFIG[i, 11, 1] != "" && sCONFIG[i, 11, 3] == "1" && sCONFIG[i, 128, 3] == "1")
                        {
                            if (sCONFIG[i, 136, 3] == "" || sCONFIG[i, 136, 3] == "0")
                            {
                                // Scheme names come from column 4 (voltage, "220" or "24") and
                                // column 8 (the "П2т" or "П3т" family, each also with "+ DO" and
                                // "+ 2DO"). 220 with П2т gives 1Y_220 and 24 gives 1Y_24; the П3т
                                // forms add "_3". Each cell holds one value, so at most one of the
                                // four ifs matches; other values leave damperScheme "".
                                if (sCONFIG[i, 11, 4] == "220" && (sCONFIG[i, 11, 8] == "П2т" || sCONFIG[i, 11, 8] == "П2т + DO" || sCONFIG[i, 11, 8] == "П2т + 2DO"))
                                {
                                    damperScheme = "1Y_220";
                                    damperDesignation = sCONFIG[i, 11, 1];
                                    damperType = sCONFIG[i, 11, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 11, 4] == "24" && (sCONFIG[i, 11, 8] == "П2т" || sCONFIG[i, 11, 8] == "П2т + DO" || sCONFIG[i, 11, 8] == "П2т + 2DO"))
                                {
                                    damperScheme = "1Y_24";
                                    damperDesignation = sCONFIG[i, 11, 1];
                                    damperType = sCONFIG[i, 11, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 11, 4] == "220" && (sCONFIG[i, 11, 8] == "П3т" || sCONFIG[i, 11, 8] == "П3т + DO" || sCONFIG[i, 11, 8] == "П3т + 2DO"))
                                {
                                    damperScheme = "1Y_220_3";
                                    damperDesignation = sCONFIG[i, 11, 1];
                                    damperType = sCONFIG[i, 11, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 11, 4] == "24" && (sCONFIG[i, 11, 8] == "П3т" || sCONFIG[i, 11, 8] == "П3т + DO" || sCONFIG[i, 11, 8] == "П3т + 2DO"))
                                {
                                    damperScheme = "1Y_24_3";
                                    damperDesignation = sCONFIG[i, 11, 1];
                                    damperType = sCONFIG[i, 11, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";

                                }
                            }

                            //Если установлен доп АПК
                            if (sCONFIG[i, 136, 3] == "1")
                            {
                                // With slot 136 active, the same mapping reads slot 136 instead of
                                // slot 11.
                                if (sCONFIG[i, 136, 4] == "220" && (sCONFIG[i, 136, 8] == "П2т" || sCONFIG[i, 136, 8] == "П2т + DO" || sCONFIG[i, 136, 8] == "П2т + 2DO"))
                                {
                                    damperScheme = "1Y_220";
                                    damperDesignation = sCONFIG[i, 136, 1];
                                    damperType = sCONFIG[i, 136, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 136, 4] == "24" && (sCONFIG[i, 136, 8] == "П2т" || sCONFIG[i, 136, 8] == "П2т + DO" || sCONFIG[i, 136, 8] == "П2т + 2DO"))
                                {
                                    damperScheme = "1Y_24";
                                    damperDesignation = sCONFIG[i, 136, 1];
                                    damperType = sCONFIG[i, 136, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 136, 4] == "220" && (sCONFIG[i, 136, 8] == "П3т" || sCONFIG[i, 136, 8] == "П3т + DO" || sCONFIG[i, 136, 8] == "П3т + 2DO"))
                                {
                                    damperScheme = "1Y_220_3";
                                    damperDesignation = sCONFIG[i, 136, 1];
                                    damperType = sCONFIG[i, 136, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 136, 4] == "24" && (sCONFIG[i, 136, 8] == "П3т" || sCONFIG[i, 136, 8] == "П3т + DO" || sCONFIG[i, 136, 8] == "П3т + 2DO"))
                                {
                                    damperScheme = "1Y_24_3";
                                    damperDesignation = sCONFIG[i, 136, 1];
                                    damperType = sCONFIG[i, 136, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";

                                }

                            }
                        }

                        // Paired slot-128 rows use the reserve names 1YR_ for a slot-11 damper.
                        // When slot 136 is active, the first row instead gets plain 1Y_ names from
                        // slot 136, and slot 11 moves to the second row.
                        if (sCONFIG[i, 11, 1] != "" && sCONFIG[i, 11, 3] == "1" && sCONFIG[i, 128, 3] == "2")
                        {
                            if (sCONFIG[i, 136, 3] == "" || sCONFIG[i, 136, 3] == "0")
                            {
                                if (sCONFIG[i, 11, 4] == "220" && (sCONFIG[i, 11, 8] == "П2т" || sCONFIG[i, 11, 8] == "П2т + DO" || sCONFIG[i, 11, 8] == "П2т + 2DO"))
                                {
                                    damperScheme = "1YR_220";
                                    damperDesignation = sCONFIG[i, 11, 1];
                                    damperType = sCONFIG[i, 11, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 11, 4] == "24" && (sCONFIG[i, 11, 8] == "П2т" || sCONFIG[i, 11, 8] == "П2т + DO" || sCONFIG[i, 11, 8] == "П2т + 2DO"))
                                {
                                    damperScheme = "1YR_24";
                                    damperDesignation = sCONFIG[i, 11, 1];
                                    damperType = sCONFIG[i, 11, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 11, 4] == "220" && (sCONFIG[i, 11, 8] == "П3т" || sCONFIG[i, 11, 8] == "П3т + DO" || sCONFIG[i, 11, 8] == "П3т + 2DO"))
                                {
                                    damperScheme = "1YR_220_3";
                                    damperDesignation = sCONFIG[i, 11, 1];
                                    damperType = sCONFIG[i, 11, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 11, 4] == "24" && (sCONFIG[i, 11, 8] == "П3т" || sCONFIG[i, 11, 8] == "П3т + DO" || sCONFIG[i, 11, 8] == "П3т + 2DO"))
                                {
                                    damperScheme = "1YR_24_3";
                                    damperDesignation = sCONFIG[i, 11, 1];
                                    damperType = sCONFIG[i, 11, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";

                                }
                            }

                            //Если установлен доп АПК
                            if (sCONFIG[i, 136, 3] == "1")
                            {
                                // Plain 1Y_ names are used here even though the row belongs to a
                                // pair.
                                if (sCONFIG[i, 136, 4] == "220" && (sCONFIG[i, 136, 8] == "П2т" || sCONFIG[i, 136, 8] == "П2т + DO" || sCONFIG[i, 136, 8] == "П2т + 2DO"))
                                {
                                    damperScheme = "1Y_220";
                                    damperDesignation = sCONFIG[i, 136, 1];
                                    damperType = sCONFIG[i, 136, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 136, 4] == "24" && (sCONFIG[i, 136, 8] == "П2т" || sCONFIG[i, 136, 8] == "П2т + DO" || sCONFIG[i, 136, 8] == "П2т + 2DO"))
                                {
                                    damperScheme = "1Y_24";
                                    damperDesignation = sCONFIG[i, 136, 1];
                                    damperType = sCONFIG[i, 136, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 136, 4] == "220" && (sCONFIG[i, 136, 8] == "П3т" || sCONFIG[i, 136, 8] == "П3т + DO" || sCONFIG[i, 136, 8] == "П3т + 2DO"))
                                {
                                    damperScheme = "1Y_220_3";
                                    damperDesignation = sCONFIG[i, 136, 1];
                                    damperType = sCONFIG[i, 136, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 136, 4] == "24" && (sCONFIG[i, 136, 8] == "П3т" || sCONFIG[i, 136, 8] == "П3т + DO" || sCONFIG[i, 136, 8] == "П3т + 2DO"))
                                {
                                    damperScheme = "1Y_24_3";
                                    damperDesignation = sCONFIG[i, 136, 1];
                                    damperType = sCONFIG[i, 136, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";

                                }

                            }
                        }

                        // Arguments are positional and almost all strings, so swapping two of them
                        // still compiles; keep the order when changing this call.
                        layoutBuilder.Operational_load(rowIndex, deviceKind, designation, fcDesignation, fcType, ratedCurrent, ratedPower, phaseMark, reserveMode, thermostatDesignation, thermostatType, damperDesignation, damperType, cabinetName, pdsType, pdsDesignation, damperScheme, secondDamperDesignation, secondDamperType, secondDamperScheme);


                    }

                    // Second row of a slot-128 pair, built only when column 3 is "2".
                    if (sCONFIG[i, 128, 1] != "" && (sCONFIG[i, 128, 3] == "2"))
                    {
                        designation = "";
                        deviceKind = "";
                        ratedPower = "0";
                        ratedCurrent = "0";
                        reserveMode = "0";
                        phaseMark = "1";

                        fcDesignation = "";
                        fcType = "";
                        damperDesignation = "";
                        damperType = "";
                        thermostatDesignation = "";
                        thermostatType = "";
                        pdsDesignation = "";
                        pdsType = "";
                        damperScheme = "";
                        secondDamperDesignation = "";
                        secondDamperType = "";
                        secondDamperScheme = "";

                        rowCounter++;
                        rowIndex = rowCounter;
                        deviceKind = "П";
                        // Same base designation with ".2", matching ".1" on the first row.
                        designation = sCONFIG[i, 128, 1] + ".2";
                        if (sCONFIG[i, 130, 1] != "" && (sCONFIG[i, 130, 3] == "1" || sCONFIG[i, 130, 3] == "2"))
                        {
                            fcDesignation = sCONFIG[i, 130, 1];
                            fcType = sCONFIG[i, 130, 2];
                        }

                        ratedCurrent = sCONFIG[i, 128, 5];
                        ratedPower = sCONFIG[i, 128, 6];
                        phaseMark = sCONFIG[i, 128, 7];
                        reserveMode = "2"; //IHL у основного рубильника

                        // The second row gets drives only when slot 136 is active. Damper fields
                        // then come from slot 136, and second-damper fields from slot 11 with
                        // 2Y_220 or 2Y_24, for the П2т family only. A П3т slot-11 drive leaves the
                        // second-damper fields "". Without slot 136 active this row has no damper,
                        // because slot 11 already went to the first row.
                        if (sCONFIG[i, 11, 1] != "" && sCONFIG[i, 11, 3] == "1" && sCONFIG[i, 136, 3] == "1")
                        {
                            if (sCONFIG[i, 136, 4] == "220" && (sCONFIG[i, 136, 8] == "П2т" || sCONFIG[i, 136, 8] == "П2т + DO" || sCONFIG[i, 136, 8] == "П2т + 2DO"))
                            {
                                damperScheme = "1Y_220";
                                damperDesignation = sCONFIG[i, 136, 1];
                                damperType = sCONFIG[i, 136, 2];
                            }
                            if (sCONFIG[i, 136, 4] == "24" && (sCONFIG[i, 136, 8] == "П2т" || sCONFIG[i, 136, 8] == "П2т + DO" || sCONFIG[i, 136, 8] == "П2т + 2DO"))
                            {
                                damperScheme = "1Y_24";
                                damperDesignation = sCONFIG[i, 136, 1];
                                damperType = sCONFIG[i, 136, 2];
                            }
                            if (sCONFIG[i, 136, 4] == "220" && (sCONFIG[i, 136, 8] == "П3т" || sCONFIG[i, 136, 8] == "П3т + DO" || sCONFIG[i, 136, 8] == "П3т + 2DO"))
                            {
                                damperScheme = "1Y_220_3";
                                damperDesignation = sCONFIG[i, 136, 1];
                                damperType = sCONFIG[i, 136, 2];
                            }
                            if (sCONFIG[i, 136, 4] == "24" && (sCONFIG[i, 136, 8] == "П3т" || sCONFIG[i, 136, 8] == "П3т + DO" || sCONFIG[i, 136, 8] == "П3т + 2DO"))
                            {
                                damperScheme = "1Y_24_3";
                                damperDesignation = sCONFIG[i, 136, 1];
                                damperType = sCONFIG[i, 136, 2];
                            }
                            if (sCONFIG[i, 11, 4] == "220" && (sCONFIG[i, 11, 8] == "П2т" || sCONFIG[i, 11, 8] == "П2т + DO" || sCONFIG[i, 11, 8] == "П2т + 2DO"))
                            {
                                secondDamperScheme = "2Y_220";
                                secondDamperDesignation = sCONFIG[i, 11, 1];
                                secondDamperType = sCONFIG[i, 11, 2];
                            }
                            if (sCONFIG[i, 11, 4] == "24" && (sCONFIG[i, 11, 8] == "П2т" || sCONFIG[i, 11, 8] == "П2т + DO" || sCONFIG[i, 11, 8] == "П2т + 2DO"))
                            {
                                secondDamperScheme = "2Y_24";
                                secondDamperDesignation = sCONFIG[i, 11, 1];
                                secondDamperType = sCONFIG[i, 11, 2];
                            }
                        }

                        layoutBuilder.Operational_load(rowIndex, deviceKind, designation, fcDesignation, fcType, ratedCurrent, ratedPower, phaseMark, reserveMode, thermostatDesignation, thermostatType, damperDesignation, damperType, cabinetName, pdsType, pdsDesignation, damperScheme, secondDamperDesignation, secondDamperType, secondDamperScheme);
                    }

                    // Slot 26 row: the pds fields from slot 30 and the fc fields from slot 28 are
                    // copied without checking whether those slots are active, so they may be
                    // empty.
                    if (sCONFIG[i, 26, 1] != "" && sCONFIG[i, 26, 3] == "1") //РЕК
                    {
                        designation = "";
                        deviceKind = "";
                        ratedPower = "0";
                        ratedCurrent = "0";
                        reserveMode = "0";
                        phaseMark = "1";

                        fcDesignation = "";
                        fcType = "";
                        pdsDesignation = "";
                        pdsType = "";

                        rowCounter++;
                        rowIndex = rowCounter;
                        deviceKind = "РЕК";
                        designation = sCONFIG[i, 26, 1];
                        ratedCurrent = sCONFIG[i, 26, 5];
                        ratedPower = sCONFIG[i, 26, 6];
                        phaseMark = sCONFIG[i, 26, 7];
                        pdsDesignation = sCONFIG[i, 30, 1];
                        pdsType = sCONFIG[i, 30, 2];

                        fcDesignation = sCONFIG[i, 28, 1];
                        fcType = sCONFIG[i, 28, 2];
                        // Thermostat and damper arguments are literal "", which is why this block
                        // does not reset those variables.
                        layoutBuilder.Operational_load(rowIndex, deviceKind, designation, fcDesignation, fcType, ratedCurrent, ratedPower, phaseMark, reserveMode, "", "", "", "", cabinetName, pdsType, pdsDesignation, "", "", "", "");
                    }

                    // Slot 39 row with kind "НГ". It passes only designation, current, power,
                    // phase mark and reserve mode "0".
                    if (sCONFIG[i, 39, 1] != "" && sCONFIG[i, 39, 3] == "1") //Disabler
                    {
                        designation = "";
                        deviceKind = "";
                        ratedPower = "0";
                        ratedCurrent = "0";
                        reserveMode = "0";
                        phaseMark = "1";

                        rowCounter++;
                        rowIndex = rowCounter;
                        deviceKind = "НГ";
                        designation = sCONFIG[i, 39, 1];
                        ratedCurrent = sCONFIG[i, 39, 5];
                        ratedPower = sCONFIG[i, 39, 6];
                        phaseMark = sCONFIG[i, 39, 7];
                        layoutBuilder.Operational_load(rowIndex, deviceKind, designation, "", "", ratedCurrent, ratedPower, phaseMark, reserveMode, "", "", "", "", cabinetName, "", "", "", "", "", "");



                    } //Disabler

                    // Slot 65 row. Its phase mark is an input-one tag such as "L2_31" with two
                    // inputs, or a common tag such as "L1_3" with one input.
                    if (sCONFIG[i, 65, 1] != "" && sCONFIG[i, 65, 3] == "1") //реле активного контроля изоляции РЕ1
                    {
                        designation = "";
                        deviceKind = "";
                        ratedPower = "0";
                        ratedCurrent = "0";
                        reserveMode = "0";
                        phaseMark = "1";

                        rowCounter++;
                        rowIndex = rowCounter;
                        deviceKind = "НО1";
                        designation = sCONFIG[i, 65, 1];
                        ratedCurrent = sCONFIG[i, 65, 5];
                        ratedPower = sCONFIG[i, 65, 6];
                        phaseMark = sCONFIG[i, 65, 7];
                        layoutBuilder.Operational_load(rowIndex, deviceKind, designation, "", "", ratedCurrent, ratedPower, phaseMark, reserveMode, "", "", "", "", cabinetName, "", "", "", "", "", "");



                    } //НО1

                    // Slot 74 heater row for column 3 "1", "2" or "3", which map to kinds 1ЭН1,
                    // 1ЭН2 and 1ЭН3.
                    if (sCONFIG[i, 74, 1] != "" && (sCONFIG[i, 74, 3] == "1" || sCONFIG[i, 74, 3] == "2" || sCONFIG[i, 74, 3] == "3"))
                    {
                        designation = "";
                        deviceKind = "";
                        // Block-local values, each overwritten below before the call.
                        string stageOneCurrent = "0";
                        string stageOnePower = "0";
                        string heaterPhase = "1";
                        string stageTwoCurrent = "0";
                        string stageTwoPower = "0";
                        string stageThreeCurrent = "0";
                        string stageThreePower = "0";

                        rowCounter++;
                        rowIndex = rowCounter;
                        if (sCONFIG[i, 74, 3] == "1")
                        {
                            deviceKind = "1ЭН1";
                        }
                        if (sCONFIG[i, 74, 3] == "2")
                        {
                            deviceKind = "1ЭН2";
                        }
                        if (sCONFIG[i, 74, 3] == "3")
                        {
                            deviceKind = "1ЭН3";
                        }
                        designation = sCONFIG[i, 74, 1];
                        stageOneCurrent = sCONFIG[i, 74, 5];
                        stageOnePower = sCONFIG[i, 74, 6];
                        heaterPhase = sCONFIG[i, 74, 7];
                        // Stages two and three come from slots 76 and 77 regardless of the kind,
                        // so a 1ЭН1 row still passes whatever those slots hold.
                        stageTwoCurrent = sCONFIG[i, 76, 5];
                        stageTwoPower = sCONFIG[i, 76, 6];
                        stageThreeCurrent = sCONFIG[i, 77, 5];
                        stageThreePower = sCONFIG[i, 77, 6];
                        // Heater rows use the eleven-argument call: three stage currents, then
                        // three stage powers, the phase mark and the cabinet name.
                        layoutBuilder.Operational_loadEH(rowIndex, deviceKind, designation, stageOneCurrent, stageTwoCurrent, stageThreeCurrent, stageOnePower, stageTwoPower, stageThreePower, heaterPhase, cabinetName);
                    }

                    // Built only when column 3 is exactly "1", although the current pass counted
                    // any non-empty column 3.
                    if (sCONFIG[i, 85, 1] != "" && sCONFIG[i, 85, 3] == "1") //НХ
                    {
                        designation = "";
                        deviceKind = "";
                        ratedPower = "0";
                        ratedCurrent = "0";
                        reserveMode = "0";
                        phaseMark = "1";

                        rowCounter++;
                        rowIndex = rowCounter;
                        deviceKind = "НХ";
                        designation = sCONFIG[i, 85, 1];
                        ratedCurrent = sCONFIG[i, 85, 5];
                        ratedPower = sCONFIG[i, 85, 6];
                        phaseMark = sCONFIG[i, 85, 7];
                        layoutBuilder.Operational_load(rowIndex, deviceKind, designation, "", "", ratedCurrent, ratedPower, phaseMark, reserveMode, "", "", "", "", cabinetName, "", "", "", "", "", "");
                    }

                    // Slot 98 row, same pattern as slot 85: reset, take the next row number, copy
                    // columns 1, 5, 6 and 7.
                    if (sCONFIG[i, 98, 1] != "" && sCONFIG[i, 98, 3] == "1") //НУ
                    {
                        designation = "";
                        deviceKind = "";
                        ratedPower = "0";
                        ratedCurrent = "0";
                        reserveMode = "0";
                        phaseMark = "1";

                        rowCounter++;
                        rowIndex = rowCounter;
                        deviceKind = "НУ";
                        designation = sCONFIG[i, 98, 1];
                        ratedCurrent = sCONFIG[i, 98, 5];
                        ratedPower = sCONFIG[i, 98, 6];
                        phaseMark = sCONFIG[i, 98, 7];
                        layoutBuilder.Operational_load(rowIndex, deviceKind, designation, "", "", ratedCurrent, ratedPower, phaseMark, reserveMode, "", "", "", "", cabinetName, "", "", "", "", "", "");
                    }



                    // Slot 115 row with the same reset-and-copy pattern.
                    if (sCONFIG[i, 115, 1] != "" && sCONFIG[i, 115, 3] == "1") //НО2
                    {
                        designation = "";
                        deviceKind = "";
                        ratedPower = "0";
                        ratedCurrent = "0";
                        reserveMode = "0";
                        phaseMark = "1";

                        rowCounter++;
                        rowIndex = rowCounter;
                        deviceKind = "НО2";
                        designation = sCONFIG[i, 115, 1];
                        ratedCurrent = sCONFIG[i, 115, 5];
                        ratedPower = sCONFIG[i, 115, 6];
                        phaseMark = sCONFIG[i, 115, 7];
                        layoutBuilder.Operational_load(rowIndex, deviceKind, designation, "", "", ratedCurrent, ratedPower, phaseMark, reserveMode, "", "", "", "", cabinetName, "", "", "", "", "", "");



                    } //НО2

                    // Slot 123 heater row, kinds 2ЭН1 to 2ЭН3, with stage values from slots 125
                    // and 126.
                    if (sCONFIG[i, 123, 1] != "" && (sCONFIG[i, 123, 3] == "1" || sCONFIG[i, 123, 3] == "2" || sCONFIG[i, 123, 3] == "3"))
                    {
                        designation = "";
                        deviceKind = "";
                        string stageOneCurrent = "0";
                        string stageOnePower = "0";
                        string heaterPhase = "1";
                        string stageTwoCurrent = "0";
                        string stageTwoPower = "0";
                        string stageThreeCurrent = "0";
                        string stageThreePower = "0";

                        rowCounter++;
                        rowIndex = rowCounter;
                        if (sCONFIG[i, 123, 3] == "1")
                        {
                            deviceKind = "2ЭН1";
                        }
                        if (sCONFIG[i, 123, 3] == "2")
                        {
                            deviceKind = "2ЭН2";
                        }
                        if (sCONFIG[i, 123, 3] == "3")
                        {
                            deviceKind = "2ЭН3";
                        }
                        designation = sCONFIG[i, 123, 1];
                        stageOneCurrent = sCONFIG[i, 123, 5];
                        stageOnePower = sCONFIG[i, 123, 6];
                        heaterPhase = sCONFIG[i, 123, 7];
                        stageTwoCurrent = sCONFIG[i, 125, 5];
                        stageTwoPower = sCONFIG[i, 125, 6];
                        stageThreeCurrent = sCONFIG[i, 126, 5];
                        stageThreePower = sCONFIG[i, 126, 6];
                        layoutBuilder.Operational_loadEH(rowIndex, deviceKind, designation, stageOneCurrent, stageTwoCurrent, stageThreeCurrent, stageOnePower, stageTwoPower, stageThreePower, heaterPhase, cabinetName);
                    }

                    // Slot 160 row with kind "В", built like slot 128 with these differences: fc
                    // comes from slot 162, and drives come from slots 15 and 168, matched against
                    // the "В2т"/"В3т" families. There are no thermostat or pds fields.
                    if (sCONFIG[i, 160, 1] != "" && (sCONFIG[i, 160, 3] == "1" || sCONFIG[i, 160, 3] == "2")) //Введенный автомат 1P
                    {
                        designation = "";
                        deviceKind = "";
                        ratedPower = "0";
                        ratedCurrent = "0";
                        reserveMode = "0";
                        phaseMark = "1";

                        // Thermostat and pds are not reset here because this row passes literal ""
                        // for them.
                        fcDesignation = "";
                        fcType = "";
                        damperDesignation = "";
                        damperType = "";
                        damperScheme = "";
                        secondDamperDesignation = "";
                        secondDamperType = "";
                        secondDamperScheme = "";

                        rowCounter++;
                        rowIndex = rowCounter;
                        deviceKind = "В";
                        designation = sCONFIG[i, 160, 1];
                        if (sCONFIG[i, 160, 3] == "2")
                        {
                            designation = sCONFIG[i, 160, 1] + ".1"; //если 2-х полюсный автомат, то добавляем в позобозначение точку первую
                        }
                        if (sCONFIG[i, 162, 1] != "" && (sCONFIG[i, 162, 3] == "1" || sCONFIG[i, 162, 3] == "2"))
                        {
                            fcDesignation = sCONFIG[i, 162, 1];
                            fcType = sCONFIG[i, 162, 2];
                        }

                        ratedCurrent = sCONFIG[i, 160, 5];
                        ratedPower = sCONFIG[i, 160, 6];
                        phaseMark = sCONFIG[i, 160, 7];

                        if (sCONFIG[i, 160, 3] == "1")
                        {
                            reserveMode = "0";
                        }
                        if (sCONFIG[i, 160, 3] == "2")
                        {
                            reserveMode = "1";
                        }



                        // Single slot-160 row: slot 168 column 3 "" or "0" takes the drive from
                        // slot 15, and "1" takes it from slot 168. The scheme names follow the
                        // slot-128 case.
                        if (sCONFIG[i, 15, 1] != "" && sCONFIG[i, 15, 3] == "1" && sCONFIG[i, 160, 3] == "1")
                        {
                            if (sCONFIG[i, 168, 3] == "" || sCONFIG[i, 168, 3] == "0")
                            {
                                if (sCONFIG[i, 15, 4] == "220" && (sCONFIG[i, 15, 8] == "В2т" || sCONFIG[i, 15, 8] == "В2т + DO" || sCONFIG[i, 15, 8] == "В2т + 2DO"))
                                {
                                    damperScheme = "1Y_220";
                                    damperDesignation = sCONFIG[i, 15, 1];
                                    damperType = sCONFIG[i, 15, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 15, 4] == "24" && (sCONFIG[i, 15, 8] == "В2т" || sCONFIG[i, 15, 8] == "В2т + DO" || sCONFIG[i, 15, 8] == "В2т + 2DO"))
                                {
                                    damperScheme = "1Y_24";
                                    damperDesignation = sCONFIG[i, 15, 1];
                                    damperType = sCONFIG[i, 15, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 15, 4] == "220" && (sCONFIG[i, 15, 8] == "В3т" || sCONFIG[i, 15, 8] == "В3т + DO" || sCONFIG[i, 15, 8] == "В3т + 2DO"))
                                {
                                    damperScheme = "1Y_220_3";
                                    damperDesignation = sCONFIG[i, 15, 1];
                                    damperType = sCONFIG[i, 15, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 15, 4] == "24" && (sCONFIG[i, 15, 8] == "В3т" || sCONFIG[i, 15, 8] == "В3т + DO" || sCONFIG[i, 15, 8] == "В3т + 2DO"))
                                {
                                    damperScheme = "1Y_24_3";
                                    damperDesignation = sCONFIG[i, 15, 1];
                                    damperType = sCONFIG[i, 15, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";

                                }
                            }

                            //Если установлен доп АПК
                            if (sCONFIG[i, 168, 3] == "1")
                            {
                                if (sCONFIG[i, 168, 4] == "220" && (sCONFIG[i, 168, 8] == "В2т" || sCONFIG[i, 168, 8] == "В2т + DO" || sCONFIG[i, 168, 8] == "В2т + 2DO"))
                                {
                                    damperScheme = "1Y_220";
                                    damperDesignation = sCONFIG[i, 168, 1];
                                    damperType = sCONFIG[i, 168, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 168, 4] == "24" && (sCONFIG[i, 168, 8] == "В2т" || sCONFIG[i, 168, 8] == "В2т + DO" || sCONFIG[i, 168, 8] == "В2т + 2DO"))
                                {
                                    damperScheme = "1Y_24";
                                    damperDesignation = sCONFIG[i, 168, 1];
                                    damperType = sCONFIG[i, 168, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 168, 4] == "220" && (sCONFIG[i, 168, 8] == "В3т" || sCONFIG[i, 168, 8] == "В3т + DO" || sCONFIG[i, 168, 8] == "В3т + 2DO"))
                                {
                                    damperScheme = "1Y_220_3";
                                    damperDesignation = sCONFIG[i, 168, 1];
                                    damperType = sCONFIG[i, 168, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 168, 4] == "24" && (sCONFIG[i, 168, 8] == "В3т" || sCONFIG[i, 168, 8] == "В3т + DO" || sCONFIG[i, 168, 8] == "В3т + 2DO"))
                                {
                                    damperScheme = "1Y_24_3";
                                    damperDesignation = sCONFIG[i, 168, 1];
                                    damperType = sCONFIG[i, 168, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";

                                }

                            }
                        }

                        // Paired slot-160 rows use 1YR_ names for a slot-15 drive and plain 1Y_
                        // names when slot 168 is active.
                        if (sCONFIG[i, 15, 1] != "" && sCONFIG[i, 15, 3] == "1" && sCONFIG[i, 160, 3] == "2")
                        {
                            if (sCONFIG[i, 168, 3] == "" || sCONFIG[i, 168, 3] == "0")
                            {
                                if (sCONFIG[i, 15, 4] == "220" && (sCONFIG[i, 15, 8] == "В2т" || sCONFIG[i, 15, 8] == "В2т + DO" || sCONFIG[i, 15, 8] == "В2т + 2DO"))
                                {
                                    damperScheme = "1YR_220";
                                    damperDesignation = sCONFIG[i, 15, 1];
                                    damperType = sCONFIG[i, 15, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 15, 4] == "24" && (sCONFIG[i, 15, 8] == "В2т" || sCONFIG[i, 15, 8] == "В2т + DO" || sCONFIG[i, 15, 8] == "В2т + 2DO"))
                                {
                                    damperScheme = "1YR_24";
                                    damperDesignation = sCONFIG[i, 15, 1];
                                    damperType = sCONFIG[i, 15, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 15, 4] == "220" && (sCONFIG[i, 15, 8] == "В3т" || sCONFIG[i, 15, 8] == "В3т + DO" || sCONFIG[i, 15, 8] == "В3т + 2DO"))
                                {
                                    damperScheme = "1YR_220_3";
                                    damperDesignation = sCONFIG[i, 15, 1];
                                    damperType = sCONFIG[i, 15, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 15, 4] == "24" && (sCONFIG[i, 15, 8] == "В3т" || sCONFIG[i, 15, 8] == "В3т + DO" || sCONFIG[i, 15, 8] == "В3т + 2DO"))
                                {
                                    damperScheme = "1YR_24_3";
                                    damperDesignation = sCONFIG[i, 15, 1];
                                    damperType = sCONFIG[i, 15, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";

                                }
                            }

                            //Если установлен доп АПК
                            if (sCONFIG[i, 168, 3] == "1")
                            {
                                if (sCONFIG[i, 168, 4] == "220" && (sCONFIG[i, 168, 8] == "В2т" || sCONFIG[i, 168, 8] == "В2т + DO" || sCONFIG[i, 168, 8] == "В2т + 2DO"))
                                {
                                    damperScheme = "1Y_220";
                                    damperDesignation = sCONFIG[i, 168, 1];
                                    damperType = sCONFIG[i, 168, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 168, 4] == "24" && (sCONFIG[i, 168, 8] == "В2т" || sCONFIG[i, 168, 8] == "В2т + DO" || sCONFIG[i, 168, 8] == "В2т + 2DO"))
                                {
                                    damperScheme = "1Y_24";
                                    damperDesignation = sCONFIG[i, 168, 1];
                                    damperType = sCONFIG[i, 168, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 168, 4] == "220" && (sCONFIG[i, 168, 8] == "В3т" || sCONFIG[i, 168, 8] == "В3т + DO" || sCONFIG[i, 168, 8] == "В3т + 2DO"))
                                {
                                    damperScheme = "1Y_220_3";
                                    damperDesignation = sCONFIG[i, 168, 1];
                                    damperType = sCONFIG[i, 168, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";
                                }

                                if (sCONFIG[i, 168, 4] == "24" && (sCONFIG[i, 168, 8] == "В3т" || sCONFIG[i, 168, 8] == "В3т + DO" || sCONFIG[i, 168, 8] == "В3т + 2DO"))
                                {
                                    damperScheme = "1Y_24_3";
                                    damperDesignation = sCONFIG[i, 168, 1];
                                    damperType = sCONFIG[i, 168, 2];
                                    secondDamperDesignation = "";
                                    secondDamperType = "";

                                }

                            }
                        }

                        // Same positional call as for slot 128, with thermostat and pds passed as
                        // "".
                        layoutBuilder.Operational_load(rowIndex, deviceKind, designation, fcDesignation, fcType, ratedCurrent, ratedPower, phaseMark, reserveMode, "", "", damperDesignation, damperType, cabinetName, "", "", damperScheme, secondDamperDesignation, secondDamperType, secondDamperScheme);
                    } //Блок на IВ NBV

                    // Second row of a slot-160 pair, with the ".2" designation and reserve mode
                    // "2".
                    if (sCONFIG[i, 160, 1] != "" && (sCONFIG[i, 160, 3] == "2"))
                    {
                        designation = "";
                        deviceKind = "";
                        ratedPower = "0";
                        ratedCurrent = "0";
                        reserveMode = "0";
                        phaseMark = "1";

                        fcDesignation = "";
                        fcType = "";
                        damperDesignation = "";
                        damperType = "";
                        damperScheme = "";
                        secondDamperDesignation = "";
                        secondDamperType = "";
                        secondDamperScheme = "";

                        rowCounter++;
                        rowIndex = rowCounter;
                        deviceKind = "В";
                        designation = sCONFIG[i, 160, 1] + ".2";
                        if (sCONFIG[i, 162, 1] != "" && (sCONFIG[i, 162, 3] == "1" || sCONFIG[i, 162, 3] == "2"))
                        {
                            fcDesignation = sCONFIG[i, 162, 1];
                            fcType = sCONFIG[i, 162, 2];
                        }

                        ratedCurrent = sCONFIG[i, 160, 5];
                        ratedPower = sCONFIG[i, 160, 6];
                        phaseMark = sCONFIG[i, 160, 7];
                        reserveMode = "2"; //IHL у основного рубильника

                        // Drives on this second row need slot 15 named and active and slot 168
                        // active. The damper then comes from slot 168, and the second damper from
                        // slot 15 for the В2т family only.
                        if (sCONFIG[i, 15, 1] != "" && sCONFIG[i, 15, 3] == "1")
                        {
                            if (sCONFIG[i, 168, 3] == "1")
                            {
                                if (sCONFIG[i, 168, 4] == "220" && (sCONFIG[i, 168, 8] == "В2т" || sCONFIG[i, 168, 8] == "В2т + DO" || sCONFIG[i, 168, 8] == "В2т + 2DO"))
                                {
                                    damperScheme = "1Y_220";
                                    damperDesignation = sCONFIG[i, 168, 1];
                                    damperType = sCONFIG[i, 168, 2];
                                }
                                if (sCONFIG[i, 168, 4] == "24" && (sCONFIG[i, 168, 8] == "В2т" || sCONFIG[i, 168, 8] == "В2т + DO" || sCONFIG[i, 168, 8] == "В2т + 2DO"))
                                {
                                    damperScheme = "1Y_24";
                                    damperDesignation = sCONFIG[i, 168, 1];
                                    damperType = sCONFIG[i, 168, 2];
                                }
                                if (sCONFIG[i, 168, 4] == "220" && (sCONFIG[i, 168, 8] == "В3т" || sCONFIG[i, 168, 8] == "В3т + DO" || sCONFIG[i, 168, 8] == "В3т + 2DO"))
                                {
                                    damperScheme = "1Y_220_3";
                                    damperDesignation = sCONFIG[i, 168, 1];
                                    damperType = sCONFIG[i, 168, 2];
                                }
                                if (sCONFIG[i, 168, 4] == "24" && (sCONFIG[i, 168, 8] == "В3т" || sCONFIG[i, 168, 8] == "В3т + DO" || sCONFIG[i, 168, 8] == "В3т + 2DO"))
                                {
                                    damperScheme = "1Y_24_3";
                                    damperDesignation = sCONFIG[i, 168, 1];
                                    damperType = sCONFIG[i, 168, 2];
                                }
                                if (sCONFIG[i, 15, 4] == "220" && (sCONFIG[i, 15, 8] == "В2т" || sCONFIG[i, 15, 8] == "В2т + DO" || sCONFIG[i, 15, 8] == "В2т + 2DO"))
                                {
                                    secondDamperScheme = "2Y_220";
                                    secondDamperDesignation = sCONFIG[i, 15, 1];
                                    secondDamperType = sCONFIG[i, 15, 2];
                                }
                                if (sCONFIG[i, 15, 4] == "24" && (sCONFIG[i, 15, 8] == "В2т" || sCONFIG[i, 15, 8] == "В2т + DO" || sCONFIG[i, 15, 8] == "В2т + 2DO"))
                                {
                                    secondDamperScheme = "2Y_24";
                                    secondDamperDesignation = sCONFIG[i, 15, 1];
                                    secondDamperType = sCONFIG[i, 15, 2];
                                }
                            }
                        }

                        layoutBuilder.Operational_load(rowIndex, deviceKind, designation, fcDesignation, fcType, ratedCurrent, ratedPower, phaseMark, reserveMode, "", "", damperDesignation, damperType, cabinetName, "", "", damperScheme, secondDamperDesignation, secondDamperType, secondDamperScheme);
                    } //Блок на IВ NBV 2ф



                } //Если блок не пустой

            } //цикл по шкафам

        }//конец проги
    }//конец класса
} // конец простанства имен
