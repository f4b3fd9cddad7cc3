/*
 * Numbers and cross-references the symbols of a multi-sheet drawing. The symbols are block
 * references in model space of the active AutoCAD document, and all results are written into their
 * attributes. Sheets lie in a row along X: sheet k starts at X = (k - 1) * 450, and its working
 * area is X 0 to 395 and Y 0 to 287 from that edge. A position is turned into a sheet number, an
 * upper or lower band and a 39.5-unit column. The static entry points collect model space blocks,
 * sort them into lists by block name, and pass those lists in a fixed order to instance helpers.
 * The helpers number circuits, devices and terminals per sheet, then link contacts to their owners
 * by matching attribute values and write labels both ways.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using AcAp  = Autodesk.AutoCAD.ApplicationServices.Application;


namespace App.Placeholders

{
    /// <summary>
    /// Has no fields, so an instance carries no state from one helper call to the next. The static
    /// entry points create one only to reach the instance helpers. Each helper fetches the active
    /// document, locks it and starts its own transaction. When called from an entry point, that
    /// transaction is nested inside the entry point's open one.
    /// </summary>
    internal class CircuitMarker
    {
        /// <summary>
        /// Main numbering pass. It gathers every block reference in model space and sorts them into
        /// lists by name. It then runs the helpers in this order: circuit numbers, device
        /// designations per family, contact cross-references, and last the terminal numbers. The
        /// order matters in two ways. Fu_MarkContact copies the K, KM and QF designations that
        /// Fu_MarkEQ has just written. Fu_MarkEQ also resets each relay's LAB1 to LAB4 texts, so
        /// the contact pass must run after it to leave the labels of linked contacts in place.
        /// </summary>
        public static void Marking()
        {
            // With no drawing open, MdiActiveDocument is null and reading Database on the next
            // line throws. Each helper looks the active document up again by itself, so the same
            // drawing must stay active until this method returns.
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            // Receives the ObjectId of each block reference in step with allBlocks, so index i in
            // both lists refers to the same entity.
            List<ObjectId> blockIds = new List<ObjectId>();
            // Each list below receives the block references whose Name is in one fixed set of
            // names. The sets overlap, so one block can sit in several lists. KM is in both
            // relayAndKmBlocks and kmBlocks, QF1P and QF3P are in qfBlocks and qf1p3pBlocks, and
            // KLEMX3 is in klemX1To4Blocks and klemX3Blocks. A block whose name is in no set is
            // collected in allBlocks but is touched by no helper.
            List<BlockReference> allBlocks = new List<BlockReference>();
            List<BlockReference> pgCdBlocks = new List<BlockReference>();
            List<BlockReference> relayBlocks = new List<BlockReference>();
            List<BlockReference> relayAndKmBlocks = new List<BlockReference>();
            List<BlockReference> kmBlocks = new List<BlockReference>();
            List<BlockReference> klemX1To4Blocks = new List<BlockReference>();
            List<BlockReference> klemX1Blocks = new List<BlockReference>();
            List<BlockReference> klemX2Blocks = new List<BlockReference>();
            List<BlockReference> klemX3Blocks = new List<BlockReference>();
            List<BlockReference> klemX4Blocks = new List<BlockReference>();
            List<BlockReference> klemX5Blocks = new List<BlockReference>();
            List<BlockReference> qsBlocks = new List<BlockReference>();
            List<BlockReference> fuBlocks = new List<BlockReference>();
            List<BlockReference> contactBlocks = new List<BlockReference>();
            List<BlockReference> km3NoBlocks = new List<BlockReference>();
            List<BlockReference> qf1p3pBlocks = new List<BlockReference>();
            List<BlockReference> qfBlocks = new List<BlockReference>();
            List<BlockReference> kvBlocks = new List<BlockReference>();
            List<BlockReference> saBlocks = new List<BlockReference>();
            List<BlockReference> hlBlocks = new List<BlockReference>();
            List<BlockReference> circuitBlocks = new List<BlockReference>();
            List<BlockReference> motorAndRecBlocks = new List<BlockReference>();
            List<BlockReference> aoFcBlocks = new List<BlockReference>();
            List<BlockReference> fcBlocks = new List<BlockReference>();
            List<BlockReference> fcMotorRecEhBlocks = new List<BlockReference>();
            List<BlockReference> damper1RBlocks = new List<BlockReference>();
            // One helper instance serves every call below. The only value handed from one call to
            // the next is the terminal counter threaded through lastNumber in the X3 and X5 loop.
            CircuitMarker circuitMarker = new CircuitMarker();
            // The lock covers the whole run because the helpers write attributes. Each helper
            // locks again and opens a transaction inside the one started here, so all their writes
            // become permanent only when this transaction commits at the end.
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    // The block table and model space are opened read-only. Only attribute
                    // references are opened for write later, so no entity is added to or removed
                    // from the drawing.
                    BlockTable blockTable = (BlockTable)db.BlockTableId.GetObject(OpenMode.ForRead);
                    BlockTableRecord blockTableRecord = (BlockTableRecord)blockTable[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForRead);
                    // Iterating a BlockTableRecord yields the ObjectId of each entity it owns, in
                    // database order. That order also decides the numbering order inside a group
                    // in Fu_MarkCHN, which does not sort by position.
                    foreach (ObjectId objectId in blockTableRecord)
                    {
                        // The as-cast turns every entity that is not a block reference, such as
                        // lines or text, into null so that the test below drops it. The references
                        // kept stay open for read in this transaction, and the helpers read Name
                        // and Position from these same objects.
                        BlockReference blockReference = transaction.GetObject(objectId, OpenMode.ForRead) as BlockReference;
                        bool flag = blockReference != null;
                        if (flag)
                        {
                            allBlocks.Add(blockReference);
                            blockIds.Add(objectId);
                        }
                    }
                    // Names are compared exactly and case-sensitively against fixed block names. A
                    // dynamic block reference whose properties were changed reports an anonymous
                    // block name and so matches none of these sets.
                    BlockReference[] blocks = allBlocks.ToArray();
                    for (int i = 0; i < blocks.GetLength(0); i++)
                    {
                        bool flag2 = blocks[i].Name == "PG_CD" || blocks[i].Name == "PG_CD_R" || blocks[i].Name == "PG_CD_2R";
                        if (flag2)
                        {
                            pgCdBlocks.Add(blocks[i]);
                        }
                        bool flag3 = blocks[i].Name == "QS" || blocks[i].Name == "QS1F";
                        if (flag3)
                        {
                            qsBlocks.Add(blocks[i]);
                        }
                        bool flag4 = blocks[i].Name == "FU" || blocks[i].Name == "FU1";
                        if (flag4)
                        {
                            fuBlocks.Add(blocks[i]);
                        }
                        // Relay symbols, which receive K designations from Fu_MarkEQ. K2P3 and
                        // K2P31 are also the relays that Fu_MarkContactDOPLC walks when it is
                        // called from MarkingDI.
                        bool flag5 = blocks[i].Name == "K4P" || blocks[i].Name == "K2P" || blocks[i].Name == "K2P2" || blocks[i].Name == "K2P3" || blocks[i].Name == "K2P4" || blocks[i].Name == "K2P5" || blocks[i].Name == "K2P31";
                        if (flag5)
                        {
                            relayBlocks.Add(blocks[i]);
                        }
                        // The same relay names plus KM. This list is the device side of the second
                        // Fu_MarkContact pass, so a contact can find either a relay or a KM block
                        // through a shared INDEX value.
                        bool flag6 = blocks[i].Name == "K4P" || blocks[i].Name == "K2P" || blocks[i].Name == "K2P2" || blocks[i].Name == "K2P3" || blocks[i].Name == "K2P4" || blocks[i].Name == "K2P5" || blocks[i].Name == "KM" || blocks[i].Name == "K2P31";
                        if (flag6)
                        {
                            relayAndKmBlocks.Add(blocks[i]);
                        }
                        bool flag7 = blocks[i].Name == "KM";
                        if (flag7)
                        {
                            kmBlocks.Add(blocks[i]);
                        }
                        // Contact symbols of every kind. Fu_MarkContact derives the type text from
                        // these names: NO for K1NO and KM_3NO, NC for K1NC, and NCO for the three
                        // K1NOC names. K2NONC falls in none of those groups, so its type text
                        // stays empty.
                        bool flag8 = blocks[i].Name == "K1NO" || blocks[i].Name == "K1NC" || blocks[i].Name == "K1NOC" || blocks[i].Name == "K1NOC1" || blocks[i].Name == "K1NOC2" || blocks[i].Name == "KM_3NO" || blocks[i].Name == "K2NONC";
                        if (flag8)
                        {
                            contactBlocks.Add(blocks[i]);
                        }
                        bool flag9 = blocks[i].Name == "KM_3NO";
                        if (flag9)
                        {
                            km3NoBlocks.Add(blocks[i]);
                        }
                        bool flag10 = blocks[i].Name == "SA_HL";
                        if (flag10)
                        {
                            saBlocks.Add(blocks[i]);
                        }
                        // HL_AL and HL_ALEH are also in the circuit set below. They therefore get
                        // both an HL designation from Fu_MarkEQ and a circuit number from
                        // Fu_MarkCHN.
                        bool flag11 = blocks[i].Name == "HL_AL" || blocks[i].Name == "HLG" || blocks[i].Name == "HLR" || blocks[i].Name == "HL_ALEH";
                        if (flag11)
                        {
                            hlBlocks.Add(blocks[i]);
                        }
                        // QFM is numbered together with the other QF blocks. It is left out of the
                        // breaker list used as the device side for contacts, so no contact is
                        // linked to a QFM.
                        bool flag12 = blocks[i].Name == "QFM" || blocks[i].Name == "QF1P" || blocks[i].Name == "QF3P";
                        if (flag12)
                        {
                            qfBlocks.Add(blocks[i]);
                        }
                        bool flag13 = blocks[i].Name == "QF1P" || blocks[i].Name == "QF3P";
                        if (flag13)
                        {
                            qf1p3pBlocks.Add(blocks[i]);
                        }
                        // KLEMX1, KLEMX2 and KLEMX4 each get their own series from Fu_MarkKlemm,
                        // and each series starts at 1. KLEMX3 and KLEMX5 are numbered by
                        // Fu_MarkKlemm3 in the sheet loop further down and share one counter.
                        bool flag14 = blocks[i].Name == "KLEMX1" || blocks[i].Name == "KLEMX2" || blocks[i].Name == "KLEMX3" || blocks[i].Name == "KLEMX4";
                        if (flag14)
                        {
                            klemX1To4Blocks.Add(blocks[i]);
                        }
                        bool flag15 = blocks[i].Name == "KLEMX1";
                        if (flag15)
                        {
                            klemX1Blocks.Add(blocks[i]);
                        }
                        bool flag16 = blocks[i].Name == "KLEMX2";
                        if (flag16)
                        {
                            klemX2Blocks.Add(blocks[i]);
                        }
                        bool flag17 = blocks[i].Name == "KLEMX3";
                        if (flag17)
                        {
                            klemX3Blocks.Add(blocks[i]);
                        }
                        bool flag18 = blocks[i].Name == "KLEMX4";
                        if (flag18)
                        {
                            klemX4Blocks.Add(blocks[i]);
                        }
                        bool flag19 = blocks[i].Name == "KLEMX5";
                        if (flag19)
                        {
                            klemX5Blocks.Add(blocks[i]);
                        }
                        // Every block that carries circuit numbers. Which names get numbers, and
                        // how many each takes, is decided by the group loops in Fu_MarkCHN, not by
                        // this set.
                        bool flag20 = blocks[i].Name == "MOTOR3F_FC" || blocks[i].Name == "MOTOR1F1L_FC" || blocks[i].Name == "MOTOR1F2L_FC" || blocks[i].Name == "MOTOR1F3L_FC" || blocks[i].Name == "PG_CD" || blocks[i].Name == "PG_CD_R" || blocks[i].Name == "PG_CD_2R" || blocks[i].Name == "MOTOR3F" || blocks[i].Name == "MOTOR1F1L" || blocks[i].Name == "MOTOR1F2L" || blocks[i].Name == "MOTOR1F3L" || blocks[i].Name == "DAMPER1" || blocks[i].Name == "DAMPER1R" || blocks[i].Name == "DAMPER2" || blocks[i].Name == "DAMPER24" || blocks[i].Name == "DAMPER2_24" || blocks[i].Name == "DAMPER24R" || blocks[i].Name == "DAMPER2R220" || blocks[i].Name == "DAMPER2R24" || blocks[i].Name == "THERMOSTAT" || blocks[i].Name == "CHAIN_AL1" || blocks[i].Name == "CHAIN_AL2" || blocks[i].Name == "CHAIN_AL3" || blocks[i].Name == "CHAIN_AL1P" || blocks[i].Name == "CHAIN_AL21" || blocks[i].Name == "HL_AL" || blocks[i].Name == "HL_ALEH" || blocks[i].Name == "PG_EH1S1L" || blocks[i].Name == "PG_EH1S2L" || blocks[i].Name == "PG_EH1S3L" || blocks[i].Name == "PG_EH1S" || blocks[i].Name == "PG_EH2S" || blocks[i].Name == "PG_EH3S" || blocks[i].Name == "PG_REC3F" || blocks[i].Name == "PG_REC1L" || blocks[i].Name == "PG_REC2L" || blocks[i].Name == "PG_REC3L" || blocks[i].Name == "DAMPER2";
                        if (flag20)
                        {
                            circuitBlocks.Add(blocks[i]);
                        }
                        bool flag21 = blocks[i].Name == "MOTOR3F_FC" || blocks[i].Name == "MOTOR1F1L_FC" || blocks[i].Name == "MOTOR1F2L_FC" || blocks[i].Name == "MOTOR1F3L_FC" || blocks[i].Name == "MOTOR3F" || blocks[i].Name == "MOTOR1F1L" || blocks[i].Name == "MOTOR1F2L" || blocks[i].Name == "MOTOR1F3L" || blocks[i].Name == "PG_REC3F" || blocks[i].Name == "PG_REC1L" || blocks[i].Name == "PG_REC2L" || blocks[i].Name == "PG_REC3L";
                        if (flag21)
                        {
                            motorAndRecBlocks.Add(blocks[i]);
                        }
                        bool flag22 = blocks[i].Name == "FC3F_DF" || blocks[i].Name == "FC1F_DF" || blocks[i].Name == "FC3F_OV" || blocks[i].Name == "FC1F_OV" || blocks[i].Name == "FC3F_DFR" || blocks[i].Name == "FC1F_DFR";
                        if (flag22)
                        {
                            fcBlocks.Add(blocks[i]);
                        }
                        bool flag23 = blocks[i].Name == "bl_AO_FC1";
                        if (flag23)
                        {
                            aoFcBlocks.Add(blocks[i]);
                        }
                        bool flag24 = blocks[i].Name == "MOTOR3F_FC" || blocks[i].Name == "MOTOR1F1L_FC" || blocks[i].Name == "MOTOR1F2L_FC" || blocks[i].Name == "MOTOR1F3L_FC" || blocks[i].Name == "PG_REC3F" || blocks[i].Name == "PG_REC1L" || blocks[i].Name == "PG_REC2L" || blocks[i].Name == "PG_REC3L" || blocks[i].Name == "PG_EH3F" || blocks[i].Name == "PG_EH1L1" || blocks[i].Name == "PG_EH1L2" || blocks[i].Name == "PG_EH1L3";
                        if (flag24)
                        {
                            fcMotorRecEhBlocks.Add(blocks[i]);
                        }
                        bool flag25 = blocks[i].Name == "DAMPER1R";
                        if (flag25)
                        {
                            damper1RBlocks.Add(blocks[i]);
                        }
                        bool flag26 = blocks[i].Name == "KV";
                        if (flag26)
                        {
                            kvBlocks.Add(blocks[i]);
                        }
                    }
                    // Circuit numbers are written first. They read only positions and names, so
                    // they do not depend on any other pass.
                    circuitMarker.Fu_MarkCHN(circuitBlocks);
                    bool flag27 = relayBlocks != null;
                    if (flag27)
                    {
                        // The prefix argument matters only for the K tag and for the default LAB
                        // texts. KM, QF, SA, HL, QS and FU tags are written by tag, whatever list
                        // is passed. Each family is numbered in its own call, so each family has
                        // its own per-sheet sequence.
                        circuitMarker.Fu_MarkEQ(relayBlocks, "K");
                    }
                    bool flag28 = kmBlocks != null;
                    if (flag28)
                    {
                        circuitMarker.Fu_MarkEQ(kmBlocks, "KM");
                    }
                    bool flag29 = qfBlocks != null;
                    if (flag29)
                    {
                        circuitMarker.Fu_MarkEQ(qfBlocks, "QF");
                    }
                    bool flag30 = saBlocks != null;
                    if (flag30)
                    {
                        circuitMarker.Fu_MarkEQ(saBlocks, "SA");
                    }
                    bool flag31 = hlBlocks != null;
                    if (flag31)
                    {
                        circuitMarker.Fu_MarkEQ(hlBlocks, "HL");
                    }
                    bool flag32 = qsBlocks != null;
                    if (flag32)
                    {
                        circuitMarker.Fu_MarkEQ(qsBlocks, "QS");
                    }
                    bool flag33 = fuBlocks != null;
                    if (flag33)
                    {
                        circuitMarker.Fu_MarkEQ(fuBlocks, "FU");
                    }
                    bool flag34 = qf1p3pBlocks != null && contactBlocks != null;
                    if (flag34)
                    {
                        // The breaker pass runs first and the relay and KM pass second, over the
                        // same contact list. A contact whose INDEX matches a device on its PG
                        // sheet in both passes keeps the K and Z values from the second pass.
                        circuitMarker.Fu_MarkContact(qf1p3pBlocks, contactBlocks);
                    }
                    bool flag35 = relayAndKmBlocks != null && contactBlocks != null;
                    if (flag35)
                    {
                        circuitMarker.Fu_MarkContact(relayAndKmBlocks, contactBlocks);
                    }
                    bool flag36 = klemX1Blocks != null;
                    if (flag36)
                    {
                        // Each call restarts its counter at 1. X1, X2 and X4 therefore each form
                        // an independent series running across all sheets.
                        circuitMarker.Fu_MarkKlemm(klemX1Blocks);
                    }
                    bool flag37 = klemX2Blocks != null;
                    if (flag37)
                    {
                        circuitMarker.Fu_MarkKlemm(klemX2Blocks);
                    }
                    bool flag38 = klemX4Blocks != null;
                    if (flag38)
                    {
                        circuitMarker.Fu_MarkKlemm(klemX4Blocks);
                    }
                    // Carries the running terminal number from one Fu_MarkKlemm3 call to the next,
                    // which makes KLEMX3 and KLEMX5 a single continuous series across sheets.
                    int lastNumber = 0;
                    double pageX = 0.0;
                    // Walks 50 sheets. On each, KLEMX3 blocks in the band 150 < Y < 287 are
                    // numbered first, then KLEMX5 blocks in the band 0 < Y < 140, both continuing
                    // from lastNumber. Example: three X3 terminals and two X5 terminals on sheet 1
                    // get 1 to 3 and 4 to 5, and the first terminal on sheet 2 gets 6. Terminals
                    // lying between the two bands, from Y 140 to 150, are not numbered.
                    for (int j = 1; j <= 50; j++)
                    {
                        int newLastNumber = 0;
                        bool flag39 = klemX3Blocks != null;
                        if (flag39)
                        {
                            // Terminals are picked by the rectangle passed here, not by name
                            // alone. A KLEMX3 block placed in the lower band, or a KLEMX5 in the
                            // upper band, gets no number.
                            circuitMarker.Fu_MarkKlemm3(klemX3Blocks, pageX, 150.0, 287.0, lastNumber, out newLastNumber);
                            // The new value is adopted only when positive. Fu_MarkKlemm3 returns
                            // its starting value when it finds nothing, so a sheet without
                            // terminals leaves the counter unchanged.
                            bool flag40 = newLastNumber > 0;
                            if (flag40)
                            {
                                lastNumber = newLastNumber;
                            }
                        }
                        bool flag41 = klemX5Blocks != null;
                        if (flag41)
                        {
                            circuitMarker.Fu_MarkKlemm3(klemX5Blocks, pageX, 0.0, 140.0, lastNumber, out newLastNumber);
                            bool flag42 = newLastNumber > 0;
                            if (flag42)
                            {
                                lastNumber = newLastNumber;
                            }
                        }
                        // The same 450-unit sheet pitch is used by every helper. Moving it here
                        // alone would shift these terminal windows away from the sheets the other
                        // passes use.
                        pageX += 450.0;
                    }
                    // Committing the outer transaction keeps the changes that every nested helper
                    // transaction committed into it.
                    transaction.Commit();
                }
            }
        }


        /// <summary>
        /// Writes circuit numbers of the form sheet-n into the N1 to N8 attributes of circuit
        /// blocks. For each of 40 sheets, it takes the blocks whose insertion X lies within 1 unit
        /// of that sheet's left edge. It then numbers them group by group in a fixed order of block
        /// names. Each group uses a fixed count of numbers per block, and n restarts at 0 on each
        /// sheet. Example: on sheet 2, one MOTOR3F and one PG_CD give the motor N1 = 2-1 and N2 =
        /// 2-2, and the PG_CD N1 to N3 = 2-3 to 2-5.
        /// </summary>
        public void Fu_MarkCHN(List<BlockReference> CHN_List)
        {
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    // Converted to an array once. The sheet loop below rescans it in full for
                    // every sheet, so the cost grows with sheets times blocks.
                    BlockReference[] blocks = CHN_List.ToArray();
                    // Counts the circuit numbers already used on the current sheet. Each group
                    // loop adds its fixed count after a block is written, so the next block starts
                    // at n + 1. Inside a group, blocks are taken in list order, which is model
                    // space order and not left to right.
                    int n = 0;
                    double[] blockXs = new double[blocks.GetLength(0)];
                    List<BlockReference> pageList = new List<BlockReference>();
                    string pageText = "1";
                    double pageX = 0.0;
                    // Sheet i is selected with the pageX in effect when its scan starts. pageText
                    // is set to i only after pageX has moved on, but the blocks were already
                    // picked, so the numbers still carry sheet i.
                    for (int i = 1; i <= 40; i++)
                    {
                        pageList.Clear();
                        n = 0;
                        for (int j = 0; j < blocks.GetLength(0); j++)
                        {
                            blockXs[j] = blocks[j].Position.X;
                            // Only blocks inserted within 1 unit of the sheet's left edge count.
                            // Example: for sheet 3 the window is 899 < X < 901. A circuit block
                            // inserted anywhere else on the sheet gets no number.
                            bool flag = blockXs[j] > pageX - 1.0 && blockXs[j] < pageX + 1.0;
                            if (flag)
                            {
                                pageList.Add(blocks[j]);
                            }
                        }
                        pageX += 450.0;
                        pageText = Convert.ToString(i);
                        BlockReference[] pageBlocks = pageList.ToArray();
                        // A sheet with no circuit blocks skips every group loop, and its n simply
                        // restarts on the next sheet.
                        bool flag2 = pageBlocks.GetLength(0) > 0;
                        if (flag2)
                        {
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                // Plain motors come first and take two numbers each, N1 and N2.
                                // Attributes with other tags are left alone. A motor lacking N2
                                // still advances n by two, so the count per block stays fixed
                                // whatever tags the block has.
                                bool flag3 = pageBlocks[k].Name == "MOTOR1F1L" || pageBlocks[k].Name == "MOTOR1F2L" || pageBlocks[k].Name == "MOTOR1F3L" || pageBlocks[k].Name == "MOTOR3F";
                                if (flag3)
                                {
                                    foreach (ObjectId objectId in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference = (AttributeReference)transaction.GetObject(objectId, OpenMode.ForWrite);
                                        bool flag4 = attributeReference != null;
                                        if (flag4)
                                        {
                                            bool flag5 = attributeReference.Tag == "N1";
                                            if (flag5)
                                            {
                                                attributeReference.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                            bool flag6 = attributeReference.Tag == "N2";
                                            if (flag6)
                                            {
                                                attributeReference.TextString = pageText + "-" + Convert.ToString(n + 2);
                                            }
                                        }
                                    }
                                    // The step of 2 is added once per motor after its attributes
                                    // are written, not once per attribute. That is why the N2
                                    // written above used n + 2 rather than a second increment.
                                    n += 2;
                                }
                            }
                            for (int l = 0; l < pageBlocks.GetLength(0); l++)
                            {
                                // Motors with the _FC suffix come next and take six numbers each,
                                // N1 to N6. They continue after all plain motors on the sheet,
                                // even when they stand to the left of them.
                                bool flag7 = pageBlocks[l].Name == "MOTOR1F1L_FC" || pageBlocks[l].Name == "MOTOR1F2L_FC" || pageBlocks[l].Name == "MOTOR1F3L_FC" || pageBlocks[l].Name == "MOTOR3F_FC";
                                if (flag7)
                                {
                                    foreach (ObjectId objectId2 in pageBlocks[l].AttributeCollection)
                                    {
                                        AttributeReference attributeReference2 = (AttributeReference)transaction.GetObject(objectId2, OpenMode.ForWrite);
                                        bool flag8 = attributeReference2 != null;
                                        if (flag8)
                                        {
                                            bool flag9 = attributeReference2.Tag == "N1";
                                            if (flag9)
                                            {
                                                attributeReference2.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                            bool flag10 = attributeReference2.Tag == "N2";
                                            if (flag10)
                                            {
                                                attributeReference2.TextString = pageText + "-" + Convert.ToString(n + 2);
                                            }
                                            bool flag11 = attributeReference2.Tag == "N3";
                                            if (flag11)
                                            {
                                                attributeReference2.TextString = pageText + "-" + Convert.ToString(n + 3);
                                            }
                                            bool flag12 = attributeReference2.Tag == "N4";
                                            if (flag12)
                                            {
                                                attributeReference2.TextString = pageText + "-" + Convert.ToString(n + 4);
                                            }
                                            bool flag13 = attributeReference2.Tag == "N5";
                                            if (flag13)
                                            {
                                                attributeReference2.TextString = pageText + "-" + Convert.ToString(n + 5);
                                            }
                                            bool flag14 = attributeReference2.Tag == "N6";
                                            if (flag14)
                                            {
                                                attributeReference2.TextString = pageText + "-" + Convert.ToString(n + 6);
                                            }
                                        }
                                    }
                                    // With two plain motors and one _FC motor on a sheet, n is 4
                                    // before this motor, so its numbers run from sheet-5 to
                                    // sheet-10.
                                    n += 6;
                                }
                            }
                            for (int m = 0; m < pageBlocks.GetLength(0); m++)
                            {
                                // PG_CD takes three numbers, N1 to N3. The next loop numbers
                                // PG_CD_R and PG_CD_2R with four each, always after every plain
                                // PG_CD on the sheet.
                                bool flag15 = pageBlocks[m].Name == "PG_CD";
                                if (flag15)
                                {
                                    foreach (ObjectId objectId3 in pageBlocks[m].AttributeCollection)
                                    {
                                        AttributeReference attributeReference3 = (AttributeReference)transaction.GetObject(objectId3, OpenMode.ForWrite);
                                        bool flag16 = attributeReference3 != null;
                                        if (flag16)
                                        {
                                            bool flag17 = attributeReference3.Tag == "N1";
                                            if (flag17)
                                            {
                                                attributeReference3.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                            bool flag18 = attributeReference3.Tag == "N2";
                                            if (flag18)
                                            {
                                                attributeReference3.TextString = pageText + "-" + Convert.ToString(n + 2);
                                            }
                                            bool flag19 = attributeReference3.Tag == "N3";
                                            if (flag19)
                                            {
                                                attributeReference3.TextString = pageText + "-" + Convert.ToString(n + 3);
                                            }
                                        }
                                    }
                                    n += 3;
                                }
                            }
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                bool flag20 = pageBlocks[k].Name == "PG_CD_R" || pageBlocks[k].Name == "PG_CD_2R";
                                if (flag20)
                                {
                                    foreach (ObjectId objectId4 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference4 = (AttributeReference)transaction.GetObject(objectId4, OpenMode.ForWrite);
                                        bool flag21 = attributeReference4 != null;
                                        if (flag21)
                                        {
                                            bool flag22 = attributeReference4.Tag == "N1";
                                            if (flag22)
                                            {
                                                attributeReference4.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                            bool flag23 = attributeReference4.Tag == "N2";
                                            if (flag23)
                                            {
                                                attributeReference4.TextString = pageText + "-" + Convert.ToString(n + 2);
                                            }
                                            bool flag24 = attributeReference4.Tag == "N3";
                                            if (flag24)
                                            {
                                                attributeReference4.TextString = pageText + "-" + Convert.ToString(n + 3);
                                            }
                                            bool flag25 = attributeReference4.Tag == "N4";
                                            if (flag25)
                                            {
                                                attributeReference4.TextString = pageText + "-" + Convert.ToString(n + 4);
                                            }
                                        }
                                    }
                                    n += 4;
                                }
                            }
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                // The four PG_EH1S names take three numbers each. PG_EH2S follows
                                // with six and PG_EH3S with eight, in separate loops. Other PG_EH
                                // names reaching this method match no group and get no numbers.
                                bool flag26 = pageBlocks[k].Name == "PG_EH1S" || pageBlocks[k].Name == "PG_EH1S1L" || pageBlocks[k].Name == "PG_EH1S2L" || pageBlocks[k].Name == "PG_EH1S3L";
                                if (flag26)
                                {
                                    foreach (ObjectId objectId5 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference5 = (AttributeReference)transaction.GetObject(objectId5, OpenMode.ForWrite);
                                        bool flag27 = attributeReference5 != null;
                                        if (flag27)
                                        {
                                            bool flag28 = attributeReference5.Tag == "N1";
                                            if (flag28)
                                            {
                                                attributeReference5.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                            bool flag29 = attributeReference5.Tag == "N2";
                                            if (flag29)
                                            {
                                                attributeReference5.TextString = pageText + "-" + Convert.ToString(n + 2);
                                            }
                                            bool flag30 = attributeReference5.Tag == "N3";
                                            if (flag30)
                                            {
                                                attributeReference5.TextString = pageText + "-" + Convert.ToString(n + 3);
                                            }
                                        }
                                    }
                                    n += 3;
                                }
                            }
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                bool flag31 = pageBlocks[k].Name == "PG_EH2S";
                                if (flag31)
                                {
                                    foreach (ObjectId objectId6 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference6 = (AttributeReference)transaction.GetObject(objectId6, OpenMode.ForWrite);
                                        bool flag32 = attributeReference6 != null;
                                        if (flag32)
                                        {
                                            bool flag33 = attributeReference6.Tag == "N1";
                                            if (flag33)
                                            {
                                                attributeReference6.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                            bool flag34 = attributeReference6.Tag == "N2";
                                            if (flag34)
                                            {
                                                attributeReference6.TextString = pageText + "-" + Convert.ToString(n + 2);
                                            }
                                            bool flag35 = attributeReference6.Tag == "N3";
                                            if (flag35)
                                            {
                                                attributeReference6.TextString = pageText + "-" + Convert.ToString(n + 3);
                                            }
                                            bool flag36 = attributeReference6.Tag == "N4";
                                            if (flag36)
                                            {
                                                attributeReference6.TextString = pageText + "-" + Convert.ToString(n + 4);
                                            }
                                            bool flag37 = attributeReference6.Tag == "N5";
                                            if (flag37)
                                            {
                                                attributeReference6.TextString = pageText + "-" + Convert.ToString(n + 5);
                                            }
                                            bool flag38 = attributeReference6.Tag == "N6";
                                            if (flag38)
                                            {
                                                attributeReference6.TextString = pageText + "-" + Convert.ToString(n + 6);
                                            }
                                        }
                                    }
                                    n += 6;
                                }
                            }
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                // PG_EH3S is the widest group, with eight numbers, N1 to N8. One
                                // such block on an otherwise empty sheet 5 gets 5-1 to 5-8.
                                bool flag39 = pageBlocks[k].Name == "PG_EH3S";
                                if (flag39)
                                {
                                    foreach (ObjectId objectId7 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference7 = (AttributeReference)transaction.GetObject(objectId7, OpenMode.ForWrite);
                                        bool flag40 = attributeReference7 != null;
                                        if (flag40)
                                        {
                                            bool flag41 = attributeReference7.Tag == "N1";
                                            if (flag41)
                                            {
                                                attributeReference7.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                            bool flag42 = attributeReference7.Tag == "N2";
                                            if (flag42)
                                            {
                                                attributeReference7.TextString = pageText + "-" + Convert.ToString(n + 2);
                                            }
                                            bool flag43 = attributeReference7.Tag == "N3";
                                            if (flag43)
                                            {
                                                attributeReference7.TextString = pageText + "-" + Convert.ToString(n + 3);
                                            }
                                            bool flag44 = attributeReference7.Tag == "N4";
                                            if (flag44)
                                            {
                                                attributeReference7.TextString = pageText + "-" + Convert.ToString(n + 4);
                                            }
                                            bool flag45 = attributeReference7.Tag == "N5";
                                            if (flag45)
                                            {
                                                attributeReference7.TextString = pageText + "-" + Convert.ToString(n + 5);
                                            }
                                            bool flag46 = attributeReference7.Tag == "N6";
                                            if (flag46)
                                            {
                                                attributeReference7.TextString = pageText + "-" + Convert.ToString(n + 6);
                                            }
                                            bool flag47 = attributeReference7.Tag == "N7";
                                            if (flag47)
                                            {
                                                attributeReference7.TextString = pageText + "-" + Convert.ToString(n + 7);
                                            }
                                            bool flag48 = attributeReference7.Tag == "N8";
                                            if (flag48)
                                            {
                                                attributeReference7.TextString = pageText + "-" + Convert.ToString(n + 8);
                                            }
                                        }
                                    }
                                    n += 8;
                                }
                            }
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                // The four PG_REC names take seven numbers each, N1 to N7.
                                bool flag49 = pageBlocks[k].Name == "PG_REC1L" || pageBlocks[k].Name == "PG_REC2L" || pageBlocks[k].Name == "PG_REC3L" || pageBlocks[k].Name == "PG_REC3F";
                                if (flag49)
                                {
                                    foreach (ObjectId objectId8 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference8 = (AttributeReference)transaction.GetObject(objectId8, OpenMode.ForWrite);
                                        bool flag50 = attributeReference8 != null;
                                        if (flag50)
                                        {
                                            bool flag51 = attributeReference8.Tag == "N1";
                                            if (flag51)
                                            {
                                                attributeReference8.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                            bool flag52 = attributeReference8.Tag == "N2";
                                            if (flag52)
                                            {
                                                attributeReference8.TextString = pageText + "-" + Convert.ToString(n + 2);
                                            }
                                            bool flag53 = attributeReference8.Tag == "N3";
                                            if (flag53)
                                            {
                                                attributeReference8.TextString = pageText + "-" + Convert.ToString(n + 3);
                                            }
                                            bool flag54 = attributeReference8.Tag == "N4";
                                            if (flag54)
                                            {
                                                attributeReference8.TextString = pageText + "-" + Convert.ToString(n + 4);
                                            }
                                            bool flag55 = attributeReference8.Tag == "N5";
                                            if (flag55)
                                            {
                                                attributeReference8.TextString = pageText + "-" + Convert.ToString(n + 5);
                                            }
                                            bool flag56 = attributeReference8.Tag == "N6";
                                            if (flag56)
                                            {
                                                attributeReference8.TextString = pageText + "-" + Convert.ToString(n + 6);
                                            }
                                            bool flag57 = attributeReference8.Tag == "N7";
                                            if (flag57)
                                            {
                                                attributeReference8.TextString = pageText + "-" + Convert.ToString(n + 7);
                                            }
                                        }
                                    }
                                    n += 7;
                                }
                            }
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                // DAMPER1, DAMPER1R, DAMPER24 and DAMPER24R take one number each.
                                // DAMPER2 and DAMPER2_24, tested in the same loop, take two each.
                                // The two kinds are therefore interleaved in list order rather
                                // than numbered as separate blocks of numbers.
                                bool flag58 = pageBlocks[k].Name == "DAMPER1" || pageBlocks[k].Name == "DAMPER1R" || pageBlocks[k].Name == "DAMPER24" || pageBlocks[k].Name == "DAMPER24R";
                                if (flag58)
                                {
                                    foreach (ObjectId objectId9 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference9 = (AttributeReference)transaction.GetObject(objectId9, OpenMode.ForWrite);
                                        bool flag59 = attributeReference9 != null;
                                        if (flag59)
                                        {
                                            bool flag60 = attributeReference9.Tag == "N1";
                                            if (flag60)
                                            {
                                                attributeReference9.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                        }
                                    }
                                    n++;
                                }
                                bool flag61 = pageBlocks[k].Name == "DAMPER2" || pageBlocks[k].Name == "DAMPER2_24";
                                if (flag61)
                                {
                                    foreach (ObjectId objectId10 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference10 = (AttributeReference)transaction.GetObject(objectId10, OpenMode.ForWrite);
                                        bool flag62 = attributeReference10 != null;
                                        if (flag62)
                                        {
                                            bool flag63 = attributeReference10.Tag == "N1";
                                            if (flag63)
                                            {
                                                attributeReference10.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                            bool flag64 = attributeReference10.Tag == "N2";
                                            if (flag64)
                                            {
                                                attributeReference10.TextString = pageText + "-" + Convert.ToString(n + 2);
                                            }
                                        }
                                    }
                                    n += 2;
                                }
                            }
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                // DAMPER2R220 and DAMPER2R24 take one number each. They come after
                                // all other dampers because they are in a later loop.
                                bool flag65 = pageBlocks[k].Name == "DAMPER2R220" || pageBlocks[k].Name == "DAMPER2R24";
                                if (flag65)
                                {
                                    foreach (ObjectId objectId11 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference11 = (AttributeReference)transaction.GetObject(objectId11, OpenMode.ForWrite);
                                        bool flag66 = attributeReference11 != null;
                                        if (flag66)
                                        {
                                            bool flag67 = attributeReference11.Tag == "N1";
                                            if (flag67)
                                            {
                                                attributeReference11.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                        }
                                    }
                                    n++;
                                }
                            }
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                // THERMOSTAT takes one number, after all damper groups.
                                bool flag68 = pageBlocks[k].Name == "THERMOSTAT";
                                if (flag68)
                                {
                                    foreach (ObjectId objectId12 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference12 = (AttributeReference)transaction.GetObject(objectId12, OpenMode.ForWrite);
                                        bool flag69 = attributeReference12 != null;
                                        if (flag69)
                                        {
                                            bool flag70 = attributeReference12.Tag == "N1";
                                            if (flag70)
                                            {
                                                attributeReference12.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                        }
                                    }
                                    n++;
                                }
                            }
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                // The three CHAIN_AL loops follow: CHAIN_AL1 and CHAIN_AL1P take
                                // one number each, CHAIN_AL2 and CHAIN_AL21 take two, and
                                // CHAIN_AL3 takes three.
                                bool flag71 = pageBlocks[k].Name == "CHAIN_AL1" || pageBlocks[k].Name == "CHAIN_AL1P";
                                if (flag71)
                                {
                                    foreach (ObjectId objectId13 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference13 = (AttributeReference)transaction.GetObject(objectId13, OpenMode.ForWrite);
                                        bool flag72 = attributeReference13 != null;
                                        if (flag72)
                                        {
                                            bool flag73 = attributeReference13.Tag == "N1";
                                            if (flag73)
                                            {
                                                attributeReference13.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                        }
                                    }
                                    n++;
                                }
                            }
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                bool flag74 = pageBlocks[k].Name == "CHAIN_AL2" || pageBlocks[k].Name == "CHAIN_AL21";
                                if (flag74)
                                {
                                    foreach (ObjectId objectId14 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference14 = (AttributeReference)transaction.GetObject(objectId14, OpenMode.ForWrite);
                                        bool flag75 = attributeReference14 != null;
                                        if (flag75)
                                        {
                                            bool flag76 = attributeReference14.Tag == "N1";
                                            if (flag76)
                                            {
                                                attributeReference14.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                            bool flag77 = attributeReference14.Tag == "N2";
                                            if (flag77)
                                            {
                                                attributeReference14.TextString = pageText + "-" + Convert.ToString(n + 2);
                                            }
                                        }
                                    }
                                    n += 2;
                                }
                            }
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                bool flag78 = pageBlocks[k].Name == "CHAIN_AL3";
                                if (flag78)
                                {
                                    foreach (ObjectId objectId15 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference15 = (AttributeReference)transaction.GetObject(objectId15, OpenMode.ForWrite);
                                        bool flag79 = attributeReference15 != null;
                                        if (flag79)
                                        {
                                            bool flag80 = attributeReference15.Tag == "N1";
                                            if (flag80)
                                            {
                                                attributeReference15.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                            bool flag81 = attributeReference15.Tag == "N2";
                                            if (flag81)
                                            {
                                                attributeReference15.TextString = pageText + "-" + Convert.ToString(n + 2);
                                            }
                                            bool flag82 = attributeReference15.Tag == "N3";
                                            if (flag82)
                                            {
                                                attributeReference15.TextString = pageText + "-" + Convert.ToString(n + 3);
                                            }
                                        }
                                    }
                                    n += 3;
                                }
                            }
                            for (int k = 0; k < pageBlocks.GetLength(0); k++)
                            {
                                // HL_AL and HL_ALEH close the sequence with one number each.
                                // Example: a sheet holding one PG_REC3L and one HL_AL gives the
                                // PG_REC3L N1 to N7 and the HL_AL N1 = sheet-8.
                                bool flag83 = pageBlocks[k].Name == "HL_AL" || pageBlocks[k].Name == "HL_ALEH";
                                if (flag83)
                                {
                                    foreach (ObjectId objectId16 in pageBlocks[k].AttributeCollection)
                                    {
                                        AttributeReference attributeReference16 = (AttributeReference)transaction.GetObject(objectId16, OpenMode.ForWrite);
                                        bool flag84 = attributeReference16 != null;
                                        if (flag84)
                                        {
                                            bool flag85 = attributeReference16.Tag == "N1";
                                            if (flag85)
                                            {
                                                attributeReference16.TextString = pageText + "-" + Convert.ToString(n + 1);
                                            }
                                        }
                                    }
                                    n += 1;
                                }
                            }
                        }
                    }
                    // Attribute writes from all 40 sheets are committed together. When this method
                    // is called from Marking, they become permanent only with the outer commit.
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Gives devices a designation made of sheet number, prefix and sequence, for example 3K2
        /// for the second relay from the left on sheet 3. Blocks are first ordered by insertion X
        /// over the whole drawing. Each block then gets its sheet number, and the sequence restarts
        /// at 1 whenever the sheet differs from the previous block's. Y plays no part, so devices
        /// stacked at different heights are ordered only by X, and blocks with equal X keep list
        /// order.
        /// </summary>
        public void Fu_MarkEQ(List<BlockReference> EQ_List, string Name)
        {
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    BlockReference[] blocks = EQ_List.ToArray();
                    // Ordering works by sorting a copy of the X values. Then, for each distinct X,
                    // every block at exactly that X is collected in list order.
                    double[] blockXs = new double[blocks.GetLength(0)];
                    for (int i = 0; i < blocks.GetLength(0); i++)
                    {
                        blockXs[i] = blocks[i].Position.X;
                    }
                    Array.Sort(blockXs);
                    List<BlockReference> blocksByX = new List<BlockReference>();
                    for (int j = 0; j < blocks.GetLength(0); j++)
                    {
                        // Skipping a repeated X stops blocks that share an X from being collected
                        // once per copy of that value. Example: X values 10, 10 and 20 collect the
                        // two blocks at 10 once each, then the block at 20, giving three entries
                        // and not five.
                        if (j > 0 && blockXs[j] == blockXs[j - 1])
                        {
                            continue;
                        }
                        for (int k = 0; k < blocks.GetLength(0); k++)
                        {
                            // Exact equality is safe here because both sides are the same
                            // Position.X value read twice from the same objects.
                            bool flag = blockXs[j] == blocks[k].Position.X;
                            if (flag)
                            {
                                blocksByX.Add(blocks[k]);
                            }
                        }
                    }
                    BlockReference[] sortedBlocks = blocksByX.ToArray();
                    // eqNo is the sequence within the current sheet. prevPageNo holds the sheet of
                    // the block handled just before, so a change of sheet can be detected.
                    int eqNo = 1;
                    int prevPageNo = 1;
                    double[] sortedXs = new double[sortedBlocks.GetLength(0)];
                    for (int l = 0; l < sortedBlocks.GetLength(0); l++)
                    {
                        sortedXs[l] = sortedBlocks[l].Position[0];
                        // pageNo stays 1 when X lies in no sheet window, for example in the 395 to
                        // 450 margin of a sheet or beyond sheet 50. Such a device is numbered as
                        // if it were on sheet 1.
                        int pageNo = 1;
                        double pageX = 0.0;
                        // The loop has no break. The windows (pageX - 1, pageX + 395) never
                        // overlap, so at most one n matches. Example: X = 1000 lies in sheet 3's
                        // window 899 < X < 1295, which gives pageNo 3.
                        for (int n = 1; n <= 50; n++)
                        {
                            bool flag2 = sortedXs[l] > pageX - 1.0 && sortedXs[l] < 395.0 + pageX;
                            if (flag2)
                            {
                                pageNo = n;
                            }
                            pageX += 450.0;
                        }
                        // The first block keeps eqNo 1. After that the sequence restarts only when
                        // the sheet changes from the previous block's. This works because blocks
                        // arrive in X order, so blocks on the same sheet arrive one after another.
                        bool flag3 = l > 0 && pageNo != prevPageNo;
                        if (flag3)
                        {
                            eqNo = 1;
                        }
                        foreach (ObjectId objectId in sortedBlocks[l].AttributeCollection)
                        {
                            AttributeReference attributeReference = (AttributeReference)transaction.GetObject(objectId, OpenMode.ForWrite);
                            // Only calls made with the prefix K write the K tag. Those calls also
                            // overwrite LAB1 to LAB4 with fixed default texts. Fu_MarkContact
                            // later replaces a slot only when it links a contact to that slot, so
                            // the other slots keep the defaults.
                            bool flag4 = Name == "K" && attributeReference != null;
                            if (flag4)
                            {
                                bool flag5 = attributeReference.Tag == "K";
                                if (flag5)
                                {
                                    attributeReference.TextString = Convert.ToString(pageNo) + "K" + Convert.ToString(eqNo);
                                }
                                bool flag6 = attributeReference.Tag == "LAB1";
                                if (flag6)
                                {
                                    attributeReference.TextString = "-NO-:11,14";
                                }
                                bool flag7 = attributeReference.Tag == "LAB2";
                                if (flag7)
                                {
                                    attributeReference.TextString = "-NO-:21,24";
                                }
                                bool flag8 = attributeReference.Tag == "LAB3";
                                if (flag8)
                                {
                                    attributeReference.TextString = "-NO-:31,34";
                                }
                                bool flag9 = attributeReference.Tag == "LAB4";
                                if (flag9)
                                {
                                    attributeReference.TextString = "-NO-:41,44";
                                }
                            }
                            // This tag and the ones below are written whatever prefix was passed.
                            // Each list's designation therefore lands in the attribute named after
                            // the block's own tag.
                            bool flag10 = attributeReference != null && attributeReference.Tag == "KM";
                            if (flag10)
                            {
                                attributeReference.TextString = Convert.ToString(pageNo) + "KM" + Convert.ToString(eqNo);
                            }
                            bool flag11 = attributeReference != null && attributeReference.Tag == "QF";
                            if (flag11)
                            {
                                attributeReference.TextString = Convert.ToString(pageNo) + "QF" + Convert.ToString(eqNo);
                            }
                            bool flag12 = attributeReference != null && attributeReference.Tag == "SA";
                            if (flag12)
                            {
                                attributeReference.TextString = Convert.ToString(pageNo) + "SA" + Convert.ToString(eqNo);
                            }
                            bool flag13 = attributeReference != null && attributeReference.Tag == "HL";
                            if (flag13)
                            {
                                attributeReference.TextString = Convert.ToString(pageNo) + "HL" + Convert.ToString(eqNo);
                            }
                            bool flag14 = attributeReference != null && attributeReference.Tag == "QS";
                            if (flag14)
                            {
                                attributeReference.TextString = Convert.ToString(pageNo) + "QS" + Convert.ToString(eqNo);
                            }
                            bool flag15 = attributeReference != null && attributeReference.Tag == "FU";
                            if (flag15)
                            {
                                attributeReference.TextString = Convert.ToString(pageNo) + "FU" + Convert.ToString(eqNo);
                            }
                        }
                        // eqNo advances once per block, even for a block with none of the tags
                        // above. Such a block still uses up a number in the sheet's sequence.
                        prevPageNo = pageNo;
                        eqNo++;
                    }
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Numbers terminal blocks through their XN attribute with a plain running integer over up
        /// to 50 sheets. On each sheet the upper band comes first, then the lower band, each in X
        /// order. The counter never restarts between sheets. Example: two upper terminals and one
        /// lower terminal on sheet 1 get 1, 2 and 3, and the first terminal on sheet 2 gets 4.
        /// </summary>
        public void Fu_MarkKlemm(List<BlockReference> Klemm_List)
        {
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    // Terminals are ordered by X with the same sort-and-collect method as in
                    // Fu_MarkEQ. Within each band the numbers therefore run left to right, and
                    // terminals at the same X keep list order.
                    BlockReference[] blocks = Klemm_List.ToArray();
                    double[] blockXs = new double[blocks.GetLength(0)];
                    for (int i = 0; i < blocks.GetLength(0); i++)
                    {
                        blockXs[i] = blocks[i].Position.X;
                    }
                    Array.Sort(blockXs);
                    List<BlockReference> blocksByX = new List<BlockReference>();
                    for (int j = 0; j < blocks.GetLength(0); j++)
                    {
                        if (j > 0 && blockXs[j] == blockXs[j - 1])
                        {
                            continue;
                        }
                        for (int k = 0; k < blocks.GetLength(0); k++)
                        {
                            bool flag = blockXs[j] == blocks[k].Position.X;
                            if (flag)
                            {
                                blocksByX.Add(blocks[k]);
                            }
                        }
                    }
                    BlockReference[] sortedBlocks = blocksByX.ToArray();
                    int terminalNo = 1;
                    double pageX = 0.0;
                    for (int l = 1; l <= 50; l++)
                    {
                        // Both band lists are rebuilt for each sheet from the full X-ordered
                        // array. A terminal is therefore considered once per sheet, but it is
                        // taken only on the sheet whose window holds it.
                        List<BlockReference> upperList = new List<BlockReference>();
                        List<BlockReference> lowerList = new List<BlockReference>();
                        for (int m = 0; m < sortedBlocks.GetLength(0); m++)
                        {
                            // Upper band: X from pageX - 1 to pageX + 395, and 143 < Y < 287.
                            // Lower band: 0 < Y <= 143. A terminal exactly at Y = 143 goes to the
                            // lower band. Terminals at Y 287 and above, at Y 0 and below, or in
                            // the sheet's right margin are never numbered.
                            bool flag2 = sortedBlocks[m].Position.X > pageX - 1.0 && sortedBlocks[m].Position.X < 395.0 + pageX && sortedBlocks[m].Position.Y > 143.0 && sortedBlocks[m].Position.Y < 287.0;
                            if (flag2)
                            {
                                upperList.Add(sortedBlocks[m]);
                            }
                            bool flag3 = sortedBlocks[m].Position.X > pageX - 1.0 && sortedBlocks[m].Position.X < 395.0 + pageX && sortedBlocks[m].Position.Y > 0.0 && sortedBlocks[m].Position.Y <= 143.0;
                            if (flag3)
                            {
                                lowerList.Add(sortedBlocks[m]);
                            }
                        }
                        // Upper-band terminals are numbered before any lower-band terminal on the
                        // same sheet, even one further to the left.
                        bool flag4 = upperList != null;
                        if (flag4)
                        {
                            BlockReference[] upperTerminals = upperList.ToArray();
                            for (int n = 0; n < upperTerminals.GetLength(0); n++)
                            {
                                foreach (ObjectId objectId in upperTerminals[n].AttributeCollection)
                                {
                                    AttributeReference attributeReference = (AttributeReference)transaction.GetObject(objectId, OpenMode.ForWrite);
                                    bool flag5 = attributeReference != null;
                                    if (flag5)
                                    {
                                        bool flag6 = attributeReference.Tag == "XN";
                                        if (flag6)
                                        {
                                            // Every XN attribute found advances the counter, so a
                                            // block carrying two XN tags takes two consecutive
                                            // numbers.
                                            attributeReference.TextString = Convert.ToString(terminalNo);
                                            terminalNo++;
                                        }
                                    }
                                }
                            }
                        }
                        // The lower band continues from wherever the upper band left the counter.
                        // Example: upper terminals got 7 and 8, so the first lower terminal gets
                        // 9.
                        bool flag7 = lowerList != null;
                        if (flag7)
                        {
                            BlockReference[] lowerTerminals = lowerList.ToArray();
                            for (int n = 0; n < lowerTerminals.GetLength(0); n++)
                            {
                                foreach (ObjectId objectId2 in lowerTerminals[n].AttributeCollection)
                                {
                                    AttributeReference attributeReference2 = (AttributeReference)transaction.GetObject(objectId2, OpenMode.ForWrite);
                                    bool flag8 = attributeReference2 != null;
                                    if (flag8)
                                    {
                                        bool flag9 = attributeReference2.Tag == "XN";
                                        if (flag9)
                                        {
                                            attributeReference2.TextString = Convert.ToString(terminalNo);
                                            terminalNo++;
                                        }
                                    }
                                }
                            }
                        }
                        // The running counter is never reset while pageX advances, which is what
                        // makes the series continuous over all sheets.
                        pageX += 450.0;
                    }
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Numbers the XN attributes of the terminals inside one rectangle, continuing from inN.
        /// The rectangle is X strictly between Pg and Pg + 395 and Y strictly between pY1 and pY2.
        /// outN returns the last number written, or inN when nothing was found, so the caller can
        /// chain bands and sheets. The counter is raised before each write: inN = 5 makes the first
        /// terminal 6, where Fu_MarkKlemm would write the current value first.
        /// </summary>
        public void Fu_MarkKlemm3(List<BlockReference> Klemm_List, double Pg, double pY1, double pY2, int inN, out int outN)
        {
            // An out parameter must be set on every path. It is overwritten with the final counter
            // just before the commit.
            outN = 0;
            int terminalNo = inN;
            double pageX = Pg;
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    // The whole list is sorted by X on every call, although only one rectangle is
                    // used. Marking calls this twice per sheet for 50 sheets, so the sort runs 100
                    // times.
                    BlockReference[] blocks = Klemm_List.ToArray();
                    double[] blockXs = new double[blocks.GetLength(0)];
                    for (int i = 0; i < blocks.GetLength(0); i++)
                    {
                        blockXs[i] = blocks[i].Position.X;
                    }
                    Array.Sort(blockXs);
                    List<BlockReference> blocksByX = new List<BlockReference>();
                    for (int j = 0; j < blocks.GetLength(0); j++)
                    {
                        if (j > 0 && blockXs[j] == blockXs[j - 1])
                        {
                            continue;
                        }
                        for (int k = 0; k < blocks.GetLength(0); k++)
                        {
                            bool flag = blockXs[j] == blocks[k].Position.X;
                            if (flag)
                            {
                                blocksByX.Add(blocks[k]);
                            }
                        }
                    }
                    BlockReference[] sortedBlocks = blocksByX.ToArray();
                    List<BlockReference> pageTerminals = new List<BlockReference>();
                    for (int l = 0; l < sortedBlocks.GetLength(0); l++)
                    {
                        // The left edge test is strict here (X > Pg), with no 1-unit tolerance. A
                        // terminal inserted exactly at the sheet's left edge falls outside the
                        // rectangle. The right edge and both Y limits are also exclusive.
                        bool flag2 = sortedBlocks[l].Position.X > pageX && sortedBlocks[l].Position.X < 395.0 + pageX && sortedBlocks[l].Position.Y > pY1 && sortedBlocks[l].Position.Y < pY2;
                        if (flag2)
                        {
                            pageTerminals.Add(sortedBlocks[l]);
                        }
                    }
                    bool flag3 = pageTerminals != null;
                    if (flag3)
                    {
                        foreach (BlockReference blockReference in pageTerminals)
                        {
                            foreach (ObjectId objectId in blockReference.AttributeCollection)
                            {
                                AttributeReference attributeReference = (AttributeReference)transaction.GetObject(objectId, OpenMode.ForWrite);
                                bool flag4 = attributeReference != null;
                                if (flag4)
                                {
                                    bool flag5 = attributeReference.Tag == "XN";
                                    if (flag5)
                                    {
                                        // Incrementing first means terminalNo always equals the
                                        // last number written. That is why outN can simply take
                                        // its value.
                                        terminalNo++;
                                        attributeReference.TextString = Convert.ToString(terminalNo);
                                    }
                                }
                            }
                        }
                    }
                    // When no terminal was found, terminalNo is still inN, so outN is returned
                    // unchanged. The caller keeps its counter in that case.
                    outN = terminalNo;
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Cross-references contacts with the devices that own them. For each contact, the sheet
        /// comes from its PG attribute. The method looks on that sheet for the first device whose
        /// INDEX equals the contact's INDEX. It writes a label on the device giving the contact's
        /// sheet, type, column and pins. It then copies the device designation and pin numbers back
        /// onto the contact. The contact's Z attribute selects which LAB slot on the device and
        /// which pin set are used.
        /// </summary>
        public void Fu_MarkContact(List<BlockReference> K_List, List<BlockReference> Cont_List)
        {
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    // Devices are sorted by X with the same sort-and-collect method used in
                    // Fu_MarkEQ. The device found for a contact is therefore the leftmost matching
                    // one on its sheet.
                    BlockReference[] devices = K_List.ToArray();
                    double[] deviceXs = new double[devices.GetLength(0)];
                    for (int i = 0; i < devices.GetLength(0); i++)
                    {
                        deviceXs[i] = devices[i].Position.X;
                    }
                    Array.Sort(deviceXs);
                    List<BlockReference> devicesByX = new List<BlockReference>();
                    for (int j = 0; j < devices.GetLength(0); j++)
                    {
                        if (j > 0 && deviceXs[j] == deviceXs[j - 1])
                        {
                            continue;
                        }
                        for (int k = 0; k < devices.GetLength(0); k++)
                        {
                            bool flag = deviceXs[j] == devices[k].Position.X;
                            if (flag)
                            {
                                devicesByX.Add(devices[k]);
                            }
                        }
                    }
                    BlockReference[] sortedDevices = devicesByX.ToArray();
                    // Contacts are also sorted by X and handled left to right. When several
                    // contacts claim the same LAB slot of one device, the rightmost contact's
                    // label is written last and stays.
                    BlockReference[] contacts = Cont_List.ToArray();
                    double[] contactXs = new double[contacts.GetLength(0)];
                    for (int l = 0; l < contacts.GetLength(0); l++)
                    {
                        contactXs[l] = contacts[l].Position.X;
                    }
                    Array.Sort(contactXs);
                    List<BlockReference> contactsByX = new List<BlockReference>();
                    for (int m = 0; m < contacts.GetLength(0); m++)
                    {
                        if (m > 0 && contactXs[m] == contactXs[m - 1])
                        {
                            continue;
                        }
                        for (int n = 0; n < contacts.GetLength(0); n++)
                        {
                            bool flag2 = contactXs[m] == contacts[n].Position.X;
                            if (flag2)
                            {
                                contactsByX.Add(contacts[n]);
                            }
                        }
                    }
                    foreach (BlockReference contact in contactsByX)
                    {
                        double x = contact.Position.X;
                        double y = contact.Position.Y;
                        // Contacts outside the sheet height (Y below 0 or above 287), or at X 0 or
                        // below, are skipped and keep their previous attribute values.
                        bool flag3 = y >= 0.0 && y <= 287.0 && x > 0.0;
                        if (flag3)
                        {
                            // Sheet number and position within the sheet come from the 450-unit
                            // pitch. Example: X = 1000 gives pageIndex 2, xOnPage 100 and pageNo
                            // 3.
                            double pageIndex = Math.Truncate(x / 450.0);
                            double xOnPage = x - pageIndex * 450.0;
                            int pageNo = Convert.ToInt32(pageIndex) + 1;
                            string name = contact.Name;
                            string pageText = Convert.ToString(pageNo);
                            string contactType = "";
                            // The type text is taken from the contact's block name. Names outside
                            // these three groups leave it empty, which later leaves the pin text
                            // empty as well.
                            bool flag4 = name == "K1NO" || name == "KM_3NO";
                            if (flag4)
                            {
                                contactType = "NO";
                            }
                            bool flag5 = name == "K1NC";
                            if (flag5)
                            {
                                contactType = "NC";
                            }
                            bool flag6 = name == "K1NOC" || name == "K1NOC1" || name == "K1NOC2";
                            if (flag6)
                            {
                                contactType = "NCO";
                            }
                            // Columns are 39.5 units wide from the sheet's left edge and are
                            // numbered 1 to 10 over 0 to 395. The later range tests overwrite the
                            // first one, so xOnPage 10 ends as column 1. Only a position in the
                            // 395 to 450 margin keeps 0. Example: xOnPage 100 lies between 79 and
                            // 118.5, which is column 3.
                            string columnText = "0";
                            bool flag7 = xOnPage < 20.0;
                            if (flag7)
                            {
                                columnText = "0";
                            }
                            bool flag8 = xOnPage >= 0.0 && xOnPage < 39.5;
                            if (flag8)
                            {
                                columnText = "1";
                            }
                            bool flag9 = xOnPage >= 39.5 && xOnPage < 79.0;
                            if (flag9)
                            {
                                columnText = "2";
                            }
                            bool flag10 = xOnPage >= 79.0 && xOnPage < 118.5;
                            if (flag10)
                            {
                                columnText = "3";
                            }
                            bool flag11 = xOnPage >= 118.5 && xOnPage < 158.0;
                            if (flag11)
                            {
                                columnText = "4";
                            }
                            bool flag12 = xOnPage >= 158.0 && xOnPage < 197.5;
                            if (flag12)
                            {
                                columnText = "5";
                            }
                            bool flag13 = xOnPage >= 197.5 && xOnPage < 237.0;
                            if (flag13)
                            {
                                columnText = "6";
                            }
                            bool flag14 = xOnPage >= 237.0 && xOnPage < 276.5;
                            if (flag14)
                            {
                                columnText = "7";
                            }
                            bool flag15 = xOnPage >= 276.5 && xOnPage < 316.0;
                            if (flag15)
                            {
                                columnText = "8";
                            }
                            bool flag16 = xOnPage >= 316.0 && xOnPage < 355.5;
                            if (flag16)
                            {
                                columnText = "9";
                            }
                            bool flag17 = xOnPage >= 355.5 && xOnPage < 395.0;
                            if (flag17)
                            {
                                columnText = "10";
                            }
                            string pgText = "";
                            string indexText = "";
                            string zText = "";
                            // PG holds the sheet of the owning device, INDEX the value shared with
                            // that device, and Z the contact's position number. All three are read
                            // from the contact and none is written back here. When a tag is
                            // missing, its text stays empty.
                            foreach (ObjectId objectId in contact.AttributeCollection)
                            {
                                AttributeReference attributeReference = (AttributeReference)transaction.GetObject(objectId, OpenMode.ForWrite);
                                bool flag18 = attributeReference != null;
                                if (flag18)
                                {
                                    bool flag19 = attributeReference.Tag == "PG";
                                    if (flag19)
                                    {
                                        pgText = attributeReference.TextString;
                                    }
                                    bool flag20 = attributeReference.Tag == "INDEX";
                                    if (flag20)
                                    {
                                        indexText = attributeReference.TextString;
                                    }
                                    bool flag21 = attributeReference.Tag == "Z";
                                    if (flag21)
                                    {
                                        zText = attributeReference.TextString;
                                    }
                                }
                            }
                            // The first digit of each pin pair comes from Z (1 to 4). The second
                            // pin is 4 for NO and 2 for NC, and NCO lists 2 and 4. Example: Z = 2
                            // with NC gives :21,22. Z 11, 12 and 13 have their own pairs, and 12
                            // to 14 are refined below when the device is a KM. Any other Z, or an
                            // empty type, leaves the pin text empty.
                            string pinsText = "";
                            bool flag22 = zText == "1" && contactType == "NO";
                            if (flag22)
                            {
                                pinsText = ":11,14";
                            }
                            bool flag23 = zText == "1" && contactType == "NC";
                            if (flag23)
                            {
                                pinsText = ":11,12";
                            }
                            bool flag24 = zText == "1" && contactType == "NCO";
                            if (flag24)
                            {
                                pinsText = ":11,12,14";
                            }
                            bool flag25 = zText == "2" && contactType == "NO";
                            if (flag25)
                            {
                                pinsText = ":21,24";
                            }
                            bool flag26 = zText == "2" && contactType == "NC";
                            if (flag26)
                            {
                                pinsText = ":21,22";
                            }
                            bool flag27 = zText == "2" && contactType == "NCO";
                            if (flag27)
                            {
                                pinsText = ":21,22,24";
                            }
                            bool flag28 = zText == "3" && contactType == "NO";
                            if (flag28)
                            {
                                pinsText = ":31,34";
                            }
                            bool flag29 = zText == "3" && contactType == "NC";
                            if (flag29)
                            {
                                pinsText = ":31,32";
                            }
                            bool flag30 = zText == "3" && contactType == "NCO";
                            if (flag30)
                            {
                                pinsText = ":31,32,34";
                            }
                            bool flag31 = zText == "4" && contactType == "NO";
                            if (flag31)
                            {
                                pinsText = ":41,44";
                            }
                            bool flag32 = zText == "4" && contactType == "NC";
                            if (flag32)
                            {
                                pinsText = ":41,42";
                            }
                            bool flag33 = zText == "4" && contactType == "NCO";
                            if (flag33)
                            {
                                pinsText = ":41,42,44";
                            }
                            bool flag34 = zText == "11" && contactType == "NO";
                            if (flag34)
                            {
                                pinsText = ":13,14";
                            }
                            bool flag35 = zText == "12" && contactType == "NO";
                            if (flag35)
                            {
                                pinsText = ":13,14";
                            }
                            bool flag36 = zText == "13" && contactType == "NC";
                            if (flag36)
                            {
                                pinsText = ":21,22";
                            }
                            // PG may be written with a comma, so commas become dots before
                            // parsing. An empty or unparsable PG gives 0, which leaves devicePageX
                            // at 0, so sheet 1 is searched. Example: PG = 3 gives devicePageX 900,
                            // so devices with 900 < X < 1350 are candidates.
                            string pgNormalized = pgText.Replace(",", ".");
                            double devicePage = 0.0;
                            double parsedPage;
                            bool flag37 = double.TryParse(pgNormalized, out parsedPage);
                            if (flag37)
                            {
                                devicePage = parsedPage;
                            }
                            else
                            {
                                devicePage = 0.0;
                            }
                            double devicePageX = 0.0;
                            bool flag38 = devicePage > 0.0;
                            if (flag38)
                            {
                                devicePageX = (devicePage - 1.0) * 450.0;
                            }
                            // This search uses the full 450-unit sheet width, so devices placed in
                            // the right margin are also found. Both ends are exclusive, so a
                            // device exactly at the sheet's left edge is not a candidate.
                            List<BlockReference> pageDevices = new List<BlockReference>();
                            foreach (BlockReference device in sortedDevices)
                            {
                                double deviceX = device.Position.X;
                                bool flag39 = deviceX > devicePageX && deviceX < devicePageX + 450.0;
                                if (flag39)
                                {
                                    pageDevices.Add(device);
                                }
                            }
                            BlockReference foundDevice = null;
                            // Only the INDEX match sets this flag, and the loop stops at the
                            // candidate where it was set. The first matching device in X order
                            // wins, and later devices with the same INDEX are ignored.
                            bool flag40 = false;
                            foreach (BlockReference candidate in pageDevices)
                            {
                                foreach (ObjectId objectId2 in candidate.AttributeCollection)
                                {
                                    AttributeReference attributeReference2 = (AttributeReference)transaction.GetObject(objectId2, OpenMode.ForWrite);
                                    bool flag41 = attributeReference2 != null;
                                    if (flag41)
                                    {
                                        bool flag42 = attributeReference2.Tag == "INDEX";
                                        if (flag42)
                                        {
                                            bool flag43 = attributeReference2.TextString == indexText;
                                            if (flag43)
                                            {
                                                flag40 = true;
                                            }
                                        }
                                    }
                                }
                                bool flag44 = flag40;
                                if (flag44)
                                {
                                    foundDevice = candidate;
                                    break;
                                }
                            }
                            // A contact with no matching device on its PG sheet keeps its previous
                            // K and Z values, and no device label is written for it.
                            bool flag45 = foundDevice != null;
                            if (flag45)
                            {
                                string deviceTag = "";
                                string deviceBlockName = "";
                                deviceBlockName = foundDevice.Name;
                                // Ordinary relays: their K tag becomes the designation copied to
                                // the contact, and the LAB slot numbered by Z (1 to 4) gets the
                                // label. Example: a NO contact with Z = 1 in column 3 of sheet 3
                                // writes 3NO3:11,14 into LAB1. For Z values outside 1 to 4, no
                                // label is written on the relay.
                                bool flag46 = deviceBlockName != "" && deviceBlockName != "KM" && deviceBlockName != "QF1P" && deviceBlockName != "QF3P";
                                if (flag46)
                                {
                                    foreach (ObjectId objectId3 in foundDevice.AttributeCollection)
                                    {
                                        AttributeReference attributeReference3 = (AttributeReference)transaction.GetObject(objectId3, OpenMode.ForWrite);
                                        bool flag47 = attributeReference3 != null;
                                        if (flag47)
                                        {
                                            bool flag48 = attributeReference3.Tag == "K";
                                            if (flag48)
                                            {
                                                deviceTag = attributeReference3.TextString;
                                            }
                                            bool flag49 = zText == "1";
                                            if (flag49)
                                            {
                                                bool flag50 = attributeReference3.Tag == "LAB1";
                                                if (flag50)
                                                {
                                                    attributeReference3.TextString = pageText + contactType + columnText + pinsText;
                                                }
                                            }
                                            bool flag51 = zText == "2";
                                            if (flag51)
                                            {
                                                bool flag52 = attributeReference3.Tag == "LAB2";
                                                if (flag52)
                                                {
                                                    attributeReference3.TextString = pageText + contactType + columnText + pinsText;
                                                }
                                            }
                                            bool flag53 = zText == "3";
                                            if (flag53)
                                            {
                                                bool flag54 = attributeReference3.Tag == "LAB3";
                                                if (flag54)
                                                {
                                                    attributeReference3.TextString = pageText + contactType + columnText + pinsText;
                                                }
                                            }
                                            bool flag55 = zText == "4";
                                            if (flag55)
                                            {
                                                bool flag56 = attributeReference3.Tag == "LAB4";
                                                if (flag56)
                                                {
                                                    attributeReference3.TextString = pageText + contactType + columnText + pinsText;
                                                }
                                            }
                                        }
                                    }
                                }
                                // These two values are filled only for KM devices. For relays and
                                // breakers kmType stays empty. The code that writes the contact
                                // treats an empty type like any type other than B6-30-10.
                                string kmType = "";
                                string extraPinsText = "";
                                bool flag57 = deviceBlockName != "" && deviceBlockName == "KM";
                                if (flag57)
                                {
                                    // TYPE is read in a separate first pass so that kmType is
                                    // known before any tag in the second pass is handled, whatever
                                    // order the attributes come in.
                                    foreach (ObjectId objectId4 in foundDevice.AttributeCollection)
                                    {
                                        AttributeReference attributeReference4 = (AttributeReference)transaction.GetObject(objectId4, OpenMode.ForWrite);
                                        bool flag58 = attributeReference4 != null;
                                        if (flag58)
                                        {
                                            bool flag59 = attributeReference4.Tag == "TYPE";
                                            if (flag59)
                                            {
                                                kmType = attributeReference4.TextString;
                                            }
                                        }
                                    }
                                    foreach (ObjectId objectId5 in foundDevice.AttributeCollection)
                                    {
                                        AttributeReference attributeReference5 = (AttributeReference)transaction.GetObject(objectId5, OpenMode.ForWrite);
                                        bool flag60 = attributeReference5 != null;
                                        if (flag60)
                                        {
                                            bool flag61 = attributeReference5.Tag == "KM";
                                            if (flag61)
                                            {
                                                // For a KM the designation comes from its KM tag,
                                                // not from a K tag. Fu_MarkEQ wrote it with the same
                                                // sheet-based scheme, for example 2KM1.
                                                deviceTag = attributeReference5.TextString;
                                            }
                                            // The KM's TYPE selects the pin naming. For B6-30-10,
                                            // Z 12 to 14 use numeric pairs 13,14 and 21,22, and
                                            // DOP gets one fixed text. For any other type they use
                                            // -3,-4 and -1,-2, and DOP gets the other text. These
                                            // checks run for every attribute, so the pin text is
                                            // final before any label below is written.
                                            bool flag62 = kmType == "B6-30-10";
                                            if (flag62)
                                            {
                                                bool flag63 = zText == "12" && contactType == "NO";
                                                if (flag63)
                                                {
                                                    pinsText = ":13,14";
                                                }
                                                bool flag64 = zText == "13" && contactType == "NC";
                                                if (flag64)
                                                {
                                                    pinsText = ":21,22";
                                                }
                                                bool flag65 = zText == "14";
                                                if (flag65)
                                                {
                                                    pinsText = ":13,14";
                                                    extraPinsText = ":21,22";
                                                }
                                                bool flag66 = attributeReference5.Tag == "DOP";
                                                if (flag66)
                                                {
                                                    attributeReference5.TextString = "CAF6-11E";
                                                }
                                            }
                                            bool flag67 = kmType != "B6-30-10";
                                            if (flag67)
                                            {
                                                bool flag68 = zText == "12" && contactType == "NO";
                                                if (flag68)
                                                {
                                                    pinsText = ":-3,-4";
                                                }
                                                bool flag69 = zText == "13" && contactType == "NC";
                                                if (flag69)
                                                {
                                                    pinsText = ":-1,-2";
                                                }
                                                bool flag70 = zText == "14";
                                                if (flag70)
                                                {
                                                    pinsText = ":-3,-4";
                                                    extraPinsText = ":-1,-2";
                                                }
                                                bool flag71 = attributeReference5.Tag == "DOP";
                                                if (flag71)
                                                {
                                                    attributeReference5.TextString = "CA5X-X";
                                                }
                                            }
                                            // Z = 12 writes its label into LAB4 and Z = 13 into
                                            // LAB6. Both use the pin pair chosen above for the
                                            // KM's type.
                                            bool flag72 = zText == "12";
                                            if (flag72)
                                            {
                                                bool flag73 = attributeReference5.Tag == "LAB4";
                                                if (flag73)
                                                {
                                                    attributeReference5.TextString = pageText + contactType + columnText + pinsText;
                                                }
                                            }
                                            // Z = 123 labels three slots at once: LAB1 to LAB3
                                            // with pin pairs 1,2, 3,4 and 5,6. All three are
                                            // marked NO, whatever the contact's own type.
                                            bool flag74 = zText == "123";
                                            if (flag74)
                                            {
                                                bool flag75 = attributeReference5.Tag == "LAB1";
                                                if (flag75)
                                                {
                                                    attributeReference5.TextString = pageText + "NO" + columnText + ":1,2";
                                                }
                                                bool flag76 = attributeReference5.Tag == "LAB2";
                                                if (flag76)
                                                {
                                                    attributeReference5.TextString = pageText + "NO" + columnText + ":3,4";
                                                }
                                                bool flag77 = attributeReference5.Tag == "LAB3";
                                                if (flag77)
                                                {
                                                    attributeReference5.TextString = pageText + "NO" + columnText + ":5,6";
                                                }
                                            }
                                            bool flag78 = zText == "13";
                                            if (flag78)
                                            {
                                                bool flag79 = attributeReference5.Tag == "LAB6";
                                                if (flag79)
                                                {
                                                    attributeReference5.TextString = pageText + contactType + columnText + pinsText;
                                                }
                                            }
                                            // Z = 14 fills LAB7 to LAB9 for B6-30-10: LAB7 gets a
                                            // fixed text, LAB8 the NO pair and LAB9 the NC pair.
                                            // For other types it fills LAB7 and LAB8 with the NO
                                            // and NC pairs.
                                            bool flag80 = zText == "14";
                                            if (flag80)
                                            {
                                                bool flag81 = kmType == "B6-30-10";
                                                if (flag81)
                                                {
                                                    bool flag82 = attributeReference5.Tag == "LAB7";
                                                    if (flag82)
                                                    {
                                                        attributeReference5.TextString = "CA6-11E";
                                                    }
                                                    bool flag83 = attributeReference5.Tag == "LAB8";
                                                    if (flag83)
                                                    {
                                                        attributeReference5.TextString = pageText + "NO" + columnText + ":13,14";
                                                    }
                                                    bool flag84 = attributeReference5.Tag == "LAB9";
                                                    if (flag84)
                                                    {
                                                        attributeReference5.TextString = pageText + "NC" + columnText + ":21,22";
                                                    }
                                                }
                                                bool flag85 = kmType != "B6-30-10";
                                                if (flag85)
                                                {
                                                    bool flag86 = attributeReference5.Tag == "LAB7";
                                                    if (flag86)
                                                    {
                                                        attributeReference5.TextString = pageText + "NO" + columnText + ":-3,-4";
                                                    }
                                                    bool flag87 = attributeReference5.Tag == "LAB8";
                                                    if (flag87)
                                                    {
                                                        attributeReference5.TextString = pageText + "NC" + columnText + ":-1,-2";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Breakers only supply their QF designation. No label is written
                                // back onto a QF1P or QF3P block.
                                bool flag88 = deviceBlockName != "" && (deviceBlockName == "QF1P" || deviceBlockName == "QF3P");
                                if (flag88)
                                {
                                    foreach (ObjectId objectId6 in foundDevice.AttributeCollection)
                                    {
                                        AttributeReference attributeReference6 = (AttributeReference)transaction.GetObject(objectId6, OpenMode.ForWrite);
                                        bool flag89 = attributeReference6 != null;
                                        if (flag89)
                                        {
                                            bool flag90 = attributeReference6.Tag == "QF";
                                            if (flag90)
                                            {
                                                deviceTag = attributeReference6.TextString;
                                            }
                                        }
                                    }
                                }
                                // The contact receives the device designation in K. That
                                // designation is empty if the device carried none of the K, KM or
                                // QF tags read above. The pin numbers go into the Z tags selected
                                // by the contact's own Z value.
                                bool flag91 = deviceBlockName != "";
                                if (flag91)
                                {
                                    foreach (ObjectId objectId7 in contact.AttributeCollection)
                                    {
                                        AttributeReference attributeReference7 = (AttributeReference)transaction.GetObject(objectId7, OpenMode.ForWrite);
                                        bool flag92 = attributeReference7 != null;
                                        if (flag92)
                                        {
                                            bool flag93 = attributeReference7.Tag == "K";
                                            if (flag93)
                                            {
                                                attributeReference7.TextString = deviceTag;
                                            }
                                            // In each pair of numbers, Z2 carries the pin used in
                                            // NO labels and Z3 the pin used in NC labels. Example:
                                            // Z = 3 writes 31, 34 and 32 into Z1, Z2 and Z3.
                                            bool flag94 = zText == "1";
                                            if (flag94)
                                            {
                                                bool flag95 = attributeReference7.Tag == "Z1";
                                                if (flag95)
                                                {
                                                    attributeReference7.TextString = "11";
                                                }
                                                bool flag96 = attributeReference7.Tag == "Z2";
                                                if (flag96)
                                                {
                                                    attributeReference7.TextString = "14";
                                                }
                                                bool flag97 = attributeReference7.Tag == "Z3";
                                                if (flag97)
                                                {
                                                    attributeReference7.TextString = "12";
                                                }
                                            }
                                            bool flag98 = zText == "2";
                                            if (flag98)
                                            {
                                                bool flag99 = attributeReference7.Tag == "Z1";
                                                if (flag99)
                                                {
                                                    attributeReference7.TextString = "21";
                                                }
                                                bool flag100 = attributeReference7.Tag == "Z2";
                                                if (flag100)
                                                {
                                                    attributeReference7.TextString = "24";
                                                }
                                                bool flag101 = attributeReference7.Tag == "Z3";
                                                if (flag101)
                                                {
                                                    attributeReference7.TextString = "22";
                                                }
                                            }
                                            bool flag102 = zText == "3";
                                            if (flag102)
                                            {
                                                bool flag103 = attributeReference7.Tag == "Z1";
                                                if (flag103)
                                                {
                                                    attributeReference7.TextString = "31";
                                                }
                                                bool flag104 = attributeReference7.Tag == "Z2";
                                                if (flag104)
                                                {
                                                    attributeReference7.TextString = "34";
                                                }
                                                bool flag105 = attributeReference7.Tag == "Z3";
                                                if (flag105)
                                                {
                                                    attributeReference7.TextString = "32";
                                                }
                                            }
                                            bool flag106 = zText == "4";
                                            if (flag106)
                                            {
                                                bool flag107 = attributeReference7.Tag == "Z1";
                                                if (flag107)
                                                {
                                                    attributeReference7.TextString = "41";
                                                }
                                                bool flag108 = attributeReference7.Tag == "Z2";
                                                if (flag108)
                                                {
                                                    attributeReference7.TextString = "44";
                                                }
                                                bool flag109 = attributeReference7.Tag == "Z3";
                                                if (flag109)
                                                {
                                                    attributeReference7.TextString = "42";
                                                }
                                            }
                                            // Z = 11 sets only Z1 and Z2, to 13 and 14, and leaves
                                            // Z3 as it was.
                                            bool flag110 = zText == "11";
                                            if (flag110)
                                            {
                                                bool flag111 = attributeReference7.Tag == "Z1";
                                                if (flag111)
                                                {
                                                    attributeReference7.TextString = "13";
                                                }
                                                bool flag112 = attributeReference7.Tag == "Z2";
                                                if (flag112)
                                                {
                                                    attributeReference7.TextString = "14";
                                                }
                                            }
                                            // For Z 12 to 14 the numbers follow kmType. Z = 14
                                            // fills the four tags Z13, Z14, Z21 and Z22 instead of
                                            // Z1 to Z3, one tag per pin of both pairs.
                                            bool flag113 = kmType == "B6-30-10";
                                            if (flag113)
                                            {
                                                bool flag114 = zText == "12";
                                                if (flag114)
                                                {
                                                    bool flag115 = attributeReference7.Tag == "Z1";
                                                    if (flag115)
                                                    {
                                                        attributeReference7.TextString = "13";
                                                    }
                                                    bool flag116 = attributeReference7.Tag == "Z2";
                                                    if (flag116)
                                                    {
                                                        attributeReference7.TextString = "14";
                                                    }
                                                }
                                                bool flag117 = zText == "13";
                                                if (flag117)
                                                {
                                                    bool flag118 = attributeReference7.Tag == "Z1";
                                                    if (flag118)
                                                    {
                                                        attributeReference7.TextString = "21";
                                                    }
                                                    bool flag119 = attributeReference7.Tag == "Z3";
                                                    if (flag119)
                                                    {
                                                        attributeReference7.TextString = "22";
                                                    }
                                                }
                                                bool flag120 = zText == "14";
                                                if (flag120)
                                                {
                                                    bool flag121 = attributeReference7.Tag == "Z13";
                                                    if (flag121)
                                                    {
                                                        attributeReference7.TextString = "13";
                                                    }
                                                    bool flag122 = attributeReference7.Tag == "Z14";
                                                    if (flag122)
                                                    {
                                                        attributeReference7.TextString = "14";
                                                    }
                                                    bool flag123 = attributeReference7.Tag == "Z21";
                                                    if (flag123)
                                                    {
                                                        attributeReference7.TextString = "21";
                                                    }
                                                    bool flag124 = attributeReference7.Tag == "Z22";
                                                    if (flag124)
                                                    {
                                                        attributeReference7.TextString = "22";
                                                    }
                                                }
                                            }
                                            // Any other kmType gives the negative-style pin names.
                                            // That includes the empty value left for relays and
                                            // breakers, so a relay contact with Z 12, 13 or 14
                                            // also gets them.
                                            bool flag125 = kmType != "B6-30-10";
                                            if (flag125)
                                            {
                                                bool flag126 = zText == "12";
                                                if (flag126)
                                                {
                                                    bool flag127 = attributeReference7.Tag == "Z1";
                                                    if (flag127)
                                                    {
                                                        attributeReference7.TextString = "-3";
                                                    }
                                                    bool flag128 = attributeReference7.Tag == "Z2";
                                                    if (flag128)
                                                    {
                                                        attributeReference7.TextString = "-4";
                                                    }
                                                }
                                                bool flag129 = zText == "13";
                                                if (flag129)
                                                {
                                                    bool flag130 = attributeReference7.Tag == "Z1";
                                                    if (flag130)
                                                    {
                                                        attributeReference7.TextString = "-1";
                                                    }
                                                    bool flag131 = attributeReference7.Tag == "Z3";
                                                    if (flag131)
                                                    {
                                                        attributeReference7.TextString = "-2";
                                                    }
                                                }
                                                bool flag132 = zText == "14";
                                                if (flag132)
                                                {
                                                    bool flag133 = attributeReference7.Tag == "Z13";
                                                    if (flag133)
                                                    {
                                                        attributeReference7.TextString = "-3";
                                                    }
                                                    bool flag134 = attributeReference7.Tag == "Z14";
                                                    if (flag134)
                                                    {
                                                        attributeReference7.TextString = "-4";
                                                    }
                                                    bool flag135 = attributeReference7.Tag == "Z21";
                                                    if (flag135)
                                                    {
                                                        attributeReference7.TextString = "-1";
                                                    }
                                                    bool flag136 = attributeReference7.Tag == "Z22";
                                                    if (flag136)
                                                    {
                                                        attributeReference7.TextString = "-2";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Numbers the N_CEP and N_CEP2 attributes per sheet in the form sheet-n. On each of 40
        /// sheets, blocks of the upper name set lying in the upper band are numbered left to right
        /// first. Blocks of the lower name set in the lower band follow, from one counter that
        /// restarts on every sheet. Example: on sheet 4, an upper block with both tags gets 4-1 and
        /// 4-2, and the first lower block continues at 4-3.
        /// </summary>
        public static void MarkingPLC()
        {
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            List<ObjectId> blockIds = new List<ObjectId>();
            List<BlockReference> allBlockList = new List<BlockReference>();
            List<BlockReference> upperList = new List<BlockReference>();
            List<BlockReference> lowerList = new List<BlockReference>();
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    BlockTable blockTable = (BlockTable)db.BlockTableId.GetObject(OpenMode.ForRead);
                    BlockTableRecord blockTableRecord = (BlockTableRecord)blockTable[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForRead);
                    foreach (ObjectId objectId in blockTableRecord)
                    {
                        BlockReference blockReference = transaction.GetObject(objectId, OpenMode.ForRead) as BlockReference;
                        bool flag = blockReference != null;
                        if (flag)
                        {
                            allBlockList.Add(blockReference);
                            blockIds.Add(objectId);
                        }
                    }
                    BlockReference[] allBlocks = allBlockList.ToArray();
                    for (int i = 0; i < allBlocks.GetLength(0); i++)
                    {
                        // Upper name set. K2P3 and K2P31 belong to the lower set further down, so
                        // those relays also get N_CEP numbers from this method.
                        bool flag2 = allBlocks[i].Name == "bl_TE1" || allBlocks[i].Name == "bl_TE2" || allBlocks[i].Name == "bl_TE3" || allBlocks[i].Name == "HTE1" || allBlocks[i].Name == "bl_Y13" || allBlocks[i].Name == "bl_Y14" || allBlocks[i].Name == "bl_Y23" || allBlocks[i].Name == "bl_Y24" || allBlocks[i].Name == "bl_AO1" || allBlocks[i].Name == "bl_AO2" || allBlocks[i].Name == "bl_AI_Y11" || allBlocks[i].Name == "bl_AI_Y12" || allBlocks[i].Name == "bl_PDS1" || allBlocks[i].Name == "bl_PDS2" || allBlocks[i].Name == "bl_DI1" || allBlocks[i].Name == "bl_DI2" || allBlocks[i].Name == "bl_DI1C" || allBlocks[i].Name == "bl_DI2C" || allBlocks[i].Name == "bl_DI11" || allBlocks[i].Name == "bl_DI12" || allBlocks[i].Name == "bl_DI11C" || allBlocks[i].Name == "bl_DI12C" || allBlocks[i].Name == "bl_DI22" || allBlocks[i].Name == "bl_DI22C" || allBlocks[i].Name == "bl_DI124" || allBlocks[i].Name == "bl_DI224" || allBlocks[i].Name == "bl_DIC124" || allBlocks[i].Name == "bl_DIC224" || allBlocks[i].Name == "DIY1" || allBlocks[i].Name == "DIY2" || allBlocks[i].Name == "DIYC1" || allBlocks[i].Name == "DIYC2" || allBlocks[i].Name == "FS1" || allBlocks[i].Name == "FS2";
                        if (flag2)
                        {
                            upperList.Add(allBlocks[i]);
                        }
                    }
                    for (int j = 0; j < allBlocks.GetLength(0); j++)
                    {
                        bool flag3 = allBlocks[j].Name == "bl_Y11" || allBlocks[j].Name == "bl_Y12" || allBlocks[j].Name == "bl_Y21" || allBlocks[j].Name == "bl_Y22" || allBlocks[j].Name == "bl_Y1_31" || allBlocks[j].Name == "bl_Y1_32" || allBlocks[j].Name == "bl_Y1_31_24" || allBlocks[j].Name == "bl_Y1_32_24" || allBlocks[j].Name == "bl_Y2_31" || allBlocks[j].Name == "bl_Y2_32" || allBlocks[j].Name == "bl_Y2_31_24" || allBlocks[j].Name == "bl_Y2_32_24" || allBlocks[j].Name == "bl_AO11" || allBlocks[j].Name == "bl_AO21" || allBlocks[j].Name == "K2P3" || allBlocks[j].Name == "K2P31";
                        if (flag3)
                        {
                            lowerList.Add(allBlocks[j]);
                        }
                    }
                    BlockReference[] upperBlocks = upperList.ToArray();
                    BlockReference[] lowerBlocks = lowerList.ToArray();
                    string pageNo = "1";
                    double pageX = 0.0;
                    for (int k = 1; k <= 40; k++)
                    {
                        // Restarts at 0 for each sheet. The upper and lower bands share it, so
                        // lower-band numbers always follow all upper-band numbers on the same
                        // sheet.
                        int circuitNo = 0;
                        pageNo = Convert.ToString(k);
                        List<BlockReference> pageUpperList = new List<BlockReference>();
                        double[] upperXs = new double[upperBlocks.GetLength(0)];
                        double[] upperYs = new double[upperBlocks.GetLength(0)];
                        for (int l = 0; l < upperBlocks.GetLength(0); l++)
                        {
                            upperXs[l] = upperBlocks[l].Position.X;
                            upperYs[l] = upperBlocks[l].Position.Y;
                            // Upper band: X strictly between pageX and pageX + 395, and 143 < Y <
                            // 287. The lower band below uses 0 < Y < 143, so a block at exactly Y
                            // = 143 is in neither band and gets no number.
                            bool flag4 = upperXs[l] > pageX && upperXs[l] < pageX + 395.0 && upperYs[l] > 143.0 && upperYs[l] < 287.0;
                            if (flag4)
                            {
                                pageUpperList.Add(upperBlocks[l]);
                            }
                        }
                        BlockReference[] pageUpper = pageUpperList.ToArray();
                        double[] pageUpperXs = new double[pageUpper.GetLength(0)];
                        for (int m = 0; m < pageUpper.GetLength(0); m++)
                        {
                            pageUpperXs[m] = pageUpper[m].Position.X;
                        }
                        // Same sort-and-collect ordering as the other helpers, here applied only
                        // to the blocks of this sheet's band.
                        Array.Sort(pageUpperXs);
                        List<BlockReference> orderedUpperList = new List<BlockReference>();
                        for (int n = 0; n < pageUpper.GetLength(0); n++)
                        {
                            if (n > 0 && pageUpperXs[n] == pageUpperXs[n - 1])
                            {
                                continue;
                            }
                            for (int n2 = 0; n2 < pageUpper.GetLength(0); n2++)
                            {
                                bool flag5 = pageUpperXs[n] == pageUpper[n2].Position.X;
                                if (flag5)
                                {
                                    orderedUpperList.Add(pageUpper[n2]);
                                }
                            }
                        }
                        BlockReference[] orderedUpper = orderedUpperList.ToArray();
                        bool flag6 = orderedUpper.GetLength(0) > 0;
                        if (flag6)
                        {
                            for (int p = 0; p < orderedUpper.GetLength(0); p++)
                            {
                                // N_CEP and N_CEP2 are found in two separate scans, so N_CEP
                                // always takes the lower number of the two whatever the attribute
                                // order. Each scan stops at its first matching tag, so a block
                                // uses at most two numbers.
                                foreach (ObjectId objectId2 in orderedUpper[p].AttributeCollection)
                                {
                                    AttributeReference attributeReference = (AttributeReference)transaction.GetObject(objectId2, OpenMode.ForWrite);
                                    bool flag7 = attributeReference != null;
                                    if (flag7)
                                    {
                                        bool flag8 = attributeReference.Tag == "N_CEP";
                                        if (flag8)
                                        {
                                            circuitNo++;
                                            attributeReference.TextString = pageNo + "-" + Convert.ToString(circuitNo);
                                            break;
                                        }
                                    }
                                }
                                foreach (ObjectId objectId3 in orderedUpper[p].AttributeCollection)
                                {
                                    AttributeReference attributeReference2 = (AttributeReference)transaction.GetObject(objectId3, OpenMode.ForWrite);
                                    bool flag9 = attributeReference2 != null;
                                    if (flag9)
                                    {
                                        bool flag10 = attributeReference2.Tag == "N_CEP2";
                                        if (flag10)
                                        {
                                            circuitNo++;
                                            attributeReference2.TextString = pageNo + "-" + Convert.ToString(circuitNo);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        List<BlockReference> pageLowerList = new List<BlockReference>();
                        double[] lowerXs = new double[lowerBlocks.GetLength(0)];
                        double[] lowerYs = new double[lowerBlocks.GetLength(0)];
                        for (int l2 = 0; l2 < lowerBlocks.GetLength(0); l2++)
                        {
                            lowerXs[l2] = lowerBlocks[l2].Position.X;
                            lowerYs[l2] = lowerBlocks[l2].Position.Y;
                            bool flag11 = lowerXs[l2] > pageX && lowerXs[l2] < pageX + 395.0 && lowerYs[l2] > 0.0 && lowerYs[l2] < 143.0;
                            if (flag11)
                            {
                                pageLowerList.Add(lowerBlocks[l2]);
                            }
                        }
                        BlockReference[] pageLower = pageLowerList.ToArray();
                        double[] pageLowerXs = new double[pageLower.GetLength(0)];
                        for (int m2 = 0; m2 < pageLower.GetLength(0); m2++)
                        {
                            pageLowerXs[m2] = pageLower[m2].Position.X;
                        }
                        Array.Sort(pageLowerXs);
                        List<BlockReference> orderedLowerList = new List<BlockReference>();
                        for (int n3 = 0; n3 < pageLower.GetLength(0); n3++)
                        {
                            if (n3 > 0 && pageLowerXs[n3] == pageLowerXs[n3 - 1])
                            {
                                continue;
                            }
                            for (int n4 = 0; n4 < pageLower.GetLength(0); n4++)
                            {
                                bool flag12 = pageLowerXs[n3] == pageLower[n4].Position.X;
                                if (flag12)
                                {
                                    orderedLowerList.Add(pageLower[n4]);
                                }
                            }
                        }
                        BlockReference[] orderedLower = orderedLowerList.ToArray();
                        bool flag13 = orderedLower.GetLength(0) > 0;
                        if (flag13)
                        {
                            // The lower band uses the same two scans. A lower block with only
                            // N_CEP takes one number, and the next block continues right after it.
                            for (int p2 = 0; p2 < orderedLower.GetLength(0); p2++)
                            {
                                foreach (ObjectId objectId4 in orderedLower[p2].AttributeCollection)
                                {
                                    AttributeReference attributeReference3 = (AttributeReference)transaction.GetObject(objectId4, OpenMode.ForWrite);
                                    bool flag14 = attributeReference3 != null;
                                    if (flag14)
                                    {
                                        bool flag15 = attributeReference3.Tag == "N_CEP";
                                        if (flag15)
                                        {
                                            circuitNo++;
                                            attributeReference3.TextString = pageNo + "-" + Convert.ToString(circuitNo);
                                            break;
                                        }
                                    }
                                }
                                foreach (ObjectId objectId5 in orderedLower[p2].AttributeCollection)
                                {
                                    AttributeReference attributeReference4 = (AttributeReference)transaction.GetObject(objectId5, OpenMode.ForWrite);
                                    bool flag16 = attributeReference4 != null;
                                    if (flag16)
                                    {
                                        bool flag17 = attributeReference4.Tag == "N_CEP2";
                                        if (flag17)
                                        {
                                            circuitNo++;
                                            attributeReference4.TextString = pageNo + "-" + Convert.ToString(circuitNo);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // The 40-sheet limit means blocks on sheet 41 or later are never numbered
                        // here.
                        pageX += 450.0;
                    }
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Links analog output blocks with equipment blocks that share a name. For each AO block it
        /// reads the name in LAB7 and the circuit number in N_CEP. It finds the first motor or
        /// PG_REC block whose N_SYS1 equals that name and writes that block's sheet into the AO
        /// block's PG_FC. It also writes the AO circuit and AO sheet into the equipment block's
        /// N_CH_FC and PG_FC. N_CEP is copied as it stands, so it shows whatever MarkingPLC last
        /// wrote there.
        /// </summary>
        public static void MarkingAO()
        {
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            List<ObjectId> blockIds = new List<ObjectId>();
            List<BlockReference> allBlockList = new List<BlockReference>();
            List<BlockReference> aoBlocks = new List<BlockReference>();
            List<BlockReference> fcBlocks = new List<BlockReference>();
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    BlockTable blockTable = (BlockTable)db.BlockTableId.GetObject(OpenMode.ForRead);
                    BlockTableRecord blockTableRecord = (BlockTableRecord)blockTable[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForRead);
                    foreach (ObjectId objectId in blockTableRecord)
                    {
                        BlockReference blockReference = transaction.GetObject(objectId, OpenMode.ForRead) as BlockReference;
                        bool flag = blockReference != null;
                        if (flag)
                        {
                            allBlockList.Add(blockReference);
                            blockIds.Add(objectId);
                        }
                    }
                    BlockReference[] allBlocks = allBlockList.ToArray();
                    for (int i = 0; i < allBlocks.GetLength(0); i++)
                    {
                        bool flag2 = allBlocks[i].Name == "bl_AO1" || allBlocks[i].Name == "bl_AO2" || allBlocks[i].Name == "bl_AO11" || allBlocks[i].Name == "bl_AO21";
                        if (flag2)
                        {
                            aoBlocks.Add(allBlocks[i]);
                        }
                    }
                    for (int j = 0; j < allBlocks.GetLength(0); j++)
                    {
                        bool flag3 = allBlocks[j].Name == "MOTOR3F_FC" || allBlocks[j].Name == "MOTOR1F1L_FC" || allBlocks[j].Name == "MOTOR1F2L_FC" || allBlocks[j].Name == "MOTOR1F3L_FC" || allBlocks[j].Name == "PG_REC3F" || allBlocks[j].Name == "PG_REC1L" || allBlocks[j].Name == "PG_REC2L" || allBlocks[j].Name == "PG_REC3L";
                        if (flag3)
                        {
                            fcBlocks.Add(allBlocks[j]);
                        }
                    }
                    foreach (BlockReference blockReference in aoBlocks)
                    {
                        string eqName = "";
                        string aoCircuit = "";
                        string aoPageNo = "";
                        string fcPageNo = "";
                        double pageX = 0.0;
                        // The search stops at the first sheet whose area, X 0 to 395 and Y 0 to
                        // 287 from its edge, holds the block. A block outside every such area
                        // leaves aoPageNo empty, and that empty text is later written into the
                        // equipment block.
                        for (int k = 1; k <= 40; k++)
                        {
                            bool flag4 = blockReference.Position.X >= pageX && blockReference.Position.X < pageX + 395.0 && blockReference.Position.Y >= 0.0 && blockReference.Position.Y < 287.0;
                            if (flag4)
                            {
                                aoPageNo = Convert.ToString(k);
                                break;
                            }
                            pageX += 450.0;
                        }
                        // Only the LAB7 and N_CEP values are taken here. When a tag is missing the
                        // value stays empty, and an empty LAB7 can still match an equipment block
                        // whose N_SYS1 is empty.
                        foreach (ObjectId objectId2 in blockReference.AttributeCollection)
                        {
                            AttributeReference attributeReference = (AttributeReference)transaction.GetObject(objectId2, OpenMode.ForWrite);
                            bool flag5 = attributeReference != null;
                            if (flag5)
                            {
                                bool flag6 = attributeReference.Tag == "LAB7";
                                if (flag6)
                                {
                                    eqName = attributeReference.TextString;
                                }
                                bool flag7 = attributeReference.Tag == "N_CEP";
                                if (flag7)
                                {
                                    aoCircuit = attributeReference.TextString;
                                }
                            }
                        }
                        // The first equipment block in model space order whose N_SYS1 matches
                        // wins. With no match, matchedFc stays null and fcPageNo stays empty.
                        BlockReference matchedFc = null;
                        foreach (BlockReference fcBlock in fcBlocks)
                        {
                            bool flag8 = false;
                            foreach (ObjectId objectId3 in fcBlock.AttributeCollection)
                            {
                                AttributeReference attributeReference2 = (AttributeReference)transaction.GetObject(objectId3, OpenMode.ForWrite);
                                bool flag9 = attributeReference2 != null;
                                if (flag9)
                                {
                                    bool flag10 = attributeReference2.Tag == "N_SYS1";
                                    if (flag10)
                                    {
                                        bool flag11 = attributeReference2.TextString == eqName;
                                        if (flag11)
                                        {
                                            flag8 = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            bool flag12 = flag8;
                            if (flag12)
                            {
                                matchedFc = fcBlock;
                                break;
                            }
                        }
                        bool flag13 = matchedFc != null;
                        if (flag13)
                        {
                            double fcPageX = 0.0;
                            for (int l = 1; l <= 40; l++)
                            {
                                bool flag14 = matchedFc.Position.X >= fcPageX && matchedFc.Position.X < fcPageX + 395.0 && matchedFc.Position.Y >= 0.0 && matchedFc.Position.Y < 287.0;
                                if (flag14)
                                {
                                    fcPageNo = Convert.ToString(l);
                                    break;
                                }
                                fcPageX += 450.0;
                            }
                        }
                        foreach (ObjectId objectId4 in blockReference.AttributeCollection)
                        {
                            AttributeReference attributeReference3 = (AttributeReference)transaction.GetObject(objectId4, OpenMode.ForWrite);
                            bool flag15 = attributeReference3 != null;
                            if (flag15)
                            {
                                // PG_FC on the AO block is written even when no equipment matched.
                                // It then holds the fixed prefix text followed by an empty sheet
                                // number.
                                bool flag16 = attributeReference3.Tag == "PG_FC";
                                if (flag16)
                                {
                                    attributeReference3.TextString = "Лист " + fcPageNo;
                                }
                            }
                        }
                        bool flag17 = matchedFc != null;
                        if (flag17)
                        {
                            // Back-reference: the equipment block learns the AO circuit number and
                            // the sheet the AO block is on. When several AO blocks name the same
                            // equipment, the last AO processed decides both values.
                            foreach (ObjectId objectId5 in matchedFc.AttributeCollection)
                            {
                                AttributeReference attributeReference4 = (AttributeReference)transaction.GetObject(objectId5, OpenMode.ForWrite);
                                bool flag18 = attributeReference4 != null;
                                if (flag18)
                                {
                                    bool flag19 = attributeReference4.Tag == "N_CH_FC";
                                    if (flag19)
                                    {
                                        attributeReference4.TextString = aoCircuit;
                                    }
                                    bool flag20 = attributeReference4.Tag == "PG_FC";
                                    if (flag20)
                                    {
                                        attributeReference4.TextString = aoPageNo;
                                    }
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Collects the blocks needed to link digital inputs and outputs, KV blocks and SA_HL
        /// switches to their partners. It then runs four helpers in a fixed order. Only model space
        /// block references are considered, and the lists are filled by exact block name.
        /// </summary>
        public static void MarkingDI()
        {
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            List<ObjectId> blockIds = new List<ObjectId>();
            List<BlockReference> allBlockList = new List<BlockReference>();
            List<BlockReference> diBlocks = new List<BlockReference>();
            List<BlockReference> k1noBlocks = new List<BlockReference>();
            List<BlockReference> relayBlocks = new List<BlockReference>();
            List<BlockReference> doRelayBlocks = new List<BlockReference>();
            List<BlockReference> saBlocks = new List<BlockReference>();
            List<BlockReference> equipmentBlocks = new List<BlockReference>();
            List<BlockReference> kvBlocks = new List<BlockReference>();
            CircuitMarker circuitMarker = new CircuitMarker();
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    BlockTable blockTable = (BlockTable)db.BlockTableId.GetObject(OpenMode.ForRead);
                    BlockTableRecord blockTableRecord = (BlockTableRecord)blockTable[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForRead);
                    foreach (ObjectId objectId in blockTableRecord)
                    {
                        BlockReference blockReference = transaction.GetObject(objectId, OpenMode.ForRead) as BlockReference;
                        bool flag = blockReference != null;
                        if (flag)
                        {
                            allBlockList.Add(blockReference);
                            blockIds.Add(objectId);
                        }
                    }
                    BlockReference[] allBlocks = allBlockList.ToArray();
                    for (int i = 0; i < allBlocks.GetLength(0); i++)
                    {
                        bool flag2 = allBlocks[i].Name == "bl_DI1" || allBlocks[i].Name == "bl_DI2" || allBlocks[i].Name == "bl_DI11" || allBlocks[i].Name == "bl_DI12" || allBlocks[i].Name == "bl_DI1C" || allBlocks[i].Name == "bl_DI2C" || allBlocks[i].Name == "bl_DI11C" || allBlocks[i].Name == "bl_DI12C" || allBlocks[i].Name == "bl_DI22" || allBlocks[i].Name == "bl_DI22C" || allBlocks[i].Name == "bl_DI124" || allBlocks[i].Name == "bl_DI224" || allBlocks[i].Name == "bl_DIC124" || allBlocks[i].Name == "bl_DIC224";
                        if (flag2)
                        {
                            diBlocks.Add(allBlocks[i]);
                        }
                    }
                    for (int j = 0; j < allBlocks.GetLength(0); j++)
                    {
                        // The relay set here is K2P, K2P2, K4P and KM. K2P3 and K2P31 go to their
                        // own list and are handled by the output pass.
                        bool flag3 = allBlocks[j].Name == "K2P" || allBlocks[j].Name == "K2P2" || allBlocks[j].Name == "K4P" || allBlocks[j].Name == "KM";
                        if (flag3)
                        {
                            relayBlocks.Add(allBlocks[j]);
                        }
                    }
                    for (int k = 0; k < allBlocks.GetLength(0); k++)
                    {
                        bool flag4 = allBlocks[k].Name == "KV";
                        if (flag4)
                        {
                            kvBlocks.Add(allBlocks[k]);
                        }
                        bool flag5 = allBlocks[k].Name == "SA_HL";
                        if (flag5)
                        {
                            saBlocks.Add(allBlocks[k]);
                        }
                    }
                    for (int l = 0; l < allBlocks.GetLength(0); l++)
                    {
                        // Equipment blocks are searched by N_SYS1 so that each helper can find the
                        // sheet where the named equipment sits.
                        bool flag6 = allBlocks[l].Name == "MOTOR3F_FC" || allBlocks[l].Name == "MOTOR1F1L_FC" || allBlocks[l].Name == "MOTOR1F2L_FC" || allBlocks[l].Name == "MOTOR1F3L_FC" || allBlocks[l].Name == "MOTOR3F" || allBlocks[l].Name == "MOTOR1F1L" || allBlocks[l].Name == "MOTOR1F2L" || allBlocks[l].Name == "MOTOR1F3L" || allBlocks[l].Name == "PG_EH1S1L" || allBlocks[l].Name == "PG_EH1S2L" || allBlocks[l].Name == "PG_EH1S3L" || allBlocks[l].Name == "PG_EH1S" || allBlocks[l].Name == "PG_EH2S" || allBlocks[l].Name == "PG_EH3S" || allBlocks[l].Name == "PG_REC3F" || allBlocks[l].Name == "PG_REC1L" || allBlocks[l].Name == "PG_REC2L" || allBlocks[l].Name == "PG_REC3L";
                        if (flag6)
                        {
                            equipmentBlocks.Add(allBlocks[l]);
                        }
                    }
                    for (int m = 0; m < allBlocks.GetLength(0); m++)
                    {
                        bool flag7 = allBlocks[m].Name == "K1NO";
                        if (flag7)
                        {
                            k1noBlocks.Add(allBlocks[m]);
                        }
                    }
                    for (int n = 0; n < allBlocks.GetLength(0); n++)
                    {
                        bool flag8 = allBlocks[n].Name == "K2P3" || allBlocks[n].Name == "K2P31";
                        if (flag8)
                        {
                            doRelayBlocks.Add(allBlocks[n]);
                        }
                    }
                    // A DI block linked by several passes keeps the K and Z values of the last
                    // pass that matched it. The KV pass and then the SA pass run after
                    // Fu_MarkContactPLC and overwrite what it wrote.
                    circuitMarker.Fu_MarkContactPLC(relayBlocks, diBlocks, equipmentBlocks);
                    circuitMarker.Fu_MarkContactDOPLC(doRelayBlocks, k1noBlocks, equipmentBlocks);
                    circuitMarker.Fu_MarkContactKV(kvBlocks, diBlocks);
                    circuitMarker.Fu_MarkContactSA(saBlocks, diBlocks, equipmentBlocks);
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Links each DI block to the relay named by its INDEX, searching only on the sheet of the
        /// equipment named by its INDEX2. The matched relay's LAB slot gets the DI block's
        /// location, and the DI block gets the relay designation and pin numbers. The contact
        /// number comes from the relay's block name, and the pins come from the contact number and
        /// the DI's NO or NC type.
        /// </summary>
        public void Fu_MarkContactPLC(List<BlockReference> K_List, List<BlockReference> Cont_List, List<BlockReference> EQ_List)
        {
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    foreach (BlockReference blockReference in Cont_List)
                    {
                        double x = blockReference.Position.X;
                        double y = blockReference.Position.Y;
                        // DI blocks outside the sheet height, or at X 0 or below, are skipped.
                        bool flag = blockReference != null && y >= 0.0 && y <= 287.0 && x > 0.0;
                        if (flag)
                        {
                            string index2 = "";
                            string index = "";
                            // Starts at 2 and is replaced only when a relay matches. K2P and K2P2
                            // give 2, K4P gives 4 and KM gives 5.
                            string contactNo = "2";
                            string colNo = "0";
                            double pageIndex = Math.Truncate(x / 450.0);
                            double xOnPage = x - pageIndex * 450.0;
                            int page = Convert.ToInt32(pageIndex) + 1;
                            string name = blockReference.Name;
                            string pageNo = Convert.ToString(page);
                            string contactType = "";
                            // The type comes from the DI block's own name: names ending in C, plus
                            // bl_DIC124 and bl_DIC224, are NC, and the rest of the set are NO.
                            bool flag2 = name == "bl_DI1" || name == "bl_DI2" || name == "bl_DI22" || name == "bl_DI11" || name == "bl_DI12" || name == "bl_DI124" || name == "bl_DI224";
                            if (flag2)
                            {
                                contactType = "NO";
                            }
                            bool flag3 = name == "bl_DI1C" || name == "bl_DI2C" || name == "bl_DI11C" || name == "bl_DI12C" || name == "bl_DIC124" || name == "bl_DIC224" || name == "bl_DI22C";
                            if (flag3)
                            {
                                contactType = "NC";
                            }
                            // Same column rule as in Fu_MarkContact: 39.5-unit columns from 1 to
                            // 10, with 0 left only for the margin. Example: X = 1200 gives
                            // pageIndex 2, xOnPage 300, sheet 3 and column 8.
                            bool flag4 = xOnPage < 20.0;
                            if (flag4)
                            {
                                colNo = "0";
                            }
                            bool flag5 = xOnPage >= 0.0 && xOnPage < 39.5;
                            if (flag5)
                            {
                                colNo = "1";
                            }
                            bool flag6 = xOnPage >= 39.5 && xOnPage < 79.0;
                            if (flag6)
                            {
                                colNo = "2";
                            }
                            bool flag7 = xOnPage >= 79.0 && xOnPage < 118.5;
                            if (flag7)
                            {
                                colNo = "3";
                            }
                            bool flag8 = xOnPage >= 118.5 && xOnPage < 158.0;
                            if (flag8)
                            {
                                colNo = "4";
                            }
                            bool flag9 = xOnPage >= 158.0 && xOnPage < 197.5;
                            if (flag9)
                            {
                                colNo = "5";
                            }
                            bool flag10 = xOnPage >= 197.5 && xOnPage < 237.0;
                            if (flag10)
                            {
                                colNo = "6";
                            }
                            bool flag11 = xOnPage >= 237.0 && xOnPage < 276.5;
                            if (flag11)
                            {
                                colNo = "7";
                            }
                            bool flag12 = xOnPage >= 276.5 && xOnPage < 316.0;
                            if (flag12)
                            {
                                colNo = "8";
                            }
                            bool flag13 = xOnPage >= 316.0 && xOnPage < 355.5;
                            if (flag13)
                            {
                                colNo = "9";
                            }
                            bool flag14 = xOnPage >= 355.5 && xOnPage < 395.0;
                            if (flag14)
                            {
                                colNo = "10";
                            }
                            // INDEX2 is matched against N_SYS1 of the equipment blocks to find a
                            // sheet. INDEX is matched against the relays' INDEX on that sheet.
                            foreach (ObjectId objectId in blockReference.AttributeCollection)
                            {
                                AttributeReference attributeReference = (AttributeReference)transaction.GetObject(objectId, OpenMode.ForWrite);
                                bool flag15 = attributeReference != null;
                                if (flag15)
                                {
                                    bool flag16 = attributeReference.Tag == "INDEX2";
                                    if (flag16)
                                    {
                                        index2 = attributeReference.TextString;
                                    }
                                    bool flag17 = attributeReference.Tag == "INDEX";
                                    if (flag17)
                                    {
                                        index = attributeReference.TextString;
                                    }
                                }
                            }
                            bool flag18 = true;
                            double pageX = 0.0;
                            int eqPage = 1;
                            List<BlockReference> pageRelays = new List<BlockReference>();
                            double eqX = 0.0;
                            bool flag19 = flag18;
                            if (flag19)
                            {
                                bool flag20 = EQ_List != null;
                                if (flag20)
                                {
                                    // The first equipment block whose N_SYS1 equals INDEX2 gives
                                    // eqX. With no match eqX stays 0, so the relay search runs on
                                    // sheet 1.
                                    foreach (BlockReference eqBlock in EQ_List)
                                    {
                                        bool flag21 = false;
                                        foreach (ObjectId objectId2 in eqBlock.AttributeCollection)
                                        {
                                            AttributeReference attributeReference2 = (AttributeReference)transaction.GetObject(objectId2, OpenMode.ForWrite);
                                            bool flag22 = attributeReference2 != null;
                                            if (flag22)
                                            {
                                                bool flag23 = attributeReference2.Tag == "N_SYS1";
                                                if (flag23)
                                                {
                                                    bool flag24 = attributeReference2.TextString == index2;
                                                    if (flag24)
                                                    {
                                                        flag21 = true;
                                                    }
                                                }
                                            }
                                        }
                                        bool flag25 = flag21;
                                        if (flag25)
                                        {
                                            eqX = eqBlock.Position.X;
                                            break;
                                        }
                                    }
                                    // eqPage is the first sheet whose 0 to 395 window holds eqX,
                                    // otherwise it stays 1. eqPageX then goes back to that sheet's
                                    // left edge. Example: eqX = 1000 gives eqPage 3 and eqPageX
                                    // 900.
                                    for (int i = 1; i <= 40; i++)
                                    {
                                        bool flag26 = eqX >= pageX && eqX < pageX + 395.0;
                                        if (flag26)
                                        {
                                            eqPage = i;
                                            break;
                                        }
                                        pageX += 450.0;
                                    }
                                }
                                double eqPageX = Convert.ToDouble(eqPage) * 450.0 - 450.0;
                                bool flag27 = K_List != null;
                                if (flag27)
                                {
                                    foreach (BlockReference kBlock in K_List)
                                    {
                                        // Relays must lie in that sheet's drawing area: X from
                                        // eqPageX up to eqPageX + 395, and 0 < Y < 287. A relay on
                                        // any other sheet is never matched, even with the right
                                        // INDEX.
                                        bool flag28 = kBlock.Position.X >= eqPageX && kBlock.Position.X < eqPageX + 395.0 && kBlock.Position.Y > 0.0 && kBlock.Position.Y < 287.0;
                                        if (flag28)
                                        {
                                            pageRelays.Add(kBlock);
                                        }
                                    }
                                }
                            }
                            string z1 = "";
                            string z2 = "";
                            string z3 = "";
                            bool flag29 = true;
                            // Records whether any relay matched. Only then are K and Z written on
                            // the DI block.
                            bool flag30 = false;
                            // Overwritten by the K or KM tag of every relay scanned. The loop
                            // breaks at the first match, so it ends holding the matched relay's
                            // designation.
                            string relayName = "";
                            string lastRelayType = "";
                            bool flag31 = flag29;
                            if (flag31)
                            {
                                bool flag32 = pageRelays != null;
                                if (flag32)
                                {
                                    foreach (BlockReference relay in pageRelays)
                                    {
                                        bool flag33 = false;
                                        string terminals = "";
                                        foreach (ObjectId objectId3 in relay.AttributeCollection)
                                        {
                                            AttributeReference attributeReference3 = (AttributeReference)transaction.GetObject(objectId3, OpenMode.ForWrite);
                                            bool flag34 = attributeReference3 != null;
                                            if (flag34)
                                            {
                                                bool flag35 = attributeReference3.Tag == "K";
                                                if (flag35)
                                                {
                                                    relayName = attributeReference3.TextString;
                                                }
                                                bool flag36 = attributeReference3.Tag == "KM";
                                                if (flag36)
                                                {
                                                    relayName = attributeReference3.TextString;
                                                }
                                                bool flag37 = attributeReference3.Tag == "INDEX";
                                                if (flag37)
                                                {
                                                    bool flag38 = attributeReference3.TextString == index;
                                                    if (flag38)
                                                    {
                                                        flag33 = true;
                                                        flag30 = true;
                                                    }
                                                }
                                            }
                                        }
                                        bool flag39 = flag33;
                                        if (flag39)
                                        {
                                            bool flag40 = relay.Name == "K2P" || relay.Name == "K2P2";
                                            if (flag40)
                                            {
                                                contactNo = "2";
                                            }
                                            bool flag41 = relay.Name == "K4P";
                                            if (flag41)
                                            {
                                                contactNo = "4";
                                            }
                                            bool flag42 = relay.Name == "KM";
                                            if (flag42)
                                            {
                                                contactNo = "5";
                                            }
                                            // Pins follow the contact number and type as in
                                            // Fu_MarkContact, but Z1 to Z3 get all three pins for
                                            // NO and for NC alike. Example: contactNo 4 with NC
                                            // gives terminals :41,42 and Z values 41, 44 and 42.
                                            bool flag43 = contactNo == "1" && contactType == "NO";
                                            if (flag43)
                                            {
                                                terminals = ":11,14";
                                                z1 = "11";
                                                z2 = "14";
                                                z3 = "12";
                                            }
                                            bool flag44 = contactNo == "1" && contactType == "NC";
                                            if (flag44)
                                            {
                                                terminals = ":11,12";
                                                z1 = "11";
                                                z2 = "14";
                                                z3 = "12";
                                            }
                                            bool flag45 = contactNo == "2" && contactType == "NO";
                                            if (flag45)
                                            {
                                                terminals = ":21,24";
                                                z1 = "21";
                                                z2 = "24";
                                                z3 = "22";
                                            }
                                            bool flag46 = contactNo == "2" && contactType == "NC";
                                            if (flag46)
                                            {
                                                terminals = ":21,22";
                                                z1 = "21";
                                                z2 = "24";
                                                z3 = "22";
                                            }
                                            bool flag47 = contactNo == "3" && contactType == "NO";
                                            if (flag47)
                                            {
                                                terminals = ":31,34";
                                                z1 = "31";
                                                z2 = "34";
                                                z3 = "32";
                                            }
                                            bool flag48 = contactNo == "3" && contactType == "NC";
                                            if (flag48)
                                            {
                                                terminals = ":31,32";
                                                z1 = "31";
                                                z2 = "34";
                                                z3 = "32";
                                            }
                                            bool flag49 = contactNo == "4" && contactType == "NO";
                                            if (flag49)
                                            {
                                                terminals = ":41,44";
                                                z1 = "41";
                                                z2 = "44";
                                                z3 = "42";
                                            }
                                            bool flag50 = contactNo == "4" && contactType == "NC";
                                            if (flag50)
                                            {
                                                terminals = ":41,42";
                                                z1 = "41";
                                                z2 = "44";
                                                z3 = "42";
                                            }
                                            string relayType = "";
                                            foreach (ObjectId objectId4 in relay.AttributeCollection)
                                            {
                                                AttributeReference attributeReference4 = (AttributeReference)transaction.GetObject(objectId4, OpenMode.ForWrite);
                                                bool flag52 = attributeReference4 != null;
                                                if (flag52)
                                                {
                                                    bool flag53 = attributeReference4.Tag == "TYPE";
                                                    if (flag53)
                                                    {
                                                        relayType = attributeReference4.TextString;
                                                    }
                                                }
                                            }
                                            lastRelayType = relayType;
                                            // KM pins depend on TYPE. B6-30-10 gives 13,14 and
                                            // other types give -3,-4, and both apply only to NO. A
                                            // NC DI linked to a KM keeps empty pins and empty Z
                                            // values.
                                            bool flag54 = relayType == "B6-30-10";
                                            if (flag54)
                                            {
                                                bool flag56 = contactNo == "5" && contactType == "NO";
                                                if (flag56)
                                                {
                                                    terminals = ":13,14";
                                                    z1 = "13";
                                                    z2 = "14";
                                                    z3 = "14";
                                                }
                                            }
                                            bool flag55 = relayType != "B6-30-10";
                                            if (flag55)
                                            {
                                                bool flag57 = contactNo == "5" && contactType == "NO";
                                                if (flag57)
                                                {
                                                    terminals = ":-3,-4";
                                                    z1 = "-3";
                                                    z2 = "-4";
                                                    z3 = "-4";
                                                }
                                            }
                                            // The relay's LAB slot numbered by contactNo gets the
                                            // DI block's location. Example: a NO DI at sheet 3,
                                            // column 8, linked to a K2P writes 3NO8:21,24 into
                                            // LAB2.
                                            foreach (ObjectId objectId5 in relay.AttributeCollection)
                                            {
                                                AttributeReference attributeReference5 = (AttributeReference)transaction.GetObject(objectId5, OpenMode.ForWrite);
                                                bool flag58 = attributeReference5 != null;
                                                if (flag58)
                                                {
                                                    bool flag59 = attributeReference5.Tag == "K";
                                                    if (flag59)
                                                    {
                                                        relayName = attributeReference5.TextString;
                                                    }
                                                    bool flag60 = contactNo == "1";
                                                    if (flag60)
                                                    {
                                                        bool flag61 = attributeReference5.Tag == "LAB1";
                                                        if (flag61)
                                                        {
                                                            attributeReference5.TextString = pageNo + contactType + colNo + terminals;
                                                        }
                                                    }
                                                    bool flag62 = contactNo == "2";
                                                    if (flag62)
                                                    {
                                                        bool flag63 = attributeReference5.Tag == "LAB2";
                                                        if (flag63)
                                                        {
                                                            attributeReference5.TextString = pageNo + contactType + colNo + terminals;
                                                        }
                                                    }
                                                    bool flag64 = contactNo == "3";
                                                    if (flag64)
                                                    {
                                                        bool flag65 = attributeReference5.Tag == "LAB3";
                                                        if (flag65)
                                                        {
                                                            attributeReference5.TextString = pageNo + contactType + colNo + terminals;
                                                        }
                                                    }
                                                    bool flag66 = contactNo == "4";
                                                    if (flag66)
                                                    {
                                                        bool flag67 = attributeReference5.Tag == "LAB4";
                                                        if (flag67)
                                                        {
                                                            attributeReference5.TextString = pageNo + contactType + colNo + terminals;
                                                        }
                                                    }
                                                    bool flag68 = contactNo == "5";
                                                    if (flag68)
                                                    {
                                                        bool flag69 = attributeReference5.Tag == "LAB5";
                                                        if (flag69)
                                                        {
                                                            attributeReference5.TextString = pageNo + contactType + colNo + terminals;
                                                        }
                                                    }
                                                }
                                            }
                                            // Stops after the first relay whose INDEX matches, so
                                            // each DI block labels at most one relay.
                                            break;
                                        }
                                    }
                                }
                                // Writes back onto the DI block only when a relay matched. The Z
                                // values set for the matched relay go into Z1 to Z3, together with
                                // its designation in K.
                                foreach (ObjectId objectId6 in blockReference.AttributeCollection)
                                {
                                    AttributeReference attributeReference6 = (AttributeReference)transaction.GetObject(objectId6, OpenMode.ForWrite);
                                    bool flag70 = attributeReference6 != null;
                                    if (flag70)
                                    {
                                        bool flag71 = attributeReference6.Tag == "K" && flag30;
                                        if (flag71)
                                        {
                                            attributeReference6.TextString = relayName;
                                        }
                                        bool flag72 = flag30;
                                        if (flag72)
                                        {
                                            bool flag73 = attributeReference6.Tag == "Z1";
                                            if (flag73)
                                            {
                                                attributeReference6.TextString = z1;
                                            }
                                            bool flag74 = attributeReference6.Tag == "Z2";
                                            if (flag74)
                                            {
                                                attributeReference6.TextString = z2;
                                            }
                                            bool flag75 = attributeReference6.Tag == "Z3";
                                            if (flag75)
                                            {
                                                attributeReference6.TextString = z3;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Links DI blocks whose INDEX is MAN to the SA_HL switch whose S_LABEL2 equals the DI's
        /// INDEX2. The DI block then gets the switch's SA designation in K and the fixed pins 33,
        /// 34 and 32 in Z1 to Z3. Sheets play no part: the first matching switch anywhere in the
        /// drawing is used. DI blocks with any other INDEX are left alone.
        /// </summary>
        public void Fu_MarkContactSA(List<BlockReference> SA_List, List<BlockReference> Cont_List, List<BlockReference> EQ_List)
        {
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    foreach (BlockReference blockReference in Cont_List)
                    {
                        double x = blockReference.Position.X;
                        double y = blockReference.Position.Y;
                        // The same sheet-height and X > 0 filter as the other DI passes. A DI
                        // block outside it is not linked.
                        bool flag = blockReference != null && y >= 0.0 && y <= 287.0 && x > 0.0;
                        if (flag)
                        {
                            string index2 = "";
                            string text2 = "";
                            bool flag2 = false;
                            foreach (ObjectId objectId in blockReference.AttributeCollection)
                            {
                                AttributeReference attributeReference = (AttributeReference)transaction.GetObject(objectId, OpenMode.ForWrite);
                                bool flag3 = attributeReference != null;
                                if (flag3)
                                {
                                    bool flag4 = attributeReference.Tag == "INDEX2";
                                    if (flag4)
                                    {
                                        index2 = attributeReference.TextString;
                                    }
                                    bool flag5 = attributeReference.Tag == "INDEX";
                                    if (flag5)
                                    {
                                        bool flag6 = attributeReference.TextString == "MAN";
                                        if (flag6)
                                        {
                                            flag2 = true;
                                        }
                                    }
                                }
                            }
                            bool flag7 = false;
                            // Takes the SA tag of every switch scanned. A switch's attributes are
                            // read to the end before the break, so the value held is the matched
                            // switch's.
                            string saName = "";
                            bool flag8 = flag2;
                            if (flag8)
                            {
                                bool flag9 = SA_List != null;
                                if (flag9)
                                {
                                    foreach (BlockReference saBlock in SA_List)
                                    {
                                        bool flag10 = false;
                                        foreach (ObjectId objectId2 in saBlock.AttributeCollection)
                                        {
                                            AttributeReference attributeReference2 = (AttributeReference)transaction.GetObject(objectId2, OpenMode.ForWrite);
                                            bool flag11 = attributeReference2 != null;
                                            if (flag11)
                                            {
                                                bool flag12 = attributeReference2.Tag == "SA";
                                                if (flag12)
                                                {
                                                    saName = attributeReference2.TextString;
                                                }
                                                bool flag13 = attributeReference2.Tag == "S_LABEL2";
                                                if (flag13)
                                                {
                                                    bool flag14 = attributeReference2.TextString == index2;
                                                    if (flag14)
                                                    {
                                                        flag10 = true;
                                                        flag7 = true;
                                                    }
                                                }
                                            }
                                        }
                                        bool flag15 = flag10;
                                        if (flag15)
                                        {
                                            break;
                                        }
                                    }
                                }
                                bool flag16 = flag7;
                                if (flag16)
                                {
                                    foreach (ObjectId objectId3 in blockReference.AttributeCollection)
                                    {
                                        AttributeReference attributeReference3 = (AttributeReference)transaction.GetObject(objectId3, OpenMode.ForWrite);
                                        bool flag17 = attributeReference3 != null;
                                        if (flag17)
                                        {
                                            bool flag18 = attributeReference3.Tag == "K";
                                            if (flag18)
                                            {
                                                attributeReference3.TextString = saName;
                                            }
                                            bool flag19 = attributeReference3.Tag == "Z1";
                                            if (flag19)
                                            {
                                                attributeReference3.TextString = "33";
                                            }
                                            bool flag20 = attributeReference3.Tag == "Z2";
                                            if (flag20)
                                            {
                                                attributeReference3.TextString = "34";
                                            }
                                            bool flag21 = attributeReference3.Tag == "Z3";
                                            if (flag21)
                                            {
                                                attributeReference3.TextString = "32";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Works in the opposite direction to Fu_MarkContactPLC: it walks the relays rather than
        /// the contacts. For each relay it finds the equipment named in its LAB6. On that
        /// equipment's sheet it looks for the first contact whose INDEX equals the relay's INDEX.
        /// That contact gets the relay designation and pins 11, 14 and 12, and the relay's LAB1
        /// gets the contact's location.
        /// </summary>
        public void Fu_MarkContactDOPLC(List<BlockReference> K_List, List<BlockReference> Cont_List, List<BlockReference> EQ_List)
        {
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    foreach (BlockReference blockReference in K_List)
                    {
                        double x = blockReference.Position.X;
                        double y = blockReference.Position.Y;
                        // Relays outside the sheet height, or at X 0 or below, are skipped.
                        bool flag = K_List != null && y >= 0.0 && y <= 287.0 && x > 0.0;
                        if (flag)
                        {
                            string eqName = "";
                            string index = "";
                            string contactNo = "2";
                            string relayName = "";
                            string terminals = "";
                            string pageNo = "";
                            string contactType = "";
                            string colNo = "";
                            // K gives the designation to copy, LAB6 the equipment name used to
                            // find the sheet, and INDEX the value the contact must match.
                            foreach (ObjectId objectId in blockReference.AttributeCollection)
                            {
                                AttributeReference attributeReference = (AttributeReference)transaction.GetObject(objectId, OpenMode.ForWrite);
                                bool flag2 = attributeReference != null;
                                if (flag2)
                                {
                                    bool flag3 = attributeReference.Tag == "K";
                                    if (flag3)
                                    {
                                        relayName = attributeReference.TextString;
                                    }
                                    bool flag4 = attributeReference.Tag == "LAB6";
                                    if (flag4)
                                    {
                                        eqName = attributeReference.TextString;
                                    }
                                    bool flag5 = attributeReference.Tag == "INDEX";
                                    if (flag5)
                                    {
                                        index = attributeReference.TextString;
                                    }
                                }
                            }
                            bool flag6 = true;
                            double pageX = 0.0;
                            int eqPage = 1;
                            List<BlockReference> pageContacts = new List<BlockReference>();
                            double eqX = 0.0;
                            bool flag7 = flag6;
                            if (flag7)
                            {
                                bool flag8 = EQ_List != null;
                                if (flag8)
                                {
                                    // Same equipment and sheet search as in Fu_MarkContactPLC.
                                    // With no match the search falls back to sheet 1.
                                    foreach (BlockReference eqBlock in EQ_List)
                                    {
                                        bool flag9 = false;
                                        foreach (ObjectId objectId2 in eqBlock.AttributeCollection)
                                        {
                                            AttributeReference attributeReference2 = (AttributeReference)transaction.GetObject(objectId2, OpenMode.ForWrite);
                                            bool flag10 = attributeReference2 != null;
                                            if (flag10)
                                            {
                                                bool flag11 = attributeReference2.Tag == "N_SYS1";
                                                if (flag11)
                                                {
                                                    bool flag12 = attributeReference2.TextString == eqName;
                                                    if (flag12)
                                                    {
                                                        flag9 = true;
                                                    }
                                                }
                                            }
                                        }
                                        bool flag13 = flag9;
                                        if (flag13)
                                        {
                                            eqX = eqBlock.Position.X;
                                            break;
                                        }
                                    }
                                    for (int i = 1; i <= 40; i++)
                                    {
                                        bool flag14 = eqX >= pageX && eqX < pageX + 395.0;
                                        if (flag14)
                                        {
                                            eqPage = i;
                                            break;
                                        }
                                        pageX += 450.0;
                                    }
                                }
                                double eqPageX = Convert.ToDouble(eqPage) * 450.0 - 450.0;
                                bool flag15 = Cont_List != null;
                                if (flag15)
                                {
                                    foreach (BlockReference contBlock in Cont_List)
                                    {
                                        // Contacts must lie in the equipment sheet's drawing area:
                                        // X from eqPageX up to eqPageX + 395, and 0 < Y < 287.
                                        bool flag16 = contBlock.Position.X >= eqPageX && contBlock.Position.X < eqPageX + 395.0 && contBlock.Position.Y > 0.0 && contBlock.Position.Y < 287.0;
                                        if (flag16)
                                        {
                                            pageContacts.Add(contBlock);
                                        }
                                    }
                                }
                            }
                            bool flag17 = pageContacts != null;
                            if (flag17)
                            {
                                foreach (BlockReference contact in pageContacts)
                                {
                                    bool flag18 = false;
                                    foreach (ObjectId objectId3 in contact.AttributeCollection)
                                    {
                                        AttributeReference attributeReference3 = (AttributeReference)transaction.GetObject(objectId3, OpenMode.ForWrite);
                                        bool flag19 = attributeReference3 != null;
                                        if (flag19)
                                        {
                                            bool flag20 = attributeReference3.Tag == "INDEX";
                                            if (flag20)
                                            {
                                                bool flag21 = attributeReference3.TextString == index;
                                                if (flag21)
                                                {
                                                    flag18 = true;
                                                }
                                            }
                                        }
                                    }
                                    bool flag22 = flag18;
                                    if (flag22)
                                    {
                                        double pageIndex = Math.Truncate(contact.Position.X / 450.0);
                                        double xOnPage = contact.Position.X - pageIndex * 450.0;
                                        int page = Convert.ToInt32(pageIndex) + 1;
                                        // The contact number is fixed at 1 here, so only the
                                        // first-pin branches below apply. NO gives :11,14, NC
                                        // gives :11,12, and the Z tags get 11, 14 and 12. Example:
                                        // a K1NO at X = 470 is on sheet 2 with xOnPage 20, which
                                        // is column 1, so LAB1 becomes 2NO1:11,14.
                                        contactNo = "1";
                                        pageNo = Convert.ToString(page);
                                        // Any contact name other than K1NO and K1NC leaves the
                                        // type empty, and the terminal text then stays empty too.
                                        bool flag23 = contact.Name == "K1NO";
                                        if (flag23)
                                        {
                                            contactType = "NO";
                                        }
                                        bool flag24 = contact.Name == "K1NC";
                                        if (flag24)
                                        {
                                            contactType = "NC";
                                        }
                                        bool flag25 = xOnPage < 20.0;
                                        if (flag25)
                                        {
                                            colNo = "0";
                                        }
                                        bool flag26 = xOnPage >= 0.0 && xOnPage < 39.5;
                                        if (flag26)
                                        {
                                            colNo = "1";
                                        }
                                        bool flag27 = xOnPage >= 39.5 && xOnPage < 79.0;
                                        if (flag27)
                                        {
                                            colNo = "2";
                                        }
                                        bool flag28 = xOnPage >= 79.0 && xOnPage < 118.5;
                                        if (flag28)
                                        {
                                            colNo = "3";
                                        }
                                        bool flag29 = xOnPage >= 118.5 && xOnPage < 158.0;
                                        if (flag29)
                                        {
                                            colNo = "4";
                                        }
                                        bool flag30 = xOnPage >= 158.0 && xOnPage < 197.5;
                                        if (flag30)
                                        {
                                            colNo = "5";
                                        }
                                        bool flag31 = xOnPage >= 197.5 && xOnPage < 237.0;
                                        if (flag31)
                                        {
                                            colNo = "6";
                                        }
                                        bool flag32 = xOnPage >= 237.0 && xOnPage < 276.5;
                                        if (flag32)
                                        {
                                            colNo = "7";
                                        }
                                        bool flag33 = xOnPage >= 276.5 && xOnPage < 316.0;
                                        if (flag33)
                                        {
                                            colNo = "8";
                                        }
                                        bool flag34 = xOnPage >= 316.0 && xOnPage < 355.5;
                                        if (flag34)
                                        {
                                            colNo = "9";
                                        }
                                        bool flag35 = xOnPage >= 355.5 && xOnPage < 395.0;
                                        if (flag35)
                                        {
                                            colNo = "10";
                                        }
                                        bool flag36 = contactNo == "1" && contactType == "NO";
                                        if (flag36)
                                        {
                                            terminals = ":11,14";
                                        }
                                        bool flag37 = contactNo == "1" && contactType == "NC";
                                        if (flag37)
                                        {
                                            terminals = ":11,12";
                                        }
                                        bool flag38 = contactNo == "2" && contactType == "NO";
                                        if (flag38)
                                        {
                                            terminals = ":21,24";
                                        }
                                        bool flag39 = contactNo == "2" && contactType == "NC";
                                        if (flag39)
                                        {
                                            terminals = ":21,22";
                                        }
                                        bool flag40 = contactNo == "3" && contactType == "NO";
                                        if (flag40)
                                        {
                                            terminals = ":31,34";
                                        }
                                        bool flag41 = contactNo == "3" && contactType == "NC";
                                        if (flag41)
                                        {
                                            terminals = ":31,32";
                                        }
                                        bool flag42 = contactNo == "4" && contactType == "NO";
                                        if (flag42)
                                        {
                                            terminals = ":41,44";
                                        }
                                        bool flag43 = contactNo == "4" && contactType == "NC";
                                        if (flag43)
                                        {
                                            terminals = ":41,42";
                                        }
                                        bool flag44 = contactNo == "5" && contactType == "NO";
                                        if (flag44)
                                        {
                                            terminals = ":13,14";
                                        }
                                        foreach (ObjectId objectId4 in contact.AttributeCollection)
                                        {
                                            AttributeReference attributeReference4 = (AttributeReference)transaction.GetObject(objectId4, OpenMode.ForWrite);
                                            bool flag45 = attributeReference4 != null;
                                            if (flag45)
                                            {
                                                bool flag46 = attributeReference4.Tag == "K";
                                                if (flag46)
                                                {
                                                    attributeReference4.TextString = relayName;
                                                }
                                                bool flag47 = contactNo == "1";
                                                if (flag47)
                                                {
                                                    bool flag48 = attributeReference4.Tag == "Z1";
                                                    if (flag48)
                                                    {
                                                        attributeReference4.TextString = "11";
                                                    }
                                                    bool flag49 = attributeReference4.Tag == "Z2";
                                                    if (flag49)
                                                    {
                                                        attributeReference4.TextString = "14";
                                                    }
                                                    bool flag50 = attributeReference4.Tag == "Z3";
                                                    if (flag50)
                                                    {
                                                        attributeReference4.TextString = "12";
                                                    }
                                                }
                                                bool flag51 = contactNo == "2";
                                                if (flag51)
                                                {
                                                    bool flag52 = attributeReference4.Tag == "Z1";
                                                    if (flag52)
                                                    {
                                                        attributeReference4.TextString = "21";
                                                    }
                                                    bool flag53 = attributeReference4.Tag == "Z2";
                                                    if (flag53)
                                                    {
                                                        attributeReference4.TextString = "24";
                                                    }
                                                    bool flag54 = attributeReference4.Tag == "Z3";
                                                    if (flag54)
                                                    {
                                                        attributeReference4.TextString = "22";
                                                    }
                                                }
                                                bool flag55 = contactNo == "3";
                                                if (flag55)
                                                {
                                                    bool flag56 = attributeReference4.Tag == "Z1";
                                                    if (flag56)
                                                    {
                                                        attributeReference4.TextString = "31";
                                                    }
                                                    bool flag57 = attributeReference4.Tag == "Z2";
                                                    if (flag57)
                                                    {
                                                        attributeReference4.TextString = "34";
                                                    }
                                                    bool flag58 = attributeReference4.Tag == "Z3";
                                                    if (flag58)
                                                    {
                                                        attributeReference4.TextString = "32";
                                                    }
                                                }
                                                bool flag59 = contactNo == "4";
                                                if (flag59)
                                                {
                                                    bool flag60 = attributeReference4.Tag == "Z1";
                                                    if (flag60)
                                                    {
                                                        attributeReference4.TextString = "41";
                                                    }
                                                    bool flag61 = attributeReference4.Tag == "Z2";
                                                    if (flag61)
                                                    {
                                                        attributeReference4.TextString = "44";
                                                    }
                                                    bool flag62 = attributeReference4.Tag == "Z3";
                                                    if (flag62)
                                                    {
                                                        attributeReference4.TextString = "42";
                                                    }
                                                }
                                            }
                                        }
                                        // The relay's LAB slot numbered by the contact number,
                                        // here LAB1, gets the contact's sheet, type, column and
                                        // pins.
                                        foreach (ObjectId objectId5 in blockReference.AttributeCollection)
                                        {
                                            AttributeReference attributeReference5 = (AttributeReference)transaction.GetObject(objectId5, OpenMode.ForWrite);
                                            bool flag63 = attributeReference5 != null;
                                            if (flag63)
                                            {
                                                bool flag64 = contactNo == "1";
                                                if (flag64)
                                                {
                                                    bool flag65 = attributeReference5.Tag == "LAB1";
                                                    if (flag65)
                                                    {
                                                        attributeReference5.TextString = pageNo + contactType + colNo + terminals;
                                                    }
                                                }
                                                bool flag66 = contactNo == "2";
                                                if (flag66)
                                                {
                                                    bool flag67 = attributeReference5.Tag == "LAB2";
                                                    if (flag67)
                                                    {
                                                        attributeReference5.TextString = pageNo + contactType + colNo + terminals;
                                                    }
                                                }
                                                bool flag68 = contactNo == "3";
                                                if (flag68)
                                                {
                                                    bool flag69 = attributeReference5.Tag == "LAB3";
                                                    if (flag69)
                                                    {
                                                        attributeReference5.TextString = pageNo + contactType + colNo + terminals;
                                                    }
                                                }
                                                bool flag70 = contactNo == "4";
                                                if (flag70)
                                                {
                                                    bool flag71 = attributeReference5.Tag == "LAB4";
                                                    if (flag71)
                                                    {
                                                        attributeReference5.TextString = pageNo + contactType + colNo + terminals;
                                                    }
                                                }
                                            }
                                        }
                                        // Stops after the first matching contact, so each relay
                                        // labels at most one contact.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// For each DI block, finds every KV block whose KV attribute equals the DI's INDEX and
        /// writes the DI's sheet number into that block's PG_4DI. The DI block then gets the KV
        /// designation in K and pins 21 and 24 in Z1 and Z2. The match is on the KV tag itself, so
        /// the name copied back is the same text as the DI's INDEX. Only sheet numbers are used; no
        /// column is computed.
        /// </summary>
        public void Fu_MarkContactKV(List<BlockReference> K_List, List<BlockReference> Cont_List)
        {
            Document document = AcAp.DocumentManager.MdiActiveDocument;
            Database db = document.Database;
            using (document.LockDocument())
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    foreach (BlockReference blockReference in Cont_List)
                    {
                        double x = blockReference.Position.X;
                        double y = blockReference.Position.Y;
                        // Unlike the other DI passes, a DI block at X = 0 is accepted here.
                        bool flag = blockReference != null && y >= 0.0 && y <= 287.0 && x >= 0.0;
                        if (flag)
                        {
                            string index = "";
                            double pageIndex = Math.Truncate(x / 450.0);
                            double xOnPage = x - pageIndex * 450.0;
                            int page = Convert.ToInt32(pageIndex) + 1;
                            string name = blockReference.Name;
                            string pageNo = Convert.ToString(page);
                            string kvName = "";
                            bool flag2 = false;
                            foreach (ObjectId objectId in blockReference.AttributeCollection)
                            {
                                AttributeReference attributeReference = (AttributeReference)transaction.GetObject(objectId, OpenMode.ForWrite);
                                bool flag3 = attributeReference != null;
                                if (flag3)
                                {
                                    bool flag4 = attributeReference.Tag == "INDEX";
                                    if (flag4)
                                    {
                                        index = attributeReference.TextString;
                                    }
                                }
                            }
                            bool flag5 = K_List != null;
                            if (flag5)
                            {
                                // There is no break. Every KV block with the matching value gets
                                // the sheet number. When several DI blocks share one KV value, the
                                // last DI processed decides PG_4DI.
                                foreach (BlockReference kvBlock in K_List)
                                {
                                    bool flag6 = false;
                                    foreach (ObjectId objectId2 in kvBlock.AttributeCollection)
                                    {
                                        AttributeReference attributeReference2 = (AttributeReference)transaction.GetObject(objectId2, OpenMode.ForWrite);
                                        bool flag7 = attributeReference2 != null;
                                        if (flag7)
                                        {
                                            bool flag8 = attributeReference2.Tag == "KV";
                                            if (flag8)
                                            {
                                                bool flag9 = attributeReference2.TextString == index;
                                                if (flag9)
                                                {
                                                    flag6 = true;
                                                    flag2 = true;
                                                }
                                            }
                                        }
                                    }
                                    bool flag10 = flag6;
                                    if (flag10)
                                    {
                                        foreach (ObjectId objectId3 in kvBlock.AttributeCollection)
                                        {
                                            AttributeReference attributeReference3 = (AttributeReference)transaction.GetObject(objectId3, OpenMode.ForWrite);
                                            bool flag11 = attributeReference3 != null;
                                            if (flag11)
                                            {
                                                bool flag12 = attributeReference3.Tag == "PG_4DI";
                                                if (flag12)
                                                {
                                                    attributeReference3.TextString = pageNo;
                                                }
                                                bool flag13 = attributeReference3.Tag == "KV";
                                                if (flag13)
                                                {
                                                    kvName = attributeReference3.TextString;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The non-empty test keeps a DI with an empty INDEX, which matched a
                            // KV block with an empty KV tag, from having its K and Z tags
                            // overwritten.
                            bool flag14 = kvName != "" && flag2;
                            if (flag14)
                            {
                                foreach (ObjectId objectId4 in blockReference.AttributeCollection)
                                {
                                    AttributeReference attributeReference4 = (AttributeReference)transaction.GetObject(objectId4, OpenMode.ForWrite);
                                    bool flag15 = attributeReference4 != null;
                                    if (flag15)
                                    {
                                        bool flag16 = attributeReference4.Tag == "K";
                                        if (flag16)
                                        {
                                            attributeReference4.TextString = kvName;
                                        }
                                        bool flag17 = attributeReference4.Tag == "Z1";
                                        if (flag17)
                                        {
                                            attributeReference4.TextString = "21";
                                        }
                                        bool flag18 = attributeReference4.Tag == "Z2";
                                        if (flag18)
                                        {
                                            attributeReference4.TextString = "24";
                                        }
                                    }
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }
    }
}
