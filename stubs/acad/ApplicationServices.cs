// Stand-in of the AutoCAD .NET API (accoremgd), namespaces Autodesk.AutoCAD.ApplicationServices (+ .Core) and
// Autodesk.AutoCAD.EditorInput: the document collection, documents, document locks and the editor.
// Not Autodesk's code; only what the plug-in calls, plus what the host acad.exe needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        private static readonly DocumentCollection documentManager = new DocumentCollection();

        /// <summary>The process-wide document collection (the same one as Core.Application's).</summary>
        public static DocumentCollection DocumentManager { get { return documentManager; } }
    }

    public sealed class DocumentCollection : IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();
        private int newDrawingCount;

        internal DocumentCollection() { }

        public Document MdiActiveDocument { get; set; }

        /// <summary>Opens a drawing file (throws if it is missing or unreadable) and makes it the active document.
        /// Document.Name is the file's full path.</summary>
        public Document Open(string fileName)
        {
            var db = new Database(false, true);
            db.ReadDwgFile(fileName, FileShare.ReadWrite, true, "");
            return AddDocument(db, Path.GetFullPath(fileName));
        }

        /// <summary>Starts a new empty drawing (*Model_Space and *Paper_Space only) and makes it active.
        /// Named DrawingN.dwg in the current directory.</summary>
        public Document Add()
        {
            var db = new Database(true, true);
            newDrawingCount++;
            return AddDocument(db, Path.Combine(Environment.CurrentDirectory, "Drawing" + newDrawingCount + ".dwg"));
        }

        private Document AddDocument(Database db, string name)
        {
            var document = new Document(db, name);
            documents.Add(document);
            MdiActiveDocument = document;
            return document;
        }

        public IEnumerator GetEnumerator() { return documents.ToArray().GetEnumerator(); }
    }

    public sealed class Document
    {
        private readonly List<string> pendingStrings = new List<string>();

        internal Document(Database database, string name)
        {
            Database = database;
            Name = name;
            Editor = new Editor(this);
        }

        public Database Database { get; private set; }
        public Editor Editor { get; private set; }

        /// <summary>Full path of the drawing file: as opened, or as last saved by SAVEAS.</summary>
        public string Name { get; internal set; }

        /// <summary>Number of locks held (locks are re-entrant).</summary>
        internal int LockCount { get; set; }

        public DocumentLock LockDocument()
        {
            LockCount++;
            return new DocumentLock(this);
        }

        /// <summary>Queues text for AutoCAD's command line; the host runs it after the current command ends.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            pendingStrings.Add(command ?? "");
        }

        /// <summary>The queued text, concatenated, not yet run.</summary>
        internal string PendingText { get { return string.Concat(pendingStrings); } }

        internal string TakePendingText()
        {
            string text = PendingText;
            pendingStrings.Clear();
            return text;
        }

        /// <summary>Puts back text that is not complete yet (e.g. a command still waiting for its arguments).</summary>
        internal void PutBackPendingText(string text) { pendingStrings.Insert(0, text); }
    }

    public sealed class DocumentLock : IDisposable
    {
        private Document document;

        internal DocumentLock(Document document) { this.document = document; }

        public void Dispose()
        {
            if (document == null) return;
            document.LockCount--;
            document = null;
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager
        {
            get { return global::Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager; }
        }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class Editor
    {
        internal Editor(ApplicationServices.Document document) { }

        /// <summary>Prints the message as is to standard output.</summary>
        public void WriteMessage(string message)
        {
            Console.Write(message);
            Console.Out.Flush();
        }
    }
}
