// Stand-in for the plain HTTP parts of Jallavex: the web API's KDocuments.svc and the add-in
// version service (port 8090), and the local Jallavex Drive client (http://localhost:9191/).
// Every reply is computed from the shared State. Not the real services.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Jallavex.Web.API.BE.Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JallavexServer
{
    public class HttpEndpoints
    {
        private const string SerializationNs = "http://schemas.microsoft.com/2003/10/Serialization/";
        private readonly State state;
        private readonly DriveService drive;
        private readonly string documentsBase;
        private readonly List<HttpListener> listeners = new List<HttpListener>();

        public HttpEndpoints(State state, DriveService drive, int port)
        {
            this.state = state;
            this.drive = drive;
            documentsBase = "http://127.0.0.1:" + port + "/Jallavex.Web.API/KDocuments.svc/";
            Listen("http://+:" + port + "/Jallavex.Web.API/KDocuments.svc/", Documents);
            Listen("http://+:" + port + "/Jallavex.SyncUpgrade/Version.svc/", AddinVersion);
            Listen("http://localhost:9191/", DriveClient);
        }

        private void Listen(string prefix, Func<string, NameValueCollection, HttpListenerContext, object> handler)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            listeners.Add(listener);
            string root = new Uri(prefix.Replace("+", "localhost")).AbsolutePath;
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    ThreadPool.QueueUserWorkItem(_ => Serve(ctx, root, handler));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            foreach (var listener in listeners) listener.Close();
        }

        private void Serve(HttpListenerContext ctx, string root, Func<string, NameValueCollection, HttpListenerContext, object> handler)
        {
            try
            {
                string raw = ctx.Request.RawUrl;
                int q = raw.IndexOf('?');
                string path = Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q));
                path = path.StartsWith(root) ? path.Substring(root.Length) : path.TrimStart('/');
                var query = new NameValueCollection();
                if (q >= 0)
                    foreach (var pair in raw.Substring(q + 1).Split('&').Where(p => p.Length > 0))
                    {
                        int eq = pair.IndexOf('=');
                        query[Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq)).Trim()] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1));
                    }
                object reply;
                lock (state) reply = handler(path, query, ctx);
                if (reply == null) { ctx.Response.StatusCode = 404; ctx.Response.Close(); return; }
                byte[] bytes = reply as byte[];
                if (bytes == null)
                {
                    string text = reply is JToken ? ((JToken)reply).ToString(Formatting.None) : reply.ToString();
                    if (ctx.Response.ContentType == null) ctx.Response.ContentType = reply is JToken ? "application/json" : "text/plain";
                    bytes = Encoding.UTF8.GetBytes(text);
                }
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch { }
            }
        }

        private static JObject Body(HttpListenerContext ctx)
        {
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
            {
                string text = reader.ReadToEnd();
                return text.Trim().Length == 0 ? new JObject() : JObject.Parse(text);
            }
        }

        private static JObject Reply(string status, object data = null, string error = null)
        {
            return new JObject { ["ResponseStatus"] = status, ["ErrorMessage"] = error, ["ResponseData"] = data == null ? null : JToken.FromObject(data) };
        }

        private static JObject Ok(object data = null) { return Reply(ResponseStatuses.OK, data); }

        private static JObject Failed(string error) { return Reply(ResponseStatuses.FAILED, null, error); }

        private static JObject FromResponse(BaseResponse response)
        {
            return Reply(response.ResponseStatus, null, response.ErrorMessage);
        }

        private static string Xml(string element, string value)
        {
            return "<" + element + " xmlns=\"" + SerializationNs + "\">" + System.Security.SecurityElement.Escape(value).Replace("\r", "&#xD;") + "</" + element + ">";
        }

        private static string Date(DateTime date)
        {
            return date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
        }

        private string FileIn(string id)
        {
            string rel = state.PathOf(id);
            return rel != null && !state.IsFolder(rel) ? rel : null;
        }

        /// <summary>RESULTS is an object whose entries are each read through their first child.</summary>
        private static JObject Results(IEnumerable<KeyValuePair<string, JObject>> entries)
        {
            var results = new JObject();
            foreach (var entry in entries) results[entry.Key] = entry.Value;
            return new JObject { ["RESULTS"] = results };
        }

        private KeyValuePair<string, JObject> General(Guid id, int quantity)
        {
            string rel = state.PathOf(id);
            var general = new JObject { ["OBJECT_ID"] = id.ToString(), ["DEP_QUANTITY"] = quantity, ["ACCESSIBLE"] = rel != null,
                ["PATH"] = rel, ["MODIFICATION_DATE"] = rel == null ? Date(DateTime.UtcNow) : Date(File.GetLastWriteTimeUtc(state.Disk(rel))) };
            return new KeyValuePair<string, JObject>(id.ToString(), new JObject { ["GENERAL"] = general });
        }

        private Dictionary<Guid, Dictionary<Guid, int>> DependencyKey(JToken key)
        {
            Guid clientKey = key == null ? Guid.Empty : Guid.Parse(key.ToString());
            if (!state.Dependencies.ContainsKey(clientKey)) state.Dependencies[clientKey] = new Dictionary<Guid, Dictionary<Guid, int>>();
            return state.Dependencies[clientKey];
        }

        private static string NextRevisionCode(string last)
        {
            if (string.IsNullOrEmpty(last)) return "A";
            long number;
            if (long.TryParse(last, out number)) return (number + 1).ToString();
            char end = last[last.Length - 1];
            if (end >= 'A' && end < 'Z' || end >= 'a' && end < 'z') return last.Substring(0, last.Length - 1) + (char)(end + 1);
            return last + "A";
        }

        private object Documents(string path, NameValueCollection query, HttpListenerContext ctx)
        {
            string op = path.Split('/')[0];
            if (op == "View") return View(query, ctx);
            if (op == "Download") return Download(query, ctx);
            var user = state.UserOfToken(query["t"]);
            if (user == null) return Failed("Invalid token");
            JObject body = ctx.Request.HttpMethod == "POST" ? Body(ctx) : new JObject();
            Guid id;
            switch (op)
            {
                case "CheckOut":
                    return FromResponse(drive.CheckOut(user, Guid.TryParse(query["dId"], out id) ? id : Guid.Empty));
                case "CheckIn":
                    return FromResponse(drive.CheckIn(user, Guid.TryParse((string)body["asset"]?["ID"], out id) ? id : Guid.Empty, (string)body["asset"]?["Comment"]));
                case "LockFile":
                case "UnlockFile":
                {
                    if (!Guid.TryParse((string)body["fileId"], out id) || FileIn(id.ToString()) == null) return Failed("Unknown file");
                    User by;
                    if (state.InWork.TryGetValue(id, out by) && by != user) return Failed("The file is locked by " + by.Name);
                    if (op == "LockFile") state.InWork[id] = user; else state.InWork.Remove(id);
                    state.Log((op == "LockFile" ? "Locked " : "Unlocked ") + state.PathOf(id) + " by " + user.Name);
                    return Ok(true);
                }
                case "IsFileLocked":
                    return Guid.TryParse(query["fid"], out id) ? Ok(state.InWork.ContainsKey(id)) : Failed("Unknown file");
                case "AddDependencies":
                {
                    if (!Guid.TryParse((string)body["fromDocumentId"], out id)) return Failed("Unknown document");
                    var byFrom = DependencyKey(body["clientKey"]);
                    if (!byFrom.ContainsKey(id)) byFrom[id] = new Dictionary<Guid, int>();
                    foreach (var to in body["toDocumentsInfo"] ?? new JArray())
                        byFrom[id][Guid.Parse((string)to["ParentId"])] = (int)to["DependencyQuantity"];
                    return Ok(byFrom[id].Count);
                }
                case "DeleteDependencies":
                {
                    if (!Guid.TryParse((string)body["fromDocumentId"], out id)) return Failed("Unknown document");
                    // The empty client key removes the dependencies whatever key wrote them.
                    Guid clientKey = body["clientKey"] == null ? Guid.Empty : Guid.Parse((string)body["clientKey"]);
                    int removed = 0;
                    foreach (var byKey in state.Dependencies.Where(k => clientKey == Guid.Empty || k.Key == clientKey).Select(k => k.Value))
                        foreach (var to in body["toDocumentsIds"] ?? new JArray())
                        {
                            Guid toId;
                            if (byKey.ContainsKey(id) && Guid.TryParse((string)to, out toId) && byKey[id].Remove(toId)) removed++;
                        }
                    return Ok(removed);
                }
                case "GetDependencies":
                    return Guid.TryParse(query["id"], out id) ? Ok(Results(state.DependenciesOf(id).Select(d => General(d.Key, d.Value)))) : Failed("Unknown document");
                case "GetDependents":
                    return Guid.TryParse(query["id"], out id) ? Ok(Results(state.DependentsOf(id).Select(d => General(d.Key, d.Value)))) : Failed("Unknown document");
                case "GetDocumentsWithNoDependents":
                {
                    string folder = state.PathOf(query["fid"] ?? "");
                    if (folder == null || !state.IsFolder(folder)) return Failed("Unknown folder");
                    string ext = query["ext"] ?? "";
                    var found = Directory.EnumerateFiles(state.Disk(folder), "*", SearchOption.AllDirectories)
                        .Where(f => f.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                        .Select(f => state.Id(state.Relative(f)))
                        .Where(f => state.DependenciesOf(f).Count == 0);
                    return Ok(Results(found.Select(f => General(f, 0))));
                }
                case "AddRevision":
                {
                    string rel = FileIn((string)body["documentId"] ?? "");
                    if (rel == null) return Failed("Unknown document");
                    var revision = new Revision { Id = Guid.NewGuid(), DocumentId = Guid.Parse((string)body["documentId"]), Code = (string)body["revCode"],
                        Comments = (string)body["comments"], Date = DateTime.UtcNow, Owner = user, FileName = Path.GetFileName(state.Disk(rel)),
                        Content = File.ReadAllBytes(state.Disk(rel)) };
                    state.Revisions.Add(revision);
                    state.Log("Revision " + revision.Code + " of " + rel + " by " + user.Name);
                    return Ok(revision.Id.ToString());
                }
                case "DeleteRevision":
                {
                    var ids = (body["revisionIds"] ?? new JArray()).Select(r => (string)r).ToList();
                    return Ok(state.Revisions.RemoveAll(r => ids.Contains(r.Id.ToString())));
                }
                case "GetRevisions":
                    return Ok(Results(state.Revisions.Where(r => r.DocumentId.ToString() == query["did"]).Select(r => new KeyValuePair<string, JObject>(r.Id.ToString(),
                        new JObject { ["ASSET_REVISION"] = new JObject { ["OBJECT_ID"] = r.Id.ToString(), ["MODIFICATION_DATE"] = Date(r.Date),
                            ["OWNER"] = new JObject { ["NAME"] = r.Owner.Name, ["EMAIL"] = r.Owner.Email }.ToString(Formatting.None),
                            ["REV_CODE"] = r.Code, ["REV_COMMENTS"] = r.Comments } }))));
                case "GetNextRevisionCode":
                {
                    string documentId = (string)body["documentId"] ?? "";
                    if (FileIn(documentId) == null) return Failed("Unknown document");
                    return Ok(NextRevisionCode(state.Revisions.Where(r => r.DocumentId.ToString() == documentId).Select(r => r.Code).LastOrDefault()));
                }
                case "RetrieveFileVersions":
                {
                    string rel = FileIn(query["fid"] ?? "");
                    if (rel == null) return Failed("Unknown document");
                    var versions = state.Versions[Guid.Parse(query["fid"])];
                    return Ok(new JObject { ["FileVersionsList"] = new JArray(versions.Select(v => new JObject { ["Id"] = v.Id.ToString(),
                        ["Name"] = Path.GetFileName(state.Disk(rel)), ["VersionNumber"] = v.Number, ["ModificationDate"] = Date(v.Date),
                        ["OwnerName"] = v.Owner.Name, ["FileSize"] = v.Size, ["IsCurrentVersion"] = v == versions.Last() })) });
                }
                case "GetViewerUrl":
                {
                    string rel = FileIn(query["fid"] ?? "");
                    if (rel == null) return Failed("Unknown document");
                    state.Log("Viewer opened for " + rel + " by " + user.Name);
                    return Ok(documentsBase + "View?fid=" + query["fid"]);
                }
                case "GetRevisionViewerUrl":
                {
                    var revision = state.Revisions.FirstOrDefault(r => r.Id.ToString() == query["rid"]);
                    if (revision == null) return Failed("Unknown revision");
                    state.Log("Viewer opened for revision " + revision.Code + " of " + state.PathOf(revision.DocumentId) + " by " + user.Name);
                    return Ok(documentsBase + "View?rid=" + query["rid"]);
                }
                case "DownloadRevision":
                {
                    var revision = state.Revisions.FirstOrDefault(r => r.Id.ToString() == query["rid"]);
                    return revision == null ? Failed("Unknown revision") : Ok(documentsBase + "Download/" + Uri.EscapeDataString(revision.FileName) + "?rid=" + revision.Id);
                }
                case "DownloadDependencies":
                {
                    string rel = FileIn(query["fid"] ?? "");
                    return rel == null ? Failed("Unknown document") : Ok(documentsBase + "Download/" + Uri.EscapeDataString(Path.GetFileName(state.Disk(rel)) + ".zip") + "?fid=" + query["fid"]);
                }
                case "AddSaveAsHistoryEvent":
                {
                    string rel = FileIn((string)body["objectId"] ?? "");
                    if (rel == null) return Failed("Unknown document");
                    state.Log("Saved " + rel + " as " + body["saveAsPath"] + "\\" + body["saveAsName"] + " by " + user.Name);
                    return Ok(true);
                }
                case "GetAllDocumentSequencesInfo":
                    return Ok(Results(state.Sequences.Values.Select(s => new KeyValuePair<string, JObject>(s.Name,
                        new JObject { ["DOCUMENT_SEQ_META"] = new JObject { ["NAME"] = s.Name, ["PREFIX"] = s.Prefix, ["CURRENT"] = s.Next } }))));
                case "CreateDocumentSequenceNumber":
                {
                    string name = (string)body["sequenceName"];
                    long start;
                    if (string.IsNullOrEmpty(name) || !long.TryParse((string)body["sequenceNumber"], out start)) return Failed("A sequence needs a name and a starting number");
                    if (state.Sequences.ContainsKey(name)) return Failed("The sequence " + name + " exists already");
                    state.Sequences[name] = new Sequence { Name = name, Prefix = (string)body["sequencePrefix"] ?? "", Next = start };
                    return Ok(name);
                }
                case "GetNextDocumentSequenceValue":
                {
                    Sequence sequence;
                    if (!state.Sequences.TryGetValue(query["sn"] ?? "", out sequence)) return Failed("Unknown sequence");
                    string value = sequence.Prefix + sequence.Next;
                    if (string.Equals(query["lock"], "True", StringComparison.OrdinalIgnoreCase)) sequence.Next++;
                    return Ok(value);
                }
                case "GetCurrentDocumentSequenceNumber":
                {
                    Sequence sequence;
                    return state.Sequences.TryGetValue(query["sn"] ?? "", out sequence) ? Ok(sequence.Next.ToString()) : Failed("Unknown sequence");
                }
                case "RemoveDocumentSequence":
                    return state.Sequences.Remove((string)body["sequenceName"] ?? "") ? Ok(true) : Failed("Unknown sequence");
            }
            return null;
        }

        private object View(NameValueCollection query, HttpListenerContext ctx)
        {
            string rel = FileIn(query["fid"] ?? "");
            var revision = state.Revisions.FirstOrDefault(r => r.Id.ToString() == query["rid"]);
            if (rel == null && revision == null) return null;
            ctx.Response.ContentType = "text/html";
            string title = rel != null ? state.Full(rel) : revision.FileName + " revision " + revision.Code;
            string detail = rel != null ? "Version " + state.Latest(Guid.Parse(query["fid"])).Number + ", owner " + state.Owner(Guid.Parse(query["fid"]))
                : revision.Comments + " (" + revision.Owner.Name + ", " + Date(revision.Date) + ")";
            return "<html><body><h1>" + HttpUtility.HtmlEncode(title) + "</h1><p>" + HttpUtility.HtmlEncode(detail) + "</p></body></html>";
        }

        private object Download(NameValueCollection query, HttpListenerContext ctx)
        {
            ctx.Response.ContentType = "application/octet-stream";
            var revision = state.Revisions.FirstOrDefault(r => r.Id.ToString() == query["rid"]);
            if (revision != null) return revision.Content;
            string rel = FileIn(query["fid"] ?? "");
            if (rel == null) return null;
            using (var stream = new MemoryStream())
            {
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
                {
                    var files = new[] { rel }.Concat(state.DependenciesOf(Guid.Parse(query["fid"])).Keys.Select(d => state.PathOf(d)).Where(p => p != null)).Distinct();
                    foreach (var file in files)
                        using (var entry = zip.CreateEntry(file.TrimStart('\\').Replace('\\', '/')).Open())
                        {
                            byte[] content = File.ReadAllBytes(state.Disk(file));
                            entry.Write(content, 0, content.Length);
                        }
                }
                return stream.ToArray();
            }
        }

        private object AddinVersion(string path, NameValueCollection query, HttpListenerContext ctx)
        {
            string product = path.StartsWith("GetVersion/") ? path.Substring("GetVersion/".Length) : null;
            string version;
            if (product == null || !state.Settings.AddinVersions.TryGetValue(product, out version)) return null;
            ctx.Response.ContentType = "application/xml";
            return Xml("string", version);
        }

        private object DriveClient(string path, NameValueCollection query, HttpListenerContext ctx)
        {
            switch (path)
            {
                case "IsActive":
                    return "ONLINE";
                case "IsFreeLicense":
                    return Xml("boolean", state.FreeLicense ? "true" : "false");
                case "GetIdByPath":
                {
                    // The path arrives encoded twice: once here by the query, once more by the caller.
                    string rel = state.Relative(HttpUtility.UrlDecode(query["path"] ?? ""));
                    return rel == null || !state.Exists(rel) ? "" : Xml("string", state.Id(rel).ToString());
                }
                case "GetFileInfo":
                {
                    string rel = state.PathOf(query["id"] ?? "");
                    if (rel == null) return "";
                    Guid id = state.Id(rel);
                    bool folder = state.IsFolder(rel);
                    User checkedOut = null, inWork = null;
                    state.CheckOuts.TryGetValue(id, out checkedOut);
                    state.InWork.TryGetValue(id, out inWork);
                    var info = new JObject
                    {
                        ["ID"] = id.ToString(), ["Path"] = rel, ["Owner"] = state.Owner(id), ["FamilyCode"] = folder ? "FOLDER" : "FILE",
                        ["IsVault"] = folder && state.IsVaulted(rel), ["Vaulted"] = state.IsVaulted(rel),
                        ["CheckedOutBy"] = checkedOut == null ? "" : checkedOut.Name, ["IsCheckedOutByRequestor"] = checkedOut == state.DriveUser,
                        ["LastModified"] = folder ? "" : Date(File.GetLastWriteTimeUtc(state.Disk(rel))),
                        ["InWorkBy"] = inWork == null ? "" : inWork.Name, ["IsInWorkByRequestor"] = inWork == state.DriveUser
                    };
                    return Xml("string", info.ToString(Formatting.None));
                }
                case "GetFilesByStatus":
                {
                    var held = query["status"] == "LockedByMe" ? state.InWork : query["status"] == "CheckedOutByMe" ? state.CheckOuts : null;
                    if (held == null) return "";
                    // Indented JSON with CRLF line ends: each entry ends with its DrivePath.
                    var files = held.Where(h => h.Value == state.DriveUser && state.PathOf(h.Key) != null)
                        .Select(h => new JObject { ["ID"] = h.Key.ToString(), ["DrivePath"] = state.Full(state.PathOf(h.Key)) });
                    string json = new JObject { ["Files"] = new JArray(files) }.ToString(Formatting.Indented).Replace("\r\n", "\n").Replace("\n", "\r\n");
                    return Xml("string", json);
                }
            }
            return null;
        }
    }
}
