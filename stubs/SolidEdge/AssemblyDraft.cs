// Stand-in for the Solid Edge assembly and draft interop (SolidEdge.Assembly.Interop,
// SolidEdge.Draft.Interop): an assembly file lists its occurrences, a draft file the models of its
// drawing views (one sheet). Not Solid Edge.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolidEdge.Framework.Interop;

namespace SolidEdge.Assembly.Interop
{
    public class AssemblyDocument : SolidEdgeDocument
    {
        internal AssemblyDocument(Application application) : base(application, DocumentTypeConstants.igAssemblyDocument)
        {
            Occurrences = new Occurrences();
        }

        public Occurrences Occurrences { get; private set; }

        internal override void Read(List<string> lines)
        {
            foreach (string line in lines) Occurrences.Add(new Occurrence(this, application, line.Trim()));
        }

        internal override IEnumerable<string> Lines()
        {
            return Occurrences.Cast<Occurrence>().Select(o => o.OccurrenceFileName);
        }
    }

    public class Occurrences : IEnumerable
    {
        private readonly List<Occurrence> items = new List<Occurrence>();

        public int Count { get { return items.Count; } }

        internal void Add(Occurrence occurrence)
        {
            items.Add(occurrence);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class Occurrence
    {
        private readonly AssemblyDocument parent;
        private readonly Application application;

        internal Occurrence(AssemblyDocument parent, Application application, string fileName)
        {
            this.parent = parent;
            this.application = application;
            OccurrenceFileName = fileName;
        }

        public string OccurrenceFileName { get; private set; }

        public bool Subassembly
        {
            get { return Path.GetExtension(OccurrenceFileName).ToLowerInvariant() == ".asm"; }
        }

        /// <summary>The referenced document, read from its file.</summary>
        public object OccurrenceDocument
        {
            get { return Documents.Load(application, OccurrenceFileName); }
        }

        /// <summary>Points the occurrence at another file.</summary>
        public void Replace(string NewOccurrenceFileName, bool ReplaceAll)
        {
            // ReplaceAll is ignored in this stub, so only this one occurrence is repointed; in
            // Solid Edge, a ReplaceAll of true also replaces the other occurrences of the same
            // file in the assembly.
            OccurrenceFileName = NewOccurrenceFileName;
            parent.Dirty = true;
        }
    }
}

namespace SolidEdge.Draft.Interop
{
    public class DraftDocument : SolidEdgeDocument
    {
        internal DraftDocument(Application application) : base(application, DocumentTypeConstants.igDraftDocument)
        {
            Sheets = new Sheets();
        }

        public Sheets Sheets { get; private set; }

        internal override void Read(List<string> lines)
        {
            var sheet = new Sheet();
            foreach (string line in lines) sheet.DrawingViews.Add(new DrawingView(new ModelLink(application, line.Trim())));
            Sheets.Add(sheet);
        }

        internal override IEnumerable<string> Lines()
        {
            return Sheets.Cast<Sheet>().SelectMany(s => s.DrawingViews.Cast<DrawingView>()).Select(v => ((ModelLink)v.ModelLink).FileName);
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly List<Sheet> items = new List<Sheet>();

        internal void Add(Sheet sheet)
        {
            items.Add(sheet);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class Sheet
    {
        public DrawingViews DrawingViews { get; } = new DrawingViews();
    }

    public class DrawingViews : IEnumerable
    {
        private readonly List<DrawingView> items = new List<DrawingView>();

        internal void Add(DrawingView view)
        {
            items.Add(view);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class DrawingView
    {
        internal DrawingView(ModelLink modelLink)
        {
            ModelLink = modelLink;
        }

        public object ModelLink { get; private set; }
        public ModelMembers ModelMembers { get; } = new ModelMembers();
    }

    /// <summary>
    /// Empty in this stub, unlike Solid Edge's ModelMembers, which is a collection of the model
    /// members of a drawing view with Count and Item.
    /// </summary>
    public class ModelMembers
    {
    }

    public class ModelLink
    {
        private readonly Application application;

        internal ModelLink(Application application, string fileName)
        {
            this.application = application;
            FileName = fileName;
        }

        public string FileName { get; private set; }

        /// <summary>The model shown in the view, read from its file.</summary>
        public object ModelDocument
        {
            get { return Documents.Load(application, FileName); }
        }
    }
}
