// Stand-in for the Solid Edge framework interop (SolidEdge.Framework.Interop): a plain object model
// with the types and members the add-in calls. Documents are text files (see Documents.Load). Not
// Solid Edge.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using SolidEdge.Assembly.Interop;
using SolidEdge.Draft.Interop;

namespace SolidEdge.Framework.Interop
{
    /// <summary>
    /// Documents.Add here takes a file extension such as "par" and makes a part for any kind it
    /// does not know, while Solid Edge's Documents.Add takes a ProgID such as
    /// SolidEdge.PartDocument.
    /// </summary>
    public enum DocumentTypeConstants { igUnknownDocument = 0, igPartDocument = 1, igDraftDocument = 2, igAssemblyDocument = 3, igSheetMetalDocument = 4 }

    public enum SeConnectMode { seConnectAtStartup = 0, seConnectByUser = 1, seConnectExternally = 2 }

    public enum SeDisconnectMode { seDisconnectAtShutdown = 0, seDisconnectByUser = 1, seDisconnectExternally = 2 }

    public enum SeButtonStyle { seButtonAutomatic = 0, seButtonIcon = 1, seButtonIconAndCaption = 2, seButtonIconAndCaptionBelow = 3 }

    /// <summary>What the host calls on an add-in.</summary>
    public interface ISolidEdgeAddIn
    {
        void OnConnection(object Application, SeConnectMode ConnectMode, AddIn AddInInstance);
        void OnConnectToEnvironment(string EnvCatID, object pEnvironmentDispatch, bool bFirstTime);
        void OnDisconnection(SeDisconnectMode DisconnectMode);
    }

    /// <summary>The host's command callbacks on an add-in.</summary>
    public interface ISEAddInEvents
    {
        void OnCommand(int CommandID);
        void OnCommandHelp(int hFrameWnd, int HelpCommandID, int CommandID);
        void OnCommandUpdateUI(int CommandID, ref int CommandFlags, out string MenuItemText, ref int BitmapID);
    }

    /// <summary>Application events; a sink gets them by name, late-bound.</summary>
    [Guid("C3C36A4B-2A7D-4E0A-9C2E-3B1E5F0C8A11")]
    public interface ISEApplicationEvents
    {
        void AfterDocumentOpen(object theDocument);
        void AfterNewDocumentOpen(object theDocument);
        void BeforeDocumentSave(object theDocument);
        void AfterDocumentSave(object theDocument);
        void BeforeDocumentClose(object theDocument);
        void BeforeCommandRun(int theCommandID);
        void AfterCommandRun(int theCommandID);
    }

    public interface ISEApplicationEvents_Event
    {
    }

    public interface ISEFileUIEvents_Event
    {
    }

    public interface ISEAddInEx
    {
    }

    public interface ISEAddInEx2 : ISEAddInEx
    {
        /// <summary>Puts an environment's ribbon commands into the host's ribbon.</summary>
        void AddRibbonCommands(string environmentCatID, string ribbonTabName, int[] commandIds, string[] names, string[] captions);
    }

    /// <summary>The host's handle of one add-in: keeps the ribbon commands it registered.</summary>
    public class AddIn : ISEAddInEx2
    {
        public readonly Dictionary<string, List<KeyValuePair<int, string>>> Commands = new Dictionary<string, List<KeyValuePair<int, string>>>(StringComparer.OrdinalIgnoreCase);

        public void AddRibbonCommands(string environmentCatID, string ribbonTabName, int[] commandIds, string[] names, string[] captions)
        {
            Commands[new Guid(environmentCatID).ToString("B")] = commandIds.Select((id, i) => new KeyValuePair<int, string>(id, names[i])).ToList();
        }
    }

    public class Environment
    {
        public string Name { get; set; }
        public string CATID { get; set; }
    }

    public class Environments
    {
        private readonly Dictionary<string, string> ids = new Dictionary<string, string>
        {
            { "Application", "{26618394-09D6-11d1-BA07-080036230602}" }, { "Assembly", "{26618395-09D6-11d1-BA07-080036230602}" },
            { "Part", "{26618396-09D6-11d1-BA07-080036230602}" }, { "SheetMetal", "{26618398-09D6-11D1-BA07-080036230602}" },
            { "Detail", "{08244193-B78D-11D2-9216-00C04F79BE98}" }
        };

        public Environment Item(string name)
        {
            return new Environment { Name = name, CATID = ids[name] };
        }
    }

    /// <summary>The running application: its documents, the active one and its events.</summary>
    public class Application
    {
        public Application(string version)
        {
            Version = version;
            Documents = new Documents(this);
            ApplicationEvents = new EventSource(typeof(ISEApplicationEvents));
        }

        public string Version { get; private set; }
        public Documents Documents { get; private set; }
        public EventSource ApplicationEvents { get; private set; }
        public object ActiveDocument { get; internal set; }
        public Environments Environments { get; } = new Environments();

        /// <summary>The environment of the active document.</summary>
        public string ActiveEnvironment
        {
            get
            {
                var document = ActiveDocument as SolidEdgeDocument;
                if (document == null) return "Application";
                switch (document.Type)
                {
                    case DocumentTypeConstants.igAssemblyDocument: return "Assembly";
                    case DocumentTypeConstants.igDraftDocument: return "Detail";
                    case DocumentTypeConstants.igSheetMetalDocument: return "SheetMetal";
                    default: return "Part";
                }
            }
        }
    }

    /// <summary>Connection points of one event interface; events reach the sinks by method name.</summary>
    public class EventSource : IConnectionPointContainer, IConnectionPoint
    {
        private readonly Type eventInterface;
        private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        private int nextCookie = 1;

        public EventSource(Type eventInterface)
        {
            this.eventInterface = eventInterface;
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ppCP = riid == eventInterface.GUID ? this : null;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = eventInterface.GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = nextCookie++;
            sinks[pdwCookie] = pUnkSink;
        }

        public void Unadvise(int dwCookie)
        {
            sinks.Remove(dwCookie);
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }

        public void Fire(string eventName, params object[] args)
        {
            foreach (var sink in sinks.Values.ToList())
            {
                MethodInfo method = sink.GetType().GetMethod(eventName);
                if (method == null) continue;
                try
                {
                    method.Invoke(sink, args);
                }
                catch (TargetInvocationException ex)
                {
                    Console.WriteLine("event " + eventName + " failed: " + ex.InnerException.Message);
                }
            }
        }
    }

    public class Documents : IEnumerable
    {
        private readonly Application application;
        private readonly List<SolidEdgeDocument> open = new List<SolidEdgeDocument>();
        private int newCount;

        internal Documents(Application application)
        {
            this.application = application;
        }

        public int Count { get { return open.Count; } }

        public IEnumerator GetEnumerator()
        {
            return open.GetEnumerator();
        }

        /// <summary>Opens a document (or brings an open one forward); it becomes active.</summary>
        public object Open(string Filename)
        {
            var document = open.FirstOrDefault(d => d.FullName == Filename);
            if (document == null)
            {
                document = Load(application, Filename);
                open.Add(document);
                application.ActiveDocument = document;
                application.ApplicationEvents.Fire("AfterDocumentOpen", document);
            }
            application.ActiveDocument = document;
            return document;
        }

        /// <summary>A new, unsaved document of the given kind ("asm", "par", "psm" or "dft").</summary>
        public object Add(string kind)
        {
            var document = Create(application, "." + kind);
            document.Name = Char.ToUpper(kind[0]) + kind.Substring(1) + (++newCount) + "." + kind;
            document.Dirty = true;
            open.Add(document);
            application.ActiveDocument = document;
            application.ApplicationEvents.Fire("AfterNewDocumentOpen", document);
            return document;
        }

        internal void Closed(SolidEdgeDocument document)
        {
            open.Remove(document);
            if (application.ActiveDocument == document) application.ActiveDocument = open.LastOrDefault();
        }

        private static SolidEdgeDocument Create(Application application, string path)
        {
            switch (System.IO.Path.GetExtension(path).ToLowerInvariant())
            {
                case ".asm": return new AssemblyDocument(application);
                case ".dft": return new DraftDocument(application);
                case ".psm": return new SolidEdgeDocument(application, DocumentTypeConstants.igSheetMetalDocument);
                default: return new SolidEdgeDocument(application, DocumentTypeConstants.igPartDocument);
            }
        }

        /// <summary>
        /// Reads a document file: an .asm holds one referenced file's full path a line, a .dft one
        /// model path a line (a drawing view each); a .par holds anything.
        /// </summary>
        internal static SolidEdgeDocument Load(Application application, string fullName)
        {
            if (!File.Exists(fullName)) throw new FileNotFoundException("No such document", fullName);
            var document = Create(application, fullName);
            document.FullName = fullName;
            document.ReadOnly = new FileInfo(fullName).IsReadOnly;
            document.Read(File.ReadAllLines(fullName).Where(l => l.Trim().Length > 0).ToList());
            return document;
        }
    }

    public class SolidEdgeDocument
    {
        private string name;
        protected readonly Application application;

        internal SolidEdgeDocument(Application application, DocumentTypeConstants type)
        {
            this.application = application;
            Type = type;
        }

        public DocumentTypeConstants Type { get; private set; }
        public string FullName { get; internal set; }
        public bool Dirty { get; set; }
        public bool ReadOnly { get; set; }

        public string Name
        {
            get { return name ?? FullName.Substring(FullName.LastIndexOfAny(new[] { '\\', '/' }) + 1); }
            set { name = value; }
        }

        public string Path
        {
            get { return FullName == null ? "" : FullName.Substring(0, Math.Max(0, FullName.LastIndexOfAny(new[] { '\\', '/' }))); }
        }

        internal virtual void Read(List<string> lines)
        {
        }

        internal virtual IEnumerable<string> Lines()
        {
            return File.Exists(FullName) ? File.ReadAllLines(FullName) : new string[0];
        }

        /// <summary>Writes the document to a file and makes that its name.</summary>
        public void SaveAs(string NewName)
        {
            var lines = Lines().ToList();
            File.WriteAllLines(NewName, lines);
            FullName = NewName;
            name = null;
            Dirty = false;
        }

        public void Save()
        {
            application.ApplicationEvents.Fire("BeforeDocumentSave", this);
            SaveAs(FullName);
            application.ApplicationEvents.Fire("AfterDocumentSave", this);
        }

        /// <summary>Closes the document; SaveChanges true saves it, a FileName saves it there.</summary>
        public void Close(object SaveChanges = null, object FileName = null)
        {
            application.ApplicationEvents.Fire("BeforeDocumentClose", this);
            if (FileName is string) SaveAs((string)FileName);
            else if (SaveChanges is bool && (bool)SaveChanges) SaveAs(FullName);
            application.Documents.Closed(this);
        }

        public void SeekWriteAccess(out bool ReadOnly)
        {
            if (File.Exists(FullName)) File.SetAttributes(FullName, File.GetAttributes(FullName) & ~FileAttributes.ReadOnly);
            this.ReadOnly = ReadOnly = File.Exists(FullName) && new FileInfo(FullName).IsReadOnly;
        }

        public void SeekReadOnlyAccess(out bool ReadOnly)
        {
            this.ReadOnly = ReadOnly = true;
        }
    }
}
