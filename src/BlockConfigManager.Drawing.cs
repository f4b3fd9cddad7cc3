/*
 * Implements the DWGD command. It copies every block table record of the library file DWG_LIB.dwg
 * into the active drawing, then builds schematics from block references whose attribute texts it
 * fills in. A first transaction walks BlockLayoutBuilder.tBlocks over 40 cabinet columns of 60
 * rows each. After LayoutHelper.Logic2 runs, a second transaction walks LayoutHelper.tBlocks2 over
 * 20 columns of 150 rows, placed to the right of the counted first-pass cabinets. Afterwards the
 * CircuitMarker routines run, FORMAT_A1 title blocks get a project code, and the user may queue a
 * SAVEAS and save a specification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;



namespace App.Placeholders
{
    public partial class BlockConfigManager
    {
        /// <summary>
        /// Registers DWGD as an AutoCAD command. No CommandFlags are given, so it runs in the
        /// context of the active document. Strings handed to SendStringToExecute are queued and run
        /// only after this method has returned and the command has ended.
        /// </summary>
        [CommandMethod("DWGD")]
        public static void DWGDiagram()
        {    
            // Path1 is called first, before path_n1 is read on the next statement to build the
            // library path. Moving the path construction above this call would read path_n1 before
            // Path1 has run.
            Path1();

            // Appends the library file name to path_n1 with a forward slash, so a path_n1 of lib
            // gives lib/DWG_LIB.dwg. The file name itself is fixed here.
            string dwgPath = path_n1 + "/DWG_LIB.dwg";

            // Creates a database with no default drawing content and with no document attached.
            // ReadDwgFile needs such a database to load an external file without opening it in the
            // editor.
            Database libDb = new Database(false, true);
            // Reads the library file. FileShare.ReadWrite lets the read succeed while another
            // process has the file open for writing, and the third argument allows code page
            // conversion. If the file is missing or unreadable, this call throws and the command
            // stops before the active drawing is touched.
            libDb.ReadDwgFile(dwgPath, FileShare.ReadWrite, true, "");                      //Считаем библиотеку

            // ObjectIds is a static member of the class, since this static method uses it
            // unqualified. A fresh collection replaces it on every run, so the clone below copies
            // only the ids read from the library in this run. Any other code reading ObjectIds
            // later sees this run's ids.
            ObjectIds = new ObjectIdCollection();      


            // A transaction over the library database that only enumerates its block table. It
            // opens nothing for write, so committing it leaves the library file unchanged.
            using (Transaction tr = libDb.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)tr.GetObject(libDb.BlockTableId, OpenMode.ForRead);
                // Adds the id of every record the library's block table enumerates, with no
                // filtering by name, so the clone step copies each one of them into the active
                // drawing.
                foreach (ObjectId libBlockId in bt)                                                        //Собираем id блоков из библиотеки
                {
                    ObjectIds.Add(libBlockId);
                }
                // Ends the read-only transaction normally before the library ids are used against
                // the active drawing.
                tr.Commit();
            }
  

            // The document that is active when the command runs. The clone, both passes, the
            // marking, the title block update and the queued save all act on this one document.
            Document doc = Application.DocumentManager.MdiActiveDocument; 
            // The lock is held until the end of the method. It covers the clone, both insertion
            // passes, the marker calls and the title block update. Strings passed to
            // SendStringToExecute run only after the method returns, by which time the using block
            // has released the lock.
            using (DocumentLock docLock = doc.LockDocument())
            {
                //Вставляем блоки из библиотеки в новый чертеж
                Database db = doc.Database;

                // With an empty collection the clone is skipped. In that case every block name in
                // the tables must already be defined in the active drawing, or the block table
                // lookups in the passes throw.
                if (ObjectIds.Count != 0)
                {
                    // WblockCloneObjects needs an IdMapping in which to record which library id
                    // became which new id in the active drawing.
                    IdMapping idMap = new IdMapping();
                    // Copies the collected records into the active drawing's block table across
                    // databases. DuplicateRecordCloning.Replace overwrites any definition of the
                    // same name already in the drawing with the library version, so the inserts
                    // below use the library's geometry and attribute definitions. The final false
                    // asks for id translation that is not deferred.
                    db.WblockCloneObjects(ObjectIds, db.BlockTableId, idMap, DuplicateRecordCloning.Replace, false);
                }
                // Releases the library database once cloning is done. The ids still held in
                // ObjectIds belong to that database, not to the active drawing.
                libDb.Dispose();

                // Takes the editor of the same active document in order to print a status line to
                // its command line.
                Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
                // Prints a line saying the library is loaded. It is printed whether or not any
                // records were actually cloned.
                editor.WriteMessage("\nБиблиотека загружена");


                // Current and power figures for the input labels. cur1 and pow1 appear when
                // sCONFIG[1, 0, 2] is "2", cur2_sdv and pow2_sdv when it is "1", and cur2 and pow2
                // go on the second-input block. All of them are set from BlockLayoutBuilder before
                // the first pass begins.
                double cur1 = 0;             
                double cur2 = 0;             
                double pow1 = 0;             
                double pow2 = 0;             
                // The two _sdv values are the second-input figures with a margin added; they are
                // used only when the first-input block shows second-input values.
                double cur2_sdv = 0;             
                double pow2_sdv = 0;             

                // res_name1 to res_name3 hold texts from sCONFIG that are joined into system
                // names, cable marks and cable labels. hs1 holds the block name of the current
                // first-pass row.
                string res_name1;       
                string res_name2;       
                string res_name3;       
                string hs1;             
                // x_cab is the X origin of the current cabinet column. x_kod1 and x_kod2 are the
                // row's X offset and Y position read from the table.
                double x_cab = 0;       
                double x_kod1 = 0;      
                double x_kod2 = 0;      
                // kol_ref counts the first-pass cabinets whose row 1 block name is not the empty
                // string. The second pass uses it to place its columns after theirs.
                double kol_ref = 0;        

                // Has four slots, so the phases can be indexed 1 to 3 like the input arrays. Slot
                // 0 keeps its initial value of 0.
                double[] phaseCurrents = new double[4]; 


                // Max covers every element of InputOneCurrents, index 0 included. The maximum is
                // rounded to two decimals and then 2 is added, so a maximum of 12.3456 gives 12.35
                // and then 14.35. Max throws on an empty array.
                cur1 = Math.Round(BlockLayoutBuilder.InputOneCurrents.Max(), 2)+2;                      //Опред. номинальный ток по фазам
                // Takes element 1 of InputPowers, rounds it to two decimals and adds 0.2, so an
                // input of 5 gives 5.2. Convert.ToString later prints this value using the current
                // culture's decimal separator.
                pow1 = Math.Round(BlockLayoutBuilder.InputPowers[1], 2)+0.2;                       //Опред. номинальные мощности по фазам
                // Maximum over all of InputTwoCurrents, rounded to two decimals with no margin
                // added. For example, 8.004 gives 8, which prints as 8.
                cur2 = Math.Round(BlockLayoutBuilder.InputTwoCurrents.Max(), 2);                       //Опред. номинальный ток 2-го ввода
                // Element 2 of InputPowers, rounded to two decimals. It is printed unchanged in
                // the POW_INP2 attribute.
                pow2 = Math.Round(BlockLayoutBuilder.InputPowers[2], 2);                           //Опред. номинальная мощность 2-го ввода
                // Per-phase sums of the two inputs; for example, 10 and 4 on phase 1 give 14.
                // Indices 1 to 3 are read here, so each input array needs at least four elements.
                phaseCurrents[1] = BlockLayoutBuilder.InputOneCurrents[1] + BlockLayoutBuilder.InputTwoCurrents[1];                      //Опред. номинальные токи
                phaseCurrents[2] = BlockLayoutBuilder.InputOneCurrents[2] + BlockLayoutBuilder.InputTwoCurrents[2];
                phaseCurrents[3] = BlockLayoutBuilder.InputOneCurrents[3] + BlockLayoutBuilder.InputTwoCurrents[3];


                // The second-input current with a margin of 1, so a cur2 of 8 gives 9. It is shown
                // on PG_1 blocks when sCONFIG[1, 0, 2] is "1".
                cur2_sdv = cur2+1;                                   
                // The second-input power with a margin of 0.2, so a pow2 of 3 gives 3.2. It is
                // used in the same case as cur2_sdv.
                pow2_sdv = pow2+0.2;                                   


                // Reads fixed slots 6, 7 and 8 of sCONFIG[1, 0, ...]. res_name1 goes between a
                // cabinet's Item6 and a row value in names such as name_k1. res_name2 and
                // res_name3 start cable labels such as CABEL and CAB_M1 to CAB_M6.
                res_name1 = sCONFIG[1, 0, 6];                         
                res_name2 = sCONFIG[1, 0, 7];        
                res_name3 = sCONFIG[1, 0, 8];        

                // tBL is indexed [cabinet, row] starting at 1. In each tuple, Item1 is a block
                // name, Item2 an X offset inside the cabinet column, Item3 a Y position, and Item4
                // to Item7 are texts. What those texts mean depends on the block, as the attribute
                // rules below show.
                var tBL = BlockLayoutBuilder.tBlocks;


                //Изменения цепей на схемах
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // Visits cabinets 1 to 40 whether or not they hold any blocks, so tBL must
                    // allow index 40 in its first dimension and index 60 in its second. Each
                    // cabinet's column sits 450 drawing units to the right of the previous one.
                    for (int i = 1; i <= 40; i++)                       // Счетчик шкафов
                    {
                        // Column origin of the cabinet: cabinet 1 sits at 0, cabinet 2 at 450, and
                        // cabinet 4 at 3 × 450 = 1350. Empty cabinets still take up their slot, so
                        // later columns don't shift left.
                        x_cab = (i - 1) * 450;                          //определение координаты блока по X      

                        // Row 60 of each cabinet carries a busbar code in Item4. The terminal
                        // numbering rules compare it with "1-1L1", "1-2L1" and "1-L1" to pick a
                        // series. Row 60 is also visited as an ordinary row by the inner loop.
                        string busbarL1 = tBL[i, 60].Item4;

                        // Counts the cabinet when its row 1 block name is not the empty string. A
                        // null name also passes this test, because null differs from "", so such a
                        // cabinet is counted as well.
                        if (tBL[i, 1].Item1 != "")
                        {
                            kol_ref = (kol_ref + 1);
                        }

                        // Visits rows 1 to 60 of the cabinet. A row produces a block reference
                        // only when its block name passes the check below.
                        for (int i2 = 1; i2 <= 60; i2++)                // Счетчик строк в массиве
                        {
                            // hs1 selects both the block definition to insert and which attribute
                            // rule groups apply to the new reference.
                            hs1 = (tBL[i, i2].Item1);                   //Обращение к переменной в массиве с кортежем
                            x_kod1 = tBL[i, i2].Item2;
                            x_kod2 = tBL[i, i2].Item3;
                            // parB is the row's Item4. Besides feeding attributes, it selects the
                            // system labels further down for fans, pumps, heaters and the
                            // recuperator.
                            string parB = tBL[i, i2].Item4;

                            // Joins row 1's Item6, res_name1 and row 1's Item5, so the value is
                            // the same for every row of a cabinet. With Item6 "P1", res_name1 "-"
                            // and Item5 "A", it is "P1-A".
                            string name_k1 = tBL[i, 1].Item6 + res_name1 + tBL[i, 1].Item5;
                            // Several locals here alias the same tuple items. aa2 is Item5.
                            // terminalType, parB2, parB3 and parB_B are Item6. kw, aa1, aa3, aa4
                            // and nam_klb are Item7. parB5 is Item4. Each rule reads the alias it
                            // names, so repointing one alias changes only the rules that use it.
                            string aa2 = tBL[i, i2].Item5;
                            string terminalType = tBL[i, i2].Item6;
                            string parB2 = tBL[i, i2].Item6;
                            string parB3 = tBL[i, i2].Item6;
                            string kw = tBL[i, i2].Item7;
                            string aa1 = tBL[i, i2].Item7;
                            string aa3 = tBL[i, i2].Item7;
                            string aa4 = tBL[i, i2].Item7;
                            string nam_klb = tBL[i, i2].Item7;
                            string parB5 = tBL[i, i2].Item4;
                            string parB_B = tBL[i, i2].Item6;

                            // A row is drawn only when its block name is not null, not empty and
                            // not "0". Any other name must exist in the drawing's block table. The
                            // indexer used next throws for a name the table doesn't hold, and that
                            // aborts the whole first-pass transaction.
                            if ((hs1 != null) && (hs1 != "") && (hs1 != "0"))
                            {
                                //Блок не пустой - вставляем
                                // открываем таблицу блоков
                                BlockTable blockTable = db.BlockTableId.GetObject(OpenMode.ForRead) as BlockTable;
                                // получаем из таблицы запись для блока, хранящую его содержимое и загружаем определение из таблицы блоков (открытие на чтение)
                                BlockTableRecord blockDefinition = blockTable[hs1].GetObject(OpenMode.ForRead) as BlockTableRecord;
                                // открываем запись пространства модели на запись
                                BlockTableRecord modelSpace = blockTable[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite) as BlockTableRecord;

                                // Places the reference at the cabinet origin plus the row's X
                                // offset, at the row's Y value, with Z at 0. Cabinet 3 with X
                                // offset 120 and Y -800 lands at (1020, -800, 0).
                                Point3d blockPosition = new Point3d(x_cab + x_kod1, x_kod2, 0);
                                // создаем экземпляр блока
                                using (BlockReference blockReference = new BlockReference(blockPosition, blockDefinition.ObjectId))
                                {                                   
                                    // добавляем в запись модели
                                    modelSpace.AppendEntity(blockReference);    
                                    // Registers the new reference with the transaction, so it is
                                    // committed along with it. The reference must be in the
                                    // database before its attribute collection can take the
                                    // attributes added below.
                                    tr.AddNewlyCreatedDBObject(blockReference, true); 

                                    // перебираем в цикле все содерж. объекты в блоке
                                    foreach (ObjectId id in blockDefinition)
                                    {
                                        // Opens each entity of the block definition for read; only
                                        // attribute definitions among them matter here.
                                        DBObject obj = id.GetObject(OpenMode.ForRead); 
                                        // The as cast gives null for any entity that is not an
                                        // attribute definition, and the check below passes such
                                        // entities over.
                                        AttributeDefinition attdef = obj as AttributeDefinition; 

                                        // Constant attribute definitions are displayed from the
                                        // definition itself and get no reference. Each
                                        // non-constant one gets its own attribute reference on
                                        // this insert.
                                        if ((attdef != null) && (!attdef.Constant))
                                        {
                                            using (AttributeReference attrib = new AttributeReference())
                                            {
                                                // Copies the definition's tag, default text and
                                                // style, and places the attribute with the block
                                                // reference's transform so it follows the insert
                                                // point. Any tag that none of the rules below match
                                                // keeps the definition's default text.
                                                attrib.SetAttributeFromBlock(attdef, blockReference.BlockTransform); 

                                                // Уставка значений атрибутов в зависимости от имени блока

                                                // "K1NO", "K1NC", "KM3NO", "K1NOC", "K1NOC1", "K1NOC2" "KM_3NO", "K2NONC"
                                                if ((hs1 == "K1NO") || (hs1 == "K1NC") || (hs1 == "KM3NO") || (hs1 == "K1NOC") || (hs1 == "K1NOC1") || (hs1 == "K1NOC2") || (hs1 == "KM_3NO") || (hs1 == "K2NONC"))
                                                {
                                                    // Relay contact blocks take INDEX from Item4, PG
                                                    // from Item5 and Z from Item7. The rule groups below
                                                    // are all tested in turn for every attribute, not as
                                                    // alternatives. Where two groups set the same tag on
                                                    // the same block, the later group's text is kept.
                                                    if (attrib.Tag == "INDEX") { attrib.TextString = tBL[i, i2].Item4; }
                                                    if (attrib.Tag == "PG") { attrib.TextString = tBL[i, i2].Item5; }
                                                    if (attrib.Tag == "Z") { attrib.TextString = tBL[i, i2].Item7; }
                                                }


                                                // "K2P", "K4P", "K2P2", "K2P5", "KM"
                                                if ((hs1 == "K2P") || (hs1 == "K4P") || (hs1 == "K2P2") || (hs1 == "K2P5") || (hs1 == "KM"))
                                                {
                                                    // Blocks in this group take INDEX from Item4, TYPE
                                                    // from Item7 and VOLT from Item6. A KM block also
                                                    // matches the contactor group further down, which
                                                    // adds DOP.
                                                    if (attrib.Tag == "INDEX") { attrib.TextString = tBL[i, i2].Item4; }
                                                    if (attrib.Tag == "TYPE") { attrib.TextString = tBL[i, i2].Item7; }
                                                    if (attrib.Tag == "VOLT") { attrib.TextString = tBL[i, i2].Item6; }
                                                }


                                                //Блоки "Busbar_3F", "Busbar_1F"
                                                if ((hs1 == "Busbar_3F") || (hs1 == "Busbar_1F"))
                                                {
                                                    // Busbar blocks take their three circuit labels,
                                                    // N_CL01 to N_CL03, from Item4, Item5 and Item6 of
                                                    // the row, in that order.
                                                    if (attrib.Tag == "N_CL01") { attrib.TextString = tBL[i, i2].Item4; }
                                                    if (attrib.Tag == "N_CL02") { attrib.TextString = tBL[i, i2].Item5; }
                                                    if (attrib.Tag == "N_CL03") { attrib.TextString = tBL[i, i2].Item6; }
                                                }


                                                //Блоки "PG_1", "PG_1F1"
                                                if ((hs1 == "PG_1") || (hs1 == "PG_1F1"))
                                                {
                                                    // The first-input label depends on sCONFIG[1, 0, 2].
                                                    // "2" shows pow1 and cur1, "1" shows the
                                                    // second-input figures with their margins, and any
                                                    // other value leaves the definition's default text.
                                                    if (attrib.Tag == "POW_INP1")
                                                    {
                                                        // With pow1 at 5.2 and cur1 at 14.35, the text reads
                                                        // 5.2кВт, 14.35А, using the current culture's
                                                        // decimal separator.
                                                        if (sCONFIG[1, 0, 2] == "2") { attrib.TextString = Convert.ToString(pow1) + "кВт, " + Convert.ToString(cur1) + "А"; }
                                                        // With pow2 at 3 and cur2 at 8, this shows pow2_sdv
                                                        // 3.2 and cur2_sdv 9, giving 3.2кВт, 9А.
                                                        if (sCONFIG[1, 0, 2] == "1") { attrib.TextString = Convert.ToString(pow2_sdv) + "кВт, " + Convert.ToString(cur2_sdv) + "А"; }
                                                    }
                                                    // N_PANEL shows sCONFIG[1, 0, 1] exactly as stored,
                                                    // with no formatting.
                                                    if (attrib.Tag == "N_PANEL") { attrib.TextString = sCONFIG[1, 0, 1]; }
                                                }


                                                //Блоки "PG1_IN2", "PG1_IN2F1"
                                                if ((hs1 == "PG1_IN2") || (hs1 == "PG1_IN2F1"))
                                                {
                                                    // The second-input block shows pow2 and cur2 without
                                                    // margins, for example 3кВт, 8А.
                                                    if (attrib.Tag == "POW_INP2") { attrib.TextString = Convert.ToString(pow2) + "кВт, " + Convert.ToString(cur2) + "А"; }
                                                }


                                                //Блоки "KLEMX1", "KLEMX2", "KLEMX3", "KLEMX4"
                                                if ((hs1 == "KLEMX1") || (hs1 == "KLEMX2") || (hs1 == "KLEMX3") || (hs1 == "KLEMX4"))
                                                {
                                                    // Terminal strip blocks take TYPE from Item6 and
                                                    // DIAM from Item7. KLEMX1, KLEMX2 and KLEMX4 also
                                                    // get an X1 heading on particular rows further down.
                                                    if (attrib.Tag == "TYPE") { attrib.TextString = terminalType; }
                                                    if (attrib.Tag == "DIAM") { attrib.TextString = aa3; }
                                                }


                                                // Fills N_SYS1 with name_k1 on every block that
                                                // defines this tag, whatever the block's name.
                                                if (attrib.Tag == "N_SYS1") { attrib.TextString = name_k1; }


                                                //Приток вент
                                                if (parB == "П")
                                                {
                                                    // Rows whose Item4 is "П" are labelled as the supply
                                                    // fan: LAB_SYS becomes Приточный вентилятор plus
                                                    // name_k1, and LABEL2 and LABEL3 name the fan. The
                                                    // test is on the row's Item4, not on the block name,
                                                    // so any block on such a row that has these tags
                                                    // gets labelled.
                                                    if (attrib.Tag == "LAB_SYS") { attrib.TextString = "Приточный вентилятор " + name_k1; }
                                                    if (attrib.Tag == "LABEL2") { attrib.TextString = "приточного"; }
                                                    if (attrib.Tag == "LABEL3") { attrib.TextString = "вентилятора"; }

                                                    // Only an HL_AL lamp gets the LABEL12 text, and only
                                                    // an SA_HL switch gets S_LABEL1 and S_LABEL2. The
                                                    // switch label is split so the word and name_k1 sit
                                                    // on separate attributes.
                                                    if ((hs1 == "HL_AL") && (attrib.Tag == "LABEL12")) attrib.TextString = ("ВЕНТ. " + name_k1);
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL1")) { attrib.TextString = "ВЕНТ. "; }
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL2")) { attrib.TextString = name_k1; }
                                                }


                                                //Насос рекуп - НГ
                                                if (parB == "НГ")
                                                {
                                                    // Rows tagged "НГ" are labelled as the recuperator
                                                    // pump. LABEL2 and LABEL3 read циркуляционного
                                                    // насоса (circulation pump).
                                                    if (attrib.Tag == "LAB_SYS") { attrib.TextString = "Насос рекуператора " + name_k1; }
                                                    if (attrib.Tag == "LABEL2") { attrib.TextString = "циркуляционного"; }
                                                    if (attrib.Tag == "LABEL3") { attrib.TextString = "насоса"; }

                                                    // The lamp and switch for every pump system get
                                                    // НАСОС plus name_k1, split the same way as for the
                                                    // fans.
                                                    if ((hs1 == "HL_AL") && (attrib.Tag == "LABEL12")) attrib.TextString = ("НАСОС " + name_k1);
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL1")) { attrib.TextString = "НАСОС "; }
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL2")) { attrib.TextString = name_k1; }
                                                }


                                                //Насос контура нагрева - НО1
                                                if (parB == "НО1")
                                                {
                                                    // Rows tagged "НО1" get the heating circuit pump
                                                    // title in LAB_SYS. The other texts match the
                                                    // remaining pump sections.
                                                    if (attrib.Tag == "LAB_SYS") { attrib.TextString = "Насос контура нагрева " + name_k1; }
                                                    if (attrib.Tag == "LABEL2") { attrib.TextString = "циркуляционного"; }
                                                    if (attrib.Tag == "LABEL3") { attrib.TextString = "насоса"; }

                                                    if ((hs1 == "HL_AL") && (attrib.Tag == "LABEL12")) attrib.TextString = ("НАСОС " + name_k1);
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL1")) { attrib.TextString = "НАСОС "; }
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL2")) { attrib.TextString = name_k1; }
                                                }


                                                //Насос 2-го контура нагрева - НО2
                                                if (parB == "НО2")
                                                {
                                                    // "НО2" differs from "НО1" only in LAB_SYS, which
                                                    // names the second heating circuit.
                                                    if (attrib.Tag == "LAB_SYS") { attrib.TextString = "Насос 2-го контура нагрева " + name_k1; }
                                                    if (attrib.Tag == "LABEL2") { attrib.TextString = "циркуляционного"; }
                                                    if (attrib.Tag == "LABEL3") { attrib.TextString = "насоса"; }

                                                    if ((hs1 == "HL_AL") && (attrib.Tag == "LABEL12")) attrib.TextString = ("НАСОС " + name_k1);
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL1")) { attrib.TextString = "НАСОС "; }
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL2")) { attrib.TextString = name_k1; }
                                                }


                                                //Насос конт. охл. - НХ
                                                if (parB == "НХ")
                                                {
                                                    // Rows tagged "НХ" are labelled as the cooling
                                                    // circuit pump. Their lamp and switch texts are the
                                                    // same as for the other pumps.
                                                    if (attrib.Tag == "LAB_SYS") { attrib.TextString = "Насос контура охлаждения " + name_k1; }
                                                    if (attrib.Tag == "LABEL2") { attrib.TextString = "циркуляционного"; }
                                                    if (attrib.Tag == "LABEL3") { attrib.TextString = "насоса"; }

                                                    if ((hs1 == "HL_AL") && (attrib.Tag == "LABEL12")) attrib.TextString = ("НАСОС " + name_k1);
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL1")) { attrib.TextString = "НАСОС "; }
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL2")) { attrib.TextString = name_k1; }
                                                }


                                                //Насос увл - НУ
                                                if (parB == "НУ")
                                                {
                                                    // Rows tagged "НУ" are labelled as the humidifier
                                                    // pump. Unlike the other pump sections, LABEL2 is
                                                    // насоса and LABEL3 is оросителя.
                                                    if (attrib.Tag == "LAB_SYS") { attrib.TextString = "Насос увлажнителя " + name_k1; }
                                                    if (attrib.Tag == "LABEL2") { attrib.TextString = "насоса"; }
                                                    if (attrib.Tag == "LABEL3") { attrib.TextString = "оросителя"; }

                                                    if ((hs1 == "HL_AL") && (attrib.Tag == "LABEL12")) attrib.TextString = ("НАСОС " + name_k1);
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL1")) { attrib.TextString = "НАСОС "; }
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL2")) { attrib.TextString = name_k1; }
                                                }


                                                //Элнаг.
                                                if ((parB == "1ЭН1") || (parB == "2ЭН1") || (parB == "1ЭН2") || (parB == "2ЭН2") || (parB == "1ЭН3") || (parB == "2ЭН3"))
                                                {
                                                    // Any of the six heater stage tags gives only an
                                                    // HL_ALEH lamp a LABEL12 text: ЭЛ. НАГ. joined
                                                    // directly to name_k1 with no space between. No
                                                    // other tag is set for these rows in this section.
                                                    if ((hs1 == "HL_ALEH") && (attrib.Tag == "LABEL12")) attrib.TextString = ("ЭЛ. НАГ." + name_k1);
                                                }


                                                //Рекуп.
                                                if (parB == "РЕК")
                                                {
                                                    // The recuperator's LAB_SYS names the row's own
                                                    // Item5 and row 1's Item6 instead of name_k1. With
                                                    // Item5 "R1" and Item6 "P1", it reads Рекуператор R1
                                                    // системы P1.
                                                    if (attrib.Tag == "LAB_SYS") { attrib.TextString = "Рекуператор " + tBL[i, i2].Item5 + " системы " + tBL[i, 1].Item6; }
                                                    // The recuperator's lamp gets РЕКУП. plus name_k1.
                                                    // Recuperator rows set no LABEL2, LABEL3 or switch
                                                    // texts here.
                                                    if ((hs1 == "HL_AL") && (attrib.Tag == "LABEL12")) attrib.TextString = ("РЕКУП. " + name_k1);
                                                }


                                                //Выт вент
                                                if (parB == "В")
                                                {
                                                    // Rows tagged "В" are labelled as the exhaust fan.
                                                    // This mirrors the supply fan section, with
                                                    // вытяжного in LABEL2.
                                                    if (attrib.Tag == "LAB_SYS") { attrib.TextString = "Вытяжной вентилятор " + name_k1; }
                                                    if (attrib.Tag == "LABEL2") { attrib.TextString = "вытяжного"; }
                                                    if (attrib.Tag == "LABEL3") { attrib.TextString = "вентилятора"; }

                                                    if ((hs1 == "HL_AL") && (attrib.Tag == "LABEL12")) attrib.TextString = ("ВЕНТ. " + name_k1);
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL1")) { attrib.TextString = "ВЕНТ. "; }
                                                    if ((hs1 == "SA_HL") && (attrib.Tag == "S_LABEL2")) { attrib.TextString = name_k1; }
                                                }


                                                //"MOTOR1F1L_FC", "MOTOR1F2L_FC", "MOTOR1F3L_FC", "MOTOR1F1L", "MOTOR1F2L", "MOTOR1F3L", "PG_REC1L", "PG_REC2L", "PG_REC3L"
                                                if ((hs1 == "MOTOR1F1L_FC") || (hs1 == "MOTOR1F2L_FC") || (hs1 == "MOTOR1F3L_FC") || (hs1 == "MOTOR1F1L") || (hs1 == "MOTOR1F2L") || (hs1 == "MOTOR1F3L") || (hs1 == "PG_REC1L") || (hs1 == "PG_REC2L") || (hs1 == "PG_REC3L"))
                                                {
                                                    // Single-phase motor and recuperator blocks show a
                                                    // fixed 220В with the row's Item7 as the kW figure,
                                                    // and the current from Item6 with an A suffix. Item7
                                                    // "1.5" and Item6 "7" give 220В, 1.5кВт and 7A.
                                                    if (attrib.Tag == "POWER") { attrib.TextString = "220В, " + kw + "кВт"; }
                                                    if (attrib.Tag == "I1") { attrib.TextString = parB3 + "A"; }
                                                }


                                                //"MOTOR3F_FC", "MOTOR3F", "PG_REC3F"
                                                if ((hs1 == "MOTOR3F_FC") || (hs1 == "MOTOR3F") || (hs1 == "PG_REC3F"))
                                                {
                                                    // The three-phase variants use the same items with a
                                                    // 380В prefix. So Item7 "4" and Item6 "8.2" give
                                                    // 380В, 4кВт and 8.2A.
                                                    if (attrib.Tag == "POWER") { attrib.TextString = "380В, " + kw + "кВт"; }
                                                    if (attrib.Tag == "I1") { attrib.TextString = parB3 + "A"; }
                                                }


                                                //EH1def, EH2def, EH3def
                                                if ((hs1 == "EH1def") || (hs1 == "EH2def") || (hs1 == "EH3def"))
                                                {
                                                    // Heater blocks choose the TAG2 voltage from Item7:
                                                    // "1" gives 220В, "3" gives 380В, and any other
                                                    // value leaves TAG2 at its default. Item6 is the
                                                    // power and Item5 the current, so under "3", Item6
                                                    // "6" and Item5 "9" give 380В, 6кВт, 9A. I1 is set
                                                    // from Item5 in every case.
                                                    if (tBL[i, i2].Item7 == "1")
                                                    {
                                                        if (attrib.Tag == "TAG2"){attrib.TextString = "220В, " + tBL[i, i2].Item6 + "кВт, " + tBL[i, i2].Item5 + "A"; }
                                                    }
                                                    if (tBL[i, i2].Item7 == "3")
                                                    {
                                                        if (attrib.Tag == "TAG2"){attrib.TextString = "380В, " + tBL[i, i2].Item6 + "кВт, " + tBL[i, i2].Item5 + "A";}
                                                    }
                                                    if (attrib.Tag == "I1") { attrib.TextString = tBL[i, i2].Item5 + "A"; }
                                                }


                                                //"MOTOR3F", "MOTOR3F_FC", "PG_REC3F"
                                                if ((hs1 == "MOTOR3F") || (hs1 == "MOTOR3F_FC") || (hs1 == "PG_REC3F"))
                                                {
                                                    // Terminal labels for three-phase loads are built
                                                    // from the cabinet number and a series chosen by
                                                    // busbarL1. A code matching none of the three cases
                                                    // leaves N_CL1 to N_CL13 at their defaults.
                                                    if (busbarL1 == "1-1L1")
                                                    {
                                                        // Under "1-1L1", the first group uses series 11 and
                                                        // the second uses series 12. Cabinet 3 gets 3-11L1
                                                        // to 3-11L3 on N_CL1 to N_CL3, and 3-12L1 to 3-12L3
                                                        // on N_CL11 to N_CL13.
                                                        if (attrib.Tag == "N_CL1") { attrib.TextString = Convert.ToString(i) + "-11L1"; }
                                                        if (attrib.Tag == "N_CL2") { attrib.TextString = Convert.ToString(i) + "-11L2"; }
                                                        if (attrib.Tag == "N_CL3") { attrib.TextString = Convert.ToString(i) + "-11L3"; }

                                                        if (attrib.Tag == "N_CL11") { attrib.TextString = Convert.ToString(i) + "-12L1"; }
                                                        if (attrib.Tag == "N_CL12") { attrib.TextString = Convert.ToString(i) + "-12L2"; }
                                                        if (attrib.Tag == "N_CL13") { attrib.TextString = Convert.ToString(i) + "-12L3"; }
                                                    }
                                                    if (busbarL1 == "1-2L1")
                                                    {
                                                        // Under "1-2L1", the series become 21 and 22.
                                                        // Cabinet 5 gets 5-21L1 on N_CL1 and 5-22L3 on
                                                        // N_CL13.
                                                        if (attrib.Tag == "N_CL1") { attrib.TextString = Convert.ToString(i) + "-21L1"; }
                                                        if (attrib.Tag == "N_CL2") { attrib.TextString = Convert.ToString(i) + "-21L2"; }
                                                        if (attrib.Tag == "N_CL3") { attrib.TextString = Convert.ToString(i) + "-21L3"; }

                                                        if (attrib.Tag == "N_CL11") { attrib.TextString = Convert.ToString(i) + "-22L1"; }
                                                        if (attrib.Tag == "N_CL12") { attrib.TextString = Convert.ToString(i) + "-22L2"; }
                                                        if (attrib.Tag == "N_CL13") { attrib.TextString = Convert.ToString(i) + "-22L3"; }
                                                    }
                                                    if (busbarL1 == "1-L1")
                                                    {
                                                        // Under "1-L1", the series are the single digits 1
                                                        // and 2. Cabinet 2 gets 2-1L1 on N_CL1 and 2-2L3 on
                                                        // N_CL13.
                                                        if (attrib.Tag == "N_CL1") { attrib.TextString = Convert.ToString(i) + "-1L1"; }
                                                        if (attrib.Tag == "N_CL2") { attrib.TextString = Convert.ToString(i) + "-1L2"; }
                                                        if (attrib.Tag == "N_CL3") { attrib.TextString = Convert.ToString(i) + "-1L3"; }

                                                        if (attrib.Tag == "N_CL11") { attrib.TextString = Convert.ToString(i) + "-2L1"; }
                                                        if (attrib.Tag == "N_CL12") { attrib.TextString = Convert.ToString(i) + "-2L2"; }
                                                        if (attrib.Tag == "N_CL13") { attrib.TextString = Convert.ToString(i) + "-2L3"; }
                                                    }
                                                }


                                                // "MOTOR1F1L_FC", "MOTOR1F1L", "PG_EH1L1", "PG_REC1L"
                                                if ((hs1 == "MOTOR1F1L_FC") || (hs1 == "MOTOR1F1L") || (hs1 == "PG_EH1L1") || (hs1 == "PG_REC1L"))
                                                {
                                                    // Loads on phase L1 take five terminal labels, one
                                                    // per N_CL tag. The phase suffix stays L1 while the
                                                    // middle number runs through the chosen series.
                                                    if (busbarL1 == "1-1L1")
                                                    {
                                                        // Under "1-1L1", the numbers run from 11 to 15.
                                                        // Cabinet 4 gets 4-11L1 on N_CL1 through 4-15L1 on
                                                        // N_CL5.
                                                        if (attrib.Tag == "N_CL1") { attrib.TextString = Convert.ToString(i) + "-11L1"; }
                                                        if (attrib.Tag == "N_CL2") { attrib.TextString = Convert.ToString(i) + "-12L1"; }
                                                        if (attrib.Tag == "N_CL3") { attrib.TextString = Convert.ToString(i) + "-13L1"; }
                                                        if (attrib.Tag == "N_CL4") { attrib.TextString = Convert.ToString(i) + "-14L1"; }
                                                        if (attrib.Tag == "N_CL5") { attrib.TextString = Convert.ToString(i) + "-15L1"; }
                                                    }
                                                    if (busbarL1 == "1-2L1")
                                                    {
                                                        // Under "1-2L1", they run from 21 to 25, so cabinet
                                                        // 4 gets 4-21L1 through 4-25L1.
                                                        if (attrib.Tag == "N_CL1") { attrib.TextString = Convert.ToString(i) + "-21L1"; }
                                                        if (attrib.Tag == "N_CL2") { attrib.TextString = Convert.ToString(i) + "-22L1"; }
                                                        if (attrib.Tag == "N_CL3") { attrib.TextString = Convert.ToString(i) + "-23L1"; }
                                                        if (attrib.Tag == "N_CL4") { attrib.TextString = Convert.ToString(i) + "-24L1"; }
                                                        if (attrib.Tag == "N_CL5") { attrib.TextString = Convert.ToString(i) + "-25L1"; }
                                                    }
                                                    if (busbarL1 == "1-L1")
                                                    {
                                                        // Under "1-L1", they run from 1 to 5, so cabinet 4
                                                        // gets 4-1L1 through 4-5L1.
                                                        if (attrib.Tag == "N_CL1") { attrib.TextString = Convert.ToString(i) + "-1L1"; }
                                                        if (attrib.Tag == "N_CL2") { attrib.TextString = Convert.ToString(i) + "-2L1"; }
                                                        if (attrib.Tag == "N_CL3") { attrib.TextString = Convert.ToString(i) + "-3L1"; }
                                                        if (attrib.Tag == "N_CL4") { attrib.TextString = Convert.ToString(i) + "-4L1"; }
                                                        if (attrib.Tag == "N_CL5") { attrib.TextString = Convert.ToString(i) + "-5L1"; }
                                                    }
                                                }


                                                // "MOTOR1F2L_FC", "MOTOR1F2L", "PG_EH1L2", "PG_REC2L"
                                                if ((hs1 == "MOTOR1F2L_FC") || (hs1 == "MOTOR1F2L") || (hs1 == "PG_EH1L2") || (hs1 == "PG_REC2L"))
                                                {
                                                    // Same scheme as the L1 group, with L2 as the phase
                                                    // suffix.
                                                    if (busbarL1 == "1-1L1")
                                                    {
                                                        // Under "1-1L1", cabinet 6 gets 6-11L2 on N_CL1
                                                        // through 6-15L2 on N_CL5.
                                                        if (attrib.Tag == "N_CL1") { attrib.TextString = Convert.ToString(i) + "-11L2"; }
                                                        if (attrib.Tag == "N_CL2") { attrib.TextString = Convert.ToString(i) + "-12L2"; }
                                                        if (attrib.Tag == "N_CL3") { attrib.TextString = Convert.ToString(i) + "-13L2"; }
                                                        if (attrib.Tag == "N_CL4") { attrib.TextString = Convert.ToString(i) + "-14L2"; }
                                                        if (attrib.Tag == "N_CL5") { attrib.TextString = Convert.ToString(i) + "-15L2"; }
                                                    }
                                                    if (busbarL1 == "1-2L1")
                                                    {
                                                        // Under "1-2L1", cabinet 6 gets 6-21L2 through
                                                        // 6-25L2.
                                                        if (attrib.Tag == "N_CL1") { attrib.TextString = Convert.ToString(i) + "-21L2"; }
                                                        if (attrib.Tag == "N_CL2") { attrib.TextString = Convert.ToString(i) + "-22L2"; }
                                                        if (attrib.Tag == "N_CL3") { attrib.TextString = Convert.ToString(i) + "-23L2"; }
                                                        if (attrib.Tag == "N_CL4") { attrib.TextString = Convert.ToString(i) + "-24L2"; }
                                                        if (attrib.Tag == "N_CL5") { attrib.TextString = Convert.ToString(i) + "-25L2"; }
                                                    }
                                                    if (busbarL1 == "1-L1")
                                                    {
                                                        // Under "1-L1", cabinet 6 gets 6-1L2 through 6-5L2.
                                                        if (attrib.Tag == "N_CL1") { attrib.TextString = Convert.ToString(i) + "-1L2"; }
                                                        if (attrib.Tag == "N_CL2") { attrib.TextString = Convert.ToString(i) + "-2L2"; }
                                                        if (attrib.Tag == "N_CL3") { attrib.TextString = Convert.ToString(i) + "-3L2"; }
                                                        if (attrib.Tag == "N_CL4") { attrib.TextString = Convert.ToString(i) + "-4L2"; }
                                                        if (attrib.Tag == "N_CL5") { attrib.TextString = Convert.ToString(i) + "-5L2"; }
                                                    }
                                                }


                                                // "MOTOR1F3L_FC", "MOTOR1F3L", "PG_EH1L3", "PG_REC3L"
                                                if ((hs1 == "MOTOR1F3L_FC") || (hs1 == "MOTOR1F3L") || (hs1 == "PG_EH1L3") || (hs1 == "PG_REC3L"))
                                                {
                                                    // Same scheme again, with L3 as the phase suffix.
                                                    if (busbarL1 == "1-1L1")
                                                    {
                                                        // Under "1-1L1", cabinet 1 gets 1-11L3 through
                                                        // 1-15L3.
                                                        if (attrib.Tag == "N_CL1") { attrib.TextString = Convert.ToString(i) + "-11L3"; }
                                                        if (attrib.Tag == "N_CL2") { attrib.TextString = Convert.ToString(i) + "-12L3"; }
                                                        if (attrib.Tag == "N_CL3") { attrib.TextString = Convert.ToString(i) + "-13L3"; }
                                                        if (attrib.Tag == "N_CL4") { attrib.TextString = Convert.ToString(i) + "-14L3"; }
                                                        if (attrib.Tag == "N_CL5") { attrib.TextString = Convert.ToString(i) + "-15L3"; }
                                                    }
                                                    if (busbarL1 == "1-2L1")
                                                    {
                                                        // Under "1-2L1", cabinet 1 gets 1-21L3 through
                                                        // 1-25L3.
                                                        if (attrib.Tag == "N_CL1") { attrib.TextString = Convert.ToString(i) + "-21L3"; }
                                                        if (attrib.Tag == "N_CL2") { attrib.TextString = Convert.ToString(i) + "-22L3"; }
                                                        if (attrib.Tag == "N_CL3") { attrib.TextString = Convert.ToString(i) + "-23L3"; }
                                                        if (attrib.Tag == "N_CL4") { attrib.TextString = Convert.ToString(i) + "-24L3"; }
                                                        if (attrib.Tag == "N_CL5") { attrib.TextString = Convert.ToString(i) + "-25L3"; }
                                                    }
                                                    if (busbarL1 == "1-L1")
                                                    {
                                                        // Under "1-L1", cabinet 1 gets 1-1L3 through 1-5L3.
                                                        if (attrib.Tag == "N_CL1") { attrib.TextString = Convert.ToString(i) + "-1L3"; }
                                                        if (attrib.Tag == "N_CL2") { attrib.TextString = Convert.ToString(i) + "-2L3"; }
                                                        if (attrib.Tag == "N_CL3") { attrib.TextString = Convert.ToString(i) + "-3L3"; }
                                                        if (attrib.Tag == "N_CL4") { attrib.TextString = Convert.ToString(i) + "-4L3"; }
                                                        if (attrib.Tag == "N_CL5") { attrib.TextString = Convert.ToString(i) + "-5L3"; }
                                                    }
                                                }


                                                // "PG_EH3S", "PG_EH2S", "PG_EH1S", "PG_EH1S1L", "PG_EH1S2L", "PG_EH1S3L"
                                                if ((hs1 == "PG_EH3S") || (hs1 == "PG_EH2S") || (hs1 == "PG_EH1S") || (hs1 == "PG_EH1S1L") || (hs1 == "PG_EH1S2L") || (hs1 == "PG_EH1S3L"))
                                                {
                                                    // Staged heater blocks first get the 21 to 26 series
                                                    // for their three stage groups, whatever busbarL1
                                                    // holds. For cabinet 2, N_1CL1 becomes 2-21L1,
                                                    // N_2CL11 becomes 2-24L1 and N_3CL13 becomes 2-26L3.
                                                    if (attrib.Tag == "N_1CL1") { attrib.TextString = Convert.ToString(i) + "-21L1"; }
                                                    if (attrib.Tag == "N_1CL2") { attrib.TextString = Convert.ToString(i) + "-21L2"; }
                                                    if (attrib.Tag == "N_1CL3") { attrib.TextString = Convert.ToString(i) + "-21L3"; }
                                                    if (attrib.Tag == "N_1CL11") { attrib.TextString = Convert.ToString(i) + "-22L1"; }
                                                    if (attrib.Tag == "N_1CL12") { attrib.TextString = Convert.ToString(i) + "-22L2"; }
                                                    if (attrib.Tag == "N_1CL13") { attrib.TextString = Convert.ToString(i) + "-22L3"; }

                                                    // The second stage group takes series 23 and 24,
                                                    // continuing from the first group's 21 and 22.
                                                    if (attrib.Tag == "N_2CL1") { attrib.TextString = Convert.ToString(i) + "-23L1"; }
                                                    if (attrib.Tag == "N_2CL2") { attrib.TextString = Convert.ToString(i) + "-23L2"; }
                                                    if (attrib.Tag == "N_2CL3") { attrib.TextString = Convert.ToString(i) + "-23L3"; }
                                                    if (attrib.Tag == "N_2CL11") { attrib.TextString = Convert.ToString(i) + "-24L1"; }
                                                    if (attrib.Tag == "N_2CL12") { attrib.TextString = Convert.ToString(i) + "-24L2"; }
                                                    if (attrib.Tag == "N_2CL13") { attrib.TextString = Convert.ToString(i) + "-24L3"; }

                                                    // The third stage group takes series 25 and 26.
                                                    if (attrib.Tag == "N_3CL1") { attrib.TextString = Convert.ToString(i) + "-25L1"; }
                                                    if (attrib.Tag == "N_3CL2") { attrib.TextString = Convert.ToString(i) + "-25L2"; }
                                                    if (attrib.Tag == "N_3CL3") { attrib.TextString = Convert.ToString(i) + "-25L3"; }
                                                    if (attrib.Tag == "N_3CL11") { attrib.TextString = Convert.ToString(i) + "-26L1"; }
                                                    if (attrib.Tag == "N_3CL12") { attrib.TextString = Convert.ToString(i) + "-26L2"; }
                                                    if (attrib.Tag == "N_3CL13") { attrib.TextString = Convert.ToString(i) + "-26L3"; }


                                                    // When busbarL1 is "1-L1", the same tags are
                                                    // rewritten with single-digit series, so the
                                                    // examples above become 2-1L1, 2-4L1 and 2-6L3. For
                                                    // "1-1L1", "1-2L1" or any other code, the 21 to 26
                                                    // series stays.
                                                    if (busbarL1 == "1-L1")
                                                    {
                                                        if (attrib.Tag == "N_1CL1") { attrib.TextString = Convert.ToString(i) + "-1L1"; }
                                                        if (attrib.Tag == "N_1CL2") { attrib.TextString = Convert.ToString(i) + "-1L2"; }
                                                        if (attrib.Tag == "N_1CL3") { attrib.TextString = Convert.ToString(i) + "-1L3"; }
                                                        if (attrib.Tag == "N_1CL11") { attrib.TextString = Convert.ToString(i) + "-2L1"; }
                                                        if (attrib.Tag == "N_1CL12") { attrib.TextString = Convert.ToString(i) + "-2L2"; }
                                                        if (attrib.Tag == "N_1CL13") { attrib.TextString = Convert.ToString(i) + "-2L3"; }

                                                        if (attrib.Tag == "N_2CL1") { attrib.TextString = Convert.ToString(i) + "-3L1"; }
                                                        if (attrib.Tag == "N_2CL2") { attrib.TextString = Convert.ToString(i) + "-3L2"; }
                                                        if (attrib.Tag == "N_2CL3") { attrib.TextString = Convert.ToString(i) + "-3L3"; }
                                                        if (attrib.Tag == "N_2CL11") { attrib.TextString = Convert.ToString(i) + "-4L1"; }
                                                        if (attrib.Tag == "N_2CL12") { attrib.TextString = Convert.ToString(i) + "-4L2"; }
                                                        if (attrib.Tag == "N_2CL13") { attrib.TextString = Convert.ToString(i) + "-4L3"; }

                                                        if (attrib.Tag == "N_3CL1") { attrib.TextString = Convert.ToString(i) + "-5L1"; }
                                                        if (attrib.Tag == "N_3CL2") { attrib.TextString = Convert.ToString(i) + "-5L2"; }
                                                        if (attrib.Tag == "N_3CL3") { attrib.TextString = Convert.ToString(i) + "-5L3"; }
                                                        if (attrib.Tag == "N_3CL11") { attrib.TextString = Convert.ToString(i) + "-6L1"; }
                                                        if (attrib.Tag == "N_3CL12") { attrib.TextString = Convert.ToString(i) + "-6L2"; }
                                                        if (attrib.Tag == "N_3CL13") { attrib.TextString = Convert.ToString(i) + "-6L3"; }
                                                    }
                                                }


                                                //"FC3F_DF", "FC1F_DF", "FC3F_SM", "FC1F_SM", "FC3F_DFR", "FC1F_DFR"
                                                if ((hs1 == "FC3F_DF") || (hs1 == "FC1F_DF") || (hs1 == "FC3F_SM") || (hs1 == "FC1F_SM") || (hs1 == "FC3F_DFR") || (hs1 == "FC1F_DFR"))
                                                {
                                                    // Frequency converter blocks take TYPE from Item7.
                                                    // FC is made of row 1's Item6, res_name1 and the
                                                    // row's own Item6, so "P1", "-" and "U1" give P1-U1.
                                                    if (attrib.Tag == "TYPE") attrib.TextString = (aa1);
                                                    if (attrib.Tag == "FC") { attrib.TextString = (tBL[i, 1].Item6 + res_name1 + tBL[i, i2].Item6); }
                                                }


                                                //"QF1P", "QF3P", "QFM"
                                                if ((hs1 == "QF1P") || (hs1 == "QF3P") || (hs1 == "QFM"))
                                                {
                                                    if (attrib.Tag == "TYPE") { attrib.TextString = (kw); }
                                                    if (attrib.Tag == "I") { attrib.TextString = (""); }
                                                    if (attrib.Tag == "RANGE") { attrib.TextString = (""); }
                                                    if (attrib.Tag == "DOP") { attrib.TextString = (aa2); }
                                                    if (attrib.Tag == "INDEX") { attrib.TextString = (tBL[i, i2].Item4); }
                                                }


                                                //Кабеля
                                                if ((hs1 == "DAMPER1") || (hs1 == "DAMPER1R") || (hs1 == "DAMPER2") || (hs1 == "DAMPER24") || (hs1 == "DAMPER2_24") || (hs1 == "DAMPER24R") || (hs1 == "DAMPER2R220") || (hs1 == "DAMPER2R24") || (hs1 == "THERMOSTAT") || (hs1 == "bl_PDSR"))
                                                {
                                                    // Damper, thermostat and pressure switch blocks get
                                                    // a CABEL label made of res_name2, res_name3, row
                                                    // 1's Item6, res_name1 and the row's Item7. With
                                                    // "W", "-", "P1", "-" and "Y1", it reads W-P1-Y1.
                                                    if (attrib.Tag == "CABEL") { attrib.TextString = (res_name2 + res_name3 + tBL[i, 1].Item6 + res_name1 + tBL[i, i2].Item7); }
                                                    // TYPE on these field device blocks comes from
                                                    // Item6.
                                                    if (attrib.Tag == "TYPE") { attrib.TextString = (tBL[i, i2].Item6); }
                                                    // MARK is the CABEL text without the res_name2 and
                                                    // res_name3 prefix, so in the example above it reads
                                                    // P1-Y1.
                                                    if (attrib.Tag == "MARK") { attrib.TextString = (tBL[i, 1].Item6 + res_name1 + tBL[i, i2].Item7); }
                                                }

                                                // CAB_M1 to CAB_M6 are filled on any block that has
                                                // them: res_name2, the digit 1 to 6, res_name3 and
                                                // name_k1. With "W", "-" and "P1-A", CAB_M3 reads
                                                // W3-P1-A.
                                                if (attrib.Tag == "CAB_M1") { attrib.TextString = (res_name2 + "1" + res_name3 + name_k1); }
                                                if (attrib.Tag == "CAB_M2") { attrib.TextString = (res_name2 + "2" + res_name3 + name_k1); }
                                                if (attrib.Tag == "CAB_M3") { attrib.TextString = (res_name2 + "3" + res_name3 + name_k1); }
                                                if (attrib.Tag == "CAB_M4") { attrib.TextString = (res_name2 + "4" + res_name3 + name_k1); }
                                                if (attrib.Tag == "CAB_M5") { attrib.TextString = (res_name2 + "5" + res_name3 + name_k1); }
                                                if (attrib.Tag == "CAB_M6") { attrib.TextString = (res_name2 + "6" + res_name3 + name_k1); }

                                                // TYPE2 shows the row's Item4 on every block that
                                                // defines this tag.
                                                if ((attrib.Tag == "TYPE2")) { attrib.TextString = (parB); }


                                                //2-й ввод
                                                if (i2 == 21)
                                                {
                                                    // An isolator block on row 21 gets the designation
                                                    // 1QS1, and its TYPE comes from Item7. A QS block on
                                                    // a row other than 21 or 23 keeps its QS and TYPE
                                                    // defaults.
                                                    if ((hs1 == "QS") || (hs1 == "QS1F"))
                                                    {
                                                        if (attrib.Tag == "TYPE") attrib.TextString = (kw);
                                                        if (attrib.Tag == "QS") { attrib.TextString = ("1QS1"); }
                                                    }
                                                }


                                                if (i2 == 23)
                                                {
                                                    // An isolator on row 23 gets 1QS2. The row numbers
                                                    // 21 and 23 tie these designations to table
                                                    // positions, so moving the isolators to other rows
                                                    // drops them.
                                                    if ((hs1 == "QS") || (hs1 == "QS1F"))
                                                    {
                                                        if (attrib.Tag == "TYPE") attrib.TextString = (kw);
                                                        if (attrib.Tag == "QS") { attrib.TextString = ("1QS2"); }
                                                    }
                                                }


                                                //Предохранители контура управления
                                                if ((hs1 == "FU") || (hs1 == "FU1"))
                                                {
                                                    // Control-circuit fuse blocks take TYPE from Item7.
                                                    if (attrib.Tag == "TYPE") attrib.TextString = (aa4);
                                                }


                                                //Вольтметр
                                                if (hs1 == "KV")
                                                {
                                                    // The voltmeter block takes TYPE from Item7 and its
                                                    // KV designation from Item4.
                                                    if (attrib.Tag == "TYPE") attrib.TextString = (aa4);
                                                    if (attrib.Tag == "KV") { attrib.TextString = (parB5); }
                                                }


                                                //Контактор "KM"
                                                if (hs1 == "KM")
                                                {
                                                    // A KM block has already had INDEX, TYPE and VOLT
                                                    // set by the contactor group above. This adds DOP
                                                    // from Item5.
                                                    if (attrib.Tag == "DOP") { attrib.TextString = (aa2); }
                                                }


                                                //Ламп. аварии
                                                if ((hs1 == "HL_AL") || (hs1 == "HL_ALEH") || (hs1 == "HLG") || (hs1 == "HLR") || (hs1 == "SA_HL"))
                                                {
                                                    // Lamp and switch blocks take TYPE from Item6. This
                                                    // runs after any LABEL12 or S_LABEL texts set by the
                                                    // system sections above.
                                                    if (attrib.Tag == "TYPE") attrib.TextString = (parB2);
                                                }


                                                // Only a KLEMX1 on row 41 gets its X1 attribute set
                                                // to X1:. On any other row the definition's default
                                                // stays.
                                                if (hs1 == "KLEMX1")
                                                {
                                                    if (i2 == 41) { if (attrib.Tag == "X1") attrib.TextString = ("X1:"); }
                                                }


                                                if (hs1 == "KLEMX2")
                                                {
                                                    // KLEMX2 blocks on rows 44, 50 and 54 get the X2:
                                                    // heading.
                                                    if ((i2 == 44)|| (i2 == 50) || (i2 == 54)) { if (attrib.Tag == "X1") attrib.TextString = ("X2:"); }
                                                }


                                                if (hs1 == "KLEMX4")
                                                {
                                                    // A KLEMX4 on row 18 gets the X4: heading.
                                                    if (i2 == 18) { if (attrib.Tag == "X1") attrib.TextString = ("X4:"); }
                                                }


                                                //Обознач. клемм пит и упр 
                                                if ((hs1 == "HLG") || (hs1 == "HLR") || (hs1 == "XS1") || (hs1 == "T1") || (hs1 == "G1"))
                                                {
                                                    // Lamp, socket, transformer and G1 blocks show the
                                                    // row's Item7 in N_CAL1.
                                                    if (attrib.Tag == "N_CAL1") attrib.TextString = (nam_klb);
                                                }

                                                //Реф-ки ТЭН
                                                if ((hs1 == "R_EH3F") || (hs1 == "R_EH1F"))
                                                {
                                                    // Heater reference blocks take R_EH from name_k1 and
                                                    // TYPE from Item7.
                                                    if (attrib.Tag == "R_EH") { attrib.TextString = (name_k1); }
                                                    if (attrib.Tag == "TYPE") { attrib.TextString = (aa1); }
                                                }

                                                // A T1 block has already matched the N_CAL1 group
                                                // above; here its TYPE is set from Item6.
                                                if ((hs1 == "T1"))
                                                {
                                                    if (attrib.Tag == "TYPE") attrib.TextString = (parB_B);
                                                }


                                                // The attribute is added only after every rule has
                                                // run, so its text is final. Registering it next
                                                // commits it together with its block reference.
                                                blockReference.AttributeCollection.AppendAttribute(attrib);
                                                tr.AddNewlyCreatedDBObject(attrib, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Progress after each cabinet is 60 + i, so the bar moves from 61 after
                        // cabinet 1 to 100 after cabinet 40. Nothing is reported when the form
                        // instance is null.
                        if (Form1.form1 != null)
                        { Form1.form1.PrBar2(60 + i); }
                    }
                    // Commits every reference and attribute of the first pass at once. An
                    // exception before this point discards the whole pass.
                    tr.Commit();
                    tr.Dispose();
                }

                // Runs between the two passes: after the first pass is committed, and before the
                // second pass reads LayoutHelper.tBlocks2.
                LayoutHelper.Logic2(); //Блоки для логики контроллера


                //Второй массив
                double poz_hs2 = kol_ref;

                // hs2 holds poz_hs2 as text. poz_hs2 starts at kol_ref and rises by one per
                // non-empty second-pass cabinet, so with kol_ref at 3 the first such cabinet gives
                // "4".
                string hs2 = "";


                // A second transaction for the tBlocks2 pass. The first pass is already committed
                // and stays even if this one is aborted.
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // Visits cabinets 1 to 20 of LayoutHelper.tBlocks2. The array must allow index
                    // 20 in its first dimension and index 150 in its second.
                    for (int i = 1; i <= 20; i++)                       // Счетчик шкафов
                    {
                        // A cabinet whose row 1 block name is empty or null is skipped entirely:
                        // it gets no count, no hs2 value and no rows.
                        if ((LayoutHelper.tBlocks2[i, 1].Item1 != "") && (LayoutHelper.tBlocks2[i, 1].Item1 != null))
                        {
                            // Second-pass columns continue after the kol_ref counted first-pass
                            // cabinets, with the same 450 spacing. With kol_ref at 3, cabinet 1
                            // starts at 1350 and cabinet 2 at 1800. The offset follows i, so a
                            // skipped cabinet leaves its column empty.
                            x_cab = (((i + kol_ref) - 1) * 450);       //определение координаты блока по X                    

                            poz_hs2 = poz_hs2 + 1;
                            hs2 = Convert.ToString(poz_hs2);

                            // Each second-pass cabinet is scanned over up to 150 rows.
                            for (int i2 = 1; i2 <= 150; i2++)           // Счетчик строк в массиве
                            {
                                // hs3 is the block name to insert for this row. It also selects
                                // which rule groups below apply.
                                string hs3 = (LayoutHelper.tBlocks2[i, i2].Item1);   //Обращение к переменной в массиве с блоками
                                x_kod1 = LayoutHelper.tBlocks2[i, i2].Item2;
                                x_kod2 = LayoutHelper.tBlocks2[i, i2].Item3;
                                // al_3 (Item4) selects the label variant for most blocks. al_2
                                // (Item6) is mostly the TYPE text, though it also picks the
                                // variant in the discrete input, limit switch and flow switch
                                // groups; al_6 is the same Item6. al_4 (Item7) and al_5 (Item5) go
                                // into names.
                                string al_3 = LayoutHelper.tBlocks2[i, i2].Item4;
                                string al_5 = LayoutHelper.tBlocks2[i, i2].Item5;
                                string al_2 = LayoutHelper.tBlocks2[i, i2].Item6;
                                string al_4 = LayoutHelper.tBlocks2[i, i2].Item7;
                                // Joins the row's Item7, res_name1 and Item5. With "TE1", "-" and
                                // "2", kab is TE1-2.
                                string kab = al_4 + res_name1 + al_5;
                                // Prefixes kab with res_name2 and res_name3, the same prefix the
                                // first pass puts on cable labels. With "W" and "-", kab2 is
                                // W-TE1-2.
                                string kab2 = res_name2 + res_name3 + kab; 
                                string al_6 = LayoutHelper.tBlocks2[i, i2].Item6;
                                // The cabinet's row 1 block name. It is used below to decide which
                                // row's terminal strip gets the X3 heading.
                                string plcBlock = LayoutHelper.tBlocks2[i, 1].Item1;

                                // Rows whose name is null or empty, or exactly "NA" or "24",
                                // insert nothing. Any other name must be defined in the drawing,
                                // or the lookup throws and the second pass is aborted.
                                if ((hs3 != null) && (hs3 != "") && (hs3 != "NA") && (hs3 != "24"))
                                {
                                    //Блок не пустой - вставляем

                                    // открываем таблицу блоков
                                    BlockTable blockTable = db.BlockTableId.GetObject(OpenMode.ForRead) as BlockTable;

                                    // получаем из таблицы запись для блока, хранящую его содержимое и загружаем определение из таблицы блоков (открытие на чтение)
                                    BlockTableRecord blockDefinition = blockTable[hs3].GetObject(OpenMode.ForRead) as BlockTableRecord;

                                    // открываем запись пространства модели на запись
                                    BlockTableRecord modelSpace = blockTable[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite) as BlockTableRecord;


                                    // Same placement rule as the first pass: the column origin
                                    // plus the row's X offset, at the row's Y value, with Z at 0.
                                    Point3d blockPosition = new Point3d(x_cab + x_kod1, x_kod2, 0);

                                    // создаем экземпляр блока
                                    using (BlockReference blockReference = new BlockReference(blockPosition, blockDefinition.ObjectId))
                                    {
                                        // добавляем в запись модели
                                        modelSpace.AppendEntity(blockReference);

                                        // Registered before attributes are added, as in the first
                                        // pass, so the reference is already in the database when
                                        // AppendAttribute runs.
                                        tr.AddNewlyCreatedDBObject(blockReference, true);

                                        // перебираем в цикле все содерж. объекты в блоке
                                        foreach (ObjectId id in blockDefinition)
                                        {
                                            DBObject obj = id.GetObject(OpenMode.ForRead); // получаем объект через ID
                                            AttributeDefinition attdef = obj as AttributeDefinition; // проверка на то, что это - атрибут

                                            // Only non-constant attribute definitions get a
                                            // reference; constant ones are shown from the
                                            // definition.
                                            if ((attdef != null) && (!attdef.Constant))
                                            {
                                                using (AttributeReference attrib = new AttributeReference())
                                                {
                                                    // Copies the definition's properties with the
                                                    // insert's transform; tags nobody sets keep the
                                                    // default text. As in the first pass, every group
                                                    // below is tested in order, and the last match for a
                                                    // tag wins.
                                                    attrib.SetAttributeFromBlock(attdef, blockReference.BlockTransform); // создаем ссылку на атрибут, исходя из содержимого блока

                                                    // Уставка значений атрибутов в зависимости от имени блока

                                                    if (attrib.Tag == "N_MOD") { attrib.TextString = (al_5 + "." + al_6); }


                                                    //Полупроводники
                                                    if ((hs3 == "POL648_10") || (hs3 == "POL648_80"))
                                                    {
                                                        // Semiconductor module blocks override the N_MOD
                                                        // value set just above with Item5 alone. So Item5
                                                        // "3" with Item6 "1" gives 3 instead of 3.1.
                                                        if (attrib.Tag == "N_MOD") { attrib.TextString = (al_5); }
                                                    }


                                                    //TE
                                                    if ((hs3 == "bl_TE1") || (hs3 == "bl_TE2") || (hs3 == "bl_TE3"))
                                                    {
                                                        // Temperature sensor blocks take their description
                                                        // from al_3, and each variant also sets TAG to kab,
                                                        // TYPE to al_2 and CABEL to kab2. TE0 describes
                                                        // outdoor air and clears LAB5 and LAB6. An al_3 with
                                                        // no matching case leaves all these tags at their
                                                        // defaults.
                                                        if (al_3 == "TE0")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("наружного"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("воздуха"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // TE_РЕКВ describes the exhaust channel of the
                                                        // rotary recuperator and uses all four label lines.
                                                        if (al_3 == "TE_РЕКВ")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("в вытяжном"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("канале"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("роторного"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("рекуператора"); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // TE_РЕКП describes the supply channel of the same
                                                        // recuperator; only LAB3 differs from the exhaust
                                                        // case.
                                                        if (al_3 == "TE_РЕКП")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("в приточном"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("канале"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("роторного"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("рекуператора"); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // TE_РЕКГ describes the recuperator's return glycol
                                                        // and clears LAB6.
                                                        if (al_3 == "TE_РЕКГ")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("обратного"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("гликоля"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рекуператора"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // TE_ОН1 describes the air heater's return water and
                                                        // clears LAB6.
                                                        if (al_3 == "TE_ОН1")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("обратной"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("воды"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("калорифера"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // TE_Х describes the water cooler's coolant, with
                                                        // the word split across LAB3 and LAB4.
                                                        if (al_3 == "TE_Х")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("холодо-"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("носителя"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("водяного"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("охладителя"); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // TE_УВ describes air after the humidifier and
                                                        // clears LAB6.
                                                        if (al_3 == "TE_УВ")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("воздуха"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("после"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("увлажнителя"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // TE_ОН2 repeats TE_ОН1, with LAB6 naming stage 2.
                                                        if (al_3 == "TE_ОН2")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("обратной"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("воды"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("калорифера"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("ступень 2"); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // TE_П describes air in the supply channel.
                                                        if (al_3 == "TE_П")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("воздуха"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("в приточном"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("канале"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // TE_ПОМ describes room air, spread over LAB3 to
                                                        // LAB5.
                                                        if (al_3 == "TE_ПОМ")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("воздуха"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("в"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("помещении"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // TE_В describes air in the exhaust channel.
                                                        if (al_3 == "TE_В")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("воздуха"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("в вытяжном"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("канале"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                    }


                                                    //HTE
                                                    if (hs3 == "HTE1")
                                                    {
                                                        // The humidity and temperature sensor HTE1 describes
                                                        // an outdoor sensor for HTE_Н. LAB5 and LAB6 are
                                                        // cleared, and TAG, TYPE and CABEL follow the usual
                                                        // sensor rule.
                                                        if (al_3 == "HTE_Н")
                                                        {
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("влажности"); }
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("и температуры"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("наружный"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // HTE_П uses the room wording in LAB4; everything
                                                        // else matches the outdoor case.
                                                        if (al_3 == "HTE_П")
                                                        {
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("влажности"); }
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("и температуры"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("в помещении"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                    }


                                                    //KLVXX
                                                    if ((hs3 == "bl_Y11") || (hs3 == "bl_Y12") || (hs3 == "bl_Y13") || (hs3 == "bl_Y14"))
                                                    {
                                                        // Damper actuator blocks name the supply damper in
                                                        // LAB5 for Y1AO_П, put al_4 in LAB6, and set TAG,
                                                        // TYPE and CABEL as for sensors.
                                                        if (al_3 == "Y1AO_П")
                                                        {
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("приток"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                        // Y1AO_В names the exhaust damper in LAB5.
                                                        if (al_3 == "Y1AO_В")
                                                        {
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вытяжка"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                        // Y1AO_Р names the recirculation damper in LAB5.
                                                        if (al_3 == "Y1AO_Р")
                                                        {
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рециркуляция"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                    }


                                                    //KLV13
                                                    if ((hs3 == "bl_Y1_31") || (hs3 == "bl_Y1_32") || (hs3 == "bl_Y1_31_24") || (hs3 == "bl_Y1_32_24"))
                                                    {
                                                        // Three-position damper blocks accept each al_3 code
                                                        // with or without the 24 suffix, and both forms get
                                                        // the same texts. This case is for supply.
                                                        if (al_3 == "Y13_П" || al_3 == "Y13_П24")
                                                        {
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("приток"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                        // Exhaust variant, with or without the 24 suffix.
                                                        if (al_3 == "Y13_В" || al_3 == "Y13_В24")
                                                        {
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вытяжка"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                        // Recirculation variant, with or without the 24
                                                        // suffix.
                                                        if ((al_3 == "Y13_Р") || (al_3 == "Y13_Р24"))
                                                        {
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рециркуляция"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                    }


                                                    //KLV23
                                                    if ((hs3 == "bl_Y2_31") || (hs3 == "bl_Y2_32") || (hs3 == "bl_Y2_31_24") || (hs3 == "bl_Y2_32_24"))
                                                    {
                                                        // Valve actuator blocks of this group put a device
                                                        // name in LAB3 according to al_3. The 24-suffixed
                                                        // codes get the same texts; this case is for the
                                                        // recuperator.
                                                        if (al_3 == "Y23_РЕК" || al_3 == "Y23_РЕК24")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("рекуператора"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                        // Heater valve case, with or without the 24 suffix.
                                                        if (al_3 == "Y23_О1" || al_3 == "Y23_О124")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("нагревателя"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                        // Cooler valve case, with or without the 24 suffix.
                                                        if (al_3 == "Y23_Х" || al_3 == "Y23_Х24")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("охладителя"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                        // Second heater valve case; LAB3 reads нагревателя
                                                        // 2.
                                                        if (al_3 == "Y23_О2" || al_3 == "Y23_О224")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("нагревателя 2"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                    }


                                                    //KLVAI
                                                    if ((hs3 == "bl_Y21") || (hs3 == "bl_Y22") || (hs3 == "bl_Y23") || (hs3 == "bl_Y24"))
                                                    {
                                                        // Analog valve blocks write three label lines per
                                                        // variant, with LAB6 from al_4. VLV_Г is the
                                                        // recuperator glycol valve.
                                                        if (al_3 == "VLV_Г")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("рекуператора"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("гликоль"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("система"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // VLV_О1 is the first water heater's valve.
                                                        if (al_3 == "VLV_О1")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("водяного"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("нагревателя"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("система"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // VLV_Х is the water cooler's valve.
                                                        if (al_3 == "VLV_Х")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("водяного"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("охладителя"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("система"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }

                                                        // VLV_О2 is the second water heater's valve; LAB3
                                                        // reads 2го водяного.
                                                        if (al_3 == "VLV_О2")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("2го водяного"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("нагревателя"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("система"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                    }


                                                    //КЛВ52 ПДE PDE
                                                    if ((hs3 == "bl_PDE1") || (hs3 == "bl_PDE2"))
                                                    {
                                                        // Differential pressure sensor blocks on the supply
                                                        // fan write a fixed M15 in LAB6, not al_4.
                                                        if (al_3 == "PDE_П")
                                                        {
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("на приточном"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентиляторе"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("M15"); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                        // On the exhaust fan the fixed LAB6 text is M16
                                                        // instead.
                                                        if (al_3 == "PDE_В")
                                                        {
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("на вытяжном"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентиляторе"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("M16"); }
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                    }


                                                    //KLV23ffAO
                                                    if ((hs3 == "bl_AO1") || (hs3 == "bl_AO2") || (hs3 == "bl_AO11") || (hs3 == "bl_AO21"))
                                                    {
                                                        // Analog output blocks write kab into LAB7. AO_ПЧР
                                                        // names the recuperator and clears LAB6.
                                                        if (al_3 == "AO_ПЧР")
                                                        {
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рекуператора"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); }
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                        }
                                                        // AO_ПЧП and AO_ПЧВ both get the same fan motor
                                                        // wording, so supply and exhaust can't be told apart
                                                        // here.
                                                        if (al_3 == "AO_ПЧП" || (al_3 == "AO_ПЧВ"))
                                                        {
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("двигателя"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("вентилятора"); }
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                        }
                                                    }


                                                    //K2P
                                                    if ((hs3 == "K2P3") || (hs3 == "K2P31"))
                                                    {
                                                        // Relay output blocks describe the switched device
                                                        // in LAB14 and LAB5, put kab into LAB6 and set
                                                        // INDEX. DO_РЕК is the rotary recuperator, with
                                                        // INDEX DO.
                                                        if (al_3 == "DO_РЕК")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("роторный"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рекуператор"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }

                                                        // DO_НГ is the recuperator pump.
                                                        if (al_3 == "DO_НГ")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("насос"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рекуператора"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }

                                                        // DO_НО1 is the air heater pump.
                                                        if (al_3 == "DO_НО1")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("насос"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("калорифера"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }

                                                        // Electric heater stages use DO1, DO2 and DO3 as
                                                        // INDEX to match stages 1 to 3. This is stage 1.
                                                        if (al_3 == "DO_1ЭН1")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("ТЭН"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("ступень 1"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO1");
                                                        }

                                                        // Stage 2 of the first heater, with INDEX DO2.
                                                        if (al_3 == "DO_1ЭН2")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("ТЭН"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("ступень 2"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO2");
                                                        }

                                                        // Stage 3 of the first heater, with INDEX DO3.
                                                        if (al_3 == "DO_1ЭН3")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("ТЭН"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("ступень 3"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO3");
                                                        }

                                                        // The second heater's stages reuse DO1 to DO3 as
                                                        // INDEX. They differ from the first heater only in
                                                        // LAB14, which reads ТЭН 2.
                                                        if (al_3 == "DO_2ЭН1")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("ТЭН 2"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("ступень 1"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO1");
                                                        }

                                                        // Stage 2 of the second heater.
                                                        if (al_3 == "DO_2ЭН2")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("ТЭН 2"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("ступень 2"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO2");
                                                        }

                                                        // Stage 3 of the second heater.
                                                        if (al_3 == "DO_2ЭН3")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("ТЭН 2"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("ступень 3"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO3");
                                                        }

                                                        // DO_НХ is the cooler pump, with INDEX DO.
                                                        if (al_3 == "DO_НХ")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("насос"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("охладителя"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }

                                                        // DO_ККБ puts its unit name in LAB14 and охладитель
                                                        // in LAB5.
                                                        if (al_3 == "DO_ККБ")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("ККБ фреон."); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("охладитель"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }

                                                        // DO_НУ is the sprinkler pump.
                                                        if (al_3 == "DO_НУ")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("насос"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("оросителя"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }

                                                        // DO_НО2 is the second air heater's pump.
                                                        if (al_3 == "DO_НО2")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("насос"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("калорифера 2"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }

                                                        // DO_П is the supply fan.
                                                        if (al_3 == "DO_П")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("приточный"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятор"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }

                                                        // DO_П1 and DO_П2 mark the main and reserve supply
                                                        // fans in LAB14. Both keep INDEX DO.
                                                        if (al_3 == "DO_П1")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("приточный (осн.)"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятор"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }

                                                        if (al_3 == "DO_П2")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("приточный (рез.)"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятор"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }

                                                        // DO_В, DO_В1 and DO_В2 are the exhaust fan and its
                                                        // main and reserve units.
                                                        if (al_3 == "DO_В")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("вытяжной"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятор"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }

                                                        if (al_3 == "DO_В1")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("вытяжной (осн.)"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятор"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }

                                                        if (al_3 == "DO_В2")
                                                        {
                                                            if (attrib.Tag == "LAB14") { attrib.TextString = ("вытяжной (рез.)"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятор"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("DO");
                                                        }
                                                    }


                                                    //KLV72 PDS
                                                    if ((hs3 == "bl_PDS1") || (hs3 == "bl_PDS2"))
                                                    {
                                                        // Pressure switch blocks name the supply filter for
                                                        // PDS_Ф1, with LAB6 from al_4 and TAG, TYPE and
                                                        // CABEL as for sensors.
                                                        if (al_3 == "PDS_Ф1")
                                                        {
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("фильтре"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("приток"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                        // PDS_ПВ is the supply fan.
                                                        if (al_3 == "PDS_ПВ")
                                                        {
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточном"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентиляторе"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                        // PDS_ФВ is the exhaust filter.
                                                        if (al_3 == "PDS_ФВ")
                                                        {
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("фильтре"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вытяжка"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                        // PDS_ВВ is the exhaust fan.
                                                        if (al_3 == "PDS_ВВ")
                                                        {
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжном"); }
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентиляторе"); }
                                                            if (attrib.Tag == "LAB6") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "TAG") attrib.TextString = (kab);
                                                            if (attrib.Tag == "TYPE") attrib.TextString = (al_2);
                                                            if (attrib.Tag == "CABEL") attrib.TextString = (kab2);
                                                        }
                                                    }


                                                    // K2P_DI
                                                    if ((hs3 == "bl_DI1") || (hs3 == "bl_DI2") || (hs3 == "bl_DI11") || (hs3 == "bl_DI12") || (hs3 == "bl_DI1C") || (hs3 == "bl_DI2C") || (hs3 == "bl_DI11C") || (hs3 == "bl_DI12C") || (hs3 == "bl_DI22") || (hs3 == "bl_DI124") || (hs3 == "bl_DI224") || (hs3 == "bl_DIC124") || (hs3 == "bl_DIC224") || (hs3 == "bl_DI22C"))
                                                    {
                                                        // Discrete input blocks are keyed by a pair: al_3
                                                        // names the device and al_2 the signal kind. Each
                                                        // case writes a status text across LAB1 to LAB6, kab
                                                        // into LAB7 and INDEX2, and the signal kind into
                                                        // INDEX. A pair with no case leaves the tags at
                                                        // their defaults.
                                                        if (al_3 == "РР" && al_2 == "REC")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("прессостата"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("роторного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рекуператора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("REC");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // The same recuperator with signal PL; LAB3 reads
                                                        // Пуск / Стоп (start / stop).
                                                        if (al_3 == "РР" && al_2 == "PL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("роторного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рекуператора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("PL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // The recuperator alarm signal; LAB3 reads аварии.
                                                        if (al_3 == "РР" && al_2 == "AL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("роторного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рекуператора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // For the recuperator pump НГ the signals are AVT,
                                                        // KM and TK. AVT's LAB3 is "АВТ." with quotes kept
                                                        // in the text.
                                                        if (al_3 == "НГ" && al_2 == "AVT")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"АВТ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рекуператора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AVT");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // KM switches LAB2 to контактора, so the status
                                                        // belongs to the contactor.
                                                        if (al_3 == "НГ" && al_2 == "KM")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рекуператора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // TK is the pump's alarm status.
                                                        if (al_3 == "НГ" && al_2 == "TK")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рекуператора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("TK");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // The air heater pump НО1 has the same three
                                                        // signals, with калорифера in LAB5.
                                                        if (al_3 == "НО1" && al_2 == "AVT")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"АВТ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("калорифера"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AVT");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // KM for НО1.
                                                        if (al_3 == "НО1" && al_2 == "KM")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("калорифера"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // TK for НО1.
                                                        if (al_3 == "НО1" && al_2 == "TK")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("калорифера"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("TK");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // Heater stage contactors pair EH1S with KM1, EH2S
                                                        // with KM2 and EH3S with KM3. INDEX copies the
                                                        // contactor code, and LAB5 names the stage.
                                                        if (al_3 == "EH1S" && al_2 == "KM1")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("ТЭН"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("ступень 1"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM1");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // Stage 2 pair, EH2S with KM2.
                                                        if (al_3 == "EH2S" && al_2 == "KM2")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("ТЭН"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("ступень 2"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM2");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // Stage 3 pair, EH3S with KM3.
                                                        if (al_3 == "EH3S" && al_2 == "KM3")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("ТЭН"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("ступень 3"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM3");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // The heater alarm pair, EH with AL, leaves LAB5 and
                                                        // LAB6 empty.
                                                        if (al_3 == "EH" && al_2 == "AL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("ТЭН"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // The cooling pump НХ uses AVT, KM and TK.
                                                        if (al_3 == "НХ" && al_2 == "AVT")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"АВТ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("охлаждения"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AVT");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // KM for НХ.
                                                        if (al_3 == "НХ" && al_2 == "KM")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("охлаждения"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // TK for НХ.
                                                        if (al_3 == "НХ" && al_2 == "TK")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("охлаждения"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("TK");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // The humidifier pump НУ uses AVT, KM and TK.
                                                        if (al_3 == "НУ" && al_2 == "AVT")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"АВТ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("увлажнителя"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AVT");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // KM for НУ.
                                                        if (al_3 == "НУ" && al_2 == "KM")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("увлажнителя"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // TK for НУ.
                                                        if (al_3 == "НУ" && al_2 == "TK")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("увлажнителя"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("TK");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // The second air heater pump НО2 spreads its device
                                                        // name over LAB5 and LAB6, and adds a MAN signal.
                                                        if (al_3 == "НО2" && al_2 == "AVT")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"АВТ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("второго"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("калорифера"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AVT");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // MAN puts "РУЧ." (manual) in LAB3 and MAN in INDEX.
                                                        if (al_3 == "НО2" && al_2 == "MAN")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"РУЧ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("второго"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("калорифера"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("MAN");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // KM for НО2.
                                                        if (al_3 == "НО2" && al_2 == "KM")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("второго"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("калорифера"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // TK for НО2.
                                                        if (al_3 == "НО2" && al_2 == "TK")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("насоса"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("второго"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("калорифера"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("TK");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // The supply fan П takes five signals: AVT, MAN, KM,
                                                        // PL and AL.
                                                        if (al_3 == "П" && al_2 == "AVT")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"АВТ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AVT");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // MAN for the supply fan.
                                                        if (al_3 == "П" && al_2 == "MAN")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"РУЧ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("MAN");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // KM and PL both use the Пуск / Стоп text and differ
                                                        // only in LAB2 and INDEX.
                                                        if (al_3 == "П" && al_2 == "KM")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // PL for the supply fan.
                                                        if (al_3 == "П" && al_2 == "PL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("PL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // AL for the supply fan.
                                                        if (al_3 == "П" && al_2 == "AL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // П1 repeats the П cases, with LAB6 reading
                                                        // (основной) for the main fan.
                                                        if (al_3 == "П1" && al_2 == "AVT")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"АВТ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(основной)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AVT");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // MAN for П1.
                                                        if (al_3 == "П1" && al_2 == "MAN")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"РУЧ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(основной)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("MAN");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // KM for П1.
                                                        if (al_3 == "П1" && al_2 == "KM")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(основной)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // PL for П1.
                                                        if (al_3 == "П1" && al_2 == "PL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(основной)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("PL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // AL for П1.
                                                        if (al_3 == "П1" && al_2 == "AL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(основной)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // П2 repeats them with LAB6 reading (резервный) for
                                                        // the reserve fan.
                                                        if (al_3 == "П2" && al_2 == "AVT")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"АВТ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(резервный)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AVT");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // MAN for П2.
                                                        if (al_3 == "П2" && al_2 == "MAN")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"РУЧ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(резервный)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("MAN");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // KM for П2.
                                                        if (al_3 == "П2" && al_2 == "KM")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(резервный)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // PL for П2.
                                                        if (al_3 == "П2" && al_2 == "PL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(резервный)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("PL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // AL for П2.
                                                        if (al_3 == "П2" && al_2 == "AL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("приточного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(резервный)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // The exhaust fan В follows the supply fan pattern,
                                                        // with вытяжного in LAB4 and LAB6 empty.
                                                        if (al_3 == "В" && al_2 == "AVT")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"АВТ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AVT");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // MAN for the exhaust fan.
                                                        if (al_3 == "В" && al_2 == "MAN")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"РУЧ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("MAN");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // KM for the exhaust fan.
                                                        if (al_3 == "В" && al_2 == "KM")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // PL for the exhaust fan.
                                                        if (al_3 == "В" && al_2 == "PL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("PL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // AL for the exhaust fan.
                                                        if (al_3 == "В" && al_2 == "AL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // В1 is the main exhaust fan, with (основной) in
                                                        // LAB6.
                                                        if (al_3 == "В1" && al_2 == "AVT")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"АВТ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(основной)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AVT");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // MAN for В1.
                                                        if (al_3 == "В1" && al_2 == "MAN")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"РУЧ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(основной)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("MAN");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // KM for В1.
                                                        if (al_3 == "В1" && al_2 == "KM")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(основной)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // PL for В1.
                                                        if (al_3 == "В1" && al_2 == "PL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(основной)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("PL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // AL for В1.
                                                        if (al_3 == "В1" && al_2 == "AL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(основной)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // В2 is the reserve exhaust fan, with (резервный) in
                                                        // LAB6.
                                                        if (al_3 == "В2" && al_2 == "AVT")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"АВТ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(резервный)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AVT");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // MAN for В2.
                                                        if (al_3 == "В2" && al_2 == "MAN")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"РУЧ.\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(резервный)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("MAN");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // KM for В2.
                                                        if (al_3 == "В2" && al_2 == "KM")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("контактора"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(резервный)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("KM");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // PL for В2.
                                                        if (al_3 == "В2" && al_2 == "PL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("Пуск / Стоп"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(резервный)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("PL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // AL for В2.
                                                        if (al_3 == "В2" && al_2 == "AL")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("аварии"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("вытяжного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("вентилятора"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("(резервный)"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (kab);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("AL");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        //TS_TermoS
                                                        if (al_3 == "TS1")
                                                        {
                                                            // The cases from here on test al_3 alone, so they
                                                            // apply whatever al_2 holds. The heater protection
                                                            // thermostat TS1 puts al_4 in LAB7 rather than kab,
                                                            // with INDEX TS.
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус реле"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("термостата"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("защиты"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("калорифера"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("\"Воздух норма\""); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("Система"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("TS");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // TS1_1 names heater 1 in LAB4.
                                                        if (al_3 == "TS1_1")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус реле"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("термостата"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("защиты"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("калорифера 1"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("\"Воздух норма\""); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("Система"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("TS");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        // TS1_2 names heater 2 in LAB4.
                                                        if (al_3 == "TS1_2")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус реле"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("термостата"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("защиты"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("калорифера 2"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("\"Воздух норма\""); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = ("Система"); };
                                                            if (attrib.Tag == "LAB7") attrib.TextString = (al_4);
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("TS");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        //FR
                                                        if (al_3 == "FR")
                                                        {
                                                            // The fire signal FR clears every label except LAB2
                                                            // and LAB3, and sets INDEX to FR.
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("Сигнал"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("\"ПОЖАР\""); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("FR");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = (kab);
                                                        }

                                                        //1KV
                                                        if (al_3 == "1KV1")
                                                        {
                                                            // The phase monitoring relay for input 1 sets INDEX
                                                            // and K to 1KV1, and clears LAB6, LAB7 and INDEX2.
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("контроля"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("фаз"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("ввод 1"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("1KV1");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = ("");
                                                            if (attrib.Tag == "K") attrib.TextString = ("1KV1");
                                                        }

                                                        // The relay for input 2 uses 1KV2, and ввод 2 in
                                                        // LAB5.
                                                        if (al_3 == "1KV2")
                                                        {
                                                            if (attrib.Tag == "LAB1") { attrib.TextString = ("Статус"); };
                                                            if (attrib.Tag == "LAB2") { attrib.TextString = ("реле"); };
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("контроля"); };
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("фаз"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("ввод 2"); };
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "LAB7") { attrib.TextString = (""); };
                                                            if (attrib.Tag == "INDEX") attrib.TextString = ("1KV2");
                                                            if (attrib.Tag == "INDEX2") attrib.TextString = ("");
                                                            if (attrib.Tag == "K") attrib.TextString = ("1KV2");
                                                        }
                                                    }


                                                    //DIY, DIYC
                                                    if ((hs3 == "DIY1") || (hs3 == "DIY2"))
                                                    {
                                                        // Damper limit switch blocks name a supply or
                                                        // exhaust damper in LAB3 according to al_2. Any
                                                        // other al_2 leaves LAB3 at its default.
                                                        if (al_2 == "П")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("приточной"); };
                                                        }
                                                        if (al_2 == "В")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("вытяжной"); };
                                                        }
                                                        if (attrib.Tag == "LAB4") { attrib.TextString = ("воздушной"); };
                                                        if (attrib.Tag == "LAB5") { attrib.TextString = ("заслонки"); };
                                                        // DIY blocks state Открыто (open) in LAB6, and TYPE
                                                        // is cleared.
                                                        if (attrib.Tag == "LAB6") { attrib.TextString = ("\"Открыто\""); };
                                                        if (attrib.Tag == "TAG") { attrib.TextString = (kab); };
                                                        if (attrib.Tag == "TYPE") { attrib.TextString = (""); };
                                                        if (attrib.Tag == "CABEL") { attrib.TextString = (kab2); };
                                                    }


                                                    if ((hs3 == "DIYC1") || (hs3 == "DIYC2"))
                                                    {
                                                        // DIYC blocks match DIY, except that LAB6 reads
                                                        // Закрыто (closed).
                                                        if (al_2 == "П")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("приточной"); };
                                                        }
                                                        if (al_2 == "В")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("вытяжной"); };
                                                        }
                                                        if (attrib.Tag == "LAB4") { attrib.TextString = ("воздушной"); };
                                                        if (attrib.Tag == "LAB5") { attrib.TextString = ("заслонки"); };
                                                        if (attrib.Tag == "LAB6") { attrib.TextString = ("\"Закрыто\""); };
                                                        if (attrib.Tag == "TAG") { attrib.TextString = (kab); };
                                                        if (attrib.Tag == "TYPE") { attrib.TextString = (""); };
                                                        if (attrib.Tag == "CABEL") { attrib.TextString = (kab2); };
                                                    }


                                                    //FS1, FS2
                                                    if ((hs3 == "FS1") || (hs3 == "FS2"))
                                                    {
                                                        // Flow switch blocks get LAB3 контура in every case.
                                                        // al_2 picks the circuit: FS_Г for the glycol
                                                        // recuperator, FS_1 for the water heater, FS_Х for
                                                        // the water cooler. Any other value leaves LAB4 and
                                                        // LAB5 at their defaults.
                                                        if (attrib.Tag == "LAB3") { attrib.TextString = ("контура"); };
                                                        if (al_2 == "FS_Г")
                                                        {
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("гликолевого"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("рекуператора"); };
                                                        }
                                                        if (al_2 == "FS_1")
                                                        {
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("водяного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("нагревателя"); };
                                                        }
                                                        if (al_2 == "FS_Х")
                                                        {
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("водяного"); };
                                                            if (attrib.Tag == "LAB5") { attrib.TextString = ("охладителя"); };
                                                        }
                                                        if (attrib.Tag == "LAB6") { attrib.TextString = (""); };
                                                        if (attrib.Tag == "TAG") { attrib.TextString = (kab); };
                                                        if (attrib.Tag == "CABEL") { attrib.TextString = (kab2); };
                                                    }


                                                    //AI
                                                    if ((hs3 == "bl_AI_Y11") || (hs3 == "bl_AI_Y12"))
                                                    {
                                                        // Valve feedback blocks put клапана in LAB3 and name
                                                        // the device in LAB4 according to al_3. AI_Г is the
                                                        // recuperator.
                                                        if (al_3 == "AI_Г")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("клапана"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("рекуператора"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (al_4); }
                                                            if (attrib.Tag == "TAG") { attrib.TextString = (kab); }
                                                            if (attrib.Tag == "TYPE") { attrib.TextString = (al_2); }
                                                            if (attrib.Tag == "CABEL") { attrib.TextString = (kab2); }
                                                        }
                                                        // AI_О1 is the heater.
                                                        if (al_3 == "AI_О1")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("клапана"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("нагревателя"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (al_4); }
                                                            if (attrib.Tag == "TAG") { attrib.TextString = (kab); }
                                                            if (attrib.Tag == "TYPE") { attrib.TextString = (al_2); }
                                                            if (attrib.Tag == "CABEL") { attrib.TextString = (kab2); }
                                                        }
                                                        // AI_Х is the cooler.
                                                        if (al_3 == "AI_Х")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("клапана"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("охладителя"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (al_4); }
                                                            if (attrib.Tag == "TAG") { attrib.TextString = (kab); }
                                                            if (attrib.Tag == "TYPE") { attrib.TextString = (al_2); }
                                                            if (attrib.Tag == "CABEL") { attrib.TextString = (kab2); }
                                                        }
                                                        // AI_О2 is the second heater.
                                                        if (al_3 == "AI_О2")
                                                        {
                                                            if (attrib.Tag == "LAB3") { attrib.TextString = ("клапана"); }
                                                            if (attrib.Tag == "LAB4") { attrib.TextString = ("нагревателя 2"); }
                                                            if (attrib.Tag == "LAB6") { attrib.TextString = (al_4); }
                                                            if (attrib.Tag == "TAG") { attrib.TextString = (kab); }
                                                            if (attrib.Tag == "TYPE") { attrib.TextString = (al_2); }
                                                            if (attrib.Tag == "CABEL") { attrib.TextString = (kab2); }
                                                        }
                                                    }


                                                    //KLEMX3
                                                    if (hs3 == "KLEMX3")
                                                    {
                                                        // The X3 heading goes on the KLEMX3 strip in row 59
                                                        // when the cabinet's row 1 block is POL648_10 or
                                                        // POL648_80.
                                                        if ((plcBlock == "POL648_10") || (plcBlock == "POL648_80"))
                                                        {
                                                            if ((attrib.Tag == "X1") && (i2 == 59))
                                                            {
                                                                attrib.TextString = ("X3:"); 
                                                            }
                                                        }
                                                    }


                                                    //KLEMX3
                                                    if (hs3 == "KLEMX3")
                                                    {
                                                        // For POL955, POL945 or POL925 the heading goes on
                                                        // row 51 instead. Other controllers get no X3
                                                        // heading.
                                                        if ((plcBlock == "POL955") || (plcBlock == "POL945") || (plcBlock == "POL925"))
                                                        {
                                                            if ((attrib.Tag == "X1") && (i2 == 51))
                                                            {
                                                                attrib.TextString = ("X3:");
                                                            }
                                                        }
                                                    }


                                                    // Appended after every rule has run; registering it
                                                    // next commits it with its reference.
                                                    blockReference.AttributeCollection.AppendAttribute(attrib);
                                                    tr.AddNewlyCreatedDBObject(attrib, true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Commits the second pass.
                    tr.Commit();                   
                }
                // Sets the bar to 100 after the second pass, when the form exists.
                if (Form1.form1 != null)
                { Form1.form1.PrBar2(100);}


                // A modal box reporting that data preparation is finished. The method waits here
                // until the user closes it.
                MessageBox.Show("Подготовка данных завершена", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Hides the progress form before the marking steps and the save prompts.
                if (Form1.form1 != null)
                { Form1.form1.Hide(); }


                // The marking routines run after both insertion passes are committed, in this
                // fixed order: terminal jumpers, PLC jumpers, analog modules, discrete modules.
                CircuitMarker.Marking();                   //Маркировка перемычек клемм
                CircuitMarker.MarkingPLC();                //Маркировка перемычек ПЛК
                CircuitMarker.MarkingAO();                 //Маркировка аналоговых модулей
                CircuitMarker.MarkingDI();                 //Маркировка дискретных модулей


                // With sProj1 "A", sProj2 "B" and NameCab2 "C1", the project code is A_B_C1.
                string code_proj = sProj1 + "_" + sProj2 + "_" + Form1.NameCab2;

                // Получаем объект Database текущей модели
                Database dbCurrent = doc.Database;

                // Collects the block references found in paper space so the title blocks can be
                // searched after the scan.
                List<BlockReference> brefs = new List<BlockReference>();

                using (Transaction tr = dbCurrent.TransactionManager.StartTransaction())
                {
                    BlockTable bt = dbCurrent.BlockTableId.GetObject(OpenMode.ForRead) as BlockTable;

                    // Only the *Paper_Space record is scanned. Title blocks in model space or in
                    // other layouts' records are not updated.
                    BlockTableRecord btr = bt[BlockTableRecord.PaperSpace].GetObject(OpenMode.ForRead) as BlockTableRecord;

                    // Opens each entity in that record for read.
                    foreach (ObjectId id in btr)
                    {
                        // The cast gives null for entities that aren't block references, and those
                        // are left out.
                        BlockReference bref = tr.GetObject(id, OpenMode.ForRead) as BlockReference;
                        if (bref != null)
                        {
                            brefs.Add(bref);
                        }
                    }


                    if (brefs != null)
                    {
                        foreach (BlockReference bref in brefs)
                        {
                            // Only references named FORMAT_A1 get the project code.
                            if (bref.Name == "FORMAT_A1")
                            {
                                foreach (ObjectId attId in bref.AttributeCollection)
                                {
                                    // Opens each attribute for write in the same transaction; an
                                    // id that is not an attribute reference gives null and is
                                    // skipped.
                                    AttributeReference attr = tr.GetObject(attId, OpenMode.ForWrite) as AttributeReference;
                                    if (attr != null)
                                    {
                                        // Only the CODE_PRJ tag changes; the other title block
                                        // fields keep their text.
                                        if (attr.Tag == "CODE_PRJ")
                                        {
                                            attr.TextString = code_proj;
                                        }
                                    }                                   
                                }                              
                            }                        
                        }
                    }                    
                    // Commits the title block updates.
                    tr.Commit();
                }


                // This catch covers only the prompt and the queuing of the save. The save itself
                // runs later from the queued strings, after this method returns.
                try
                {
                    // Asks whether to save the schematic drawing next to the configuration file.
                    DialogResult result = MessageBox.Show("Сохранить чертеж схем щита в директорию файла конфигурации?", "Сохранение", MessageBoxButtons.YesNo);

                    if (result == DialogResult.Yes)
                    {
                        // Removes every occurrence of .xlsm from path_Conf to get the base name.
                        string confBase = path_Conf.Replace(".xlsm", "");
                        // Joins the base name, an underscore, the cabinet name and .dwg followed
                        // by a space. With a base of cfg/project and NameCab2 C1, this gives
                        // cfg/project_C1.dwg with a trailing space.
                        string saveName = confBase + "_" + Form1.NameCab2 + ".dwg ";
                        // Turns forward slashes into backslashes, so cfg/project_C1.dwg becomes
                        // cfg\project_C1.dwg.
                        string saveNameWin = saveName.Replace("/", "\\");
                        // Setting FILEDIA to 0 makes SAVEAS read its file name from the command
                        // line instead of opening a dialog. It is set back to 1 at the end of the
                        // method.
                        doc.SendStringToExecute("_.FILEDIA 0 ", true, false, true);
                        // Queues SAVEAS together with the value for its first prompt. The file
                        // name follows as a separate queued string.
                        doc.SendStringToExecute("_.SAVEAS 2013 ", true, false, true);
                        // Sends the path last, ending in a newline to confirm it. Unlike the two
                        // strings before it, it is queued without activating the document.
                        doc.SendStringToExecute(saveNameWin + "\n", false, false, false);
                        // The message says the drawing will be saved, because at this point the
                        // save has only been queued.
                        MessageBox.Show("Чертеж будет сохранен", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch
                {
                    // Reports that the drawing was not saved when the prompt or the queuing
                    // throws.
                    MessageBox.Show("Ошибка. Чертеж не сохранен", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                try
                {
                    // Asks whether to save the panel specification next to the configuration file.
                    // This is asked whether or not the drawing save was chosen.
                    DialogResult result2 = MessageBox.Show("Сохранить спецификацию щита в директорию файла конфигурации?", "Сохранение", MessageBoxButtons.YesNo);

                    if (result2 == DialogResult.Yes)
                    {
                        // If Specif2 throws, the catch below reports the failure and the success
                        // message is skipped.
                        LibrarySpecHolder.Specif2();
                        MessageBox.Show("Спецификация сохранена", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch
                {
                    MessageBox.Show("Ошибка. Спецификация не сохранена", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                // Queued after the save strings, so FILEDIA returns to 1 once SAVEAS has taken its
                // file name. It is sent even when the save was declined.
                doc.SendStringToExecute("_.FILEDIA 1 ", true, false, true);
            }
        }
    }
}
