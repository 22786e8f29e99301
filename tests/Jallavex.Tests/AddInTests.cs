using System;
using System.IO;
using System.Linq;
using Jallavex.Web.API.BE.Client;
using QualaRen;
using Xunit;

namespace Jallavex.Tests
{
    /// <summary>The Solid Edge add-in, loaded by the host stand-in, against the service stand-in.</summary>
    [Collection("StandIn")]
    public class AddInTests : IDisposable
    {
        /// <summary>
        /// Shared by every class in the "StandIn" xUnit collection, whose tests run one at a time,
        /// so the licence flag set below holds for this test alone.
        /// </summary>
        private readonly StandInFixture fixture;

        public AddInTests(StandInFixture fixture)
        {
            this.fixture = fixture;
            fixture.StandIn.State.FreeLicense = false;
        }

        public void Dispose()
        {
            fixture.StandIn.State.FreeLicense = true;
        }

        /// <summary>A drive folder with documents given as name and content; returns its drive path.</summary>
        private string Folder(string prefix, bool vault, params string[] nameAndContent)
        {
            string folder = fixture.NewFolder(prefix);
            // The arguments come in pairs of name and content, so an odd count throws on the last
            // name's missing content. A "$" in the content becomes the folder path plus a
            // backslash; for example, "$p.par" in top.asm turns into "<folder>\p.par", a full
            // reference to a sibling document.
            for (int i = 0; i < nameAndContent.Length; i += 2)
                File.WriteAllText(StandInFixture.Disk(folder + "\\" + nameAndContent[i]), nameAndContent[i + 1].Replace("$", folder + "\\"));
            if (vault)
            {
                // A vault folder is set up by signing in to the Access service and passing the
                // folder's id to the Drive service.
                string token = new JallavexClient.Access(StandInFixture.Server + "Access.svc").Authenticate("", "anna@acme.test", "anna-pass").Token;
                new JallavexClient.Drive(StandInFixture.Server + "Drive.svc").SetFolderAsVault(token, Id(folder));
            }
            return folder;
        }

        private Guid Id(string drivePath)
        {
            return fixture.StandIn.State.Id(fixture.StandIn.State.Relative(drivePath));
        }

        private string[] Dependencies(string drivePath)
        {
            var state = fixture.StandIn.State;
            // The full paths are sorted so the tests can compare whole arrays no matter in what
            // order the state keeps the dependencies.
            return state.DependenciesOf(Id(drivePath)).Keys.Select(k => state.Full(state.PathOf(k))).OrderBy(p => p).ToArray();
        }

        private static HostProcess Connected(string options = "")
        {
            var host = new HostProcess(options);
            // Until connect has finished, the host holds back every command that is not a dialog
            // answer, so callers wait for it before sending documents.
            host.WaitFor("done connect");
            return host;
        }

        private static void Run(HostProcess host, string command, params Action[] answers)
        {
            host.Send("run " + command);
            // Each answer runs after the command is sent and before "done run" is awaited, because
            // a command blocks on its dialogs and the host prints "done run" only once OnCommand
            // has returned.
            foreach (var answer in answers) answer();
            host.WaitFor("done run");
        }

        [Fact]
        public void FreeLicenceSaysSoAndRegistersNoCommand()
        {
            fixture.StandIn.State.FreeLicense = true;
            // A plain HostProcess is used instead of Connected: the licence message box shows
            // during OnConnection, so "done connect" arrives only after OK is pressed, and the
            // queued open then runs.
            string folder = Folder("Free", false, "a.asm", "");
            using (var host = new HostProcess())
            {
                host.Send("open " + folder + "\\a.asm");
                // OneLine is applied to the expected text because the host prints each dialog on
                // one line, with its line breaks collapsed.
                host.Answer("MessageBoxForm: " + SolidEdgeHost.Host.OneLine(Resources.FreeLicensesCannotAccessCADAddins), "press OK");
                host.WaitFor("done connect");
                host.WaitFor("done open");
                Assert.Empty(host.Commands());
            }
        }

        [Fact]
        public void PaidLicenceRegistersEveryCommandAndHandlesDocumentEvents()
        {
            // top.asm holds one line, the full path of p.par, and the folder is made a vault.
            string folder = Folder("Paid", true, "top.asm", "$p.par", "p.par", "part");
            using (var host = Connected(" /Version 111.0.0.0"))
            {
                host.Do("open " + folder + "\\top.asm");
                var commands = host.Commands();
                // In an assembly, 14 commands are registered, and which of them are enabled
                // depends on the document and the vault state.
                Assert.Equal(14, commands.Count);
                Assert.Contains("Check Out enabled", commands);
                Assert.Contains("Check In disabled", commands);
                Assert.Contains("Display Dependencies enabled", commands);
                Assert.Contains("Read-Only Access enabled", commands);

                host.Do("open " + folder + "\\p.par");
                commands = host.Commands();
                // On a part, the dependency commands are listed but disabled.
                Assert.Contains("Display Dependencies disabled", commands);
                Assert.Contains("Dependencies disabled", commands);

                Run(host, "About", () => host.Answer("frmAboutAddin: " + Resources.AboutCaption, "press cmdOK"));

                host.Do("open " + folder + "\\top.asm");
                host.Do("saveas " + folder + "\\copy.asm");
                // The message gives the saved-from path without the drive path's first two
                // characters and the new path in full.
                Assert.Contains(fixture.StandIn.State.Messages, m => m.EndsWith("Saved " + folder.Substring(2) + "\\top.asm as " + folder + "\\copy.asm by Anna Berg"));

                host.Send("new par");
                // A new part opens the number-generator dialog; the name typed there becomes the
                // document's name, as the active check below shows.
                host.Answer("frmNumberGenerator", "type txtObjectName Bracket-7", "press cmdOK");
                host.WaitFor("done new");
                host.Send("active");
                Assert.StartsWith("document Bracket-7", host.WaitFor("document"));
                // The host prints "event" only when an event sink throws, so this checks that none
                // of the add-in's document event handlers failed.
                Assert.DoesNotContain(host.Output, l => l.StartsWith("event "));
            }
        }

        [Fact]
        public void DependencyCommandsWriteAndShowTheReferences()
        {
            // The "\n" splits a reference list into lines: top.asm refers to sub.asm and p1.par,
            // sub.asm to p2.par, and draw.dft to top.asm.
            string folder = Folder("Deps", false, "top.asm", "$sub.asm\n$p1.par", "sub.asm", "$p2.par", "p1.par", "1", "p2.par", "2", "draw.dft", "$top.asm");
            // lone.asm lies in another folder, so it names p1.par by its full path instead of by
            // "$".
            string other = Folder("Lone", false, "lone.asm", folder + "\\p1.par");
            using (var host = Connected())
            {
                host.Do("open " + folder + "\\top.asm");
                Run(host, "Dependencies", () => host.Answer("MessageBoxForm", "press OK"));
                // Running Dependencies on top.asm records both top.asm's and sub.asm's references.
                Assert.Equal(new[] { folder + "\\p1.par", folder + "\\sub.asm" }, Dependencies(folder + "\\top.asm"));
                Assert.Equal(new[] { folder + "\\p2.par" }, Dependencies(folder + "\\sub.asm"));

                host.Do("open " + folder + "\\draw.dft");
                Run(host, "Dependencies", () => host.Answer("MessageBoxForm", "press OK"));
                Assert.Equal(new[] { folder + "\\top.asm" }, Dependencies(folder + "\\draw.dft"));

                host.Do("open " + folder + "\\top.asm");
                Run(host, "Display Dependencies", () => host.Answer("frmManageDependencies", "press cmdClose"));
                host.Do("open " + folder + "\\p1.par");
                Run(host, "Where Used", () => host.Answer("frmManageDependencies", "press cmdClose"));

                host.Do("open " + folder + "\\top.asm");
                Run(host, "Documents Without Dependencies",
                    () => host.Answer("frmNoDependencies", "type txtFolder " + other, "press cmdOK"),
                    () => host.Answer("frmPathList", "tick", "press cmdOK"));
                // Ticking every listed file in the other folder records lone.asm's reference to
                // p1.par.
                Assert.Equal(new[] { folder + "\\p1.par" }, Dependencies(other + "\\lone.asm"));
            }
        }

        [Fact]
        public void VaultCommandsCheckOutInLockAndList()
        {
            string folder = Folder("Vault", true, "a.par", "a");
            string file = folder + "\\a.par";
            var state = fixture.StandIn.State;
            using (var host = Connected())
            {
                host.Do("open " + file);
                Run(host, "Check Out", () => host.Answer("MessageBoxForm: " + SolidEdgeHost.Host.OneLine(Resources.FileSuccessfullyCheckedOut), "press OK"));
                Assert.True(state.CheckOuts.ContainsKey(Id(file)));
                Assert.Contains("Check In enabled", host.Commands());

                Run(host, "Check In", () => host.Answer("frmCheckin", "type txtComment fixed the hole", "press cmdOK"),
                    () => host.Answer("MessageBoxForm: " + SolidEdgeHost.Host.OneLine(Resources.FileSuccessfullyCheckedIn), "press OK"));
                Assert.False(state.CheckOuts.ContainsKey(Id(file)));
                Assert.Equal("fixed the hole", state.Versions[Id(file)].Last().Comment);

                Run(host, "Check Out", () => host.Answer("MessageBoxForm: " + SolidEdgeHost.Host.OneLine(Resources.FileSuccessfullyCheckedOut), "press OK"));
                Run(host, "Check In List", () => host.Answer("frmPathList", "tick", "press cmdOK"),
                    () => host.Answer("frmCheckin", "press cmdOK"), () => host.Answer("MessageBoxForm", "press OK"));
                Assert.False(state.CheckOuts.ContainsKey(Id(file)));
                // After the two check-ins in this test, the vault holds three versions of a.par.
                Assert.Equal(3, state.Versions[Id(file)].Count);

                Run(host, "Write Access");
                // Write Access puts the file in work; Unlock List and Read-Only Access each take
                // it out again.
                Assert.True(state.InWork.ContainsKey(Id(file)));
                Run(host, "Unlock List", () => host.Answer("frmPathList", "tick", "press cmdOK"));
                Assert.False(state.InWork.ContainsKey(Id(file)));
                Run(host, "Write Access");
                Run(host, "Read-Only Access");
                Assert.False(state.InWork.ContainsKey(Id(file)));
                host.Send("active");
                // Read-Only Access also leaves the open document read-only.
                Assert.EndsWith("read-only", host.WaitFor("document"));

                Run(host, "Versions", () => host.Answer("frmPathList: " + Resources.VersionsCaption, "press cmdCancel"));
            }
        }

        [Fact]
        public void ReplaceAndRenamePointTheUsersAtTheNewFile()
        {
            // top.asm uses p1.par and sub.asm uses p2.par, while p3.par is used by nothing.
            string folder = Folder("Replace", false, "top.asm", "$p1.par", "sub.asm", "$p2.par", "p1.par", "1", "p2.par", "2", "p3.par", "3");
            using (var host = Connected())
            {
                host.Do("open " + folder + "\\top.asm");
                // Dependencies are recorded for both assemblies first, so that Replace and Rename
                // can find the documents that use each part.
                Run(host, "Dependencies", () => host.Answer("MessageBoxForm", "press OK"));
                host.Do("open " + folder + "\\sub.asm");
                Run(host, "Dependencies", () => host.Answer("MessageBoxForm", "press OK"));

                host.Do("open " + folder + "\\p1.par");
                // The file dialog is answered with "type *", which fills its first text box, and
                // with p3.par's disk path.
                Run(host, "Replace", () => host.Answer("frmPathList", "tick", "press cmdOK"),
                    () => host.Answer("DialogForm", "type * " + StandInFixture.Disk(folder + "\\p3.par"), "press Open"));
                // top.asm now names p3.par by the disk path that was picked in the file dialog.
                Assert.Equal(new[] { StandInFixture.Disk(folder + "\\p3.par") }, File.ReadAllLines(StandInFixture.Disk(folder + "\\top.asm")));

                host.Do("open " + folder + "\\p2.par");
                // Renaming p2.par onto the name of the existing p1.par fails, and sub.asm keeps
                // its reference unchanged.
                Run(host, "Rename", () => host.Answer("frmRename", "type txtNewName " + folder + "\\p1.par", "press cmdOK"),
                    () => host.Answer("MessageBoxForm: " + Resources.TheOperationFailed, "press OK"));
                Assert.Equal(new[] { folder + "\\p2.par" }, File.ReadAllLines(StandInFixture.Disk(folder + "\\sub.asm")));

                host.Do("open " + folder + "\\p2.par");
                // A rename to a free name moves the file, and the ticked user sub.asm is rewritten
                // and its recorded dependency updated.
                Run(host, "Rename", () => host.Answer("frmRename", "type txtNewName " + folder + "\\renamed.par", "press cmdOK"),
                    () => host.Answer("frmPathList", "tick", "press cmdOK"));
                Assert.True(File.Exists(StandInFixture.Disk(folder + "\\renamed.par")));
                Assert.Equal(new[] { folder + "\\renamed.par" }, File.ReadAllLines(StandInFixture.Disk(folder + "\\sub.asm")));
                Assert.Equal(new[] { folder + "\\renamed.par" }, Dependencies(folder + "\\sub.asm"));
            }
        }
    }
}
