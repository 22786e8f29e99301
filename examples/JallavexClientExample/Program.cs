/*
 * Console walk-through of the client libraries against one server base URL read from
 * TasksConfigSection. It signs in through the Access service and prints the whole drive tree. It
 * then picks the first top-level folder holding documents, marks it as a vault, and checks that
 * folder's first document out and back in. The token from Authenticate is passed to every later
 * call. Exit code 1 means sign-in got no result or no token; 0 is returned both on success and
 * when no suitable folder exists.
 */
using System;
using System.Linq;
using Jallavex.Web.API.BE.Client;
using Jallavex.Web.API.BE.Configuration;
using Jallavex.Web.API.BE.Entities;

namespace JallavexClientExample
{
    /// <summary>
    /// Signs in, prints the drive tree, makes the first folder a vault and checks its first
    /// document out and in. Usage: JallavexClientExample.exe [user] [password]
    /// </summary>
    public static class Program
    {
        private static void Print(DriveFolder folder, string indent)
        {
            Console.WriteLine("{0}[{1}] {2}{3}", indent, folder.ID, folder.Name, folder.IsVault ? " (vault)" : "");
            // Children are indented two spaces deeper than their folder: the root has no indent, a
            // subfolder gets two spaces and that subfolder's documents get four.
            foreach (var sub in folder.Folders) Print(sub, indent + "  ");
            foreach (var doc in folder.Documents) Console.WriteLine("{0}  {1} v{2} {3} bytes", indent, doc.Name, doc.VersionNumber, doc.FileSize);
        }

        public static int Main(string[] args)
        {
            string server = TasksConfigSection.Instance.InternalBaseProcessURL;
            var access = new JallavexAccessClient(server + "Access.svc");
            // The first argument is the user and the second the password, with built-in defaults
            // for either; the access token is passed empty.
            var auth = access.Authenticate("", args.Length > 0 ? args[0] : "anna@acme.test", args.Length > 1 ? args[1] : "anna-pass");
            // A null result is taken as the service being unreachable. A FAILED response is not
            // null, so its status and message are still printed below.
            if (auth == null) { Console.WriteLine("The Access service can't be reached at " + server); return 1; }
            Console.WriteLine("Authenticate: {0} {1}", auth.ResponseStatus, auth.ErrorMessage);
            if (auth.Token == null) return 1;
            Console.WriteLine("Session token: {0} for {1} {2}", auth.Token, auth.User.FirstName, auth.User.LastName);

            var driveClient = new JallavexDriveClient(server + "Drive.svc");
            var structure = driveClient.RetrieveDriveStructure(auth.Token);
            Print(structure.Root, "");

            // Only direct children of the root are searched, not deeper folders or the root's own
            // documents.
            var folder = structure.Root.Folders.FirstOrDefault(f => f.Documents.Count > 0);
            if (folder == null) { Console.WriteLine("No folder with documents under the drive."); return 0; }
            var drive = new JallavexClient.Drive(server + "Drive.svc");
            var document = folder.Documents[0];
            // The vault status is printed but not checked, so the check-out and check-in run even
            // if this call failed.
            Console.WriteLine("SetFolderAsVault {0}: {1}", folder.Name, drive.SetFolderAsVault(auth.Token, folder.ID).ResponseStatus);
            var checkOut = drive.CheckOutDocument(auth.Token, document.ID, folder.ID, "");
            Console.WriteLine("CheckOutDocument {0}: {1} {2}", document.Name, checkOut.ResponseStatus, checkOut.ErrorMessage);
            var checkIn = drive.CheckInDocument(auth.Token, document.ID, folder.ID, "");
            Console.WriteLine("CheckInDocument {0}: {1} {2}", document.Name, checkIn.ResponseStatus, checkIn.ErrorMessage);
            // The document is fetched again by its ID as a string, and the first document of the
            // returned root is taken as its refreshed copy.
            var after = drive.RetrieveFileStructure(auth.Token, document.ID.ToString()).Root.Documents[0];
            Console.WriteLine("{0} is now version {1}", after.Name, after.VersionNumber);
            return 0;
        }
    }
}
