/*
 * Builds an equipment specification for the model space of the active drawing and writes it as a
 * semicolon-separated CSV. Fu_SaveSpec sorts each block reference into the groups of EQ_Groups by
 * block name. For each group it asks Fu_ListEQ for the type attribute values, and for each
 * distinct type it asks Fu_SpecEQ for the comma-joined designations and the count. After a group's
 * types it adds that group's DIN-rail width from one of three width methods, and the summed width
 * becomes the last row. The rows are kept in LIB_SPEC as well as written to the file.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using DG = Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using App.Placeholders;

namespace App.Placeholders
{
    /// <summary>
    /// The instance methods use no instance state, so Fu_SaveSpec creates one instance only to call
    /// them.
    /// </summary>
    class EquipmentAttributeReader
    {
        /// <summary>
        /// Last generated specification as rows × 3 columns (designation, type, count), header
        /// first and DIN length last; replaced on every Fu_SaveSpec call.
        /// </summary>
        public static String[,] LIB_SPEC { get; set; }

        // Группы оборудования спецификации: блоки, атрибут обозначения, атрибут типа, ширина одного аппарата на DIN-рейке, мм
        public static Tuple<string, string, string, double>[] EQ_Groups = new Tuple<string, string, string, double>[]
        {
            Tuple.Create(" QS QS1F ", "QS", "TYPE", 54.0),
            Tuple.Create(" QFM QF1P QF3P ", "QF", "TYPE", 18.0),
            Tuple.Create(" FU FU1 ", "FU", "TYPE", 18.0),
            Tuple.Create(" KM ", "KM", "TYPE", 45.0),
            Tuple.Create(" K4P K2P K2P2 K2P3 K2P4 K2P5 K2P31 ", "K", "TYPE", 16.0),
            Tuple.Create(" KV ", "KV", "TYPE", 22.5),
            Tuple.Create(" HL_AL HLG HLR HL_ALEH ", "HL", "TYPE", 0.0),
            Tuple.Create(" SA_HL ", "SA", "TYPE", 0.0),
            Tuple.Create(" KLEMX1 KLEMX2 KLEMX3 KLEMX4 KLEMX5 ", "XN", "TYPE", 0.0),
            Tuple.Create(" POL648_10 POL648_80 POL955 POL945 POL925 ", "N_MOD", "MOD_TYPE", 0.0)
        };

        /// <summary>
        /// Создание спецификации активного чертежа рядом с ним
        /// </summary>
        public static void Specif()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            string sName = acDoc.Name;
            // Only a lowercase ".dwg" suffix is removed, e.g. board.dwg gives board_SPEC.csv,
            // while board.DWG gives board.DWG_SPEC.csv.
            if (sName.EndsWith(".dwg"))
            {
                sName = sName.Substring(0, sName.Length - 4);
            }
            Fu_SaveSpec(sName + "_SPEC.csv");
        }

        /// <summary>
        /// Таблица спецификации пространства модели в LIB_SPEC и в файл (;-разделитель, UTF-8 с BOM)
        /// </summary>
        public static void Fu_SaveSpec(string sPath)
        {
            EquipmentAttributeReader reader = new EquipmentAttributeReader();
            // One list per group, index-aligned with EQ_Groups; every list is created even when it
            // stays empty, so the later methods receive an empty list rather than null.
            List<BlockReference>[] EQ_Lists = new List<BlockReference>[EQ_Groups.Length];
            for (int g = 0; g < EQ_Groups.Length; g++)
            {
                EQ_Lists[g] = new List<BlockReference>();
            }

            List<string[]> rows = new List<string[]>();
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            // The lock and this outer transaction stay open while the reader methods run, so their
            // own lock and transaction calls nest inside these.
            using (DocumentLock acLckDoc = acDoc.LockDocument())
            {
                Database acCurDb = acDoc.Database;
                using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                {
                    BlockTable bt = (BlockTable)acTrans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead);
                    BlockTableRecord btr = (BlockTableRecord)acTrans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                    // Only entities placed directly in model space are checked; blocks nested
                    // inside other block definitions and paper-space layouts are not scanned.
                    foreach (ObjectId id in btr)
                    {
                        BlockReference blk = acTrans.GetObject(id, OpenMode.ForRead) as BlockReference;
                        if (blk != null)
                        {
                            for (int g = 0; g < EQ_Groups.Length; g++)
                            {
                                // Names are padded with spaces on both sides so only a whole name
                                // matches: "K2P" matches " K2P " in the K group but not the start
                                // of "K2P2". A name listed in several groups would be added to
                                // each of them.
                                if (EQ_Groups[g].Item1.Contains(" " + blk.Name + " "))
                                {
                                    EQ_Lists[g].Add(blk);
                                }
                            }
                        }
                    }

                    rows.Add(new string[] { "Обозначение", "Тип", "Кол-во" });
                    double dDin = 0;
                    for (int g = 0; g < EQ_Groups.Length; g++)
                    {
                        // sTypes holds one entry per type attribute in the group, duplicates
                        // included; sDone keeps the first-seen order and lets each type produce
                        // exactly one row.
                        reader.Fu_ListEQ(EQ_Lists[g], EQ_Groups[g].Item3, out List<string> sTypes);
                        List<string> sDone = new List<string>();
                        foreach (string sType in sTypes)
                        {
                            if (!sDone.Contains(sType))
                            {
                                sDone.Add(sType);
                                // Item3 is the type tag and Item2 the designation tag, so for the
                                // QF group a row might read "QF1, QF2", the type text, 2.
                                reader.Fu_SpecEQ(EQ_Lists[g], EQ_Groups[g].Item3, EQ_Groups[g].Item2, sType, out string Pos, out int N1);
                                rows.Add(new string[] { Pos, sType, Convert.ToString(N1) });
                            }
                        }

                        double dWidth = 0;
                        // Terminals and modules are measured from attribute values; all other
                        // groups use count × Item4, so groups whose Item4 is 0.0 add nothing.
                        if (EQ_Groups[g].Item2 == "XN")
                        {
                            reader.CalculateTerminalWidth(EQ_Lists[g], EQ_Groups[g].Item4, out dWidth);
                        }
                        else if (EQ_Groups[g].Item2 == "N_MOD")
                        {
                            reader.Fu_WModule(EQ_Lists[g], out dWidth);
                        }
                        else
                        {
                            reader.CalculateEquipmentWidth(EQ_Lists[g], EQ_Groups[g].Item4, out dWidth);
                        }
                        dDin = dDin + dWidth;
                    }
                    // Convert.ToString formats the total with the current culture, so the decimal
                    // separator may be a comma.
                    rows.Add(new string[] { "Длина DIN-рейки, мм", "", Convert.ToString(dDin) });
                    acTrans.Commit();
                }
            }

            // Every row has exactly three cells, header and DIN row included, so the copy fills
            // the whole array.
            LIB_SPEC = new String[rows.Count, 3];
            System.Text.StringBuilder sText = new System.Text.StringBuilder();
            for (int r = 0; r < rows.Count; r++)
            {
                for (int c = 0; c < 3; c++)
                {
                    LIB_SPEC[r, c] = rows[r][c];
                }
                sText.Append(string.Join(";", rows[r]) + "\r\n");
            }
            // UTF8Encoding(true) writes a byte-order mark so readers that check it recognise the
            // Cyrillic header as UTF-8; an existing file at sPath is overwritten.
            System.IO.File.WriteAllText(sPath, sText.ToString(), new System.Text.UTF8Encoding(true));
        }

        /// <summary>
        /// Returns in Pos the designations (Attrib2 tag) of the blocks whose Attrib1 attribute
        /// equals Type, joined by ", " in ascending X order, and returns their count in N1.
        /// </summary>
        public void Fu_SpecEQ(List<BlockReference> EQ_List, string Attrib1, string Attrib2, string Type, out string Pos, out int N1)
        {
            Pos = "";
            N1 = 0;
            string ww1 = "";
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock acLckDoc = acDoc.LockDocument())
            {
                // Get the current database and start a transaction
                Database acCurDb = acDoc.Database;
                using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                {
                    BlockReference[] BkArray = EQ_List.ToArray();
                    double[] BkX_Array = new double[BkArray.GetLength(0)];
                    for (int i = 0; i < (BkArray.GetLength(0)); i++)
                    {
                        BkX_Array[i] = BkArray[i].Position.X;
                    }
                    // The sorted X values fix the order in which blocks are added to BKL_1.
                    Array.Sort(BkX_Array);
                    List<BlockReference> BKL_1 = new List<BlockReference>();
                    for (int i = 0; i < (BkArray.GetLength(0)); i++)
                    {
                        // A repeated X is skipped because the inner loop already added every block
                        // at that X; e.g. X values 30, 10, 10 give both blocks at 10 first, then
                        // the one at 30.
                        if (i > 0 && BkX_Array[i] == BkX_Array[i - 1]) continue;
                        for (int j = 0; j < (BkArray.GetLength(0)); j++)
                        {
                            if (BkX_Array[i] == BkArray[j].Position.X)
                            {
                                BKL_1.Add(BkArray[j]);
                            }
                        }
                    }
                    BlockReference[] BkArray_2 = BKL_1.ToArray();
                    string w_1 = "";
                    string H_1 = "";
                    double[] BkX_Array_2 = new double[BkArray_2.GetLength(0)];
                    double dxx = 0;
                    for (int e = 0; e < (BkArray_2.GetLength(0)); e++)
                    {
                        BkX_Array_2[e] = BkArray_2[e].Position.GetCoordinate(0);
                        dxx = 0;
                        H_1 = "";
                        // A block is read only if its X falls in one of 50 windows starting every
                        // 450 units, dxx-1 < X < dxx+395. The windows do not overlap, so a block
                        // matches at most once. E.g. X=500 passes at dxx=450, X=420 fits no
                        // window, and X above 22445 is never read.
                        for (int j = 1; j <= 50; j++)
                        {
                            if ((BkX_Array_2[e] > (dxx - 1)) && (BkX_Array_2[e] < (395 + dxx)))
                            {
                                foreach (ObjectId arId in BkArray_2[e].AttributeCollection)
                                {
                                    AttributeReference obAr = acTrans.GetObject(arId, OpenMode.ForRead) as AttributeReference;
                                    if (obAr != null)
                                    {
                                        if (obAr.Tag == Attrib2)
                                        {
                                            // The designation is read first because the type match
                                            // in the next loop appends it; a block without the
                                            // Attrib2 tag appends an empty string.
                                            H_1 = (obAr.TextString);
                                        }
                                    }
                                }
                                foreach (ObjectId arId in BkArray_2[e].AttributeCollection)
                                {
                                    AttributeReference obAr = acTrans.GetObject(arId, OpenMode.ForRead) as AttributeReference;
                                    if (obAr != null)
                                    {
                                        if (obAr.Tag == Attrib1)
                                        {
                                            if (obAr.TextString == Type)
                                            {
                                                // The first entry gets no separator because w_1
                                                // starts empty; after that w_1 is ", " for every
                                                // later entry.
                                                if (ww1 != "")
                                                {
                                                    w_1 = ", ";
                                                }
                                                ww1 = ww1 + w_1 + H_1;
                                                N1 = N1 + 1;
                                            }
                                        }
                                    }
                                }
                            }
                            dxx = dxx + 450;
                        }
                    }
                    Pos = ww1;
                    acTrans.Commit();
                }
            }
        }
        /// <summary>
        /// Collects the text of every attribute tagged Attrib across the blocks in list order, with
        /// duplicates kept; a block with no such attribute contributes nothing.
        /// </summary>
        public void Fu_ListEQ(List<BlockReference> EQ_List, string Attrib, out List<string> sEQ_list)
        {
            sEQ_list = new List<string>();
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock acLckDoc = acDoc.LockDocument())
            {
                // Get the current database and start a transaction
                Database acCurDb = acDoc.Database;
                using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                {
                    foreach (BlockReference blk in EQ_List)
                    {
                        foreach (ObjectId arId in blk.AttributeCollection)
                        {
                            AttributeReference obAr = acTrans.GetObject(arId, OpenMode.ForRead) as AttributeReference;
                            if (obAr != null)
                            {
                                if (obAr.Tag == Attrib)
                                {
                                    sEQ_list.Add(obAr.TextString);
                                }
                            }
                        }
                    }
                    acTrans.Commit();
                }
            }
        }

        /// <summary>
        /// Sums a width per terminal from its DIAM attribute text. Only the exact strings 2,5
        /// (comma matched literally), 4, 6, 10, 16 and 35 add 5.5 to 16.5 mm; any other value adds
        /// 0. E.g. two terminals of 2,5 and one of 10 give 5.5 + 5.5 + 10.5 = 21.5 mm.
        /// </summary>
        public void CalculateTerminalWidth(List<BlockReference> EQ_List, double dWidthOne, out double dWidth)
        {
            dWidth = 0;
            // A null list returns 0 without locking the document.
            if (EQ_List != null)
            {
                Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                using (DocumentLock acLckDoc = acDoc.LockDocument())
                {
                    // Get the current database and start a transaction
                    Database acCurDb = acDoc.Database;
                    using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                    {
                        BlockReference[] BkArray = EQ_List.ToArray();
                        double[] BkX_Array = new double[BkArray.GetLength(0)];
                        for (int i = 0; i < (BkArray.GetLength(0)); i++)
                        {
                            BkX_Array[i] = BkArray[i].Position.X;
                        }
                        Array.Sort(BkX_Array);
                        for (int i = 0; i < (BkArray.GetLength(0)); i++)
                        {
                            foreach (ObjectId arId in BkArray[i].AttributeCollection)
                            {
                                AttributeReference obAr = acTrans.GetObject(arId, OpenMode.ForRead) as AttributeReference;
                                if (obAr != null)
                                {
                                    if (obAr.Tag == "DIAM")
                                    {
                                        if (obAr.TextString == "2,5")
                                        {
                                            dWidth = dWidth + 5.5;
                                        }
                                        if (obAr.TextString == "4")
                                        {
                                            dWidth = dWidth + 6.5;
                                        }

                                        if (obAr.TextString == "6")
                                        {
                                            dWidth = dWidth + 8.5;
                                        }
                                        if (obAr.TextString == "10")
                                        {
                                            dWidth = dWidth + 10.5;
                                        }
                                        if (obAr.TextString == "16")
                                        {
                                            dWidth = dWidth + 12.5;
                                        }
                                        if (obAr.TextString == "35")
                                        {
                                            dWidth = dWidth + 16.5;
                                        }
                                    }
                                }
                            }
                        }
                        acTrans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Width is the block count times the per-device width, e.g. 3 QF blocks × 18.0 = 54 mm; an
        /// empty or null list gives 0.
        /// </summary>
        public void CalculateEquipmentWidth(List<BlockReference> EQ_List, double dWidthOne, out double dWidth)
        {
            dWidth = 0;
            if (EQ_List != null)
            {
                BlockReference[] BkArray = EQ_List.ToArray();
                double N1 = BkArray.GetLength(0);
                dWidth = dWidthOne * N1;
            }
        }

        /// <summary>
        /// Sums module widths from the MOD_TYPE text: POL945.00/STD and POL925.00/STD add 72,
        /// POL955.00/STD adds 108, and any other text adds 0. E.g. one 955 and one 945 give 180.
        /// </summary>
        public void Fu_WModule(List<BlockReference> EQ_List, out double dWidth)
        {
            dWidth = 0;
            if (EQ_List != null)
            {
                Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                using (DocumentLock acLckDoc = acDoc.LockDocument())
                {
                    // Get the current database and start a transaction
                    Database acCurDb = acDoc.Database;
                    using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                    {
                        BlockReference[] BkArray = EQ_List.ToArray();
                        double[] BkX_Array = new double[BkArray.GetLength(0)];
                        for (int i = 0; i < (BkArray.GetLength(0)); i++)
                        {
                            BkX_Array[i] = BkArray[i].Position.X;
                        }
                        Array.Sort(BkX_Array);

                        for (int i = 0; i < (BkArray.GetLength(0)); i++)
                        {
                            foreach (ObjectId arId in BkArray[i].AttributeCollection)
                            {
                                AttributeReference obAr = acTrans.GetObject(arId, OpenMode.ForRead) as AttributeReference;
                                if (obAr != null)
                                {
                                    if (obAr.Tag == "MOD_TYPE")
                                    {
                                        if (obAr.TextString == "POL945.00/STD")
                                        {
                                            dWidth = dWidth + 72;
                                        }

                                        if (obAr.TextString == "POL955.00/STD")
                                        {
                                            dWidth = dWidth + 108;
                                        }
                                        if (obAr.TextString == "POL925.00/STD")
                                        {
                                            dWidth = dWidth + 72;
                                        }
                                    }
                                }
                            }
                        }
                        acTrans.Commit();
                    }
                }
            }
        }
    }
}
