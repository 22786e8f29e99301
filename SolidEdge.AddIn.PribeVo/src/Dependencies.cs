/*
 * Solid Edge ribbon handlers that record, list and rewrite file references between assembly, draft
 * and part files. A dependency run resets the visited-path list and the error list, then
 * SaveDependencies walks an assembly's occurrences or a draft's drawing-view model links. Each
 * document's referenced paths go into a sorted list that is handed to Util.WriteOutMember.
 * ProcessDependentEntry filters each path and decides whether to descend into it. The display,
 * where-used, versions and rename commands share one DisplayPathListContents, created the first
 * time any of them needs it. RenameThisReference re-points occurrences in a referencing assembly
 * and records that assembly's direct references again.
 */
namespace SolidEdge.AddIn.PribeVo
{
	#region Using Directives

	using System;
	using System.Windows.Forms;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Reflection;

	using SEApplication = SolidEdge.Framework.Interop.Application;
	using SolidEdge.Framework.Interop;
	using SolidEdge.Assembly.Interop;
	using SolidEdge.Draft.Interop;
	using System.IO;

	using QualaRen;
	using SolidEdge.AddIn.Common;
	#endregion

	public class Dependencies
	{
		/// <summary>
		/// Paths already walked during the current run. ProcessTheDependencies replaces it at the
		/// start of each run, so a subassembly used in several places is descended into only once.
		/// </summary>
		private List<string> alreadyProcessedList;

		public DisplayPathListContents ThePathListContents { get; set; }
		private Utility Util { get; set; }
		private SEApplication Application { get; set; }

		public Dependencies(SEApplication app, Utility util)
		{
			Util = util;	// utility functions
			Application = app;
		}

		#region Event handlers

		public void OnDependenciesCommand(RibbonCommand ribbonCommand)
		{
			SolidEdgeDocument doc;
			try
			{
				// If the cast or the ActiveDocument call throws, the command quits silently.
				doc = (SolidEdgeDocument)Application.ActiveDocument;
			}
			catch (Exception)
			{
				return;
			}
			ProcessTheDependencies(ribbonCommand.EnvironmentGuid, doc, doc.FullName, 0, false, true);
		}

		public void ProcessTheDependencies(Guid environmentGuid, SolidEdgeDocument document, string name, int level, bool onelevel, bool notifyFinish)
		{
			// Both the visited list and the error list are reset on every call, so errors from
			// earlier runs are not shown again.
			alreadyProcessedList = new List<string>();
			Util.CreateNewErrorList();

			// must have asm or draft document to save!
			if (environmentGuid.Equals(CategoryIds.SEAssembly) == true
					|| environmentGuid.Equals(CategoryIds.SEDraft) == true)
			{

				// The walk starts at level 0 from the document's own path; SaveDependencies raises
				// the level before writing anything.
				SaveDependencies(document, document.FullName, 0, onelevel, notifyFinish);
			}
			// The error list is shown even when the environment is neither assembly nor draft and
			// nothing was saved.
			Util.DisplayErrorList(document.FullName);
		}

		/// <summary>
		/// Write out dependencies
		/// </summary>
		/// <param name="fileName">Path of file to use to calculate.</param>
		/// <returns>BOOLEAN</returns>
		public bool DoCalculateDependencies(string fileName)
		{
			Documents documents = Application.Documents;
			SolidEdgeDocument doc = null;
			try
			{
				doc = (SolidEdgeDocument)documents.Open(fileName);
			}
			catch
			{
				return false;
			}
			if (doc == null)
				return false;

			// For example, "C:\Work\Top.asm" gives "ASM" and the assembly category. Any other
			// extension keeps the default Guid.
			string seFileType = fileName.Substring(fileName.LastIndexOf(".") + 1).ToUpper(); 
			Guid category = new Guid();
			if (seFileType == "ASM")
				category = CategoryIds.SEAssembly;
			else if (seFileType == "DFT")
				category = CategoryIds.SEDraft;

			// Records only the opened file's direct references (onelevel true) and suppresses the
			// finish notice, for use in batch processing.
			ProcessTheDependencies(category, doc, doc.FullName, 0, true, false);
			doc.Close(Missing.Value, fileName);

			return true;
		}
		/// <summary>
		/// Show replacement form, select/replace/rename filenames in the drawing
		/// </summary>
		/// <param name="ribbonCommand"></param>
		public void OnRenameCommand(RibbonCommand ribbonCommand, bool rename = false)
		{
			SolidEdgeDocument doc;
			try
			{
				doc = (SolidEdgeDocument)Application.ActiveDocument;
			}
			catch (Exception)
			{
				return;
			}

			if (doc.Dirty == true)
			{
				// Closing below does not save, so the user must accept losing unsaved edits before
				// the rename or replace goes ahead.
				DialogResult result = MessageBox.Show(QualaRen.Resources.ChangesToTheDocumentWillNotBeSavedReplace, QualaRen.Resources.DocumenHasBeenChanged2,
				MessageBoxButtons.OKCancel);

				if (result == DialogResult.Cancel)
				{
					MessageBox.Show(doc.FullName + " " + QualaRen.Resources.ReplaceCancelled, QualaRen.Resources.ReplaceCancelled, MessageBoxButtons.OK);
					return;
				}
			}

			// The where-used list is gathered under the original name before any rename, so it
			// lists the files that still point at the old path.
			List<Utility.FileInfo> whereUsed = Util.WhereUsed(doc.FullName);
			if (ThePathListContents == null)
				ThePathListContents = new DisplayPathListContents();

			List<string> pathList = new List<string>();
			foreach (Utility.FileInfo fileInfo in whereUsed)
			{
				pathList.Add(fileInfo.Path);
			}
			string newName = "";
			// Captured before the document is closed so the original path stays available
			// afterwards.
			string fullName = doc.FullName;
			if (rename == true)
			{
				frmRename f = new frmRename();
				f.Text = QualaRen.Resources.ChooseNewNameFor + doc.FullName;
				f.SetInitialText(doc.FullName);
				f.ShowDialog(); // shenanigans to get text from dialog
				// A null Tag is read as the dialog being dismissed without a name.
				if (f.Tag == null)
					return;
				newName = f.Tag.ToString();
				if (doc.FullName == newName)
				{
					MessageBox.Show(QualaRen.Resources.NewNameAndOldNameCannotBeSame, QualaRen.Resources.NamesAreSame);
					return;
				}
				doc.Close(doc.FullName, Missing.Value);
				try
				{
					// Moving and then copying back leaves the file at newName plus a copy at the
					// old path, so referencing files still open until they are re-pointed.
					System.IO.File.Move(fullName, newName);
					System.IO.File.Copy(newName, fullName);
				}
				catch (Exception e)
				{
					MessageBox.Show(QualaRen.Resources.RenameFailed, QualaRen.Resources.TheOperationFailed);
					return;
				}

			}
			// Runs after a rename or when none was asked for; newName stays empty in that case.
			ThePathListContents.ShowReplacements(this, fullName, pathList, Util, newName);
		}

		/// <summary>
		/// Show files and their paths without dependencies.
		/// </summary>
		/// <param name="ribbonCommand"></param>
		public void OnFindFilesWithNoDependencies(RibbonCommand ribbonCommand)
		{
			if (ThePathListContents == null)
				ThePathListContents = new DisplayPathListContents();
			// Extensions are lower case and have no leading dot.
			IList<string> extList = new List<string> { "asm", "dft" };
			ThePathListContents.ShowNoDependencies(this, Util, extList);
		}

		/// <summary>
		/// Show the list of files that use the assembly or draft file
		/// </summary>
		/// <param name="ribbonCommand"></param>
		public void OnWhereUsedCommand(RibbonCommand ribbonCommand)
		{
			SolidEdgeDocument doc;
			try
			{
				doc = (SolidEdgeDocument)Application.ActiveDocument;
			}
			catch (Exception)
			{
				return;
			}

			if (ThePathListContents == null)
				ThePathListContents = new DisplayPathListContents();
			List<string> theList = ThePathListContents.ShowWhereUsed(this, doc.FullName, Util);
			// Each file returned by the where-used display is opened in Solid Edge.
			OpenList(theList);
		}

		/// <summary>
		/// Choose file to open, display version list to open, compare
		/// </summary>
		/// <param name="pathName"></param>
		public void OnDisplayVersions(string pathName)
		{
			if (pathName == "")
				return;
			if (ThePathListContents == null)
				ThePathListContents = new DisplayPathListContents();
			List<string> versions = ThePathListContents.ShowVersions(pathName, Util);
		}

		/// <summary>
		/// Display the list of files that this file depends on
		/// </summary>
		/// <param name="ribbonCommand"></param>
		public void OnDisplayDependenciesCommand(RibbonCommand ribbonCommand)
		{

			SolidEdgeDocument doc;

			try
			{
				doc = (SolidEdgeDocument)Application.ActiveDocument;
			}
			catch (Exception)
			{
				return;
			}
			if (ThePathListContents == null)
				ThePathListContents = new DisplayPathListContents();
			List<string> theList = ThePathListContents.ShowDependencies(this, doc.FullName, Util);
			OpenList(theList);
		}
	
		public void WriteRevisionToDrawing()
		{
		}
		#endregion

		private void OpenList(List<string> theList)
		{
			// A null list opens nothing.
			if (theList != null)
			{
				foreach (string completeFileName in theList)
				{
					// The extension is taken after the last dot and upper-cased, as in
					// DoCalculateDependencies.
					string temp = completeFileName.Substring(completeFileName.LastIndexOf(".") + 1).ToUpper();
					Guid category = new Guid();
					if (temp == "PAR")
						category = CategoryIds.SEPart;
					else if (temp == "ASM")
						category = CategoryIds.SEAssembly;
					else if (temp == "DFT")
						category = CategoryIds.SEDraft;
					var docs = Application.Documents;
					var doc = (SolidEdgeDocument)docs.Open(completeFileName);
				}
			}
		}
		private void SaveDependencies(SolidEdgeDocument theDocument, string assemPathName, int level, bool onelevelOnly, bool notifyFinish)
		{
			// Raised on entry, so a top-level call with level 0 writes its direct references at
			// level 1 and each nested subassembly one deeper.
			level++;
			SortedList sortedNameList = new SortedList();

			// Guards against runaway recursion in debug builds only; release builds rely on
			// alreadyProcessedList to stop repeat walks.
			Debug.Assert(level < 10000, "runaway", "ThreadID = " + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());
			if (theDocument.Type == DocumentTypeConstants.igAssemblyDocument)
			{
				Occurrences occurrences = ((AssemblyDocument)theDocument).Occurrences;	//individual
				foreach (Occurrence occurrence in occurrences)
				{
					string fileName = "";
					SolidEdgeDocument doc = null;

					// Only subassemblies fetch their document so the walk can descend; plain parts
					// pass a null document and are only recorded.
					if (occurrence.Subassembly == true)
					{
						try
						{
							doc = (SolidEdgeDocument)occurrence.OccurrenceDocument;	// individual
							fileName = doc.FullName;
						}
						catch (Exception)
						{
							// A failure here ends the loop over this assembly's remaining
							// occurrences, but the names gathered so far are still written below.
							break;
						}
					}
					else
						fileName = occurrence.OccurrenceFileName;
					ProcessDependentEntry(fileName, sortedNameList, doc, onelevelOnly, level, notifyFinish);
				}
			}
			else if (theDocument.Type == DocumentTypeConstants.igDraftDocument)
			{
				DraftDocument draftDoc = (DraftDocument)theDocument;
				Sheets sheets = draftDoc.Sheets;			// individual
				foreach (Sheet sheet in sheets)
				{
					DrawingViews drawingViews = sheet.DrawingViews;	// individual
					foreach (DrawingView view in drawingViews)
					{
						ModelMembers modelMembers = view.ModelMembers;
						// Views without a model link, or whose link yields no document, add
						// nothing.
						ModelLink modelLink = (ModelLink)view.ModelLink;
						if (modelLink != null)
						{
							SolidEdgeDocument doc = (SolidEdgeDocument)modelLink.ModelDocument;
							if (doc != null)
								ProcessDependentEntry(doc.FullName, sortedNameList, doc, onelevelOnly, level, notifyFinish);
						}
					}
				}
			}
			// Written after all children are processed, so nested documents are written before the
			// document that contains them.
			Util.WriteOutMember(assemPathName, sortedNameList, level, notifyFinish);
		}

		private void ProcessDependentEntry(string referencedPath, SortedList nameList, SolidEdgeDocument doc, bool onelevelOnly, int level, bool notifyFinish)
		{
			string oldPath = "";

			// Paths that fail Util.IsDriveDirectory go only to debug output and are left out of
			// the name list.
			if (Util.IsDriveDirectory(referencedPath) == false)
			{
				Debug.WriteLine(referencedPath);
				return;
			}
			// Every accepted path is recorded, even when onelevelOnly stops the descent.
			Util.AddOrUpdateNameList(nameList, referencedPath, ref oldPath);
			if (doc != null)
			{
				// The visited list is read only when onelevelOnly is false, so one-level calls
				// such as RenameThisReference work without a prior ProcessTheDependencies reset.
				if (onelevelOnly == false && alreadyProcessedList.Contains(referencedPath) == false)
				{
					// Marked before recursing, so a reference cycle reaching the same path again
					// stops here instead of recursing without end.
					alreadyProcessedList.Add(referencedPath);
					SaveDependencies(doc, referencedPath, level, false, notifyFinish);
				}
			}
		}

		public bool RenameThisReference(string fileToBeChanged, string oldPath, string newPath)
		{
			Documents documents = Application.Documents;
			SolidEdgeDocument doc = (SolidEdgeDocument)documents.Open(fileToBeChanged);
			if (doc == null)
				return false;
			// The opened file must be an assembly; the cast throws for any other document type.
			Occurrences occurrences = ((AssemblyDocument)doc).Occurrences;
			bool neededToChange = false;
			foreach (Occurrence occurrence in occurrences)
			{
				string filename = occurrence.OccurrenceFileName;	//individual
				// Exact string comparison, so a path that differs only in letter case is not
				// replaced.
				if (filename == oldPath)
				{
					occurrence.Replace(newPath, true);
					neededToChange = true;
				}
			}
			if (neededToChange == true)
				SaveDependencies(doc, fileToBeChanged, 0, true, false);
			doc.Close(Missing.Value, fileToBeChanged);
			doc = null;
			// Returns true whether or not any occurrence matched; false comes only from Open
			// returning null.
			return true;
		}
	}
}
