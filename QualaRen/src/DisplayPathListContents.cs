/*
 * Builds modal lists of drive documents and turns the user's choice into calls back into the
 * add-in. ShowDependencies and ShowWhereUsed hand off to frmManageDependencies. ShowVersions and
 * ShowDependenciesErrors show plain grids through ShowList. The check-in, unlock, no-dependencies
 * and replacement methods go through Pick, which adds a check-box column to the ShowList grid and
 * returns only the checked paths. Late-bound calls on the dependencies object run only after the
 * user confirms with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QualaRen
{
    /// <summary>
    /// Shows lists of drive documents (dependencies, where used, versions, checked-out and locked
    /// files, errors, documents without dependencies, replacements) and acts on the rows the user
    /// picks. The add-in's Dependencies object is handed in as object and called late-bound.
    /// </summary>
    public class DisplayPathListContents
    {
        /// <summary>
        /// Name of the check-box column that Pick creates and later reads back; both uses must keep
        /// the same string.
        /// </summary>
        private const string PickColumn = "Pick";

        /// <summary>
        /// Opens frmManageDependencies on its Dependencies page; returns the files double-clicked.
        /// </summary>
        public List<string> ShowDependencies(object dependencies, string pathName, Utility util)
        {
            return ShowManageDependencies(dependencies, pathName, util, Utility.TypeOfDisplay.Dependencies, 0);
        }

        /// <summary>
        /// Opens frmManageDependencies on its Where Used page; returns the files double-clicked.
        /// </summary>
        public List<string> ShowWhereUsed(object dependencies, string pathName, Utility util)
        {
            return ShowManageDependencies(dependencies, pathName, util, Utility.TypeOfDisplay.WhereUsed, 2);
        }

        /// <summary>
        /// pageId selects the starting page of frmManageDependencies: 0 for Dependencies and 2 for
        /// Where Used, as the two callers pass.
        /// </summary>
        private List<string> ShowManageDependencies(object dependencies, string pathName, Utility util, Utility.TypeOfDisplay type, int pageId)
        {
            var form = new frmManageDependencies(dependencies, util, type, pageId, pathName);
            form.ShowDialog();
            return form.Retval;
        }

        /// <summary>
        /// Lists the versions of a document; returns the ids of the versions selected on OK.
        /// </summary>
        public List<string> ShowVersions(string pathName, Utility util)
        {
            List<Utility.FileInfo> versions = util.RetrieveFileVersions(pathName);
            if (versions == null) return null;
            // Each row follows the column order below; IsCurrent becomes the Current text or an
            // empty cell, and FileId rides along in the last cell.
            var rows = versions.Select(v => new object[] { v.VersionNumber, v.Path, v.ModificationDate, v.Owner, v.FileSize, v.IsCurrent ? Resources.Current : "", v.CheckedOutBy, v.FileId }).ToList();
            var columns = new DataGridViewColumn[] {
                Utility.CreateNewTextColumn("VersionNumber", Resources.VersionNumber, 80),
                Utility.CreateNewTextColumn("Name", Resources.Name, 200),
                Utility.CreateNewTextColumn("Modified", Resources.Modified, 140),
                Utility.CreateNewTextColumn("Owner", Resources.Owner, 120),
                Utility.CreateNewTextColumn("Size", Resources.Size, 80),
                Utility.CreateNewTextColumn("Current", Resources.Current, 70),
                Utility.CreateNewTextColumn("CheckedOut", Resources.CheckedOut, 120),
                Utility.CreateNewTextColumn("FileId", "Id", 5) };
            // Index 7 is the FileId column; hiding it keeps the id in each row for the return
            // value without showing it.
            columns[7].Visible = false;
            DataGridView grid;
            if (ShowList(Resources.VersionsCaption + " - " + pathName, columns, rows, out grid) != DialogResult.OK) return null;
            // Reads the hidden FileId cell of each selected row; with full-row selection a click
            // on any cell selects its row, and no selection yields an empty list.
            return grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Cells["FileId"].Value.ToString()).ToList();
        }

        /// <summary>
        /// Lists the files checked out by me and checks in those picked.
        /// </summary>
        public void ShowCheckedOutFiles(CheckInOut checkInOut, Utility util, List<string> files)
        {
            // Pick returns an empty list on Cancel, so nothing is checked in then; each checked
            // path is checked in one at a time, in grid order.
            foreach (string path in Pick(Resources.CheckInListCaption, Resources.CheckIn, files, null, null))
                checkInOut.CheckIn(path);
        }

        /// <summary>
        /// Lists the files locked by me, with who locked them, and unlocks those picked.
        /// </summary>
        public void ShowLockedFiles(Utility unlocker, Utility util, List<string> files)
        {
            // util.UserWhoLockedFile fills the extra column for each path, while the unlock itself
            // goes through unlocker; the two may be different Utility objects.
            foreach (string path in Pick(Resources.UnlockListCaption, Resources.Unlock, files, Resources.UserHasLockedFile, util.UserWhoLockedFile))
                unlocker.Unlock(path);
        }

        /// <summary>
        /// Lists the files that could not be written as dependencies of a document.
        /// </summary>
        public void ShowDependenciesErrors(string pathName, Utility util)
        {
            // Each error contributes only its Path; the dialog's result is ignored because nothing
            // follows it.
            var rows = util.GetErrors(pathName).Select(f => new object[] { f.Path }).ToList();
            DataGridView grid;
            ShowList(Resources.Errors + " - " + pathName, new DataGridViewColumn[] { Utility.CreateNewTextColumn("Path", Resources.Path, 600) }, rows, out grid);
        }

        /// <summary>
        /// Asks for a folder and an extension, lists the documents there without dependencies and
        /// calculates the dependencies of those picked.
        /// </summary>
        public void ShowNoDependencies(object dependencies, Utility util, IList<string> extensions)
        {
            string folder = Utility.DriveDirectory();
            // FirstOrDefault gives null on an empty list, which leaves no extension selected, so
            // AskFolderAndExtension then returns false.
            string extension = extensions.FirstOrDefault();
            if (!AskFolderAndExtension(extensions, ref folder, ref extension)) return;

            // TrimEnd drops trailing backslashes, e.g. D:\Docs\ becomes D:\Docs, before the
            // search; a null result ends quietly, while an empty one gets a message.
            List<Utility.FileInfo> documents = util.GetDocumentsWithNoDependencies(folder.TrimEnd('\\'), extension);
            if (documents == null) return;
            if (documents.Count == 0)
            {
                MessageBox.Show(Resources.ThereAreNoDocumentsOfThisTypeWithoutDependencies, Resources.NoDoucumentsLackDependenciesFound);
                return;
            }
            // Returned paths lack the drive letter, so the first two characters of the drive
            // directory are prefixed: with drive directory D:\Vault and path \Vault\a.doc, the row
            // shows D:\Vault\a.doc.
            var paths = documents.Select(d => Utility.DriveDirectory().Substring(0, 2) + d.Path).ToList();
            // The cast to dynamic resolves DoCalculateDependencies at run time, so a missing
            // method fails only when the first checked path is processed.
            foreach (string path in Pick(Resources.DocumentsWithNoDependencies, Resources.DependenciesCaption, paths, null, null))
                ((dynamic)dependencies).DoCalculateDependencies(path);
        }

        /// <summary>
        /// Lets the user pick which where-used documents change, then points their references at
        /// the new name (Rename) or at a file the user picks (Replace).
        /// </summary>
        public void ShowReplacements(object dependencies, string pathName, List<string> whereUsed, Utility util, string newName)
        {
            // As in ShowNoDependencies, only paths starting with a backslash get the drive prefix;
            // paths that already have a drive letter pass unchanged.
            var paths = whereUsed.Select(p => p.StartsWith("\\") ? Utility.DriveDirectory().Substring(0, 2) + p : p).ToList();
            // An empty newName means Replace mode and any other value Rename mode; the title and
            // the check-box header follow that choice.
            string title = (newName == "" ? Resources.ReplaceCaption : Resources.RenameCaption) + " - " + pathName;
            List<string> picked = Pick(title, newName == "" ? Resources.Replace : Resources.Rename, paths, null, null);
            // With nothing checked, or on Cancel, the method ends before any file dialog opens.
            if (picked.Count == 0) return;
            string newPath = newName;
            // In Replace mode the new target comes from an open-file dialog; cancelling it leaves
            // every reference untouched.
            if (newPath == "")
            {
                using (var ofd = new OpenFileDialog())
                {
                    ofd.Title = Resources.SelectAFileToReplace;
                    if (ofd.ShowDialog() != DialogResult.OK) return;
                    newPath = ofd.FileName;
                }
            }
            // Each checked document gets RenameThisReference with pathName as the old path and
            // newPath as the new one, late-bound like DoCalculateDependencies.
            foreach (string document in picked)
                ((dynamic)dependencies).RenameThisReference(document, pathName, newPath);
        }

        /// <summary>
        /// Lists paths with a check box each (and, given a reader, one more column); returns the
        /// paths checked when OK is pressed.
        /// </summary>
        private List<string> Pick(string title, string pickHeader, List<string> paths, string extraHeader, Func<string, string> extra)
        {
            var columns = new List<DataGridViewColumn> { Utility.CreateNewCheckBoxColumn(PickColumn, pickHeader, 80), Utility.CreateNewTextColumn("Path", Resources.Path, 500) };
            if (extra != null) columns.Add(Utility.CreateNewTextColumn("Extra", extraHeader, 160));
            // A null paths list is treated as empty; each row starts unchecked, and the extra
            // reader, when given, is called once per path.
            var rows = (paths ?? new List<string>()).Select(p => extra == null ? new object[] { false, p } : new object[] { false, p, extra(p) }).ToList();
            DataGridView grid;
            if (ShowList(title, columns.ToArray(), rows, out grid) != DialogResult.OK) return new List<string>();
            // Convert.ToBoolean reads the check-box cell holding the bool the user toggled; rows
            // come back in grid order.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToBoolean(r.Cells[PickColumn].Value)).Select(r => r.Cells["Path"].Value.ToString()).ToList();
        }

        private static DialogResult ShowList(string title, DataGridViewColumn[] columns, List<object[]> rows, out DataGridView grid)
        {
            // A new form is built on each call; the grid is handed back through out so the caller
            // can read selections after ShowDialog returns.
            var form = new Form { Text = title, Name = "frmPathList", Width = 820, Height = 420, StartPosition = FormStartPosition.CenterParent };
            grid = new DataGridView { Name = "dgvList", Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            grid.Columns.AddRange(columns);
            foreach (var row in rows) grid.Rows.Add(row);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var cmdCancel = new Button { Name = "cmdCancel", Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
            var cmdOK = new Button { Name = "cmdOK", Text = Resources.OK, DialogResult = DialogResult.OK };
            // With right-to-left flow, Cancel, added first, sits at the right edge, and OK sits to
            // its left.
            buttons.Controls.Add(cmdCancel);
            buttons.Controls.Add(cmdOK);
            // The grid is added before the button panel, so the panel docks to the bottom first
            // and the grid fills only the space left above it.
            form.Controls.Add(grid);
            form.Controls.Add(buttons);
            // Enter presses OK and Escape presses Cancel, each closing the dialog with its
            // button's DialogResult.
            form.AcceptButton = cmdOK;
            form.CancelButton = cmdCancel;
            return form.ShowDialog();
        }

        private static bool AskFolderAndExtension(IList<string> extensions, ref string folder, ref string extension)
        {
            using (var form = new Form { Text = Resources.DocumentsWithNoDependencies, Name = "frmNoDependencies", Width = 560, Height = 170, StartPosition = FormStartPosition.CenterParent })
            {
                var lblFolder = new Label { Text = Resources.PickFolderForSearchFor, Left = 10, Top = 12, Width = 200 };
                var txtFolder = new TextBox { Name = "txtFolder", Text = folder, Left = 210, Top = 10, Width = 240 };
                var cmdBrowse = new Button { Text = "...", Left = 455, Top = 8, Width = 40 };
                cmdBrowse.Click += (s, e) =>
                {
                    using (var fbd = new FolderBrowserDialog { Description = Resources.PickFolderForSearchFor, SelectedPath = txtFolder.Text })
                        if (fbd.ShowDialog() == DialogResult.OK) txtFolder.Text = fbd.SelectedPath;
                };
                var lblExtension = new Label { Text = Resources.ExtensionToSearchFor, Left = 10, Top = 45, Width = 200 };
                // DropDownList style lets the user choose only listed extensions, so SelectedItem
                // is either one of them or null.
                var cmbExtension = new ComboBox { Name = "cmbExtension", Left = 210, Top = 42, Width = 100, DropDownStyle = ComboBoxStyle.DropDownList };
                foreach (string e in extensions) cmbExtension.Items.Add(e);
                cmbExtension.SelectedItem = extension;
                var cmdOK = new Button { Name = "cmdOK", Text = Resources.OK, DialogResult = DialogResult.OK, Left = 360, Top = 80 };
                var cmdCancel = new Button { Name = "cmdCancel", Text = Resources.Cancel, DialogResult = DialogResult.Cancel, Left = 445, Top = 80 };
                form.Controls.AddRange(new Control[] { lblFolder, txtFolder, cmdBrowse, lblExtension, cmbExtension, cmdOK, cmdCancel });
                form.AcceptButton = cmdOK;
                form.CancelButton = cmdCancel;
                // Cancel returns false and leaves folder and extension unchanged; the typed folder
                // text is taken as is, without checks.
                if (form.ShowDialog() != DialogResult.OK) return false;
                folder = txtFolder.Text;
                extension = cmbExtension.SelectedItem as string;
                // OK with no extension chosen also returns false, so callers can rely on a
                // non-null extension whenever true comes back.
                return extension != null;
            }
        }
    }
}
