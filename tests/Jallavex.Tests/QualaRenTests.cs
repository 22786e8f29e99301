/*
 * Drives QualaRen's Utility, its CheckInOut helper and its forms against the fixture's web
 * service, signed in through the registry token that NewUtility authenticates with. Tests create
 * files on disk in fixture folders, often turning them into vaults through the Drive proxy. They
 * then call Utility methods or open forms, and answer the modal dialogs through Dialogs, matched
 * by form name or caption. Results are checked through Utility's own queries and through the state
 * the service records (versions, messages, sequences). Grid and control clicks are raised by
 * reflection on the controls' protected On methods, since no user is there to click.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;
using Jallavex.Web.API.BE.Client;
using Microsoft.Win32;
using QualaRen;
using Xunit;

namespace Jallavex.Tests
{
    /// <summary>QualaRen's jobs against the service and Drive client stand-ins.</summary>
    [Collection("StandIn")]
    public class QualaRenTests
    {
        private readonly StandInFixture fixture;

        public QualaRenTests(StandInFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// A Utility as the add-in makes it, signed in. The test host's command line can't carry
        /// "/JallavexServer", so the web API address is set the way that option sets it.
        /// </summary>
        public static Utility NewUtility()
        {
            // The static Constants.ApiBaseAddress is set first. Utility's private "client"
            // HttpClient is then reached by reflection and given the server plus the documents
            // path as its base address.
            var util = new Utility();
            Constants.ApiBaseAddress = StandInFixture.Server;
            var client = (HttpClient)typeof(Utility).GetField("client", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(util);
            client.BaseAddress = new Uri(Constants.ApiBaseAddress + Constants.JallavexDocuments);
            // authenticate must succeed. It fills the static ApplSession, which VaultWith and the
            // other tests read.
            Assert.True(new JallavexAuthentication().authenticate());
            // Sets DependencyKey to the key Utility itself gives as SEDependencyKey.
            util.DependencyKey = util.SEDependencyKey;
            return util;
        }

        /// <summary>A vault folder holding the given files; returns the folder's drive path.</summary>
        private string VaultWith(string prefix, params string[] files)
        {
            string folder = fixture.NewFolder(prefix);
            // Each file's content is its own name, so a later content check can tell which copy
            // came back.
            foreach (string file in files) File.WriteAllText(StandInFixture.Disk(folder + "\\" + file), file);
            var drive = new JallavexClient.Drive(StandInFixture.Server + "Drive.svc");
            // The folder id comes from Utility.GetFileId and the token from ApplSession, so
            // NewUtility must have run before this.
            Assert.Equal("OK", drive.SetFolderAsVault(ApplSession.SessionToken, Guid.Parse(Utility.GetFileId(folder))).ResponseStatus);
            return folder;
        }

        private static void CommentAndOk(Form form)
        {
            // The comment typed here is later found on the version the service records.
            Dialogs.Find<TextBox>(form, "txtComment").Text = "changed by test";
            Dialogs.Press(form, "cmdOK");
        }

        /// <summary>A mouse click on a grid cell, as the user makes it.</summary>
        private static void ClickCell(DataGridView grid, string column, int row)
        {
            // Calls OnCellMouseClick and then OnCellClick with a left click on the column's index,
            // so handlers on both events run as for a real click.
            int index = grid.Columns[column].Index;
            var mouse = new DataGridViewCellMouseEventArgs(index, row, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { mouse });
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(index, row) });
        }

        private static void Click(Control control)
        {
            // Raises the control's Click handlers through the protected OnClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void AuthenticationFillsTheSessionFromTheRegistryToken()
        {
            NewUtility();
            Assert.False(string.IsNullOrEmpty(ApplSession.SessionToken));
            Assert.Equal("anna@acme.test", ApplSession.SessionUserId);
            Assert.Equal("1001", ApplSession.OrgId);

            // The current Token and Organization are saved first, so the finally block can put
            // them back.
            var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Jallavex\Jallavex Drive");
            string token = (string)key.GetValue("Token"), organization = (string)key.GetValue("Organization");
            try
            {
                // A token the service rejects makes authenticate fail and leaves the session token
                // empty.
                key.SetValue("Token", "1001_not-a-drive-token");
                Assert.False(new JallavexAuthentication().authenticate());
                Assert.True(string.IsNullOrEmpty(ApplSession.SessionToken));

                // Keeps only the part after the first underscore, so "1001_xyz" would become
                // "xyz", and removes Organization. Without both parts, authenticate fails.
                key.SetValue("Token", token.Substring(token.IndexOf('_') + 1));
                key.DeleteValue("Organization", false);
                Assert.False(new JallavexAuthentication().authenticate());
            }
            finally
            {
                // Restores the values and signs in again, so later tests find a working session.
                if (organization != null) key.SetValue("Organization", organization);
                key.SetValue("Token", token);
                new JallavexAuthentication().authenticate();
            }
        }

        [Fact]
        public void CheckOutThenCheckInNeedsAVaultFileAndRecordsAVersion()
        {
            var util = NewUtility();
            string folder = VaultWith("CheckOut", "a.asm");
            string file = folder + "\\a.asm", outside = fixture.NewFolder("Plain") + "\\b.par";
            File.WriteAllText(StandInFixture.Disk(outside), "b");

            // Check-in dialogs get a comment and OK; any other modal form is closed and its name
            // and caption are recorded in Shown.
            using (var dialogs = new Dialogs().On("frmCheckin", CommentAndOk))
            {
                Assert.Equal("OK", util.CheckInOut.CheckOutDoc(file, "", false));
                Assert.True(util.CheckInOut.IsDocCheckedOutByUser(file));
                Assert.Contains(file, util.GetDocumentsCheckedOutByMe());
                Assert.True(util.CheckInOut.CheckIn(file, "", false));
                Assert.False(util.CheckInOut.IsDocCheckedOut(file));

                // A file outside a vault gives "Failed" and a folder gives "Error Code". Each also
                // shows its own message box, which the asserts below find in Shown.
                Assert.Equal("Failed", util.CheckInOut.CheckOutDoc(outside, "", false));
                Assert.Equal("Error Code", util.CheckInOut.CheckOutDoc(folder, "", false));
                Assert.Contains("MessageBoxForm: " + Resources.FileNotInVault, dialogs.Shown);
                Assert.Contains("MessageBoxForm: " + Resources.FoldersCannotBeCheckedOut, dialogs.Shown);
            }
            // One check-out and check-in leave versions 1 and 2, the second current. The comment
            // is stored on the service's record at index 1.
            var versions = util.RetrieveFileVersions(file);
            Assert.Equal(new[] { "1", "2" }, versions.Select(v => v.VersionNumber));
            Assert.True(versions[1].IsCurrent);
            Assert.Equal("changed by test", fixture.StandIn.State.Versions[Guid.Parse(Utility.GetFileId(file))][1].Comment);
        }

        [Fact]
        public void DependenciesComeBackAsDependenciesAndWhereUsed()
        {
            var util = NewUtility();
            // rel is the path without its first two characters, as the service reports paths.
            string folder = fixture.NewFolder("Deps"), rel = folder.Substring(2);
            foreach (string name in new[] { "a.asm", "b.par", "c.par" }) File.WriteAllText(StandInFixture.Disk(folder + "\\" + name), name);
            var names = new SortedList();
            string fileName = "";
            // b.par is added twice and c.par once. WriteOutMember stores them as a.asm's
            // dependencies, and they come back with counts 2 and 1.
            util.AddOrUpdateNameList(names, folder + "\\b.par", ref fileName);
            util.AddOrUpdateNameList(names, folder + "\\b.par", ref fileName);
            util.AddOrUpdateNameList(names, folder + "\\c.par", ref fileName);
            util.WriteOutMember(folder + "\\a.asm", names, 2, false);

            var dependencies = util.GetDependenciesFromPath(folder + "\\a.asm");
            Assert.Equal(new[] { rel + "\\b.par:2", rel + "\\c.par:1" }, dependencies.Select(d => d.Path + ":" + d.Count).OrderBy(p => p));
            // WhereUsed is the reverse lookup: b.par is used only by a.asm.
            Assert.Equal(rel + "\\a.asm", util.WhereUsed(folder + "\\b.par").Single().Path);

            // A fresh error list. A path outside the drive is refused and adds one error, which
            // DisplayErrorList shows as a one-row list.
            util.CreateNewErrorList();
            Assert.False(util.IsDriveDirectory("/tmp/elsewhere.par"));
            Assert.Equal(1, util.GetErrorCount());
            int rows = -1;
            using (new Dialogs().On("frmPathList", f => { rows = Dialogs.Find<DataGridView>(f, "dgvList").Rows.Count; f.Close(); }))
                util.DisplayErrorList(folder + "\\a.asm");
            Assert.Equal(1, rows);

            var form = new frmManageDependencies(null, util, Utility.TypeOfDisplay.Dependencies, 0, folder + "\\a.asm");
            form.Show();
            // DoEvents lets the shown form's load handlers fill the grid before it is read.
            Application.DoEvents();
            var grid = Dialogs.Find<DataGridView>(form, "dgvDependencies");
            Assert.Equal(2, grid.Rows.Count);
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name0"].Value == "b.par").Cells["Name0"].Selected = true;
            ClickCell(grid, "Eye0", 0);
            // The message is checked against whatever file row 0 holds, not against the selected
            // b.par row.
            Assert.EndsWith("Viewer opened for " + rel + "\\" + grid.Rows[0].Cells["Name0"].Value + " by Anna Berg", fixture.StandIn.State.Messages.Last());
            using (var dialogs = new Dialogs())
            {
                // Insert opens exactly one dialog, which Dialogs closes.
                form.OnInsert_Dependencies(null, EventArgs.Empty);
                Assert.StartsWith("DialogForm", dialogs.Shown.Single());
            }

            var whereUsed = new frmManageDependencies(null, util, Utility.TypeOfDisplay.WhereUsed, 2, folder + "\\b.par");
            whereUsed.Show();
            Application.DoEvents();
            // Typing text whose case differs from a.asm must still select row 0, the only user of
            // b.par.
            Dialogs.Find<TextBox>(whereUsed, "txtSearch2").Text = "A.A";
            Assert.True(Dialogs.Find<DataGridView>(whereUsed, "dgvWhereUsed").Rows[0].Selected);
            whereUsed.Close();

            // The first delete removes the selected b.par, leaving c.par. Selecting row 0 and
            // deleting again empties the grid.
            form.OnDelete_Dependencies(null, EventArgs.Empty);
            Assert.Equal(rel + "\\c.par", util.GetDependenciesFromPath(folder + "\\a.asm").Single().Path);
            grid.Rows[0].Cells["Name0"].Selected = true;
            form.OnDelete_Dependencies(null, EventArgs.Empty);
            Assert.Empty(grid.Rows);
            form.Close();
        }

        [Fact]
        public void RevisionsAreAddedListedAndDeletedInTheManageForm()
        {
            var util = NewUtility();
            string file = VaultWith("Rev", "a.asm") + "\\a.asm";
            var form = new frmManageDependencies(null, util, Utility.TypeOfDisplay.Revisions, 1, file);
            form.Show();
            Application.DoEvents();
            string suggested = null;
            // The add-revision dialog's suggested text is captured before the comment and OK are
            // given.
            using (new Dialogs().On("frmAddRevision", f => { suggested = Dialogs.Find<TextBox>(f, "txtRevision").Text; CommentAndOk(f); }))
                Dialogs.Find<Button>(form, "cmdAddRevisions").PerformClick();

            // The first suggestion is "A". Once A exists, the next suggestion is "B".
            Assert.Equal("A", suggested);
            var grid = Dialogs.Find<DataGridView>(form, "dgvRevisions");
            Assert.Equal("A", grid.Rows[0].Cells["Revision1"].Value);
            Assert.Equal("Anna Berg", util.Revisions(file).Single().Owner);
            Assert.Equal("B", util.GetRevisionSuggestion(file));

            // Downloads land in the user profile's Downloads folder. The folder is created and any
            // old copy deleted, so the read below sees this download.
            string downloaded = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", "a.asm");
            Directory.CreateDirectory(Path.GetDirectoryName(downloaded));
            File.Delete(downloaded);
            // The file changes after the revision, so content "a.asm" shows that the revision's
            // copy, not the current file, was downloaded.
            File.WriteAllText(StandInFixture.Disk(file), "changed after the revision");
            ClickCell(grid, "Download1", 0);
            Assert.Equal("a.asm", File.ReadAllText(downloaded));
            ClickCell(grid, "Eye1", 0);
            Assert.Contains("Viewer opened for revision A of " + file.Substring(2), fixture.StandIn.State.Messages.Last());

            grid.ClearSelection();
            // Selecting the revision row and deleting leaves the file with no revisions.
            grid.Rows[0].Cells["Revision1"].Selected = true;
            form.OnDelete_Revisions(null, EventArgs.Empty);
            Assert.Empty(util.Revisions(file));
            form.Close();
        }

        [Fact]
        public void LockedAndCheckedOutListsReleaseThePickedFiles()
        {
            var util = NewUtility();
            string folder = VaultWith("Lists", "a.asm", "b.asm");
            string a = folder + "\\a.asm", b = folder + "\\b.asm";

            // Locking marks only a, credits this user with the lock and puts a in this user's
            // locked list.
            util.Lock(a);
            Assert.True(util.IsFileLocked(a));
            Assert.False(util.IsFileLocked(b));
            Assert.Equal("Anna Berg", util.UserWhoLockedFile(a));
            Assert.True(util.DidThisUserLockFile(a));
            Assert.Contains(a, util.GetDocumentsLockedByMe());
            using (new Dialogs().On("frmPathList", Dialogs.PickAll))
                util.UnlockList();
            Assert.False(util.IsFileLocked(a));

            util.CheckInOut.CheckOutDoc(b, "", false);
            using (new Dialogs().On("frmPathList", Dialogs.PickAll).On("frmCheckin", CommentAndOk))
                util.CheckInOut.CheckInList();
            Assert.DoesNotContain(b, util.GetDocumentsCheckedOutByMe());
            Assert.Equal(2, util.RetrieveFileVersions(b).Count);

            int rows = -1;
            using (new Dialogs().On("frmPathList", f => { rows = Dialogs.Find<DataGridView>(f, "dgvList").Rows.Count; f.Close(); }))
                Assert.Null(new DisplayPathListContents().ShowVersions(b, util));
            Assert.Equal(2, rows);
        }

        [Fact]
        public void DocumentsWithoutDependenciesAreFoundBelowAFolder()
        {
            var util = NewUtility();
            string folder = fixture.NewFolder("NoDeps"), rel = folder.Substring(2);
            foreach (string name in new[] { "x.asm", "y.asm", "z.par" }) File.WriteAllText(StandInFixture.Disk(folder + "\\" + name), name);
            var names = new SortedList();
            string fileName = "";
            util.AddOrUpdateNameList(names, folder + "\\z.par", ref fileName);
            // z.par becomes a dependency of y.asm. Among the asm files only x.asm has none, and
            // z.par is left out by the extension filter.
            util.WriteOutMember(folder + "\\y.asm", names, 2, false);

            Assert.Equal(rel + "\\x.asm", util.GetDocumentsWithNoDependencies(folder, "asm").Single().Path);
            using (var dialogs = new Dialogs())
            {
                // Over the whole drive directory the call returns null and shows exactly one
                // message box.
                Assert.Null(util.GetDocumentsWithNoDependencies(Utility.DriveDirectory(), "asm"));
                Assert.Single(dialogs.Shown);
            }
        }

        [Fact]
        public void SequencesAreCreatedUsedAndDeletedThroughTheNumberGenerator()
        {
            NewUtility();
            // A new name on each run, containing "&", so it never meets a sequence left in the
            // fixture's state.
            string name = "R&D-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var form = new frmNumberGenerator("Part", "Part1");
            form.Show();
            Click(Dialogs.Find<CheckBox>(form, "chkUseSequence"));
            Dialogs.Find<ComboBox>(form, "cmbSequenceTitle").Text = name;
            Dialogs.Find<TextBox>(form, "txtSequencePrefix").Text = "P-";
            Dialogs.Find<TextBox>(form, "txtSequenceNumber").Text = "100";
            // Creating stores the prefix for the name and leaves 100 in the number box.
            Dialogs.Find<Button>(form, "cmdCreate").PerformClick();
            Assert.Equal("P-", fixture.StandIn.State.Sequences[name].Prefix);
            Assert.Equal("100", Dialogs.Find<TextBox>(form, "txtSequenceNumber").Text);

            Dialogs.Find<CheckBox>(form, "cbxLock").Checked = true;
            // With cbxLock checked, each press writes prefix plus number into txtName and moves
            // the number on: P-100 then 101 shown, and the next press gives P-101.
            Dialogs.Find<Button>(form, "cmdGetNextSequence").PerformClick();
            Assert.Equal("P-100", Dialogs.Find<TextBox>(form, "txtName").Text);
            Assert.Equal("101", Dialogs.Find<TextBox>(form, "txtSequenceNumber").Text);
            Dialogs.Find<Button>(form, "cmdGetNextSequence").PerformClick();
            Assert.Equal("P-101", Dialogs.Find<TextBox>(form, "txtName").Text);

            // A second dialog lists the sequence, is refused a duplicate and keeps a typed name.
            var typed = new frmNumberGenerator("Part", "Part1");
            typed.Show();
            Click(Dialogs.Find<CheckBox>(typed, "chkUseSequence"));
            // A second form reads the stored sequence, whose number shows as 101. Creating it
            // again is refused, so the title list keeps a single item.
            Assert.Equal("101", Dialogs.Find<TextBox>(typed, "txtSequenceNumber").Text);
            Dialogs.Find<Button>(typed, "cmdCreate").PerformClick();
            Assert.Single(Dialogs.Find<ComboBox>(typed, "cmbSequenceTitle").Items);
            Dialogs.Find<TextBox>(typed, "txtObjectName").Text = "Bracket-7";
            Dialogs.Find<Button>(typed, "cmdGetNextSequence").PerformClick();
            Dialogs.Find<Button>(typed, "cmdOK").PerformClick();
            // With a typed object name, OK returns that name in Tag instead of a sequence value.
            Assert.Equal("Bracket-7", typed.Tag);
            // Deleting needs a Yes in the confirm box, and the sequence then leaves the fixture's
            // state.
            using (new Dialogs().On(Resources.ConfirmDelete, f => Dialogs.Press(f, "Yes")))
                Dialogs.Find<Button>(form, "cmdDeleteCurrentSequence").PerformClick();
            Assert.False(fixture.StandIn.State.Sequences.ContainsKey(name));

            // The first form still returns its last name, P-101, after the sequence is deleted.
            Dialogs.Find<Button>(form, "cmdAcceptName").PerformClick();
            Dialogs.Find<Button>(form, "cmdOK").PerformClick();
            Assert.Equal("P-101", form.Tag);
        }

        [Fact]
        public void FileSaveNotifyFollowsTheVaultState()
        {
            var util = NewUtility();
            string folder = VaultWith("Save", "a.asm", "b.asm");
            string a = folder + "\\a.asm", b = folder + "\\b.asm", plain = fixture.NewFolder("Free") + "\\p.par";
            File.WriteAllText(StandInFixture.Disk(plain), "p");

            // A path outside the drive and a file in a plain folder both give 0. A new file in a
            // vault gives 1.
            Assert.Equal(0, util.FileSaveNotify("/tmp/elsewhere.par"));
            Assert.Equal(0, util.FileSaveNotify(plain));
            Assert.Equal(1, util.FileSaveNotify(folder + "\\new.asm"));

            util.AddNameToList(a);
            // Once a is in the name list, saving it while not checked out asks first. Answering No
            // gives 0.
            using (new Dialogs().On(Resources.NotCheckedOut, f => Dialogs.Press(f, "No")))
                Assert.Equal(0, util.FileSaveNotify(a));
            // A write time five minutes ahead makes the file look changed. Refusing to go on then
            // gives -1.
            File.SetLastWriteTimeUtc(StandInFixture.Disk(a), DateTime.UtcNow.AddMinutes(5));
            using (new Dialogs().On(Resources.FileHasChanged, f => Dialogs.Press(f, "No")))
                Assert.Equal(-1, util.FileSaveNotify(a));
            // Yes to both questions plus a comment gives 0 and checks the file in, which makes
            // version 2.
            using (new Dialogs().On(Resources.FileHasChanged, f => Dialogs.Press(f, "Yes")).On(Resources.NotCheckedOut, f => Dialogs.Press(f, "Yes")).On("frmCheckin", CommentAndOk))
                Assert.Equal(0, util.FileSaveNotify(a));
            Assert.Equal(2, util.RetrieveFileVersions(a).Count);

            // A file this user has checked out saves with 0 and no dialog.
            util.CheckInOut.CheckOutDoc(a, "", false);
            Assert.Equal(0, util.FileSaveNotify(a));

            var drive = new JallavexClient.Drive(StandInFixture.Server + "Drive.svc");
            string ben = new JallavexClient.Access(StandInFixture.Server + "Access.svc").Authenticate("", "ben@acme.test", "ben-pass").Token;
            // The second user checks b out directly through the proxy. Saving b then gives -1 and
            // a message box saying another user has it.
            drive.CheckOutDocument(ben, Guid.Parse(Utility.GetFileId(b)), Guid.Empty, "");
            using (var dialogs = new Dialogs())
            {
                Assert.Equal(-1, util.FileSaveNotify(b));
                Assert.Contains("MessageBoxForm: " + Resources.CheckedOutByOther, dialogs.Shown);
            }
        }
    }
}
