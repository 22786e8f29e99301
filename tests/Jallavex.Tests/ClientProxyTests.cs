/*
 * Runs the Access and Drive service proxies, both the JallavexAccessClient/JallavexDriveClient
 * classes and the nested JallavexClient.Access/Drive ones, against the server the shared fixture
 * hosts, and asserts the ResponseStatus of each call. Each test signs in through SignIn to get a
 * token. Most then build a folder holding one file through FolderWithFile, which writes the file
 * straight to disk and reads the server-side ids back from the drive structure. The "StandIn"
 * collection shares one fixture, its disk and its recorded state among the test classes. Some
 * tests read that state (pins, messages) to check what a call changed.
 */
using System;
using System.IO;
using System.Linq;
using Jallavex.Web.API.BE.Base;
using Jallavex.Web.API.BE.Client;
using Jallavex.Web.API.BE.Entities;
using Jallavex.Web.API.BE.Entities.Shared;
using Xunit;

namespace Jallavex.Tests
{
    /// <summary>The proxies of Jallavex.Web.API.BE against the service stand-in.</summary>
    [Collection("StandIn")]
    public class ClientProxyTests
    {
        /// <summary>
        /// Both service addresses are built on the fixture's base server address, so every proxy
        /// here reaches the same server.
        /// </summary>
        private const string AccessAddress = StandInFixture.Server + "Access.svc";
        private const string DriveAddress = StandInFixture.Server + "Drive.svc";
        /// <summary>
        /// Gives access to new folders on disk and to the state the service records, such as pins
        /// and messages.
        /// </summary>
        private readonly StandInFixture fixture;

        /// <summary>
        /// xUnit injects the collection fixture, so every class in the "StandIn" collection gets
        /// the same instance.
        /// </summary>
        public ClientProxyTests(StandInFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Returns only the token and never looks at the response status, so callers rely on the
        /// credentials being accepted.
        /// </summary>
        private static string SignIn(string user, string password)
        {
            return new JallavexClient.Access(AccessAddress).Authenticate("", user, password).Token;
        }

        /// <summary>Makes a folder holding one file; returns the folder and file ids.</summary>
        private Tuple<Guid, Guid, string> FolderWithFile(JallavexDriveClient drive, string token, string prefix)
        {
            // The fixture path returned here is later passed through StandInFixture.Disk to reach
            // the real location on disk.
            string folder = fixture.NewFolder(prefix);
            // The file is written directly to disk, not through the API. The structure fetched
            // next must list it, and that is how the test learns the ids the service gave the
            // folder and the file.
            File.WriteAllText(StandInFixture.Disk(folder + "\\a.par"), "part");
            var root = drive.RetrieveDriveStructure(token).Root;
            // Single throws unless exactly one root folder carries this name and it holds exactly
            // one document. The first three characters of the fixture path are dropped so the path
            // compares equal to the Name the structure reports.
            var driveFolder = root.Folders.Single(f => f.Name == folder.Substring(3));
            // Item1 is the folder id, Item2 the file id and Item3 the fixture path, which later
            // steps use to reach the folder on disk.
            return Tuple.Create(driveFolder.ID, driveFolder.Documents.Single().ID, folder);
        }

        [Fact]
        public void SignInGivesATokenAndFailsOnWrongPasswordOrDownService()
        {
            // A good sign-in must give OK, a non-empty token, the user's record and exactly one
            // organization, 1001.
            var access = new JallavexAccessClient(AccessAddress);
            var ok = access.Authenticate("", "anna@acme.test", "anna-pass");
            Assert.Equal(ResponseStatuses.OK, ok.ResponseStatus);
            Assert.False(string.IsNullOrEmpty(ok.Token));
            Assert.Equal("anna@acme.test", ok.User.EmailAddress);
            Assert.Equal(1001, ok.Organizations.Single().OrganizationIdentifier);

            // A wrong password must come back as FAILED with an error message, not as an
            // exception.
            var wrong = access.AuthenticateJson("", "anna@acme.test", "nope");
            Assert.Equal(ResponseStatuses.FAILED, wrong.ResponseStatus);
            Assert.NotNull(wrong.ErrorMessage);

            // Login takes an organization id and a drive token. The same token is accepted for
            // organization 1001 and refused for 1002.
            Assert.Equal(ResponseStatuses.OK, access.LoginJson("1001", "anna-drive-token").ResponseStatus);
            Assert.Equal(ResponseStatuses.FAILED, access.Login("1002", "anna-drive-token").ResponseStatus);

            // When the call to the address fails, the proxy returns null instead of throwing.
            Assert.Null(new JallavexAccessClient("http://127.0.0.1:8099/Jallavex.Web.API/Access.svc").Authenticate("", "anna@acme.test", "anna-pass"));

            // An event log whose "Jallavex" source is missing and may not be created still leaves null.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:/proc/jallavex-eventlog");
            // The variable is process-wide, so the finally block clears it and later tests in the
            // same process do not inherit this event log setting.
            try
            {
                Assert.Null(new JallavexAccessClient("http://127.0.0.1:8099/Jallavex.Web.API/Access.svc").Authenticate("", "anna@acme.test", "anna-pass"));
                // The nested-class proxy must also give null, here on Login.
                Assert.Null(new JallavexClient.Access("http://127.0.0.1:8099/Jallavex.Web.API/Access.svc").Login("1001", "anna-drive-token"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
            }
        }

        [Fact]
        public void SecondStepVerifiesOnlyTheMailedPin()
        {
            var access = new JallavexClient.Access(AccessAddress);
            string token = SignIn("anna@acme.test", "anna-pass");
            // The second step gets the token and a list of tokens. It must report the signed-in
            // user and leave a pin for this token in the fixture's state.
            var step = access.UserAuthenticationSecondStep(token, new[] { token });
            Assert.Equal("anna@acme.test", step.UserEmail);
            // The pin is read from the fixture's state, so the test knows the right value without
            // a mail.
            string pin = fixture.StandIn.State.Pins[token];

            // Builds a code that is sure to differ from the real pin: "111111" when the pin is
            // "000000", otherwise "000000". The rejection therefore never depends on chance.
            Assert.False(access.UserAuthenticationSecondStepValidate(token, pin == "000000" ? "111111" : "000000").verified);
            Assert.True(access.UserAuthenticationSecondStepValidate(token, pin).verified);
            // An unknown token must fail rather than return a user.
            Assert.Equal(ResponseStatuses.FAILED, access.UserAuthenticationSecondStep("no-such-token").ResponseStatus);
        }

        [Fact]
        public void ForgotPasswordFailsForUnknownUser()
        {
            var access = new JallavexAccessClient(AccessAddress);
            // Only an address the service knows gives OK; an unknown one gives FAILED.
            Assert.Equal(ResponseStatuses.OK, access.ForgotPassword("ben@acme.test").ResponseStatus);
            Assert.Equal(ResponseStatuses.FAILED, access.ForgotPassword("nobody@acme.test").ResponseStatus);
        }

        [Fact]
        public void StructureShowsTheDriveFolders()
        {
            string token = SignIn("anna@acme.test", "anna-pass");
            var drive = new JallavexDriveClient(DriveAddress);
            var ids = FolderWithFile(drive, token, "Struct");
            // The subfolder is made on disk directly, so the folder structure must reflect what is
            // on disk.
            Directory.CreateDirectory(StandInFixture.Disk(ids.Item3 + "\\Sub"));

            Assert.Equal(ResponseStatuses.OK, drive.PrepareDriveStructure(token).ResponseStatus);
            Assert.Equal(ResponseStatuses.OK, drive.PrepareDriveFolderStructureJson(token, ids.Item1).ResponseStatus);
            // The folder is asked for by its id as a string. It must list exactly the new
            // subfolder and the one file.
            var folder = drive.RetrieveFolderStructure(token, ids.Item1.ToString()).Root;
            Assert.Equal("Sub", folder.Folders.Single().Name);
            Assert.Equal("a.par", folder.Documents.Single().Name);
            // Asking for a file's structure returns its parent folder as Root, holding only that
            // file. Root.ID is therefore the folder id, and its single document is the file.
            var file = drive.RetrieveFileStructureJson(token, ids.Item2.ToString()).Root;
            Assert.Equal(ids.Item1, file.ID);
            Assert.Equal(ids.Item2, file.Documents.Single().ID);
            // A bad token gives FAILED instead of an exception.
            Assert.Equal(ResponseStatuses.FAILED, drive.RetrieveDriveStructure("bad-token").ResponseStatus);
        }

        [Fact]
        public void CheckOutAndInNeedAVaultAndRefuseASecondUser()
        {
            // The folder and file are made with the first user's token; the second user exists
            // only to be refused.
            string anna = SignIn("anna@acme.test", "anna-pass"), ben = SignIn("ben@acme.test", "ben-pass");
            var drive = new JallavexClient.Drive(DriveAddress);
            var ids = FolderWithFile(new JallavexDriveClient(DriveAddress), anna, "Vault");

            // Check-out fails before the folder is a vault. SetFolderAsVault also fails when given
            // the file id instead of the folder id.
            Assert.Equal(ResponseStatuses.FAILED, drive.CheckOutDocument(anna, ids.Item2, ids.Item1, "").ResponseStatus);
            Assert.Equal(ResponseStatuses.FAILED, drive.SetFolderAsVault(anna, ids.Item2).ResponseStatus);
            Assert.Equal(ResponseStatuses.OK, drive.SetFolderAsVaultJson(anna, ids.Item1).ResponseStatus);
            // Once the folder is a vault, the first user can check out. The second user can then
            // neither check the file out nor check it in.
            Assert.Equal(ResponseStatuses.OK, drive.CheckOutDocument(anna, ids.Item2, ids.Item1, "").ResponseStatus);
            Assert.Equal(ResponseStatuses.FAILED, drive.CheckOutDocumentJson(ben, ids.Item2, ids.Item1, "").ResponseStatus);
            Assert.Equal(ResponseStatuses.FAILED, drive.CheckInDocument(ben, ids.Item2, ids.Item1, "").ResponseStatus);
            // Only the user holding the check-out can check in, and only once: the repeat fails.
            Assert.Equal(ResponseStatuses.OK, drive.CheckInDocumentJson(anna, ids.Item2, ids.Item1, "").ResponseStatus);
            Assert.Equal(ResponseStatuses.FAILED, drive.CheckInDocument(anna, ids.Item2, ids.Item1, "").ResponseStatus);

            // ResponseData is read dynamically. The single check-in must have raised the version
            // number to 2, and the value is cast to long so both sides of the comparison have the
            // same type.
            var info = (GeneralResponse)drive.RetrieveDocumentInformation(anna, ids.Item2, ids.Item1, "");
            Assert.Equal(2L, (long)((dynamic)info.ResponseData).VersionNumber);
            // After the vault is unset, check-out fails again, as it did before the folder became
            // a vault.
            Assert.Equal(ResponseStatuses.OK, drive.UnSetVaultFolder(anna, ids.Item1).ResponseStatus);
            Assert.Equal(ResponseStatuses.FAILED, drive.CheckOutDocument(anna, ids.Item2, ids.Item1, "").ResponseStatus);
        }

        [Fact]
        public void CreatedDocumentGetsVersionsOnUpload()
        {
            string token = SignIn("anna@acme.test", "anna-pass");
            var drive = new JallavexClient.Drive(DriveAddress);
            var ids = FolderWithFile(new JallavexDriveClient(DriveAddress), token, "Create");
            // A fixed UTC time lets the versions listing below be matched against the time's
            // sortable "s" form.
            var date = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);

            // The document is created in the test folder with the given modification time; the
            // empty Guids and the last argument are passed as given.
            var created = drive.CreateDocumentWithModificatiodDate(token, Guid.Empty, ids.Item1, Guid.Empty, "new.par", "", Guid.Empty, date, 7);
            Assert.Equal(ResponseStatuses.OK, created.ResponseStatus);
            // Creation makes a real file in the folder on disk, and the reported extension has no
            // leading dot.
            Assert.True(File.Exists(StandInFixture.Disk(ids.Item3 + "\\new.par")));
            Assert.Equal("par", created.FileExtension);

            // Completing an upload adds a version, so the number goes from 1 to 2.
            var update = drive.UpdateDocumentOnUploadComplete(token, created.CreatedDocumentId, ids.Item1, Guid.Empty, ids.Item3, "new.par", "");
            Assert.Equal(2, update.VersionNumber);
            var versions = (GeneralResponse)drive.GetDocumentVersions(token, created.CreatedDocumentId);
            Assert.Equal(2, (int)((dynamic)versions.ResponseData).Count);
            // The Versions string must begin with "1," followed by the creation time in "s" form,
            // so version 1 keeps the modification time given at creation.
            Assert.StartsWith("1," + date.ToString("s"), (string)((dynamic)versions.ResponseData).Versions);
            // Creating under a random folder id the service does not know fails.
            Assert.Equal(ResponseStatuses.FAILED, drive.CreateDocument(token, Guid.Empty, Guid.NewGuid(), Guid.Empty, "x.par", "", Guid.Empty, 1).ResponseStatus);
        }

        [Fact]
        public void FoldersAndFilesAreManagedOnDiskKeepingTheirIds()
        {
            string token = SignIn("anna@acme.test", "anna-pass");
            var drive = new JallavexDriveClient(DriveAddress);
            var ids = FolderWithFile(drive, token, "Manage");
            // The real folder on disk. The checks below add forward-slash parts to this path.
            string disk = StandInFixture.Disk(ids.Item3);

            // The new folder comes back as Root, and its ID is what the following rename and move
            // calls use.
            var sub = drive.CreateFolder(token, ids.Item1, Guid.Empty, "Sub", "").Root;
            Assert.True(Directory.Exists(disk + "/Sub"));
            // The rename keeps the id, so the later calls with sub.ID still reach the renamed
            // folder.
            Assert.Equal(ResponseStatuses.OK, drive.RenameFolder(token, Guid.Empty, sub.ID, "Renamed").ResponseStatus);
            Assert.True(Directory.Exists(disk + "/Renamed"));
            Assert.Equal(ResponseStatuses.OK, drive.MoveFile(token, Guid.Empty, ids.Item2, sub.ID, Guid.Empty, Guid.Empty).ResponseStatus);
            Assert.True(File.Exists(disk + "/Renamed/a.par"));
            // Renaming the file keeps its id as well: a lookup by the same id returns the new
            // name.
            Assert.Equal(ResponseStatuses.OK, drive.RenameFileJson(token, Guid.Empty, ids.Item2, "b.par").ResponseStatus);
            Assert.Equal("b.par", drive.RetrieveFileStructure(token, ids.Item2.ToString()).Root.Documents.Single().Name);

            var other = drive.CreateFolderJson(token, ids.Item1, Guid.Empty, "Other", "").Root;
            // Moving a folder into itself is refused, and only after that is the real move done.
            Assert.Equal(ResponseStatuses.FAILED, drive.MoveFolder(token, Guid.Empty, sub.ID, sub.ID, Guid.Empty, Guid.Empty).ResponseStatus);
            Assert.Equal(ResponseStatuses.OK, drive.MoveFolder(token, Guid.Empty, sub.ID, other.ID, Guid.Empty, Guid.Empty).ResponseStatus);
            // Moving Renamed into Other carries its file along, so b.par now lies two levels down.
            Assert.True(File.Exists(disk + "/Other/Renamed/b.par"));
            // Removal deletes from disk too, for the file and then for the folder with what it
            // holds.
            Assert.Equal(ResponseStatuses.OK, drive.RemoveFileFromJallavex(token, ids.Item2).ResponseStatus);
            Assert.False(File.Exists(disk + "/Other/Renamed/b.par"));
            Assert.Equal(ResponseStatuses.OK, drive.RemoveFolderFromJallavexJson(token, other.ID).ResponseStatus);
            Assert.False(Directory.Exists(disk + "/Other"));
        }

        [Fact]
        public void SyncAndWorkStatusShowInTheStructure()
        {
            string token = SignIn("anna@acme.test", "anna-pass"), ben = SignIn("ben@acme.test", "ben-pass");
            var drive = new JallavexDriveClient(DriveAddress);
            var ids = FolderWithFile(drive, token, "Work");
            // Sync settings change for a known folder and fail for a random id.
            Assert.Equal(ResponseStatuses.OK, drive.SyncUnSync(token, ids.Item1, "FOLDER", false).ResponseStatus);
            Assert.Equal(ResponseStatuses.FAILED, drive.SyncUnSyncJson(token, Guid.NewGuid(), "FOLDER", true).ResponseStatus);

            // The token inside WorkingStatus decides who opens the file. The structure then shows
            // that user's display name in InWorkBy.
            var open = new[] { new WorkingStatus { Token = token, FileId = ids.Item2, SharedFolderId = ids.Item1, Status = WorkStatus.Opened } };
            Assert.Equal(ResponseStatuses.OK, drive.ChangeWorkStatus(open).ResponseStatus);
            Assert.Equal("Anna Berg", drive.RetrieveFileStructure(token, ids.Item2.ToString()).Root.Documents.Single().InWorkBy);
            // A user who did not open the file cannot close it; the request fails and the file
            // stays in work.
            var benCloses = new[] { new WorkingStatus { Token = ben, FileId = ids.Item2, Status = WorkStatus.Closed } };
            Assert.Equal(ResponseStatuses.FAILED, drive.ChangeWorkStatus(benCloses).ResponseStatus);
            // The same array is sent again with Closed, so the user who opened the file releases
            // it and InWorkBy goes back to an empty string.
            open[0].Status = WorkStatus.Closed;
            Assert.Equal(ResponseStatuses.OK, drive.ChangeWorkStatus(open).ResponseStatus);
            Assert.Equal("", drive.RetrieveFileStructure(token, ids.Item2.ToString()).Root.Documents.Single().InWorkBy);
        }

        [Fact]
        public void InformationListsComeFromTheStandInsSettingsAndState()
        {
            string token = SignIn("anna@acme.test", "anna-pass");
            var drive = new JallavexClient.Drive(DriveAddress);
            var ids = FolderWithFile(new JallavexDriveClient(DriveAddress), token, "Info");

            // The forbidden list must equal this exact string. The viewable and 3D lists are only
            // checked to contain one extension each.
            Assert.Equal("exe,bat,cmd", drive.GetForbiddenExtensionsJson(token).Response);
            Assert.Contains("pdf", drive.GetViewableExtensions().Response.Split(','));
            Assert.Contains("asm", drive.Get3DExtensions().Response.Split(','));
            // Used space comes back as text. After a five-byte file is written, the value must be
            // exactly 5 more, so it follows bytes on disk.
            long used = long.Parse(drive.GetUsedSpace(token, 1001));
            File.WriteAllText(StandInFixture.Disk(ids.Item3 + "\\more.txt"), "12345");
            Assert.Equal(used + 5, long.Parse(drive.GetUsedSpaceJson(token, 1001)));

            // The current message count is sent as the point to read from. The reply must start
            // with the next number and a space: with 4 recorded messages, it starts "5 ".
            int before = fixture.StandIn.State.Messages.Count;
            drive.SetFolderAsVault(token, ids.Item1);
            var messages = drive.RetrieveDriveMessages(token, "channel", before.ToString()).Response;
            Assert.StartsWith((before + 1) + " ", messages);
            // Setting the vault adds a message naming the folder by its fixture path without the
            // first two characters.
            Assert.Contains("Vault set on " + ids.Item3.Substring(2), messages);
            Assert.False(drive.RetrieveDriveSettingsJson(token).EncryptionRequired);
            // The external info starts with the organization's name, its id 1001 and the user's
            // display name, comma-separated.
            Assert.StartsWith("Acme,1001,Anna Berg", drive.GetExternalDocumentInfo(token, ids.Item1, ids.Item2).Response);
        }
    }
}
