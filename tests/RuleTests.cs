/*
 * Checks single steps of the plug-in against the example workbook or hand-made input: loading into
 * the static BlockConfigManager arrays, Logic2, Logic, a full DWGD, and the specification. The
 * arrays are static and shared by all facts, so facts that fill them start from Exel_N1 and, where
 * they need the workbook, from Exel_Read. DrawExample loads the workbook and lets a fact change
 * cells after loading but before Logic, so the edits feed both the layout and the drawing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Placeholders;
using Xunit;

namespace Tests
{
    public class RuleTests
    {
        /// <summary>DWGD on the example workbook with some cells changed, as the main window loads it; No to every question.</summary>
        private static void DrawExample(Action change)
        {
            // Unlike ExampleBuild, every question is answered No here.
            Desk.Run(DialogResult.No, () =>
            {
                BlockConfigManager.OpenForm1();
                new BlockConfigManager().UCMENU();
                // The workbook is loaded directly, without the text box and button.
                Form1.Exel_Read(Desk.Example());
                // The edits must come after Exel_Read, which would overwrite them, and before
                // Logic, which reads them.
                change();
                BlockLayoutBuilder.Logic();
                BlockConfigManager.DWGDiagram();
            });
        }

        [Fact]
        public void Loader_FillsTheArrayNamedBySheet_WithTheIndexItsNameEndsIn()
        {
            BlockConfigManager.Exel_N1();
            Form1.Exel_Read(Desk.Example());

            Assert.Equal("ШУ1", BlockConfigManager.sCONFIG[1, 0, 1]);
            Assert.Equal("П1", BlockConfigManager.sCONFIG[1, 1, 1]);
            // The first panel's slot 5 is empty, and row 1 of panel 2 is empty because the example
            // has a single panel.
            Assert.Equal("", BlockConfigManager.sCONFIG[1, 0, 5]);
            Assert.Equal("", BlockConfigManager.sCONFIG[2, 1, 1]);
            Assert.Equal("POL648_10", BlockConfigManager.sCONFIG4[1, 1, 1]);
            Assert.Equal("POL955", BlockConfigManager.sCONFIG4[2, 1, 1]);

            Assert.Equal(new[] { 2, 11 }, new[] { BlockConfigManager.sQSTYPE.GetLength(0), BlockConfigManager.sQSTYPE.GetLength(1) });
            Assert.Equal("OT25F3", BlockConfigManager.sQSTYPE[1, 3]);
            Assert.Equal(new[] { 39, 7 }, new[] { BlockConfigManager.sCONFIG_CONT2.GetLength(0), BlockConfigManager.sCONFIG_CONT2.GetLength(1) });
            Assert.Equal("1", BlockConfigManager.sCONFIG_CONT2[4, 6]);
            Assert.Equal("", BlockConfigManager.sCONFIG_CONT2[38, 6]);
        }

        [Fact]
        public void Logic2_CopiesTheControllerSlots_AndLeavesTheRestEmpty()
        {
            BlockConfigManager.Exel_N1();
            // Index 0 is skipped because the loop starts at 1. Running Logic2 on the Desk thread
            // applies the ru-RU culture, so "12,5" is expected as 12.5. The non-number "x" is
            // expected as 0.0.
            string[] slot = { "", "bl_TE1", "12,5", "x", "TE_П", "TE1", "QAM2120.040", "П1" };
            for (int c = 1; c <= 7; c++)
            {
                BlockConfigManager.sCONFIG4[3, 5, c] = slot[c];
            }
            BlockConfigManager.sCONFIG4[15, 150, 1] = "KLEMX3";

            Desk.Run(DialogResult.OK, LayoutHelper.Logic2);

            Assert.Equal(Tuple.Create("bl_TE1", 12.5, 0.0, "TE_П", "TE1", "QAM2120.040", "П1"), LayoutHelper.tBlocks2[3, 5]);
            Assert.Equal("KLEMX3", LayoutHelper.tBlocks2[15, 150].Item1);
            // A slot nobody filled is expected as empty strings and zeros.
            Assert.Equal(Tuple.Create("", 0.0, 0.0, "", "", "", ""), LayoutHelper.tBlocks2[20, 150]);
        }

        [Fact]
        public void Logic_JudgesTheInputByTheRecuperatorToo_AndNamesTheFanConverterAfterTheFan()
        {
            BlockConfigManager.Exel_N1();
            Form1.Exel_Read(Desk.Example());
            // Sets column 7 of rows 128 and 160 to 1, the same cells the single-phase motor fact
            // changes, and clears cell 3 of row 74.
            BlockConfigManager.sCONFIG[1, 128, 7] = "1";
            BlockConfigManager.sCONFIG[1, 160, 7] = "1";
            BlockConfigManager.sCONFIG[1, 74, 3] = "";
            // Fills row 26 with a recuperator motor M4, and rows 28 and below get converter UZ2.
            // The fact expects the input switch QS in tBlocks[1, 21] and a converter block named
            // after fan M1 in tBlocks[2, 7].
            string[] recuperator = { "", "M4", "", "1", "400", "1.5", "0.37", "3" };
            for (int c = 1; c <= 7; c++)
            {
                BlockConfigManager.sCONFIG[1, 26, c] = recuperator[c];
            }
            BlockConfigManager.sCONFIG[1, 28, 1] = "UZ2";
            BlockConfigManager.sCONFIG[1, 28, 2] = "ACS310-03E-02A6-4";

            BlockLayoutBuilder.Logic();

            Assert.Equal("QS", BlockLayoutBuilder.tBlocks[1, 21].Item1);
            Assert.Equal(Tuple.Create("FC1F_DF", "M1"), Tuple.Create(BlockLayoutBuilder.tBlocks[2, 7].Item1, BlockLayoutBuilder.tBlocks[2, 7].Item5));
        }

        [Fact]
        public void Dwgd_GivesTheSinglePhaseHeaterItsPage_AndTheThreePhasePumpContactItsCoil()
        {
            DrawExample(() =>
            {
                // With these edits, the heater is expected as a single-phase PG_EH1S1L on page 3.
                // The controllers still start on page 6, and the pump contact KM_3NO on page 4
                // gets coil 4KM1.
                BlockConfigManager.sCONFIG[1, 74, 3] = "1";
                BlockConfigManager.sCONFIG[1, 74, 7] = "1";
                BlockConfigManager.sCONFIG[1, 85, 7] = "3";
            });

            List<Tuple<string, double, double, Dictionary<string, string>>> blocks = Desk.Blocks();
            Assert.Equal("П1-EK1", blocks.Page(3).Single(b => b.Item1 == "PG_EH1S1L").Attr("N_SYS1"));
            Assert.Contains(blocks.Page(6), b => b.Item1 == "POL648_10");
            Tuple<string, double, double, Dictionary<string, string>> contact = blocks.Page(4).Single(b => b.Item1 == "KM_3NO");
            Assert.Equal(new[] { "4", "4KM1" }, new[] { contact.Attr("PG"), contact.Attr("K") });
        }

        [Fact]
        public void Dwgd_LabelsTheSinglePhaseMotorOnL3LikeThoseOnL1AndL2()
        {
            DrawExample(() =>
            {
                BlockConfigManager.sCONFIG[1, 128, 7] = "1";
                BlockConfigManager.sCONFIG[1, 160, 7] = "1";
            });

            List<Tuple<string, double, double, Dictionary<string, string>>> motors = Desk.Blocks().Where(b => b.Item1.StartsWith("MOTOR1F")).ToList();
            // "MOTOR1F" is seven characters long, so Substring(7, 2) takes the line part, for
            // example "1L". One motor is expected on each of the three lines, each labelled 220 V
            // and given a current ending in A.
            Assert.Equal(new[] { "1L", "2L", "3L" }, motors.Select(b => b.Item1.Substring(7, 2)).OrderBy(s => s));
            foreach (Tuple<string, double, double, Dictionary<string, string>> motor in motors)
            {
                Assert.StartsWith("220В, ", motor.Attr("POWER"));
                Assert.EndsWith("A", motor.Attr("I1"));
            }
        }

        [Fact]
        public void Specif_GroupsByType_CountsEachBlockOnce_AndAddsTheRailLength()
        {
            // Traced example: 1QF2 and 1QF3 share type S201-C6 and form one row with count 2. 1QF1
            // is the only S201-C10. The terminal gives 1;UT 4;1, and a last row adds the rail
            // length, written with a ru-RU decimal comma.
            Desk.OpenDrawing(
                "<block name=\"QF1P\"><attdef tag=\"QF\" text=\"\" constant=\"0\"/><attdef tag=\"TYPE\" text=\"\" constant=\"0\"/></block>" +
                "<block name=\"KLEMX1\"><attdef tag=\"XN\" text=\"\" constant=\"0\"/><attdef tag=\"TYPE\" text=\"\" constant=\"0\"/><attdef tag=\"DIAM\" text=\"\" constant=\"0\"/></block>",
                "<insert name=\"QF1P\" x=\"135\" y=\"240\"><attrib tag=\"QF\" text=\"1QF2\"/><attrib tag=\"TYPE\" text=\"S201-C6\"/></insert>" +
                "<insert name=\"QF1P\" x=\"110\" y=\"240\"><attrib tag=\"QF\" text=\"1QF1\"/><attrib tag=\"TYPE\" text=\"S201-C10\"/></insert>" +
                "<insert name=\"QF1P\" x=\"135\" y=\"100\"><attrib tag=\"QF\" text=\"1QF3\"/><attrib tag=\"TYPE\" text=\"S201-C6\"/></insert>" +
                "<insert name=\"KLEMX1\" x=\"300\" y=\"40\"><attrib tag=\"XN\" text=\"1\"/><attrib tag=\"TYPE\" text=\"UT 4\"/><attrib tag=\"DIAM\" text=\"4\"/></insert>");

            Desk.Run(DialogResult.OK, BlockConfigManager.specif);

            // The CSV takes the active drawing's name with .dwg replaced by _SPEC.csv.
            string[] rows = File.ReadAllLines(Desk.Drawing.Name.Replace(".dwg", "_SPEC.csv"));
            Assert.Equal(new[] { "Обозначение;Тип;Кол-во", "1QF2, 1QF3;S201-C6;2", "1QF1;S201-C10;1", "1;UT 4;1", "Длина DIN-рейки, мм;;60,5" },
                rows.Select(r => r.TrimStart('\uFEFF')));
        }
    }
}
