/*
 * Queries a local drive client over HTTP and turns its replies into strings, a flag or a list of
 * paths. Each method builds its own HttpClient, blocks on the GET with .Result and reads the body
 * as text. Except IsActive, each then parses the body as XML and uses the root element's text.
 * IsFreeLicense and IsActive catch a failed request, show a message box and return a fallback,
 * while the other methods let the exception reach the caller. No state is shared, so calls may
 * come in any order.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows.Forms;
using System.Xml.Linq;

namespace QualaRen
{
    // This class provides functions that go to the Jallavex Drive Client
    public static class KDriveProxy
    {
        public static String GetIdByPath(String pathName)
        {
            HttpResponseMessage resp;
            using (HttpClient http = new HttpClient())
            {
                http.BaseAddress = new Uri(Constants.DriveClientBaseAddress);
                // The path is escaped so slashes, spaces and ampersands stay inside the query
                // value; a null path formats as an empty value.
                string API = string.Format(@"GetIdByPath?path={0}", pathName == null ? null : Uri.EscapeDataString(pathName));
                resp = http.GetAsync(API).Result;
            }
            String contents = resp.Content.ReadAsStringAsync().Result;
            // An empty body returns "" before parsing, because XDocument.Parse throws on empty
            // text.
            if (contents == null || contents=="")
                return "";
            XDocument doc = XDocument.Parse(contents);
            return doc.Root.Value;
        }
        public static String GetFileInfo(String fileId)
        {
            HttpResponseMessage resp;
            using (HttpClient http = new HttpClient())
            {
                http.BaseAddress = new Uri(Constants.DriveClientBaseAddress);
                // Unlike GetIdByPath, the id is placed into the query without escaping.
                string API = string.Format(@"GetFileInfo?id={0}", fileId);
                resp = http.GetAsync(API).Result;
            }
            String contents = resp.Content.ReadAsStringAsync().Result;
            XDocument doc = XDocument.Parse(contents);
            return doc.Root.Value;
        }
        public static Boolean IsFreeLicense()
        {
            HttpResponseMessage resp;
            using (HttpClient http = new HttpClient())
            {
                http.BaseAddress = new Uri("http://localhost:9191/");
                string API = "IsFreeLicense";
                try
                {
                    resp = http.GetAsync(API).Result;
                }
                catch (Exception)
                {
                    MessageBox.Show(Resources.KDriveNotRunning, Resources.NoKDrive);
                    // If the client cannot be reached, the user is told and true is returned, the
                    // same answer a free license gives.
                    return true;
                }
            }
            String contents = resp.Content.ReadAsStringAsync().Result;
            XDocument doc = XDocument.Parse(contents);
            // Convert.ToBoolean accepts "True" or "False" in any letter case and throws
            // FormatException on other text.
            return Convert.ToBoolean(doc.Root.Value);
        }
        public static String IsActive()
        {
            HttpResponseMessage resp;
            using (HttpClient http = new HttpClient())
            {
                http.BaseAddress = new Uri("http://localhost:9191/");
                string API = "IsActive";
                try
                {
                    resp = http.GetAsync(API).Result;
                }
                catch (Exception)
                {
                    MessageBox.Show(Resources.KDriveNotRunning, Resources.NoKDrive);
                    // The empty string is the fallback on failure; a successful reply is returned
                    // as raw text with no XML parsing.
                    return "" ;
                }
            }
            String contents = resp.Content.ReadAsStringAsync().Result;
            return contents;
        }
        public static List<String> GetDocumentsLockedByMe()
        {
            // The literal becomes the status value of the GetFilesByStatus query built in
            // GetDocumentOfType.
            return GetDocumentOfType("LockedByMe");
        }
        public static List<String> GetDocumentsCheckedOutByMe()
        {
            return GetDocumentOfType("CheckedOutByMe");
        }
        public static List<String> GetDocumentOfType(String typeOfDoc)
        {
            HttpResponseMessage resp;
            using (HttpClient http = new HttpClient())
            {
                http.BaseAddress = new Uri("http://localhost:9191/");
                // typeOfDoc is appended without escaping.
                string API = "GetFilesByStatus?status=" + typeOfDoc;
                resp = http.GetAsync(API).Result;
            }
            String contents = resp.Content.ReadAsStringAsync().Result;
            XDocument doc = XDocument.Parse(contents);
            String xml = doc.Root.Value;

            List<String> files = new List<string>();
            // For each "DrivePath" marker, the text up to the next closing brace, minus fixed
            // offsets, becomes one trimmed path, with doubled backslashes collapsed, so
            // C:\\Docs\\a.txt becomes C:\Docs\a.txt.
            int pos = xml.IndexOf("DrivePath");
            while (pos > -1)
            {
                xml = xml.Substring(pos + ("DrivePath").Length + 4);
                int pos2 = xml.IndexOf("}");
                String path = xml.Substring(0, pos2 - 7).Trim();
                path = path.Replace("\\\\", "\\");
                files.Add(path);
                // Cutting at the brace moves the search past the current entry, so the next
                // IndexOf finds the following marker; with no marker at all the list stays empty.
                xml = xml.Substring(pos2);
                pos = xml.IndexOf("DrivePath");
            }
            return files;
         }
    }
}
