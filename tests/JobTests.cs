/*
 * Drives the plug-in the way a user does, with every call made through Desk.Run on the one UI
 * thread and every message box answered automatically. ExampleBuild is built once for JobTests,
 * before its first fact, and all facts that read `build` share it. It builds the example workbook,
 * then snapshots the window state, the model-space and paper-space blocks and the host's pending
 * command text. The facts check that snapshot page by page, where a page is a 450-wide X range.
 * FormOpen, SMark and Specif open drawings of their own, so they change the active document but
 * not the snapshot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Placeholders;
using Autodesk.AutoCAD.Host;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The example built as the user does it: FormOpen, UCMENU, choose example/config.xlsm, build, Yes to every question.
    /// </summary>
    public class ExampleBuild
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so the workbook copy already sits
        /// in its own new temporary folder when the build starts. The saved drawing and the
        /// specification CSV are derived from this path, so they land in that folder too.
        /// </summary>
        public readonly string Config = Desk.Example();
        public readonly List<string> Messages;
        public readonly List<Tuple<string, double, double, Dictionary<string, string>>> Blocks;
        public readonly List<Tuple<string, double, double, Dictionary<string, string>>> Paper;
        public readonly string PendingText;
        public readonly bool Hidden;

        public ExampleBuild()
        {
            // Yes answers every question the build asks. The collected box texts are what the
            // Ucmenu fact checks.
            Messages = Desk.Run(DialogResult.Yes, () =>
            {
                // OpenForm1 makes the template drawing active first, as the FormOpen fact shows.
                // The static Form1.form1 is read right after UCMENU, so the test depends on that
                // window existing by then.
                BlockConfigManager.OpenForm1();
                new BlockConfigManager().UCMENU();
                Form1 form = Form1.form1;
                // Single throws unless the window has exactly one TextBox, and that would fail the
                // fixture and with it every fact that uses it.
                form.Controls.OfType<TextBox>().Single().Text = Config;
                // PerformClick runs the button's handler synchronously on this UI thread. The Desk
                // timer answers the message boxes the handler raises.
                form.Controls.OfType<Button>().Single(b => b.Text == "Построить схемы").PerformClick();
            });
            // Read after Run returns; the Ucmenu fact expects the window to be hidden once the
            // build is done.
            Hidden = !Form1.form1.Visible;
            // Snapshotting here keeps the facts independent of their order, even though other
            // facts later open other drawings.
            Blocks = Desk.Blocks();
            Paper = Desk.Blocks("*Paper_Space");
            // The text must be captured before RunPending, because the Ucmenu fact looks for the
            // SAVEAS command in it. After RunPending the same fact expects the saved file to
            // exist.
            PendingText = AcadHost.PendingText;
            AcadHost.RunPending();
        }

        /// <summary>
        /// For example, .../config.xlsm gives .../config_ШУ1.dwg; ШУ1 is the panel name that the
        /// loader puts in sCONFIG[1, 0, 1].
        /// </summary>
        public string Saved
        {
            get { return Config.Replace(".xlsm", "") + "_ШУ1.dwg"; }
        }

        public List<Tuple<string, double, double, Dictionary<string, string>>> Page(int page)
        {
            // Page 2, for example, holds 450 <= X < 900, sorted by X.
            return Blocks.Page(page);
        }
    }

    /// <summary>
    /// Facts run one at a time (Desk disables parallelization), which matters because they share
    /// the static drawing and plug-in state.
    /// </summary>
    public class JobTests : IClassFixture<ExampleBuild>
    {
        private readonly ExampleBuild build;

        public JobTests(ExampleBuild build)
        {
            this.build = build;
        }

        [Fact]
        public void FormOpen_MakesTheTemplateActive_AndSaysSoWhenItIsMissing()
        {
            Desk.Run(DialogResult.OK, BlockConfigManager.OpenForm1);
            // Slashes are normalized so that only the path, not the separator style, is compared.
            Assert.Equal(Path.Combine(Desk.PluginFolder, "form.dwg").Replace("\\", "/"), Desk.Drawing.Name.Replace("\\", "/"));
            Assert.Empty(Desk.Blocks());
            // The template's title block starts with an empty CODE_PRJ; the Ucmenu fact expects it
            // filled after the build.
            Assert.Equal("", Desk.Blocks("*Paper_Space").Single(b => b.Item1 == "FORMAT_A1").Attr("CODE_PRJ"));

            string form = Path.Combine(Desk.PluginFolder, "form.dwg");
            // Moving the template away makes OpenForm1 report exactly one message box. The finally
            // block restores the file for later OpenForm1 calls, such as those in
            // RuleTests.DrawExample.
            File.Move(form, form + ".away");
            try
            {
                Assert.Equal(new[] { "Не удалось открыть документ" }, Desk.Run(DialogResult.OK, BlockConfigManager.OpenForm1));
            }
            finally
            {
                File.Move(form + ".away", form);
            }
        }

        [Fact]
        public void SMark_NumbersEquipmentPageByPageInXOrder()
        {
            // Traced example: K2P at X 100 is on page 1, so it becomes 1K1. The K2P inserts at 480
            // and 620 are on page 2 and become 2K1 and 2K2 in X order. QF1P at 460 and 700 become
            // 2QF1 and 2QF2. The differing INDEX values do not change the numbers.
            Desk.OpenDrawing(
                "<block name=\"K2P\"><attdef tag=\"K\" text=\"\" constant=\"0\"/><attdef tag=\"INDEX\" text=\"\" constant=\"0\"/></block>" +
                "<block name=\"QF1P\"><attdef tag=\"QF\" text=\"\" constant=\"0\"/></block>" +
                "<block name=\"HL_AL\"><attdef tag=\"N1\" text=\"\" constant=\"0\"/></block>",
                "<insert name=\"K2P\" x=\"620\" y=\"150\"><attrib tag=\"K\" text=\"\"/><attrib tag=\"INDEX\" text=\"AL\"/></insert>" +
                "<insert name=\"K2P\" x=\"480\" y=\"150\"><attrib tag=\"K\" text=\"\"/><attrib tag=\"INDEX\" text=\"AVT\"/></insert>" +
                "<insert name=\"K2P\" x=\"100\" y=\"150\"><attrib tag=\"K\" text=\"\"/><attrib tag=\"INDEX\" text=\"FR\"/></insert>" +
                "<insert name=\"QF1P\" x=\"700\" y=\"240\"><attrib tag=\"QF\" text=\"\"/></insert>" +
                "<insert name=\"QF1P\" x=\"460\" y=\"240\"><attrib tag=\"QF\" text=\"\"/></insert>" +
                "<insert name=\"HL_AL\" x=\"0\" y=\"0\"><attrib tag=\"N1\" text=\"\"/></insert>" +
                "<insert name=\"HL_AL\" x=\"0\" y=\"60\"><attrib tag=\"N1\" text=\"\"/></insert>");

            Desk.Run(DialogResult.OK, BlockConfigManager.Mark);

            List<Tuple<string, double, double, Dictionary<string, string>>> blocks = Desk.Blocks();
            // Desk.Blocks returns blocks in insertion order, so the expected arrays follow the
            // insert list, not X.
            Assert.Equal(new[] { "2K2", "2K1", "1K1" }, blocks.Where(b => b.Item1 == "K2P").Select(b => b.Attr("K")));
            Assert.Equal(new[] { "2QF2", "2QF1" }, blocks.Where(b => b.Item1 == "QF1P").Select(b => b.Attr("QF")));
            // Both HL_AL sit at X 0 on page 1. The one listed first (Y 0) is expected to get 1-1
            // and the one at Y 60 to get 1-2.
            Assert.Equal(new[] { "1-1", "1-2" }, blocks.Where(b => b.Item1 == "HL_AL").Select(b => b.Attr("N1")));
        }

        [Fact]
        public void Ucmenu_DrawsThePowerPages_MarksThem_AndSavesDrawingAndSpecification()
        {
            Assert.Contains("Подготовка данных завершена", build.Messages);
            Assert.Contains("Чертеж будет сохранен", build.Messages);
            Assert.Contains("Спецификация сохранена", build.Messages);
            Assert.True(build.Hidden);

            Assert.Equal("ШУ1", build.Page(1).Single(b => b.Item1 == "PG_1").Attr("N_PANEL"));
            Assert.Equal("1QS1", build.Page(1).Single(b => b.Item1 == "QS").Attr("QS"));
            Assert.Equal("OT25F3", build.Page(1).Single(b => b.Item1 == "QS").Attr("TYPE"));
            // Page 1 holds the input switch, and each consumer of system П1 is expected on its own
            // page, from 2 to 5.
            Dictionary<int, string> consumers = new Dictionary<int, string> { { 2, "П1-M1" }, { 3, "П1-EK1" }, { 4, "П1-M3" }, { 5, "П1-M2" } };
            foreach (KeyValuePair<int, string> consumer in consumers)
            {
                Assert.Contains(build.Page(consumer.Key), b => b.Attr("N_SYS1") == consumer.Value);
            }
            Tuple<string, double, double, Dictionary<string, string>> fan = build.Page(2).Single(b => b.Item1 == "MOTOR3F_FC");
            Assert.Equal("380В, 2.2кВт", fan.Attr("POWER"));
            Assert.Equal("4.9A", fan.Attr("I1"));
            List<Tuple<string, double, double, Dictionary<string, string>>> heater = build.Page(3).Where(b => b.Item1.StartsWith("EH")).ToList();
            Assert.Equal(new[] { "EH1def", "EH2def" }, heater.Select(b => b.Item1).OrderBy(n => n));
            foreach (Tuple<string, double, double, Dictionary<string, string>> stage in heater)
            {
                Assert.Equal("380В, 7.5кВт, 10.8A", stage.Attr("TAG2"));
                Assert.Equal("10.8A", stage.Attr("I1"));
            }
            Assert.Equal(new[] { "S203-C16", "S203-C16" }, build.Page(3).Where(b => b.Item1 == "QF3P").Select(b => b.Attr("TYPE")));
            Assert.Equal("MS132-1.6", build.Page(4).Single(b => b.Item1 == "QFM").Attr("TYPE"));
            // Numbering ran as part of the build: the first QF3P on page 2 gets the page prefix 2.
            Assert.Equal("2QF1", build.Page(2).Single(b => b.Item1 == "QF3P").Attr("QF"));
            Assert.Equal("PRJ01_ОВ_ШУ1", build.Paper.Single(b => b.Item1 == "FORMAT_A1").Attr("CODE_PRJ"));

            // Saved uses forward slashes, while the pending command carries backslashes, hence the
            // Replace.
            Assert.Contains("_.SAVEAS 2013 " + build.Saved.Replace("/", "\\"), build.PendingText);
            Assert.True(File.Exists(build.Saved));
            // Reopening the saved file and finding the same number of model-space blocks shows
            // that the save kept the whole drawing.
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(build.Saved);
            Assert.Equal(build.Blocks.Count, Desk.Blocks().Count);

            string spec = File.ReadAllText(build.Config.Replace(".xlsm", "") + "_ШУ1_SPEC.csv");
            Assert.Contains("2QF1;S203-C6;1", spec);
        }

        [Fact]
        public void Dwgd_DrawsTheControllerPagesAfterThePowerPages_AndMarksThem()
        {
            // The controller pages come right after the last power page (5). Page 8 is expected
            // empty, so the controllers fill only pages 6 and 7.
            List<Tuple<string, double, double, Dictionary<string, string>>> plc = build.Page(6);
            Assert.Equal("A1", plc.Single(b => b.Item1 == "POL648_10").Attr("N_MOD"));
            Assert.Equal("A1.1", build.Page(7).Single(b => b.Item1 == "POL955").Attr("N_MOD"));
            Assert.Empty(build.Page(8));
            Assert.DoesNotContain(build.Blocks, b => b.Item1 == "NA");

            Tuple<string, double, double, Dictionary<string, string>> fr = plc.Single(b => b.Item1 == "bl_DI1C");
            Assert.Equal("6-1", fr.Attr("N_CEP"));
            Assert.Equal(new[] { "1K1", "21", "24", "22" }, new[] { fr.Attr("K"), fr.Attr("Z1"), fr.Attr("Z2"), fr.Attr("Z3") });
            Assert.Equal("5KM1", plc.Single(b => b.Attr("INDEX2") == "П1-M2" && b.Attr("INDEX") == "KM").Attr("K"));

            Tuple<string, double, double, Dictionary<string, string>> fan = build.Page(2).Single(b => b.Item1 == "MOTOR3F_FC");
            // The fan on page 2 points at its converter channel on controller page 6 (PG_FC 6,
            // N_CH_FC 6-21), so this cross-reference needs both page sets to be drawn.
            Assert.Equal("6", fan.Attr("PG_FC"));
            Assert.Equal("6-21", fan.Attr("N_CH_FC"));

            Assert.Equal("X3:", plc.First(b => b.Item1 == "KLEMX3").Attr("X1"));
            Assert.Equal("X3:", build.Page(7).First(b => b.Item1 == "KLEMX3").Attr("X1"));
        }

        [Fact]
        public void Specif_ListsEachGroupsDesignationsAndCountsOfTheDrawing()
        {
            // Reopened explicitly, because earlier facts may have left another drawing active.
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(build.Saved);
            Desk.Run(DialogResult.OK, BlockConfigManager.specif);

            string[] rows = File.ReadAllLines(build.Saved.Replace(".dwg", "_SPEC.csv"));
            // The first line may begin with a byte-order mark, so it is trimmed before comparing.
            Assert.Equal("Обозначение;Тип;Кол-во", rows[0].TrimStart('\uFEFF'));
            // Running specif again on the saved drawing must give byte-for-byte the same CSV that
            // the build wrote beside the workbook.
            Assert.Equal(File.ReadAllText(build.Config.Replace(".xlsm", "") + "_ШУ1_SPEC.csv"), File.ReadAllText(build.Saved.Replace(".dwg", "_SPEC.csv")));

            // Designations in a row are joined with ", " in X order. The five K4P blocks of one
            // type are expected to form one row with count 5.
            string k4p = string.Join(", ", build.Blocks.Where(b => b.Item1 == "K4P").OrderBy(b => b.Item2).Select(b => b.Attr("K")));
            Assert.Contains(k4p + ";55.34.8.230.0040;5", rows);
            Assert.Contains("A1;POL648.10/STD;1", rows);
            Assert.Contains("1QS1;OT25F3;1", rows);
        }
    }
}
