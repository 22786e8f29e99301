/*
 * Logs in to the web API with a token read from the local-machine registry and stores the
 * resulting session in ApplSession. authenticate reads the Token and Organization values under
 * SOFTWARE\Jallavex\Jallavex Drive. It takes an organization number either from a numeric prefix
 * on the token or from the Organization list, then passes the token part and the first number to
 * getSessionToken. That calls RunAsync, which sends a GET to the Access.svc Login endpoint. On a
 * success status it copies the returned token, the user's email address and the organization id
 * into ApplSession.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel;
using QualaRen;
using System.Web;
using System.ServiceModel.Description;
using System.Net.Http.Headers;
using Microsoft.Win32;
using System.Diagnostics;
using Jallavex.Web.API.BE.Client;
using System.Windows.Forms;
using System.Net.Http;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Threading.Tasks;



namespace QualaRen
{
    public class JallavexAuthentication
    {
        private static string hostName = "app.jallavex.com";
        /// <summary>
        /// Forms the first path segment of the Access.svc URL built in RunAsync.
        /// </summary>
        private static string webApi = "Jallavex.Web.API";
        /// <summary>
        /// Filled in step with orgName by authenticate, one entry per organization; only the first
        /// number is used for the login.
        /// </summary>
        private IList<Int32> orgNum = new List<Int32>();
        private IList<string> orgName = new List<string>();

        public JallavexAuthentication()
        {
            // Only the token is cleared; SessionUserId and OrgId keep earlier values until a login
            // overwrites them.
            ApplSession.SessionToken = "";
        }

            /// <summary>
            /// Returns true only when the web login succeeded; a failed registry read shows a
            /// message box and returns false.
            /// </summary>
            public bool authenticate()
        {

            string firstToken = "";
            RegistryKey registryKey = null;

            try
            {

                // OpenSubKey returns null for a missing key, so the next call throws a
                // NullReferenceException that lands in the catch.
                RegistryKey localMachineRegistryKey = Registry.LocalMachine;
                RegistryKey softwareRegistryKey = localMachineRegistryKey.OpenSubKey("SOFTWARE");
                RegistryKey jallavexRegistryKey = softwareRegistryKey.OpenSubKey("Jallavex");
                registryKey = jallavexRegistryKey.OpenSubKey("Jallavex Drive");
                // The parent keys are closed at once; registryKey stays open for the Organization
                // reads below and is closed in the finally.
                jallavexRegistryKey.Close();
                softwareRegistryKey.Close();
                firstToken = (string)registryKey.GetValue("Token");
            }
            catch
            {
                MessageBox.Show(Resources.RegistryNotSetForDrive, Resources.NoRegistryEntry);
                return false;

            }

            //Check if multiple orgs exists
            string workToken = "";
            // If the token value is absent, workToken stays empty and orgNum stays empty, so
            // orgNum[0] below throws and is caught, returning false; so does a malformed value.
            try
            {
                if (firstToken != null)
                {
                    // A token of the form "<org>_<token>" carries its own organization, e.g.
                    // "42_abc" gives orgNum [42] and workToken "abc".
                    int position = firstToken.IndexOf("_");
                    if (position > -1)
                    {
                        string orgIdSubstr = firstToken.Substring(0, position);
                        orgNum.Add(Convert.ToInt32(orgIdSubstr));
                        orgName.Add((string)registryKey.GetValue("Organization"));
                        workToken = firstToken.Substring(position + 1);
                    }
                    else
                    {
                        // Without a prefix the whole value is the token, and the organizations
                        // come from the Organization value.
                        workToken = firstToken;
                        string orgWork = (string)registryKey.GetValue("Organization");
                        // Parses "Organization" as comma-separated "<number>_<name>" pairs, e.g.
                        // "12_Sales,7_Legal" gives orgNum [12,7] and orgName ["Sales","Legal"]; an
                        // entry without '_' makes Substring throw, which is caught below.
                        while (orgWork.Length > 0)
                        {
                            position = orgWork.IndexOf("_");
                            orgNum.Add(Convert.ToInt32(orgWork.Substring(0, position)));
                            int nextposition = orgWork.IndexOf(",");
                            if (nextposition > -1)
                            {
                                orgName.Add(orgWork.Substring(position + 1, nextposition - position - 1));
                                // Drops the pair just read and its comma, e.g. "12_Sales,7_Legal"
                                // leaves "7_Legal".
                                orgWork = orgWork.Substring(nextposition + 1, orgWork.Length - nextposition - 1);
                            }
                            else
                            {
                                // The last pair runs to the end of the string; emptying orgWork
                                // ends the loop.
                                orgName.Add(orgWork.Substring(position + 1, orgWork.Length - position - 1));
                                orgWork = "";
                            }
                        }
                    }
                }

                // With several organizations listed, the login still uses only the first one.
                return getSessionToken(workToken, orgNum[0]);
            }
            catch (Exception ex)
            {
                // Errors go to debug output only; execution then falls through to return false.
                Debug.Print(ex.ToString());
            }
            finally
            {
                // Runs after the return in the try as well, so the key is closed on success and on
                // failure.
                registryKey.Close();
            }
            return false;
        }

        public bool getSessionToken(string firstToken, int org)
        {
            // Zero or empty inputs skip the web call; otherwise true is returned only when the
            // login set the session fields.
            if (org == 0 || firstToken == "")
                return false;
            // .Result blocks the calling thread until RunAsync completes.
            return RunAsync(firstToken, org.ToString()).Result;
        }

        /// <summary>
        /// No await is used; the blocking .Result calls mean the task is already complete when
        /// returned.
        /// </summary>
        private static async Task<bool> RunAsync(string token, string orgid)
        {
            string behavior = @"/" + webApi + @"/Access.svc";
            HttpClient client = new HttpClient();

            try
            {
                client.BaseAddress = new Uri(Constants.ApiBaseAddress);
                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                // Needed for https connections in .NET 4.5
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                if (token == null || orgid == null)
                    return false;

                string tokenParm = HttpUtility.UrlEncode(token);
                // For orgid "12" and token "a+b" the path is
                // /Jallavex.Web.API/Access.svc/Login/json/12?t=a%2bb; the leading slash resolves
                // it from the host root of the base address.
                string getUrl = string.Format(behavior + @"/Login/json/{0}?t={1}", orgid, tokenParm);
                HttpResponseMessage response = client.GetAsync(getUrl).Result;

                // A non-success status skips reading the body and returns false.
                if (response.IsSuccessStatusCode)
                {

                    string responseText = response.Content.ReadAsStringAsync().Result;
                    dynamic responseJson = Newtonsoft.Json.Linq.JObject.Parse(responseText);

                    // The token is stored URL-encoded, ready to place in a query string.
                    ApplSession.SessionToken = HttpUtility.UrlEncode(responseJson.LoginJsonResult.Token.Value);
                    // A response without LoginJsonResult, Token or User makes the dynamic access
                    // throw, which the catch turns into false.
                    ApplSession.SessionUserId = (responseJson.LoginJsonResult.User.EmailAddress).ToString();
                    ApplSession.OrgId = orgid;
                    return true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (client != null)
                    client.Dispose();
            }
            return false;
        }

    }
}
