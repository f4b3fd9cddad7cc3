using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The user's side: one UI thread for every window and message box, answers to the message boxes,
    /// and a look at the active drawing. The desk is a Russian machine: its culture writes decimals with a comma.
    /// </summary>
    public static class Desk
    {
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Desk()
        {
            // A single STA thread hosts every window, because WinForms dialogs need STA. As a
            // background thread it does not keep the test process alive.
            Thread thread = new Thread(() => { foreach (Action action in queue.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.CurrentCulture = new CultureInfo("ru-RU");
            thread.Start();
        }

        /// <summary>Runs the action on the UI thread; every message box it shows is answered with
        /// <paramref name="answer"/>. Returns the texts of the message boxes.</summary>
        public static List<string> Run(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            System.Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                // The timer ticks on this thread, so it keeps firing while a modal message box
                // runs its own message loop inside the action.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    // OpenForms is copied first because closing a form changes the collection
                    // during the loop.
                    foreach (Form form in new ArrayList(System.Windows.Forms.Application.OpenForms))
                    {
                        // A form with a private msgbox_text field is taken to be a message box,
                        // and setting its DialogResult closes it.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text != null)
                        {
                            texts.Add((string)text.GetValue(form));
                            form.DialogResult = answer;
                        }
                    }
                };
                timer.Start();
                try { action(); }
                catch (System.Exception e) { error = e; }
                finally { timer.Stop(); timer.Dispose(); done.Set(); }
            });
            done.Wait();
            // The wrapper keeps the original exception, with its stack trace, as the inner
            // exception.
            if (error != null) throw new TargetInvocationException(error);
            return texts;
        }

        public static Document Drawing
        {
            get { return Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument; }
        }

        /// <summary>The block references of a space of the active drawing: name, x, y and attributes.</summary>
        public static List<Tuple<string, double, double, Dictionary<string, string>>> Blocks(string space = "*Model_Space")
        {
            List<Tuple<string, double, double, Dictionary<string, string>>> blocks = new List<Tuple<string, double, double, Dictionary<string, string>>>();
            Database db = Drawing.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(bt[space], OpenMode.ForRead))
                {
                    BlockReference br = tr.GetObject(id, OpenMode.ForRead) as BlockReference;
                    if (br == null) continue;
                    Dictionary<string, string> attributes = new Dictionary<string, string>();
                    foreach (ObjectId a in br.AttributeCollection)
                    {
                        // The cast throws if the object is not an AttributeReference, and a
                        // repeated tag keeps its last value.
                        AttributeReference ar = (AttributeReference)tr.GetObject(a, OpenMode.ForRead);
                        attributes[ar.Tag] = ar.TextString;
                    }
                    blocks.Add(Tuple.Create(br.Name, br.Position.X, br.Position.Y, attributes));
                }
                tr.Commit();
            }
            return blocks;
        }

        public static string Folder()
        {
            // Each call creates a new GUID-named folder, so tests never share files. The folder is
            // never deleted.
            string folder = Path.Combine(Path.GetTempPath(), "hvac-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string PluginFolder
        {
            get { return Path.GetDirectoryName(typeof(App.Placeholders.BlockConfigManager).Assembly.Location); }
        }

        /// <summary>A copy of the example workbook in a new temporary folder.</summary>
        public static string Example()
        {
            string path = Path.Combine(Folder(), "config.xlsm");
            File.Copy(Path.Combine(PluginFolder, "config.xlsm"), path);
            return path;
        }

        /// <summary>Writes a drawing in the stand-in's format and opens it as the active drawing.</summary>
        public static void OpenDrawing(string blocks, string modelSpace)
        {
            string path = Path.Combine(Folder(), "test.dwg");
            File.WriteAllText(path, "<drawing>" + blocks + "<block name=\"*Model_Space\">" + modelSpace
                + "</block><block name=\"*Paper_Space\"/></drawing>");
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(path);
        }

        /// <summary>The blocks of one page (pages are 450 wide along X), in X order.</summary>
        public static List<Tuple<string, double, double, Dictionary<string, string>>> Page(this List<Tuple<string, double, double, Dictionary<string, string>>> blocks, int page)
        {
            // Page 1 covers X in [0, 450) and page 2 covers [450, 900).
            return blocks.Where(b => b.Item2 >= (page - 1) * 450 && b.Item2 < page * 450).OrderBy(b => b.Item2).ToList();
        }

        public static string Attr(this Tuple<string, double, double, Dictionary<string, string>> block, string tag)
        {
            string value;
            // Returns null when the block has no such tag.
            return block.Item4.TryGetValue(tag, out value) ? value : null;
        }
    }
}
