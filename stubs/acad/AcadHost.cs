// Stand-in of AutoCAD's host program (acad.exe): loads a plug-in DLL, registers its [CommandMethod] commands,
// opens a drawing (or starts an empty one), runs a WinForms message loop and the commands typed on standard input,
// and runs the text plug-ins send with SendStringToExecute (_.FILEDIA, _.SAVEAS, QUIT, plug-in commands).
// Not Autodesk's code. Usage: mono acad.exe <plug-in.dll> [drawing.dwg]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using WinForms = System.Windows.Forms;

namespace Autodesk.AutoCAD.Host
{
    public static class AcadHost
    {
        private static readonly Dictionary<string, MethodInfo> commands =
            new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();
        private static int busy; // > 0 while a command or the pending text runs

        /// <summary>Set by QUIT; the message loop then ends.</summary>
        public static bool QuitRequested { get { return quit; } private set { quit = value; } }
        private static volatile bool quit;

        public static ICollection<string> CommandNames { get { return commands.Keys; } }

        private static DocumentCollection Documents { get { return ApplicationServices.Application.DocumentManager; } }

        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                Console.OutputEncoding = new UTF8Encoding(false);
                Console.InputEncoding = new UTF8Encoding(false);
            }
            catch (System.Exception) { }

            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("usage: acad.exe <plug-in.dll> [drawing.dwg]");
                return 2;
            }
            try
            {
                LoadPlugin(args[0]);
                Document document = args.Length > 1 ? Documents.Open(args[1]) : Documents.Add();
                Console.WriteLine("Plug-in " + Path.GetFileName(args[0]) + ": " + string.Join(", ", CommandNames));
                Console.WriteLine("Drawing: " + document.Name);
            }
            catch (System.Exception e)
            {
                Console.Error.WriteLine("acad: " + Unwrap(e).Message);
                return 1;
            }

            RunMessageLoop();
            return 0;
        }

        /// <summary>Loads the plug-in from its file and registers each [CommandMethod] method (static, or instance:
        /// the declaring type is created once with its parameterless constructor). Names are case-insensitive.</summary>
        public static void LoadPlugin(string dllPath)
        {
            Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(dllPath));
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }

            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static
                | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            foreach (Type type in types)
                foreach (MethodInfo method in type.GetMethods(all))
                    foreach (CommandMethodAttribute attribute in method.GetCustomAttributes(typeof(CommandMethodAttribute), false))
                        commands[attribute.GlobalName] = method;
        }

        /// <summary>Runs one command line as if typed (a plug-in command, or _.SAVEAS/_.FILEDIA/QUIT with their
        /// arguments), then the text its commands sent with SendStringToExecute. Errors are printed, not thrown.</summary>
        public static void Execute(string commandLine)
        {
            busy++;
            try
            {
                string text = (commandLine ?? "").TrimEnd('\r', '\n') + "\n";
                if (Interpret(Documents.MdiActiveDocument, text) < text.Length)
                    Console.WriteLine("Incomplete command: " + commandLine.Trim());
                RunPending();
            }
            finally { busy--; }
        }

        /// <summary>Runs the text queued by SendStringToExecute on every document (the queue is concatenated and
        /// parsed as a stream of tokens). Text that is not complete yet stays queued.</summary>
        public static void RunPending()
        {
            busy++;
            try
            {
                bool progress = true;
                while (progress && !QuitRequested)
                {
                    progress = false;
                    foreach (Document document in Documents)
                    {
                        string text = document.TakePendingText();
                        if (text.Length == 0) continue;
                        int used = Interpret(document, text);
                        if (used < text.Length) document.PutBackPendingText(text.Substring(used));
                        if (used > 0) progress = true;
                    }
                }
            }
            finally { busy--; }
        }

        /// <summary>The text the active document has queued and not run yet.</summary>
        public static string PendingText
        {
            get { return Documents.MdiActiveDocument == null ? "" : Documents.MdiActiveDocument.PendingText; }
        }

        // --- the command line interpreter ---

        /// <summary>Runs the complete commands in text; returns how many characters were used.</summary>
        private static int Interpret(Document document, string text)
        {
            int pos = 0;
            while (!QuitRequested)
            {
                SkipBlanks(text, ref pos);
                int start = pos;
                string token = NextToken(text, ref pos);
                if (token == null) return start;
                string name = token.TrimStart('_', '.', '\'');

                if (name.Equals("FILEDIA", StringComparison.OrdinalIgnoreCase))
                {
                    SkipBlanks(text, ref pos);
                    string value = NextToken(text, ref pos);
                    if (value == null) return start; // file dialogs: the stand-in has none to switch
                }
                else if (name.Equals("SAVEAS", StringComparison.OrdinalIgnoreCase))
                {
                    SkipBlanks(text, ref pos);
                    string version = NextToken(text, ref pos);
                    int end = text.IndexOf('\n', pos);
                    if (version == null || end < 0) return start;
                    string file = text.Substring(pos, end - pos);
                    pos = end + 1;
                    SaveAs(document, file);
                }
                else if (name.Equals("QUIT", StringComparison.OrdinalIgnoreCase))
                {
                    QuitRequested = true;
                    return text.Length;
                }
                else
                {
                    RunCommand(name);
                }
            }
            return text.Length;
        }

        private static void SkipBlanks(string text, ref int pos)
        {
            while (pos < text.Length && (text[pos] == ' ' || text[pos] == '\n' || text[pos] == '\r' || text[pos] == '\t')) pos++;
        }

        /// <summary>A token ends at a space or a newline (consumed); null when the text ends before that.</summary>
        private static string NextToken(string text, ref int pos)
        {
            int end = text.IndexOfAny(new[] { ' ', '\n', '\r', '\t' }, pos);
            if (end < 0) return null;
            string token = text.Substring(pos, end - pos);
            pos = end + 1;
            return token;
        }

        private static void SaveAs(Document document, string file)
        {
            string path = file.Trim().Replace('\\', '/');
            try
            {
                if (document == null) throw new InvalidOperationException("no drawing is open");
                if (path.Length == 0) throw new ArgumentException("no file name given");
                if (Path.GetExtension(path).Length == 0) path += ".dwg";
                path = Path.GetFullPath(path);
                document.Database.SaveAs(path, DwgVersion.Current);
                document.Name = path;
                Console.WriteLine("\nSaved the drawing as " + path);
            }
            catch (System.Exception e)
            {
                Console.WriteLine("\nSAVEAS failed: " + e.Message);
            }
        }

        private static void RunCommand(string name)
        {
            MethodInfo method;
            if (!commands.TryGetValue(name, out method))
            {
                Console.WriteLine("Unknown command \"" + name.ToUpperInvariant() + "\".");
                return;
            }
            try
            {
                object target = null;
                if (!method.IsStatic && !instances.TryGetValue(method.DeclaringType, out target))
                {
                    target = Activator.CreateInstance(method.DeclaringType, true);
                    instances[method.DeclaringType] = target;
                }
                method.Invoke(target, null);
            }
            catch (System.Exception e)
            {
                PrintError(name, e);
            }
        }

        private static void PrintError(string where, System.Exception e)
        {
            System.Exception inner = Unwrap(e);
            Console.WriteLine("\nError in " + where + ": " + inner.GetType().FullName + ": " + inner.Message);
            Console.Out.Flush();
        }

        private static System.Exception Unwrap(System.Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            return e;
        }

        // --- standard input and the message loop ---

        /// <summary>Prompts, reads one line at a time and hands it to run; ends after QUIT or at end of input.</summary>
        private static void ReadCommands(Action<string> run)
        {
            while (!QuitRequested)
            {
                Console.Write("Команда: ");
                Console.Out.Flush();
                string line = Console.ReadLine();
                if (line == null)
                {
                    Console.WriteLine();
                    line = "QUIT";
                }
                if (line.Trim().Length > 0) run(line);
            }
        }

        private static void RunMessageLoop()
        {
            WinForms.Application.SetUnhandledExceptionMode(WinForms.UnhandledExceptionMode.CatchException);
            WinForms.Application.ThreadException += (sender, e) => PrintError("a window", e.Exception);

            var context = new WinForms.ApplicationContext();
            var invoker = new WinForms.Control();
            invoker.CreateControl();
            IntPtr handle = invoker.Handle; // created on the UI thread, so BeginInvoke runs there
            var typed = new Queue<string>();
            var lineDone = new AutoResetEvent(false);

            // Runs on the UI thread when nothing else does (no command running, no modal window open, as the
            // command line of AutoCAD): first the text sent from a modeless window's event handler, then a typed line.
            Action runWhenFree = () =>
            {
                if (busy > 0 || ModalWindowOpen()) return; // tried again on Application.Idle
                RunPending();
                string line = null;
                lock (typed) if (typed.Count > 0) line = typed.Dequeue();
                if (line != null)
                {
                    Execute(line);
                    lineDone.Set();
                }
                if (QuitRequested) context.ExitThread();
            };
            WinForms.Application.Idle += (sender, e) => runWhenFree();

            var reader = new Thread(() => ReadCommands(line =>
            {
                lock (typed) typed.Enqueue(line);
                invoker.BeginInvoke(runWhenFree);
                lineDone.WaitOne();
            }));
            reader.IsBackground = true;
            reader.Start();

            WinForms.Application.Run(context);
        }

        private static bool ModalWindowOpen()
        {
            return WinForms.Application.OpenForms.Cast<WinForms.Form>().Any(f => f.Modal);
        }
    }
}
