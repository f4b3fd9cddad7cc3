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
    class EquipmentAttributeReader
    {
        public static String[,] LIB_SPEC { get; set; }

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
                        BkX_Array[i] = Convert.ToDouble(BkArray[i].Position.X);
                    }
                    Array.Sort(BkX_Array);
                    List<BlockReference> BKL_1 = new List<BlockReference>();
                    for (int i = 0; i < (BkArray.GetLength(0)); i++)
                    {
                        for (int j = 0; j < (BkArray.GetLength(0)); j++)
                        {
                            if (BkX_Array[i] == Convert.ToDouble(BkArray[j].Position.X))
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
                        BkX_Array_2[e] = Convert.ToDouble(BkArray_2[e].Position.GetCoordinate(0));
                        dxx = 0;
                        H_1 = "";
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
                                            H_1 = (obAr.TextString);
                                        }
                                    }
                                }
                                foreach (ObjectId arId in BkArray_2[e].AttributeCollection)
                                {
                                    AttributeReference obAr = acTrans.GetObject(arId, OpenMode.ForWrite) as AttributeReference;
                                    if (obAr != null)
                                    {
                                        if (obAr.Tag == Attrib1)
                                        {
                                            if (obAr.TextString == Type)
                                            {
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

        public void CalculateDiameterWidth(List<BlockReference> EQ_List, double dWidthOne, out double dWidth)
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
                            BkX_Array[i] = Convert.ToDouble(BkArray[i].Position.X);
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

        public void CalculateEquipmentWidth(List<BlockReference> EQ_List, double dWidthOne, out double dWidth)
        {
            dWidth = 0;
            if (EQ_List != null)
            {
                BlockReference[] BkArray = EQ_List.ToArray();
                double N1 = Convert.ToDouble(BkArray.GetLength(0));
                dWidth = dWidthOne * N1;
            }
        }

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
                            BkX_Array[i] = Convert.ToDouble(BkArray[i].Position.X);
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
