/*
 * Answers vault and check-out questions about files on the mapped drive, and checks files in or
 * out through a web service. Each public method turns the path into a file ID when none is passed,
 * then reads JSON from KDriveProxy.GetFileInfo, so one call often fetches the same file info
 * several times. CheckIn and CheckOutDoc run these queries as guards before sending a request
 * through the shared HttpClient with ApplSession.SessionToken, and report each outcome in a
 * message box. Their URLs are relative, so they resolve against the client's base address.
 */
using System;
using System.Windows.Forms;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace QualaRen
{
    public class CheckInOut
    {
        #region helper classes

        /// <summary>
        /// Gives access to the document listing and to the CheckInOut instance that CheckIn and
        /// CheckOutDoc call for some of their guards.
        /// </summary>
        private Utility Util { get; set; }
        /// <summary>
        /// Sends the check-in POST and the check-out GET.
        /// </summary>
        private HttpClient Client { get; set; }

        public CheckInOut(Utility util, HttpClient client)
        {
            Util = util;
            Client = client;
        }

        #endregion helper classes

        /// <summary>
        /// The text up to and including the first backslash must equal Utility.DriveDirectory().
        /// For example, "X:\docs\a.txt" gives "X:\", and a path with no backslash gives "" because
        /// IndexOf returns -1. Without a session token the result is false. A folder is judged by
        /// IsVault and a file by Vaulted, and any value other than the text "False" counts as
        /// vaulted.
        /// </summary>
        public bool IsDocInVault(string pathName, string fileId = "")
        {
            string firstHalf = pathName.Substring(0, pathName.IndexOf("\\") + 1);
            if (firstHalf != Utility.DriveDirectory() || string.IsNullOrEmpty(ApplSession.SessionToken))
                return false;

            string response = "";

            if (String.IsNullOrEmpty(fileId))
            {
                fileId = Utility.GetFileId(pathName);
                if (String.IsNullOrEmpty(fileId)) return false;
            }

            try
            {
                response = KDriveProxy.GetFileInfo(fileId);
            }
            catch
            {
                string message = "IsDocInVault " + Resources.Path + " " + pathName + " " + Resources.FileNotFound;
                // Either button returns false; OK also puts the message on the clipboard.
                if (MessageBox.Show(message, Resources.InvalidPath + "OK to copy", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    System.Windows.Forms.Clipboard.SetText(message);
                }
                return false;
            }
            dynamic read = JObject.Parse(response);

            if (read.FamilyCode.ToString() == "FOLDER")
                return read.IsVault.ToString() != "False";

            return read.Vaulted.ToString() != "False";
        }

        /// <summary>
        /// Returns the CheckedOutBy text, or an empty string when the file is not vaulted, its info
        /// can't be fetched, or reading the field throws.
        /// </summary>
        private string UserWhoCheckedOutDoc(string docPath, string fileId = "")
        {
            var ret = "";
            if (String.IsNullOrEmpty(fileId))
            {
                fileId = Utility.GetFileId(docPath);
                if (String.IsNullOrEmpty(fileId)) return String.Empty;
            }

            if (IsDocInVault(docPath, fileId) == false) return ret;

            string response = "";

            try
            {
                response = KDriveProxy.GetFileInfo(fileId);
            }
            catch
            {
                return string.Empty;
            }

            dynamic read = JObject.Parse(response);
            try
            {
                ret = read.CheckedOutBy.ToString();
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// True when any user name is recorded as holding the file, whoever it is.
        /// </summary>
        public bool IsDocCheckedOut(string docPath, string fileId = "")
        {
            if (String.IsNullOrEmpty(fileId))
            {
                fileId = Utility.GetFileId(docPath);
                if (String.IsNullOrEmpty(fileId)) return false;
            }

            var checkedOutBy = UserWhoCheckedOutDoc(docPath, fileId);

            if (!String.IsNullOrEmpty(checkedOutBy)) return true;

            return false;
        }

        /// <summary>
        /// Returns the service's IsCheckedOutByRequestor field, converted to bool through the
        /// dynamic value.
        /// </summary>
        public bool IsDocCheckedOutByUser(string docPath, string fileId = "")
        {
            if (String.IsNullOrEmpty(fileId))
            {
                fileId = Utility.GetFileId(docPath);
                if (String.IsNullOrEmpty(fileId)) return false;
            }

            if (IsDocInVault(docPath, fileId) == false) return false;

            string response = "";

            try
            {
                response = KDriveProxy.GetFileInfo(fileId);
            }
            catch
            {
                return false;
            }

            dynamic read = JObject.Parse(response);

            return read.IsCheckedOutByRequestor;
        }

        /// <summary>
        /// Plain negation, so it is also true when the file is not vaulted or its info can't be
        /// fetched. CheckIn calls it only after IsDocCheckedOut has returned true.
        /// </summary>
        public bool IsDocCheckedOutByOtherUser(string docPath, string fileId = "")
        {
            if (String.IsNullOrEmpty(fileId))
            {
                fileId = Utility.GetFileId(docPath);
                if (String.IsNullOrEmpty(fileId)) return false;
            }

            return !(IsDocCheckedOutByUser(docPath, fileId));
        }

        /// <summary>
        /// Passes this instance and Util along with the list, so the display can act on the files
        /// it shows.
        /// </summary>
        public void CheckInList()
        {
            var filesCheckedOutByMe = Util.GetDocumentsCheckedOutByMe();
            var o = new DisplayPathListContents();
            o.ShowCheckedOutFiles(this, Util, filesCheckedOutByMe);
        }

        /// <summary>
        /// Returns true only after a successful POST. A file that isn't checked out, or a cancelled
        /// comment dialog, falls through to the "not checked in" message at the end.
        /// </summary>
        public bool CheckIn(string pathName, string fileId = "", bool showSuccessMessage = true)
        {
            if (String.IsNullOrEmpty(fileId))
            {
                fileId = Utility.GetFileId(pathName);
                if (String.IsNullOrEmpty(fileId)) return false;
            }


            if (Util.CheckInOut.IsDocInVault(pathName, fileId) == false)
            {
                MessageBox.Show(pathName + " " + Resources.NotInVault, Resources.FileNotInVault);
                return false;
            }

            if (IsDocCheckedOut(pathName, fileId) == true)
            {
                if (IsDocCheckedOutByOtherUser(pathName, fileId) == true)
                {
                    MessageBox.Show(Resources.FileCheckedOutBySomeoneElse, Resources.CannotCheckIn);
                    return false;
                }

                var fCheckin = new frmCheckin(pathName);
                var comment = "";
                if (fCheckin.ShowDialog() == DialogResult.OK)
                {
                    comment = fCheckin.RetVal;

                    // The token and the static UserData go in the query string. The body has the
                    // shape {"asset":{"ID":..., "Comment":...}}.
                    var checkoutURL = String.Format("CheckIn?t={0}&ud={1}", ApplSession.SessionToken, UserData);

                    dynamic s = new JObject();
                    s.ID = fileId;
                    s.Comment = comment;

                    dynamic rootObj = new JObject();
                    rootObj.asset = s;

                    var json = rootObj.ToString();
                    // .Result blocks the calling UI thread until the service answers.
                    var res = Client.PostAsync(checkoutURL, new StringContent(json, System.Text.Encoding.UTF8, "application/json")).Result;

                    if (!res.IsSuccessStatusCode)
                    {
                        var message = "Error Code" + res.StatusCode + " : Message - " + res.ReasonPhrase;
                        // OK copies the error text to the clipboard; either button still returns
                        // false.
                        if (MessageBox.Show(message, "OK to copy", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            System.Windows.Forms.Clipboard.SetText(message);
                        }
                        return false;
                    }
                    if (showSuccessMessage)
                        MessageBox.Show(pathName + " " + Resources.SuccesfullyCheckedIn, Resources.FileSuccessfullyCheckedIn);
                    return true;
                }
            }

            // Reached when the file is not checked out or the comment dialog was not closed with
            // OK.
            MessageBox.Show(pathName + " " + Resources.NotCheckedIn, Resources.FileNotCheckIn);
            return false;
        }

        /// <summary>
        /// Reports by string rather than bool: "Failed" for guard failures, "Error Code" for
        /// folders, "Error" when the info can't be read, the ResponseStatus text on success, and
        /// "Error Code" plus status and reason on an HTTP failure. Callers must compare these
        /// strings.
        /// </summary>
        public string CheckOutDoc(string pathName, string fileId = "", bool showSuccessMessage = true)
        {
            if (String.IsNullOrEmpty(pathName)) return "Failed";

            if (String.IsNullOrEmpty(fileId))
            {
                fileId = Utility.GetFileId(pathName);
                if (String.IsNullOrEmpty(fileId)) return "Failed";
            }

            if (IsDocInVault(pathName, fileId) == false)
            {
                MessageBox.Show(pathName + " " + Resources.NotInVault, Resources.FileNotInVault);
                return "Failed";
            }

            if (Util.CheckInOut.IsDocCheckedOut(pathName, fileId) == true)
            {
                MessageBox.Show(pathName + " " + Resources.AlreadyCheckedOut, Resources.FileIsAleadyCheckedOut);
                return "Failed";
            }

            string response = "";

            try
            {
                // This catch also covers JSON that won't parse or that has no FamilyCode, so both
                // show the invalid-file message.
                response = KDriveProxy.GetFileInfo(fileId);
                dynamic read = JObject.Parse(response);
                if ((read.FamilyCode.ToString() == "FOLDER"))
                {
                    MessageBox.Show(pathName + " " + Resources.FolderCannotBeCheckedout, Resources.FoldersCannotBeCheckedOut);
                    return "Error Code";
                }

            }
            catch
            {
                MessageBox.Show("CheckOutDoc " + pathName + " " + Resources.IsInvalid, Resources.FileIsInvalid);
                return "Error";
            }

            // Check-out is a GET that carries the token, the file ID and UserData in the query.
            string url = String.Format("CheckOut?t={0}&dId={1}&ud={2}", ApplSession.SessionToken, fileId, UserData);
            var res = Client.GetAsync(url).Result;
            if (res.IsSuccessStatusCode)
            {
                // The success message appears before the response body is read.
                if (showSuccessMessage) MessageBox.Show(pathName + " " + Resources.SuccesfullyCheckedOut, Resources.FileSuccessfullyCheckedOut);

                var apiResponseJson = res.Content.ReadAsStringAsync().Result;
                var apiResponseJObj = JObject.Parse(apiResponseJson);

                // Returns the ResponseStatus field of the reply as text.
                JToken jtStatus = apiResponseJObj["ResponseStatus"];

                return jtStatus.ToString();
            }
            else
                return "Error Code" + res.StatusCode + " : Message - " + res.ReasonPhrase;

        }

        #region global variables
        /// <summary>
        /// Static and shared by all instances; it is sent as the ud parameter by both CheckIn and
        /// CheckOutDoc.
        /// </summary>
        static string UserData = "My User Data";

        #endregion global variables
    }
}
