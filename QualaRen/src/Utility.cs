/*
 * Connects local files in a synced drive folder to document records on a remote JSON web service,
 * using HTTP calls that block until each result arrives. The constructor chooses the service base
 * address from command-line switches. Most operations first turn a local path into a document id
 * through GetFileId and KDriveProxy, then query or post dependencies, revisions, file versions,
 * locks or viewer links. The save hooks must run in order: FileSaveNotify checks vault and
 * check-out state before a save, FileSaveAsNotify records the source path, and FileSavePostNotify
 * turns that record into a save-as history event. The lists of opened files (with timestamps) and
 * read-only files are static and shared by all instances, and each new instance resets the
 * opened-files list; errors gathered while exporting dependencies stay on the instance until
 * DisplayErrorList shows and clears them.
 */
namespace QualaRen
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.IO;
    using System.Net.Http;
    using Jallavex.Web.API.BE;
    using System.Linq;
    using System.Drawing.Drawing2D;
    using System.Net;
    using System.Text;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Web;
    using System.Diagnostics;
    using Microsoft.Win32;

    /// <summary>
    /// Each instance owns one HttpClient whose base address points at the KDocuments.svc service.
    /// Some methods use that shared client; others build their own short-lived client with the same
    /// base address and JSON Accept header. Failed HTTP calls mostly come back as an "Error Code
    /// ... : Message - ..." string rather than an exception, so callers have to inspect the
    /// returned text.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Holds the source path that FileSaveAsNotify recorded. FileSavePostNotify consumes it and
        /// FileSaveNotify clears it; an empty string means no save-as is pending.
        /// </summary>
        private string SaveFileSaveName { get; set; }

        /// <summary>
        /// Static value passed as the ud query parameter on most service requests built below.
        /// </summary>
        public static string UserData = "My User Data";
        /// <summary>
        /// Caches the sync directory found by DriveDirectory. While it is empty, every
        /// DriveDirectory call reads the registry again.
        /// </summary>
        private static string driveDirectory = "";

        /// <summary>
        /// Turned on by a /Debug command-line argument in the constructor; it only adds extra
        /// message boxes with counts and request details.
        /// </summary>
        public bool DebugMode { get; set; }

        /// <summary>
        /// Created in the constructor and given this instance and the shared HttpClient;
        /// FileSaveNotify uses it for vault and check-out queries.
        /// </summary>
        public CheckInOut CheckInOut { get; set; }

        /// <summary>
        /// Sent as clientKey when AddDependencies or RemoveDependencies runs with useDependencyKey
        /// set. It stays Guid.Empty unless a caller assigns it, for example from one of the two
        /// fixed keys below.
        /// </summary>
        public Guid DependencyKey { get; set; }

        /// <summary>
        /// Returns the static list itself, not a copy, so additions and removals made through any
        /// instance are seen by every instance.
        /// </summary>
        public List<FileTimeStamp> ListOfOpenedFiles()
        {
            return theListOfOpenedFiles;
        }

        /// <summary>
        /// Can be null: the constructor and DestroyReadOnlyList set it to null, and only
        /// CreateReadOnlyList allocates it.
        /// </summary>
        public List<string> ListOfReadOnlyFiles()
        {
            return theListOfReadOnlyFiles;
        }
        
        /// <summary>
        /// Pairs a document id with a quantity. WriteOutMember builds these from "path:count"
        /// values, and AddDependencies sends them as ParentId and DependencyQuantity.
        /// </summary>
        public class IdAndCount
        {
            public string Id { get; set; }
            public int Count { get; set; }

            public IdAndCount(string id, int count)
            {
                this.Id = id;
                this.Count = count;
            }
        }

        /// <summary>
        /// Two fixed dependency keys kept on the instance; the class itself only ever sends
        /// DependencyKey.
        /// </summary>
        public Guid SWDependencyKey = Guid.Parse("6687af9b-d06b-413c-ab78-0cc5e4276c21");
        public Guid SEDependencyKey = Guid.Parse("8d9bd5da-fe06-4434-8067-9168151824a2");
        /// <summary>
        /// Shared client set up in the constructor. It is used by AddDependencies,
        /// RemoveDependencies, GetDependencies, WhereUsed and RetrieveFileVersions.
        /// </summary>
        private HttpClient client = null;
        /// <summary>
        /// Static, so every instance shares it, but the constructor replaces it with an empty list
        /// each time a Utility is created.
        /// </summary>
        private static List<FileTimeStamp> theListOfOpenedFiles;
        private static List<string> theListOfReadOnlyFiles;
        /// <summary>
        /// Per-instance list of paths that failed during dependency export. AddToErrorList creates
        /// it on demand and DisplayErrorList resets it to null.
        /// </summary>
        private List<string> theListOfErrorFiles;

        /// <summary>
        /// Inside Utility the name FileInfo refers to this nested class, not System.IO.FileInfo.
        /// The constructor sets only path, count, date and owner; RetrieveFileVersions fills the
        /// version fields afterwards.
        /// </summary>
        public class FileInfo
        {
            public string Path { get; set; }
            public int Count { get; set; }
            public DateTime ModificationDate { get; set; }
            public string Owner { get; set; }
            public string VersionNumber { get; set; }
            public int FileSize { get; set; }
            public bool IsCurrent { get; set; }
            public string FileId { get; set; }
            public string CheckedOutBy { get; set; }

            public FileInfo(string path, int count, DateTime modificationDate, string owner)
            {
                this.Path = path;
                this.Count = count;
                this.ModificationDate = modificationDate;
                this.Owner = owner;
            }
        }

        /// <summary>
        /// Revisions fills this from revision records: Name receives the revision code and
        /// Description the revision comments, which follows the constructor's id, name, description
        /// order.
        /// </summary>
        public class RevisionInfo
        {
            public string Name { get; set; }
            public string Id { get; set; }
            public string Description { get; set; }
            public DateTime ModificationDate { get; set; }
            public string Owner { get; set; }
            public RevisionInfo(string id, string name, string description, DateTime modificationDate, string owner)
            {
                this.Id = id;
                this.Name = name;
                this.Description = description;
                this.ModificationDate = modificationDate;
                this.Owner = owner;
            }
        }

        /// <summary>
        /// Sets up the shared lists, the HTTP client and the check-in/out helper, then reads the
        /// command line to pick the service base address. Constants.ApiBaseAddress is static, so
        /// the last constructed instance decides the address for every later request.
        /// </summary>
        public Utility()
        {
            theListOfOpenedFiles = new List<FileTimeStamp>();
            theListOfReadOnlyFiles = null;
            client = new HttpClient();
            SaveFileSaveName = "";
            this.CheckInOut = new CheckInOut(this, client);
            // GetCommandLineArgs includes the program path as element 0; it never matches a
            // switch, so scanning from 0 does no harm.
            string[] args = Environment.GetCommandLineArgs();
            Constants.ApiBaseAddress = "https://app.jallavex.example/Jallavex.Web.API/";
            this.DebugMode = false;
            // Arguments are scanned left to right. The first server switch found ends the scan, so
            // a /Debug placed after it is never seen. For example, "/JallavexQA /Debug" leaves
            // DebugMode false.
            for (int i = 0; i <= args.GetUpperBound(0); i++)
            {
                if (args[i] == "/Debug") this.DebugMode = true;
                if (args[i] == "/JallavexStaging")
                {
                    Constants.ApiBaseAddress = "https://stage-app.jallavex.example/Jallavex.Web.API/";
                    MessageBox.Show("Using Staging");
                    break;
                }
                if (args[i] == "/JallavexQA")
                {
                    Constants.ApiBaseAddress = "https://play.jallavex.example/Jallavex.Web.API/";
                    MessageBox.Show("Using QA");
                    break;
                }
                // The bound check makes sure a following argument exists. That argument is then
                // used as the base address exactly as given, and a trailing /JallavexServer with
                // nothing after it is ignored.
                if (args[i] == "/JallavexServer" && i < args.GetUpperBound(0))
                {
                    Constants.ApiBaseAddress = args[i + 1];
                    break;
                }
            }

            // The drive client address is always set to a fixed local endpoint, whatever switches
            // were given.
            Constants.DriveClientBaseAddress = "http://localhost:9191";
            // ApiBaseAddress must end in a slash, because the service segment is joined by plain
            // concatenation and relative request paths such as "GetDependencies?..." resolve
            // against the final slash of this base address.
            client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
        }

        /// <summary>
        /// Starts a fresh, empty error list and discards anything collected before.
        /// </summary>
        public void CreateNewErrorList()
        {
            this.theListOfErrorFiles = new List<string>();
        }

        /// <summary>
        /// Creates the list lazily, so errors can be added without calling CreateNewErrorList
        /// first.
        /// </summary>
        public void AddToErrorList(string error)
        {
           if (theListOfErrorFiles == null) CreateNewErrorList();
           theListOfErrorFiles.Add(error);
        }

        /// <summary>
        /// Does nothing when no errors were collected. Otherwise it shows the errors for the given
        /// assembly in a DisplayPathListContents window, passing this instance, and then resets the
        /// list to null so the next export starts clean.
        /// </summary>
        public void DisplayErrorList(string assemPath)
        {
            if (theListOfErrorFiles == null || theListOfErrorFiles.Count == 0) return;

            DisplayPathListContents d = new DisplayPathListContents();
            d.ShowDependenciesErrors(assemPath, this);
            theListOfErrorFiles = null;
        }

        /// <summary>
        /// Returns 0 both when the list was never created and when it is empty.
        /// </summary>
        public int GetErrorCount()
        {
            if (theListOfErrorFiles == null || theListOfErrorFiles.Count == 0) return 0;
            else return theListOfErrorFiles.Count;
        }

        /// <summary>
        /// The buffer is one character longer than the reported title length to leave room for the
        /// terminating null. If no text is copied, the empty default is returned.
        /// </summary>
        public string GetCaptionOfActiveWindow()
        {
            string strTitle = string.Empty;
            IntPtr handle = Win32.GetForegroundWindow();
            int intLength = Win32.GetWindowTextLength(handle) + 1;
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(intLength);

            if (Win32.GetWindowText(handle, stringBuilder, intLength) > 0) strTitle = stringBuilder.ToString();

            return strTitle;
        }

        /// <summary>
        /// Creates the directory only when it is missing and always returns true; exceptions from
        /// Directory.CreateDirectory are not caught here.
        /// </summary>
        public static bool MakeDirectoryIfNeeded(string destDir)
        {
            if (Directory.Exists(destDir) == false)
            {
                Directory.CreateDirectory(destDir);
            }
            return true;
        }

        /// <summary>
        /// Reads the sync directory under the local machine SOFTWARE hive, two subkeys deep. It
        /// returns "" when either subkey is missing, and does not cache that result. A found value
        /// gets a backslash appended and is cached for the life of the process.
        /// </summary>
        public static string DriveDirectory()
        {
            if (driveDirectory != "") return driveDirectory;

            RegistryKey softwareKey = Registry.LocalMachine;
            RegistryKey softKey = softwareKey.OpenSubKey("SOFTWARE");
            RegistryKey jallavexKey = softKey.OpenSubKey("Jallavex");
            softKey.Close();
            if (jallavexKey == null) return "";
            RegistryKey jallavexDriveKey = jallavexKey.OpenSubKey("Jallavex Drive");
            jallavexKey.Close();

            if (jallavexDriveKey == null) return "";
            // A registry value such as "X:" becomes "X:\". If the value itself is absent, GetValue
            // returns null and the cached result is a lone backslash.
            driveDirectory = (string)jallavexDriveKey.GetValue("Sync Directory") + "\\";
            jallavexDriveKey.Close();
            return driveDirectory;
        }

        /// <summary>
        /// Compares only the first three characters of the path, such as "X:\" from
        /// "X:\Parts\a.prt". This can match only when the cached sync directory is itself a
        /// three-character drive root, and the path must be at least three characters long. A
        /// mismatch is logged to the error list.
        /// </summary>
        public bool IsDriveDirectory(string path)
        {
            string driveName = path.Substring(0, 3);

            if (Utility.DriveDirectory() != driveName)
            {
                AddToErrorList(path);
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Returns DateTime.MinValue when the file-info lookup throws or reports an empty
        /// LastModified. Otherwise the LastModified text from the JSON is converted with the
        /// current culture rules of Convert.ToDateTime.
        /// </summary>
        public DateTime JallavexFileModifyTime(string fileId)
        {
            string fileInfo;
            try
            {
                fileInfo = KDriveProxy.GetFileInfo(fileId);
            }
            catch
            {
                return DateTime.MinValue;
            }
            dynamic jsonInfo = JObject.Parse(fileInfo);
            string time = jsonInfo.LastModified.ToString();
            if (time == "") return DateTime.MinValue;
            DateTime inTime = Convert.ToDateTime(time);
            return inTime;
        }

   
        /// <summary>
        /// Removes only the first entry with a matching name. Returning right after RemoveAt stops
        /// the foreach before it would advance over the modified list.
        /// </summary>
        public void RemoveNameFromList(string pathName)
        {
            int i = 0;
            foreach (FileTimeStamp ts in ListOfOpenedFiles())
            {
                if (ts.name == pathName)
                {
                    ListOfOpenedFiles().RemoveAt(i);
                    return;
                }
                i++;
            }
        }

        /// <summary>
        /// Empty names are ignored. The entry records the file's last write time in UTC, and
        /// duplicates are not checked, so the same path can appear more than once.
        /// </summary>
        public void AddNameToList(string pathName)
        {
            if (pathName != "")
            {
                DateTime time = System.IO.File.GetLastWriteTimeUtc(pathName);
                FileTimeStamp ftime = new FileTimeStamp(pathName, time);
                ListOfOpenedFiles().Add(ftime);
            }
        }

        /// <summary>
        /// Returns the timestamp of the first matching entry, or default(DateTime), which equals
        /// DateTime.MinValue, when the path is not listed.
        /// </summary>
        public DateTime SavedTimeStamp(string pathName)
        {
            DateTime save = new DateTime();
            foreach (FileTimeStamp ts in ListOfOpenedFiles())
            {
                if (ts.name == pathName)
                {
                    return ts.timeStamp;
                }
            }

            return save;
        }

        /// <summary>
        /// Updates every entry with the name, not just the first. FileTimeStamp is a class, so
        /// assigning through the loop variable changes the stored entry.
        /// </summary>
        public void SaveTimeStamp(string pathName, DateTime timeStamp)
        {
            foreach (FileTimeStamp ts in ListOfOpenedFiles())
            {
                if (ts.name == pathName)
                {
                    ts.timeStamp = timeStamp;
                }
            }
        }

        /// <summary>
        /// Replaces any existing read-only list with an empty one; DestroyReadOnlyList sets it back
        /// to null.
        /// </summary>
        public void CreateReadOnlyList()
        {
            theListOfReadOnlyFiles = new List<string>();
        }

        public void DestroyReadOnlyList()
        {
            theListOfReadOnlyFiles = null;
        }

        /// <summary>
        /// Mutable name/time pair held in the static opened-files list; its public fields are
        /// changed in place by SaveTimeStamp.
        /// </summary>
        public class FileTimeStamp
        {
            public string name;
            public DateTime timeStamp;

            public FileTimeStamp() { }

            public FileTimeStamp(string inName, DateTime inTime)
            {
                name = inName;
                timeStamp = inTime;
            }
        }

        public int FileSavePostNotify(int type, string pathName)
        {
            // Acts only after FileSaveAsNotify has recorded a source path. The new path is split
            // at its last backslash, so "X:\A\b.prt" gives folder "X:\A" and name "b.prt". The
            // method returns 0 in every case.
            if (SaveFileSaveName == "") return 0;

            // save as was called
            string newFilePath = pathName.Substring(0, pathName.LastIndexOf("\\"));
            string newFileName = pathName.Substring(pathName.LastIndexOf("\\") + 1);

            AddSaveAsHistoryEvent(SaveFileSaveName, newFileName, newFilePath);
            // Clearing the name stops a later save from logging the same save-as again.
            SaveFileSaveName = "";
            return 0;
        }

        /// <summary>
        /// Looks up the id of the original document, then posts the new name and folder as a
        /// save-as history event. It returns "" when the id lookup reports failure, the response
        /// body on success, or an error string.
        /// </summary>
        private string AddSaveAsHistoryEvent(string filePathName, string saveAsName, string saveAsPath)
        {
            string id = "";
            if (!GetDocumentIDFromPath(filePathName, ref id)) return "";

            HttpResponseMessage response;
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                dynamic data = new JObject();
                data.objectId = id;
                data.saveAsName = saveAsName;
                data.saveAsPath = saveAsPath;  // the to location

                string jsonString = data.ToString();
                string uri = string.Format("AddSaveAsHistoryEvent?t={0}&ud={1}", ApplSession.SessionToken, Utility.UserData);
                response = client.PostAsync(uri, new StringContent(jsonString, Encoding.UTF8, "application/json")).Result;
            }
            if (response.IsSuccessStatusCode)
            {
                return response.Content.ReadAsStringAsync().Result;
            }
            else
            {
                return "Error Code" + response.StatusCode + " : Message - " + response.ReasonPhrase;
            }
        }
        /// <summary>
        /// Only records the source path and returns 0; the history event is written later by
        /// FileSavePostNotify.
        /// </summary>
        public int FileSaveAsNotify(string pathName)
        {
            SaveFileSaveName = pathName;
            return 0;
        }

        /// <summary>
        /// Pre-save check with three results: 0 lets the save continue, -1 stops it, and 1 is
        /// returned when the target file does not yet exist locally. Paths outside the sync drive
        /// go to the error list and return 0, and so do documents the vault does not hold.
        /// </summary>
        public int FileSaveNotify(string pathName)
        {
            if (!IsDriveDirectory(pathName)) return 0;
            SaveFileSaveName = "";

            // An empty id means the path could not be resolved, so the save is refused with -1.
            string fileId = GetFileId(pathName); 
            if (string.IsNullOrEmpty(fileId)) return -1;  // an error

            if (this.CheckInOut.IsDocInVault(pathName, fileId))
            {
                DialogResult retVal;
                // A checked-out file may be saved only by the user who checked it out; anyone else
                // gets a warning and -1.
                if (this.CheckInOut.IsDocCheckedOut(pathName, fileId))
                {
                    if (this.CheckInOut.IsDocCheckedOutByUser(pathName, fileId))
                    {
                        // everything is ok  - return 0 so the save continues
                        return 0;
                    }
                    else
                    {
                        // error - trying to save a file that is checked out by someone else
                        retVal = MessageBox.Show(Resources.ThisFileIsCheckedOutBySomeoneElse, Resources.CheckedOutByOther);
                        return -1;
                    }
                }
                else
                {
                    // file is not checked out
                    if (System.IO.File.Exists(pathName))  // we can only overwrite it
                    {
                        // First see if the file has timestamp has changed
                        // If it has changed - warn the user that the file has changed and that he may be overwriting someone else's changes
                        if (DateTime.Compare(this.JallavexFileModifyTime(fileId), this.SavedTimeStamp(pathName)) > 0)
                        {
                            // The server time is later than the time recorded when the file was
                            // opened, so the user is asked whether to overwrite; answering No
                            // cancels. A path never added to the opened list has MinValue
                            // recorded, so any real server time triggers this prompt. If the
                            // server time is not later, the recorded time is moved to the current
                            // UTC time instead.
                            retVal = MessageBox.Show(Resources.ThisFileHasChangedSinceOpened, Resources.FileHasChanged, MessageBoxButtons.YesNo);
                            if (retVal == DialogResult.No) return -1;
                        }
                        else
                            SaveTimeStamp(pathName, DateTime.Now.ToUniversalTime());

                        // Now see if the user wants to checkout the document, modify it and check it back in
                        retVal = MessageBox.Show(Resources.ThisFileIsNotCheckedOut, Resources.NotCheckedOut, MessageBoxButtons.YesNo);
                        // Answering Yes runs a check-out followed at once by a check-in; either
                        // answer returns 0 so the save proceeds.
                        if (retVal == DialogResult.Yes)
                        {
                            this.CheckInOut.CheckOutDoc(pathName, fileId, true);
                            this.CheckInOut.CheckIn(pathName, fileId, true);
                        }
                        return 0;
                    }
                    else  // don't overwrite
                    {
                        return 1;
                    }
                }
            }
            else  // file not in vault anyway
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds an unbound grid text column with the given name, header and width. The image and
        /// check-box versions below do the same for their column types.
        /// </summary>
        public static System.Windows.Forms.DataGridViewTextBoxColumn CreateNewTextColumn(string name, string headerText, int width)
        {
            System.Windows.Forms.DataGridViewTextBoxColumn temp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            temp.Name = name;
            temp.HeaderText = headerText;
            temp.Width = width;
            return temp;
        }

        public static System.Windows.Forms.DataGridViewImageColumn CreateNewImageColumn(string name, string headerText, int width)
        {
            System.Windows.Forms.DataGridViewImageColumn temp = new System.Windows.Forms.DataGridViewImageColumn();
            temp.Name = name;
            temp.HeaderText = headerText;
            temp.Width = width;
            return temp;
        }
        public static System.Windows.Forms.DataGridViewCheckBoxColumn CreateNewCheckBoxColumn(string name, string headerText, int width)
        {
            System.Windows.Forms.DataGridViewCheckBoxColumn temp = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            temp.Name = name;
            temp.HeaderText = headerText;
            temp.Width = width;
            return temp;
        }

        /// <summary>
        /// Counts occurrences per file name in a SortedList whose values take the form
        /// "fullpath:count". The first "X:\A\b.prt" adds key "b.prt" with value "X:\A\b.prt:1"; a
        /// second path ending in "b.prt" turns it into "X:\A\b.prt:2". Because the key is the file
        /// name alone, same-named files in different folders share one entry that keeps the first
        /// path. The file name is also returned through fileName.
        /// </summary>
        public void AddOrUpdateNameList(System.Collections.SortedList nameList, string dPath, ref string fileName)
        {
            int idx = dPath.LastIndexOf("\\");
            fileName = dPath.Substring(idx + 1, dPath.Length - idx - 1);
            if (!nameList.Contains(fileName))
            {
                // add it
                nameList.Add(fileName, dPath + ":1");
            }
            else
            {
                // update
                int myIndex = nameList.IndexOfKey(fileName);
                string myCountString = nameList.GetByIndex(myIndex).ToString();
                // The last colon is used because the drive letter in the path also contains a
                // colon; everything after the last one is the count.
                int myColon = myCountString.LastIndexOf(":");
                int myCount = Convert.ToInt32(myCountString.Substring(myColon + 1)) + 1;
                myCountString = myCountString.Substring(0, myColon + 1) + myCount.ToString();
                nameList.SetByIndex(myIndex, myCountString);
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: a free license, failed
        /// authentication, or no available version each return false. A newer available version
        /// only shows a notice, and the method still returns true.
        /// </summary>
        public bool CheckLicenseAndAuthentication(System.Reflection.Assembly thisAssembly, string plugInName)
        {
            Version installedVersion = thisAssembly.GetName().Version;

            if (IsFreeLicense()) return false;

            JallavexAuthentication s = new JallavexAuthentication();
            if (!s.authenticate()) return false;

            Version availableVersion = GetAddinVersion(plugInName);
            if (availableVersion == null) return false;

            if (!IsInstalledVersionLatest(installedVersion, availableVersion)) NewVersion(availableVersion);
            return true;
        }

        /// <summary>
        /// Writes the browser emulation value for appName.exe under both the machine and the user
        /// hive.
        /// </summary>
        public static void FixBrowserVersion(string appName, int ieVer)
        {
            FixBrowserVersion_Internal("HKEY_LOCAL_MACHINE", appName + ".exe", ieVer);
            FixBrowserVersion_Internal("HKEY_CURRENT_USER", appName + ".exe", ieVer);
        }
        /// <summary>
        /// On a 64-bit OS the machine-hive value goes under Wow6432Node, the location 32-bit
        /// processes read. Any exception, including missing rights to write the machine hive, is
        /// swallowed, so the user-hive write still runs.
        /// </summary>
        static void FixBrowserVersion_Internal(string root, string appName, int ieVer)
        {
            try
            {
                if (Environment.Is64BitOperatingSystem && root == "HKEY_LOCAL_MACHINE")
                    Registry.SetValue(root + @"\Software\Wow6432Node\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", appName, ieVer, RegistryValueKind.DWord);
                else
                    Registry.SetValue(root + @"\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", appName, ieVer, RegistryValueKind.DWord);
            }
            catch (Exception)
            {
            }
        }

       /// <summary>
       /// Lists the kinds of list display; nothing in this class reads it.
       /// </summary>
       public enum TypeOfDisplay { Dependencies, WhereUsed, Errors, Revisions }

        /// <summary>
        /// Shows the free-license message when the proxy reports a free license and returns true,
        /// so callers can simply stop.
        /// </summary>
        public static bool IsFreeLicense()
        {
            if (KDriveProxy.IsFreeLicense())
            {
                MessageBox.Show(Resources.LicenseIsFree, Resources.FreeLicensesCannotAccessCADAddins);
                return true;
            }
            return false;
        }

        public Version GetAddinVersion(string product) 
        {
            HttpClient client = new HttpClient();
            // The relative part begins with "/", so it replaces the whole path of ApiBaseAddress
            // and keeps only scheme and host. The trailing slash lets the product name be appended
            // as the last path segment.
            client.BaseAddress = new Uri(new Uri(Constants.ApiBaseAddress), "/Jallavex.SyncUpgrade/Version.svc/GetVersion/");
            string uri = string.Format(product + "?t={0}", ApplSession.SessionToken);
            try
            {
                HttpResponseMessage response = client.GetAsync(uri).Result;
                if (response.IsSuccessStatusCode)
                {
                    string retVal = response.Content.ReadAsStringAsync().Result;
                    try
                    {
                        int idx = retVal.IndexOf(">");
                        retVal = retVal.Substring(idx + 1);
                        idx = retVal.IndexOf("<");
                        retVal = retVal.Substring(0, idx);

                        string[] vs = retVal.Split(new char[] { '.' });
                        // With exactly three parts the revision defaults to 0. Fewer than three
                        // parts throw inside the inner try and lead to null.
                        System.Version v = new Version(Convert.ToInt32(vs[0]), Convert.ToInt32(vs[1]),
                            Convert.ToInt32(vs[2]), (vs.GetUpperBound(0) == 2) ? 0 : Convert.ToInt32(vs[3]));
                        return v;
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.InternetRequired, Resources.NoInternet);
            }
            return null;
        }

        /// <summary>
        /// Returns true when the available version is equal to or older than the installed one,
        /// using System.Version ordering.
        /// </summary>
        public bool IsInstalledVersionLatest(Version installedVersion, Version availableVersion)
        {
            return(availableVersion > installedVersion ? false : true);
        }

        public void NewVersion(Version availableVersion)
        {
            MessageBox.Show(Resources.NewVersionAvailable + " " + availableVersion.Major.ToString() + "." + availableVersion.Minor.ToString() + "." + availableVersion.Build.ToString() + "." + availableVersion.Revision.ToString() + Environment.NewLine + 
                Resources.PleaseUninstallDownloadNewVersionAndReInstall, Resources.NewVersion);
        }

        /// <summary>
        /// Exports an assembly's components, taken from a name list built by AddOrUpdateNameList,
        /// as server dependencies. Each value "path:count" becomes a document id and quantity.
        /// Unresolved ids are collected as errors and skipped, but a component outside the sync
        /// drive aborts the whole export before anything is sent.
        /// </summary>
        public void WriteOutMember(string assemPathName, SortedList nameList, int level, bool notifyFinish)
        {
            // Takes everything up to and including the first backslash, so "X:\A\asm.asm" gives
            // "X:\". This must equal the cached sync directory.
            string rootFileDir = assemPathName.Substring(0, assemPathName.IndexOf("\\") + 1);

            if (rootFileDir != Utility.DriveDirectory())
            {
                MessageBox.Show(Resources.Assembly + " " + assemPathName + " " + Resources.MustBeInTheJallavexDrive, Resources.FileMustBeInJallavexDrive);
                return;
            }
        
            IList Names = nameList.GetKeyList();
            IList Values = nameList.GetValueList();
            List<Utility.IdAndCount> toFileId = new List<IdAndCount>();

            for (int i = 0; i < nameList.Count; i++)
            {
                string path = Values[i].ToString();
                rootFileDir = path.Substring(0, path.IndexOf("\\") + 1);
                if (rootFileDir != Utility.DriveDirectory())
                {
                    MessageBox.Show(Resources.Component + " " + path + " " + Resources.MustBeInTheJallavexDrive, Resources.FileMustBeInJallavexDrive);
                    return;
                }

                string name = Names[i].ToString();
                int pathEnds = path.LastIndexOf(":");
                // The text before the last colon is the file path and the text after it is the
                // quantity, as in "X:\A\b.prt:2" giving "X:\A\b.prt" and 2.
                string compId = Utility.GetFileId(path.Substring(0, pathEnds));
                if (compId != null && compId != "")
                {
                    IdAndCount myID = new IdAndCount(Utility.GetFileId(path.Substring(0, pathEnds)), Convert.ToInt32(path.Substring(pathEnds + 1)));
                    toFileId.Add(myID);
                }
                else
                    AddToErrorList(path);
            }
            AddDependencies(assemPathName, toFileId);
            // The completion message appears only for a top-level call that asked for it and
            // produced no errors.
            if (level == 1 && notifyFinish == true && GetErrorCount() == 0) MessageBox.Show(Resources.DependenciesOutputFinished);
        }

        /// <summary>
        /// With useDependencyKey set, the existing dependencies of the source document are removed
        /// first, so re-exporting replaces the list instead of adding duplicates. It then posts the
        /// source id, the target id/quantity pairs and, in that mode, the client key. On failure it
        /// shows the status and also returns it as text.
        /// </summary>
        public string AddDependencies(string fromPathName, List<IdAndCount> toPathNames, bool useDependencyKey = true)
        {
            if (useDependencyKey)
            {  // delete any existing so we don't have duplicates
                List<Utility.FileInfo> listDelDeps = this.GetDependenciesFromPath(fromPathName);
                if (listDelDeps != null)
                {
                    List<string> delDeps = new List<string>();
                    foreach (FileInfo fileInfo in listDelDeps)
                    {
                        // Server paths are prefixed with the first two characters of the sync
                        // directory, so "X:\" plus "\Parts\b.prt" gives "X:\Parts\b.prt", which
                        // GetFileId can resolve.
                        delDeps.Add(Utility.DriveDirectory().Substring(0, 2) + fileInfo.Path);
                    }
                    this.RemoveDependencies(fromPathName, delDeps);
                }
            }

            string fromDocumentId;
            try
            {
                fromDocumentId = GetFileId(fromPathName);
            }
            catch
            {
                MessageBox.Show(Resources.CheckThePaths, Resources.FileMayBeInvalid);
                return "Error. Check the paths";
            }

            dynamic dependencyForm = new JObject();
            dependencyForm.fromDocumentId = fromDocumentId;

            // Each entry is sent as ParentId and DependencyQuantity, taken from IdAndCount.Id and
            // Count.
            dependencyForm.toDocumentsInfo = JToken.FromObject(toPathNames.Select(item => new
            {
                ParentId = item.Id,
                DependencyQuantity = item.Count
            }));
            if (useDependencyKey) dependencyForm.clientKey = this.DependencyKey;
            string data = dependencyForm.ToString();
            string uri = string.Format("AddDependencies?t={0}&ud={1}", ApplSession.SessionToken, Utility.UserData);
            var response = client.PostAsync(uri, new StringContent(data, Encoding.UTF8, "application/json")).Result;
            if (response.IsSuccessStatusCode)
            {
                if (DebugMode) MessageBox.Show(toPathNames.Count + " " + Resources.DependciesAddedFor + " " + fromPathName);
                return (response.Content.ReadAsStringAsync().Result);
            } 
            MessageBox.Show("Error Code" + response.StatusCode + " : Message - " + response.ReasonPhrase);
            return("Error Code" + response.StatusCode + " : Message - " + response.ReasonPhrase);
        }

        /// <summary>
        /// Posts the given revision ids to DeleteRevision in one request and returns the response
        /// body or an error string.
        /// </summary>
        public string RemoveRevisions(List<string> revisionIds)
        {
            HttpResponseMessage response;
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                dynamic data = new JObject();
                data.revisionIds = JToken.FromObject(revisionIds);
                string jsonString = data.ToString();
                string uri = string.Format("DeleteRevision?t={0}&ud={1}", ApplSession.SessionToken, Utility.UserData);
                response = client.PostAsync(uri, new StringContent(jsonString, Encoding.UTF8, "application/json")).Result;
            }
            if (response.IsSuccessStatusCode)
            {
                return (response.Content.ReadAsStringAsync().Result);
            }
            return ("Error Code" + response.StatusCode + " : Message - " + response.ReasonPhrase);
        }

        /// <summary>
        /// Returns "" when there is nothing to remove. Every target path is resolved to an id
        /// before the request is sent, and the client key is Guid.Empty when useDependencyKey is
        /// false.
        /// </summary>
        public string RemoveDependencies(string fromPathName, List<string> toPathNames, bool useDependencyKey = true)
        {
            if (toPathNames == null || toPathNames.Count == 0) return "";
            string fromDocumentId;
            List<string> toFileId = new List<string>();
            try
            {
                fromDocumentId = GetFileId(fromPathName);
                toPathNames.ForEach(t => toFileId.Add(GetFileId(t)));
            }
            catch
            {
                return Resources.CheckThePaths;
            }

            dynamic dependencyForm = new JObject();
            dependencyForm.fromDocumentId = fromDocumentId;
            dependencyForm.toDocumentsIds = JToken.FromObject(toFileId);
            if (useDependencyKey)
                dependencyForm.clientKey = this.DependencyKey;
            else
                dependencyForm.clientKey = Guid.Empty;

            string data = dependencyForm.ToString();
            string uri = string.Format("DeleteDependencies?t={0}&ud={1}", ApplSession.SessionToken, Utility.UserData);
            var response = client.PostAsync(uri, new StringContent(data, Encoding.UTF8, "application/json")).Result;
            if (response.IsSuccessStatusCode)
            {
                if (DebugMode)  MessageBox.Show(Resources.DependenciesRemovedFor + " " + fromPathName);
                return (response.Content.ReadAsStringAsync().Result);
            }
            return ("Error Code" + response.StatusCode + " : Message - " + response.ReasonPhrase);
        }

        /// <summary>
        /// Wraps each collected error path in a FileInfo with count 0, today's date and an empty
        /// owner. The error list must be non-null when this is called.
        /// </summary>
        public List<FileInfo> GetErrors(string fromPathName)
        {
            List<FileInfo> retVal = new List<FileInfo>();
            FileInfo fi;
            foreach (string s in theListOfErrorFiles)
            {
                fi = new FileInfo(s, 0, DateTime.Today, "");
                retVal.Add(fi);
            }
            return retVal;
        }

        /// <summary>
        /// Reads InWorkBy from the proxy's file info for the path's id; the next method reads
        /// IsInWorkByRequestor the same way.
        /// </summary>
        public string UserWhoLockedFile(string pathName)
        {
            dynamic retVal = JObject.Parse(KDriveProxy.GetFileInfo(GetFileId(pathName)));
            return (retVal.InWorkBy.ToString());
        }

        public bool DidThisUserLockFile(string pathName)
        {
            dynamic retVal = JObject.Parse(KDriveProxy.GetFileInfo(GetFileId(pathName)));
            return (Convert.ToBoolean(retVal.IsInWorkByRequestor));
        }

        /// <summary>
        /// Lists documents of one extension under a folder that no other document depends on. The
        /// folder must lie in the sync drive and be below its root. The extension gets a leading
        /// dot, so "prt" is sent as ".prt". Returns null on any failure, including a ResponseStatus
        /// of "FAILED".
        /// </summary>
        public List<FileInfo> GetDocumentsWithNoDependencies(string folderPathName, string extension)
        {
            string rootFileDir = folderPathName.Substring(0, folderPathName.IndexOf("\\") + 1);

            if (rootFileDir != Utility.DriveDirectory())
            {
                MessageBox.Show(Resources.Assembly + " " + folderPathName + " " + Resources.MustBeInTheJallavexDrive, Resources.MustBeInTheJallavexDrive);
                return null;
            }
            if (folderPathName == rootFileDir)
            {
                MessageBox.Show(rootFileDir + " " + Resources.MustIncludeALowerLevelDirectory, Resources.MustIncludeALowerLevelDirectory);
                return null;
            }

            string fileId = "";
            if (!GetDocumentIDFromPath(folderPathName, ref fileId)) return null;

            string uri = "";
            HttpResponseMessage response;
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                // The level parameter is formatted from null, so it goes out as an empty value.
                uri = string.Format("GetDocumentsWithNoDependents?t={0}&fid={1}&ext={2}&level={3}&ud={4}", ApplSession.SessionToken, fileId, "." + extension, null, Utility.UserData);
                response = client.GetAsync(uri).Result;
            }
          
            if (response.IsSuccessStatusCode)
            {
                try
                {
                    string status = JObject.Parse(response.Content.ReadAsStringAsync().Result)["ResponseStatus"].ToString();
                    if (status == "FAILED") return null;
                    var objectInfoList = JObject.Parse(response.Content.ReadAsStringAsync().Result)["ResponseData"]["RESULTS"]
                        .Children().ToList();
                    List<FileInfo> retVal = new List<FileInfo>();
                    foreach (JToken objectInfo in objectInfoList)
                    {
                        // Each result's first property value is parsed as its own object, and its
                        // GENERAL section supplies the OBJECT_ID. The proxy then gives the local
                        // path for that id.
                        var objectGeneral = JObject.Parse(objectInfo.First.ToString())["GENERAL"];
                        string pathName = objectGeneral["OBJECT_ID"].ToString();
                        dynamic fileInfo = JObject.Parse(KDriveProxy.GetFileInfo(pathName));
                        FileInfo d = new FileInfo(fileInfo.Path.ToString(), 0, DateTime.Today, "");
                        retVal.Add(d);
                    }
                    if (DebugMode)
                    {
                        string xx = Resources.DependenciesFoundFor + " " + folderPathName + " " + uri + " ";
                        if (MessageBox.Show(xx, "OK to copy", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            Clipboard.SetText(xx);
                        }
                    }
                    return retVal;
                }
                catch (Exception)
                {
                    string xx = Resources.ErrorOccurredWhileProcessingList + " " + uri + " ";
                    if (MessageBox.Show(xx, Resources.ErrorOccurredWhileProcessingList + "OK to copy", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        Clipboard.SetText(xx);
                    }
                    return null;
                }
            }
            else
            {
                MessageBox.Show(response.StatusCode + " " + uri + " ", Resources.ErrorOccurredWhileProcessingList);
                return null;
            }
        }

        /// <summary>
        /// Resolves the path to an id and delegates to GetDependencies. A null result means the
        /// lookup or request failed.
        /// </summary>
        public List<FileInfo> GetDependenciesFromPath(string fromPathName)
        {
            string rootDocumentId = "";
            if (!this.GetDocumentIDFromPath(fromPathName, ref rootDocumentId)) return null;
            return GetDependencies(rootDocumentId);
        }

        /// <summary>
        /// Fetches one level of direct dependencies. It authenticates first when no session token
        /// exists. Each entry combines the path and owner from the proxy's file info with
        /// DEP_QUANTITY and MODIFICATION_DATE from the server record. Any parse or lookup error
        /// drops the whole list and returns null.
        /// </summary>
        public List<FileInfo> GetDependencies(string rootDocumentId, string fromPathName = null)
        {
            if (ApplSession.SessionToken == null || ApplSession.SessionToken == "")
            {
                JallavexAuthentication ksa = new JallavexAuthentication();
                if (!ksa.authenticate()) return null;
            }
            bool recursive = false;
            string uri = string.Format("GetDependencies?t={0}&id={1}&root={2}&level={3}&ud={4}", ApplSession.SessionToken, rootDocumentId, recursive, 1, Utility.UserData);
            var response = client.GetAsync(uri).Result;
            if (response.IsSuccessStatusCode)
            {
                try
                {
                    var objectInfoList = JObject.Parse(response.Content.ReadAsStringAsync().Result)["ResponseData"]["RESULTS"]
                        .Children().ToList();
                    List<FileInfo> retVal = new List<FileInfo>();

                    foreach (JToken objectInfo in objectInfoList)
                    {
                        var objectGeneral = JObject.Parse(objectInfo.First.ToString())["GENERAL"];
                        string fileId = objectGeneral["OBJECT_ID"].ToString();
                        dynamic fileInfo = JObject.Parse(KDriveProxy.GetFileInfo(fileId));
                        FileInfo d = new FileInfo(fileInfo.Path.ToString(), Convert.ToInt32(objectGeneral["DEP_QUANTITY"]),
                            Convert.ToDateTime(objectGeneral["MODIFICATION_DATE"]), fileInfo.Owner.ToString());
                        retVal.Add(d);
                    }
                    if (DebugMode && fromPathName != null) MessageBox.Show(Resources.DependciesAddedFor + " " + fromPathName);
                    return retVal;
                }
                catch
                {
                    MessageBox.Show(Resources.ErrorOccurredWhileProcessingList, Resources.ErrorOccurredWhileProcessingList);
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Turns a path into a server id through the proxy, sending the path URL-encoded. When the
        /// path is neither an existing folder nor an existing file, its parent folder is looked up
        /// instead, so a not-yet-saved "X:\A\new.prt" resolves to the id of "X:\A". Empty input and
        /// failed lookups return an empty string.
        /// </summary>
        public static string GetFileId(string pathName)
        {
            if (string.IsNullOrEmpty(pathName)) return string.Empty;
            string fileId = string.Empty;
            string folderName = string.Empty;
            if (!Directory.Exists(pathName))
            {
                if (!File.Exists(pathName))
                {
                    int lastSlashIndex = pathName.LastIndexOf("\\");
                    if (lastSlashIndex > 0)
                        folderName = pathName.Substring(0, pathName.LastIndexOf("\\"));
                }
            }
            var path = string.IsNullOrEmpty(folderName) ? pathName : folderName;
            try
            {
                fileId = KDriveProxy.GetIdByPath(HttpUtility.UrlEncode(path));
            }
            catch
            {
                // The invalid-path message is shown only when the proxy reports its service as
                // "ONLINE"; otherwise the failure passes silently.
                string service = KDriveProxy.IsActive();
                if (service == "ONLINE")
                    MessageBox.Show("GetFileId " + Resources.Path + " " + path + " " + Resources.IsInvalid, Resources.InvalidPath);
            }
            return fileId;
        }

        /// <summary>
        /// Returns true whenever GetFileId returns, including when it yields an empty string after
        /// a failed lookup, so callers that need a real id must still check for empty.
        /// </summary>
        internal bool GetDocumentIDFromPath(string pathName, ref string idString)
        {
            try
            {
                idString = GetFileId(pathName);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks for a viewer link for the document using the GENERAL file class and opens it in the
        /// default browser. It returns the raw response body whether or not the browser opened; the
        /// revision version below does the same with a revision id.
        /// </summary>
        public string GetViewerUrl(string documentId)
        {
            string fileClass = "GENERAL";

            HttpResponseMessage response;
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                string uri = string.Format("GetViewerUrl?t={0}&fid={1}&fc={2}&ud={3}", ApplSession.SessionToken, documentId, fileClass, Utility.UserData);
                response = client.GetAsync(uri).Result;
            }
            if (response.IsSuccessStatusCode)
            {
                string urlRet = JObject.Parse(response.Content.ReadAsStringAsync().Result)["ResponseData"].ToString();
                try
                {
                    OpenWebLink(urlRet);
                }
                catch (Exception)
                {
                }
                return response.Content.ReadAsStringAsync().Result;
            }
            return "Error Code" + response.StatusCode + " : Message - " + response.ReasonPhrase;
        }

        public string GetRevisionViewerUrl(string revisionId)
        {
            HttpResponseMessage response;
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                string uri = string.Format("GetRevisionViewerUrl?t={0}&rid={1}&ud={2}", ApplSession.SessionToken, revisionId, Utility.UserData);
               response = client.GetAsync(uri).Result;
            }
            if (response.IsSuccessStatusCode)
            {
                string urlRet = JObject.Parse(response.Content.ReadAsStringAsync().Result)["ResponseData"].ToString();
                try
                {
                    OpenWebLink(urlRet);
                }
                catch (Exception)
                {
                }
                return response.Content.ReadAsStringAsync().Result;
            }
            return "Error Code" + response.StatusCode + " : Message - " + response.ReasonPhrase;
        }

        /// <summary>
        /// Starts a process only for absolute http or https URLs; anything else is ignored without
        /// an error.
        /// </summary>
        private static void OpenWebLink(string url)
        {
            Uri target;
            if (Uri.TryCreate(url, UriKind.Absolute, out target) &&
                (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(target.AbsoluteUri);
            }
        }

        /// <summary>
        /// Posts a new revision with comment and code for the path's document. Returns "" when the
        /// id lookup reports failure; a request exception is turned into an error string instead of
        /// propagating.
        /// </summary>
        internal string AddRevision(string docPathName, string comment, string revCode)
        {
            string id = "";
            if (!GetDocumentIDFromPath(docPathName, ref id)) return "";

            HttpResponseMessage response;
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                dynamic data = new JObject();
                data.documentId = id;
                data.comments = comment;
                data.revCode = revCode;

                string jsonString = data.ToString();
                string uri = string.Format("AddRevision?t={0}&ud={1}", ApplSession.SessionToken, Utility.UserData);
                var content = new StringContent(jsonString, Encoding.UTF8, "application/json");

                try
                {
                    response = client.PostAsync(uri, content).Result;
                }
                catch(Exception e)
                {
                    return "Error Code" + e.Message;
                }
            }
            if (response.IsSuccessStatusCode)
            {
                return response.Content.ReadAsStringAsync().Result;
            }
            return "Error Code" + response.StatusCode + " : Message - " + response.ReasonPhrase;
        }

        /// <summary>
        /// Gets a download link for a revision and saves the file into the user's Downloads folder.
        /// The file name is the last URL path segment before any query, URL-decoded, so
        /// ".../b%20c.prt?sig=..." becomes "b c.prt". Returns the service response on success or an
        /// error string.
        /// </summary>
        public string DownloadRevision(string revisionId)
        {
            HttpResponseMessage response;
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                string uri = string.Format("DownloadRevision?t={0}&rid={1}&ud={2}", ApplSession.SessionToken, revisionId, Utility.UserData);
                response = client.GetAsync(uri).Result;
            }
            if (response.IsSuccessStatusCode)
            {
                    string urlRet = JObject.Parse(response.Content.ReadAsStringAsync().Result)["ResponseData"].ToString();

                    string pathUsertProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    string fileName = Path.Combine(pathUsertProfile, "Downloads", HttpUtility.UrlDecode(urlRet.Split('?')[0].Split('/').Last()));
                    using (var downClient = new WebClient())
                    {
                        try
                        {
                            downClient.DownloadFile(urlRet, fileName);
                        }
                        catch (Exception ex)
                        {
                            return "Error Code : Message - " + ex.Message;
                        }
                    }
                    return response.Content.ReadAsStringAsync().Result;
            }
            return "Error Code" + response.StatusCode + " : Message - " + response.ReasonPhrase;
        }

        /// <summary>
        /// Same download flow as DownloadRevision, but for a document's dependency package
        /// addressed by document id.
        /// </summary>
        public string DownloadDependencies(string documentId)
        {
            HttpResponseMessage response;
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                string uri = string.Format("DownloadDependencies?t={0}&fid={1}&ud={2}", ApplSession.SessionToken, documentId, Utility.UserData);
                response = client.GetAsync(uri).Result;
            }
            if (response.IsSuccessStatusCode)
            {
                    string urlRet = JObject.Parse(response.Content.ReadAsStringAsync().Result)["ResponseData"].ToString();

                    string ss = HttpUtility.UrlDecode(urlRet.Split('?')[1]);
                    string pathUsertProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    string fileName = Path.Combine(pathUsertProfile, "Downloads", HttpUtility.UrlDecode(urlRet.Split('?')[0].Split('/').Last()));
                    using (var downClient = new WebClient())
                    {
                        try
                        {
                            downClient.DownloadFile(urlRet, fileName);
                        }
                        catch (Exception ex)
                        {
                            return "Error Code : Message - " + ex.Message;
                        }
                    }
                    return response.Content.ReadAsStringAsync().Result;
            }
            return "Error Code" + response.StatusCode + " : Message - " + response.ReasonPhrase;
        }

        /// <summary>
        /// A failed lookup (null) counts the same as an empty list, so both return false.
        /// </summary>
        public bool DoesFileHaveDependencies(string fileId)
        {
            List<FileInfo> dependencies = this.GetDependencies(fileId);
            if (dependencies == null || dependencies.Count == 0)
                return false;
            return true;
        }

            /// <summary>
            /// Returns null when the id lookup reports failure, "" when the request fails, and
            /// otherwise the ResponseData text proposed as the next revision code.
            /// </summary>
            public string GetRevisionSuggestion(string pathName)
        {
            string id = "";
            if (!GetDocumentIDFromPath(pathName, ref id)) return null;

            HttpResponseMessage response;
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                dynamic data = new JObject();
                data.documentId = id;

                string jsonString = data.ToString();
                string uri = string.Format("GetNextRevisionCode?t={0}&ud={1}", ApplSession.SessionToken, Utility.UserData);
                response = client.PostAsync(uri, new StringContent(jsonString, Encoding.UTF8, "application/json")).Result;
            }
            if (response.IsSuccessStatusCode)
            {
                string retVal = JObject.Parse(response.Content.ReadAsStringAsync().Result)["ResponseData"].ToString();
                return retVal;
            }
            return "";
        }

        /// <summary>
        /// Lists a document's revisions from the ASSET_REVISION section of each result. A record
        /// with a missing or unparsable field is skipped, and with DebugMode on a message is shown
        /// for it. A failed request returns null.
        /// </summary>
        public List<RevisionInfo> Revisions(string fromPathName)
        {
            string fromDocumentId = "";
            if (!GetDocumentIDFromPath(fromPathName, ref fromDocumentId)) return null;

            bool recursive = false;
            HttpResponseMessage response;
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                string uri = string.Format("GetRevisions?t={0}&did={1}&sr={2}&ud={3}", ApplSession.SessionToken, fromDocumentId, recursive, Utility.UserData);
                response = client.GetAsync(uri).Result;
            }
            if (response.IsSuccessStatusCode)
            {
                var objectInfoList = JObject.Parse(response.Content.ReadAsStringAsync().Result)["ResponseData"]["RESULTS"]
                    .Children().ToList();
                List<RevisionInfo> retVal = new List<RevisionInfo>();
                foreach (JToken objectInfo in objectInfoList)
                {
                    var objectGeneral = JObject.Parse(objectInfo.First.ToString())["ASSET_REVISION"];
                    string fileId = objectGeneral["OBJECT_ID"].ToString();
                    try
                    {
                        DateTime modificationDate = Convert.ToDateTime(objectGeneral["MODIFICATION_DATE"]);
                        string owner = objectGeneral["OWNER"].ToString();
                        // OWNER arrives as a JSON string, not a nested object, so it is parsed
                        // again to read NAME.
                        dynamic ownerName = JObject.Parse(owner);
                        string name = ownerName.NAME.ToString();
                        string code = objectGeneral["REV_CODE"].ToString();
                        string comments = objectGeneral["REV_COMMENTS"].ToString();

                        RevisionInfo d = new RevisionInfo(fileId, code, comments, modificationDate, name);
                        retVal.Add(d);
                    }
                    catch (Exception e)
                    {
                        if (DebugMode) MessageBox.Show(Resources.WhereUsedException + " " + e.Message + " " + fromPathName);
                    }
                }
                return retVal;
            }
            return null;
        }

        /// <summary>
        /// Lists the documents that directly use this one. Records the server marks as not
        /// accessible are left out; a record that fails to convert is skipped with a debug-only
        /// message. Any failure outside the per-item handling returns null.
        /// </summary>
        public List<FileInfo> WhereUsed(string fromPathName)
        {
            string fromDocumentId = "";
            if (!GetDocumentIDFromPath(fromPathName, ref fromDocumentId)) return null;

            bool recursive = false;  // Just get immediate where used info
            string uri = string.Format("GetDependents?t={0}&id={1}&root={2}&ud={3}", ApplSession.SessionToken, fromDocumentId, recursive, Utility.UserData);
            var response = client.GetAsync(uri).Result;
            if (response.IsSuccessStatusCode)
            {
                try
                {
                    var objectInfoList = JObject.Parse(response.Content.ReadAsStringAsync().Result)["ResponseData"]["RESULTS"]
                        .Children().ToList();
                    List<FileInfo> retVal = new List<FileInfo>();

                    foreach (JToken objectInfo in objectInfoList)
                    {
                        var objectGeneral = JObject.Parse(objectInfo.First.ToString())["GENERAL"];
                        string fileId = objectGeneral["OBJECT_ID"].ToString();
                        try
                        {
                            bool accessible = (bool)objectGeneral["ACCESSIBLE"];
                            if (accessible)  // the API returns items the user does not have access to in the dependents list.
                            {
                                dynamic fileInfo = JObject.Parse(KDriveProxy.GetFileInfo(fileId));
                                FileInfo d = new FileInfo(fileInfo.Path.ToString(), Convert.ToInt32(objectGeneral["DEP_QUANTITY"]),
                                    Convert.ToDateTime(objectGeneral["MODIFICATION_DATE"]), fileInfo.Owner.ToString());
                                retVal.Add(d);
                            }
                        }
                        catch (Exception e)
                        {
                            string path = objectGeneral["PATH"].ToString();
                            if (DebugMode) MessageBox.Show(Resources.WhereUsedException + " " + e.Message + " " + path);
                        }
                    }
                    if (DebugMode)
                            MessageBox.Show(Resources.WhereUsedReturns + " " + retVal.Count.ToString() + " " + Resources.Items);
                    return retVal;
                }
                catch
                {
                    MessageBox.Show(Resources.ErrorOccurredWhileProcessingList, Resources.ErrorOccurredWhileProcessingList);
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Lists stored versions of a file from FileVersionsList. Only the entry flagged
        /// IsCurrentVersion gets IsCurrent and the CheckedOutBy value from the proxy's current file
        /// info. Entries that fail to convert are skipped.
        /// </summary>
        public List<FileInfo> RetrieveFileVersions(string pathName)
        {
            string fileid = "";
            if (!GetDocumentIDFromPath(pathName, ref fileid)) return null;  

            string uri = string.Format("RetrieveFileVersions?t={0}&fid={1}&ud={2}", ApplSession.SessionToken, fileid, Utility.UserData);
            var response = client.GetAsync(uri).Result;
            if (response.IsSuccessStatusCode)
            {
                try
                {
                    var objectInfoList = JObject.Parse(response.Content.ReadAsStringAsync().Result)["ResponseData"]["FileVersionsList"].Children().ToList();
                    List<FileInfo> retVal = new List<FileInfo>();
                    dynamic fileInfo = JObject.Parse(KDriveProxy.GetFileInfo(fileid));
                    string fileId = fileInfo.ID.ToString();

                    foreach (JToken objectInfo in objectInfoList)
                    {
                        try
                        {
                            FileInfo d = new FileInfo(objectInfo["Name"].ToString(), 0,
                                Convert.ToDateTime(objectInfo["ModificationDate"]), objectInfo["OwnerName"].ToString());
                            d.VersionNumber = objectInfo["VersionNumber"].ToString();
                            d.FileId = objectInfo["Id"].ToString();
                            d.FileSize = Convert.ToInt32(objectInfo["FileSize"]);
                            if (Convert.ToBoolean(objectInfo["IsCurrentVersion"]))
                            {
                                d.IsCurrent = true;
                                d.CheckedOutBy = fileInfo.CheckedOutBy.ToString();
                            }
                            retVal.Add(d);
                        }
                        catch (Exception e)
                        {
                            if (DebugMode) MessageBox.Show(Resources.VersionsException + " " + e.Message + " " + pathName);
                        }
                    }
                    if (DebugMode)
                        MessageBox.Show(Resources.WhereUsedReturns + " " + retVal.Count.ToString() + " " + Resources.Items);
                    return retVal;
                }
                catch
                {
                    MessageBox.Show(Resources.ErrorOccurredWhileProcessingList, Resources.ErrorOccurredWhileProcessingList);
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Fetches the proxy's list of files locked by this user and shows it in a
        /// DisplayPathListContents window, passing this instance for both of its first two
        /// parameters.
        /// </summary>
        public void UnlockList()
        {
            List<string> lockedFiles = this.GetDocumentsLockedByMe();
            DisplayPathListContents d = new DisplayPathListContents();
            d.ShowLockedFiles(this, this, lockedFiles);
        }

        /// <summary>
        /// Posts the path's id to UnlockFile and returns the body or an error string; Lock below
        /// does the same with LockFile. If the id cannot be resolved the request is still sent with
        /// an empty id.
        /// </summary>
        public string Unlock(string pathName)
        {
            string fileId = "";
            try
            {
                fileId = GetFileId(pathName);
            }
            catch
            {
                MessageBox.Show("Unlock " + pathName + " " + Resources.IsInvalid, Resources.InvalidPath);
                return Resources.IsInvalid;
            }

            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                string uri = string.Format("UnlockFile?t={0}&ud={1}", ApplSession.SessionToken, Utility.UserData);
                dynamic data = new JObject();
                data.fileId = fileId;

                string jsonString = data.ToString();
                var response = client.PostAsync(uri, new StringContent(jsonString, Encoding.UTF8, "application/json")).Result;
                if (response.IsSuccessStatusCode)
                {
                    return response.Content.ReadAsStringAsync().Result;
                }
                return "Error Code" + response.StatusCode + " : Message - " + response.ReasonPhrase;
            }
        }

        /// <summary>
        /// Returns the ResponseData converted to a boolean; a failed request, or a resolution
        /// exception after the message, returns false.
        /// </summary>
        public bool IsFileLocked(string pathName)
        {
            string fileId = "";
            try
            {
                fileId = GetFileId(pathName);
            }
            catch
            {
                string x = "IsFileLocked " + pathName + " " + Resources.IsInvalid;
                if (MessageBox.Show(x, Resources.InvalidPath + " OK to copy", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    Clipboard.SetText(x);
                }
                return false;
            }

            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                string uri = string.Format("IsFileLocked?t={0}&fid={1}&ud={2}", ApplSession.SessionToken, fileId, Utility.UserData);
                var response = client.GetAsync(uri).Result;
                if (response.IsSuccessStatusCode)
                {
                    string retVal = JObject.Parse(response.Content.ReadAsStringAsync().Result)["ResponseData"].ToString();
                    return Convert.ToBoolean(retVal);
                }
                return false;
            }
        }

        public string Lock(string pathName)
        {
            string fileId = "";
            try
            {
                fileId = GetFileId(pathName);
            }
            catch
            {
                string x = "Lock " + pathName + " " + Resources.IsInvalid;
                if (MessageBox.Show(x, Resources.InvalidPath + " OK to copy", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    Clipboard.SetText(x);
                }
                return Resources.IsInvalid;
            }

            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress + "KDocuments.svc/");
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                string uri = string.Format("LockFile?t={0}&ud={1}", ApplSession.SessionToken, Utility.UserData);
                dynamic data = new JObject();
                data.fileId = fileId;

                string jsonString = data.ToString();
                var response = client.PostAsync(uri, new StringContent(jsonString, Encoding.UTF8, "application/json")).Result;
                if (response.IsSuccessStatusCode)
                {
                    return response.Content.ReadAsStringAsync().Result;
                }
                return "Error Code" + response.StatusCode + " : Message - " + response.ReasonPhrase;
            }
        }

        /// <summary>
        /// Passes straight through to the proxy; the locked-files method below does the same.
        /// </summary>
        public List<string> GetDocumentsCheckedOutByMe()
        {
            return KDriveProxy.GetDocumentsCheckedOutByMe();
        }

        public List<string> GetDocumentsLockedByMe()
        {
            return KDriveProxy.GetDocumentsLockedByMe();
        }
    }
}
