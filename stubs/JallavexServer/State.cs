// Stand-in state shared by the Jallavex web service and Drive client stand-ins: the drive folder
// on disk, ids, vault folders, check-outs, locks, versions, dependencies, revisions, sequences,
// users and tokens. Not the real service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace JallavexServer
{
    public class User
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public long Organization { get; set; }
        public string OrganizationName { get; set; }
        public string DriveToken { get; set; }
        public string Name { get { return FirstName + " " + LastName; } }
    }

    public class Settings
    {
        public List<User> Users { get; set; }
        public Dictionary<string, string> AddinVersions { get; set; }
        public string ForbiddenExtensions { get; set; }
        public string ViewableExtensions { get; set; }
        public string ThreeDExtensions { get; set; }
        public bool EncryptionRequired { get; set; }
    }

    public class FileVersion
    {
        public Guid Id;
        public long Number;
        public DateTime Date;
        public User Owner;
        public long Size;
        public string Comment;
    }

    public class Revision
    {
        public Guid Id;
        public Guid DocumentId;
        public string Code;
        public string Comments;
        public DateTime Date;
        public User Owner;
        public string FileName;
        public byte[] Content;
    }

    public class Sequence
    {
        public string Name;
        public string Prefix;
        public long Next;
    }

    public class State
    {
        public readonly string Root;
        public readonly Settings Settings;
        /// <summary>The user signed in to the Drive client: the first user of the data file.</summary>
        public User DriveUser { get { return Settings.Users[0]; } }
        /// <summary>What the Drive client answers to IsFreeLicense; only a test's own call changes it.</summary>
        public bool FreeLicense = true;

        public readonly Dictionary<string, User> Sessions = new Dictionary<string, User>();
        public readonly Dictionary<string, string> Pins = new Dictionary<string, string>();
        private readonly Dictionary<string, Guid> ids = new Dictionary<string, Guid>();
        private readonly Dictionary<Guid, string> paths = new Dictionary<Guid, string>();
        public readonly HashSet<Guid> Vaults = new HashSet<Guid>();
        public readonly HashSet<Guid> Unsynced = new HashSet<Guid>();
        public readonly Dictionary<Guid, User> CheckOuts = new Dictionary<Guid, User>();
        public readonly Dictionary<Guid, User> InWork = new Dictionary<Guid, User>();
        public readonly Dictionary<Guid, List<FileVersion>> Versions = new Dictionary<Guid, List<FileVersion>>();
        /// <summary>clientKey -> from document -> to document -> quantity.</summary>
        public readonly Dictionary<Guid, Dictionary<Guid, Dictionary<Guid, int>>> Dependencies = new Dictionary<Guid, Dictionary<Guid, Dictionary<Guid, int>>>();
        public readonly List<Revision> Revisions = new List<Revision>();
        public readonly Dictionary<string, Sequence> Sequences = new Dictionary<string, Sequence>();
        public readonly List<string> Messages = new List<string>();

        public State(string root, Settings settings)
        {
            Root = root;
            Settings = settings;
            Directory.CreateDirectory(root);
        }

        public static Settings LoadSettings(string file)
        {
            return JsonConvert.DeserializeObject<Settings>(File.ReadAllText(file));
        }

        public void Log(string message)
        {
            Messages.Add(DateTime.UtcNow.ToString("s") + " " + message);
        }

        public User UserOfToken(string token)
        {
            User user;
            return token != null && Sessions.TryGetValue(token, out user) ? user : null;
        }

        public string NewSession(User user)
        {
            string token = Guid.NewGuid().ToString("N");
            Sessions[token] = user;
            return token;
        }

        // ---- paths: drive-relative paths start with a backslash; the drive root is "\" ----

        /// <summary>The drive-relative path of a full path ("/K\Proj\a.asm" or "/K/Proj/a.asm"), or null outside the drive.</summary>
        public string Relative(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath)) return null;
            string p = fullPath.Replace('/', '\\').TrimEnd('\\');
            string r = Root.Replace('/', '\\').TrimEnd('\\');
            if (p.Equals(r, StringComparison.Ordinal)) return "\\";
            if (!p.StartsWith(r + "\\", StringComparison.Ordinal)) return null;
            return p.Substring(r.Length);
        }

        public string Disk(string rel)
        {
            return rel == "\\" ? Root : Root.TrimEnd('/') + rel.Replace('\\', '/');
        }

        public string Full(string rel)
        {
            return Root + rel;
        }

        public static string Parent(string rel)
        {
            int i = rel.LastIndexOf('\\');
            return i <= 0 ? "\\" : rel.Substring(0, i);
        }

        public static string Combine(string folder, string name)
        {
            return (folder == "\\" ? "" : folder) + "\\" + name.Trim('\\', '/').Replace('/', '\\');
        }

        public bool Exists(string rel)
        {
            return rel != null && (Directory.Exists(Disk(rel)) || File.Exists(Disk(rel)));
        }

        public bool IsFolder(string rel)
        {
            return Directory.Exists(Disk(rel));
        }

        /// <summary>The id of an existing path; the same path keeps the same id.</summary>
        public Guid Id(string rel)
        {
            Guid id;
            if (ids.TryGetValue(rel, out id)) return id;
            using (var md5 = MD5.Create())
                id = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(rel)));
            while (paths.ContainsKey(id)) id = Guid.NewGuid();
            Register(rel, id);
            return id;
        }

        public void Register(string rel, Guid id)
        {
            ids[rel] = id;
            paths[id] = rel;
            if (!IsFolder(rel) && !Versions.ContainsKey(id))
            {
                var info = new FileInfo(Disk(rel));
                Versions[id] = new List<FileVersion> { new FileVersion { Id = Guid.NewGuid(), Number = 1, Owner = DriveUser,
                    Date = info.Exists ? info.LastWriteTimeUtc : DateTime.UtcNow, Size = info.Exists ? info.Length : 0 } };
            }
        }

        /// <summary>The path of an id, or null; unknown ids make the drive be read again.</summary>
        public string PathOf(Guid id)
        {
            string rel;
            if (!paths.TryGetValue(id, out rel))
            {
                Scan();
                paths.TryGetValue(id, out rel);
            }
            return rel != null && Exists(rel) ? rel : null;
        }

        public string PathOf(string id)
        {
            Guid g;
            return Guid.TryParse(id, out g) ? PathOf(g) : null;
        }

        /// <summary>Gives every file and folder on the drive an id.</summary>
        public void Scan()
        {
            Id("\\");
            foreach (var entry in Directory.EnumerateFileSystemEntries(Root, "*", SearchOption.AllDirectories))
                Id(Relative(entry));
        }

        /// <summary>After a move or rename on disk, the ids follow their items to the new path.</summary>
        public void Moved(string oldRel, string newRel)
        {
            foreach (var pair in ids.Where(p => p.Key == oldRel || p.Key.StartsWith(oldRel + "\\")).ToList())
            {
                ids.Remove(pair.Key);
                string moved = newRel + pair.Key.Substring(oldRel.Length);
                ids[moved] = pair.Value;
                paths[pair.Value] = moved;
            }
        }

        public void Removed(string rel)
        {
            foreach (var pair in ids.Where(p => p.Key == rel || p.Key.StartsWith(rel + "\\")).ToList())
            {
                ids.Remove(pair.Key);
                paths.Remove(pair.Value);
                Vaults.Remove(pair.Value);
                CheckOuts.Remove(pair.Value);
                InWork.Remove(pair.Value);
            }
        }

        public bool IsVaulted(string rel)
        {
            for (string p = rel; ; p = Parent(p))
            {
                if (ids.ContainsKey(p) && Vaults.Contains(ids[p])) return true;
                if (p == "\\") return false;
            }
        }

        public FileVersion Latest(Guid id)
        {
            List<FileVersion> list;
            return Versions.TryGetValue(id, out list) ? list.Last() : null;
        }

        public FileVersion AddVersion(Guid id, User owner, string comment, Guid versionId, DateTime date)
        {
            string rel = PathOf(id);
            var info = new FileInfo(Disk(rel));
            var version = new FileVersion { Id = versionId == Guid.Empty ? Guid.NewGuid() : versionId, Number = Latest(id).Number + 1,
                Date = date, Owner = owner, Comment = comment, Size = info.Exists ? info.Length : 0 };
            Versions[id].Add(version);
            return version;
        }

        public string Owner(Guid id)
        {
            var versions = Versions.ContainsKey(id) ? Versions[id] : null;
            return versions == null ? DriveUser.Name : versions[0].Owner.Name;
        }

        /// <summary>Dependencies of a document over all client keys, quantities added up.</summary>
        public Dictionary<Guid, int> DependenciesOf(Guid from)
        {
            var result = new Dictionary<Guid, int>();
            foreach (var byKey in Dependencies.Values)
            {
                Dictionary<Guid, int> targets;
                if (!byKey.TryGetValue(from, out targets)) continue;
                foreach (var t in targets)
                    result[t.Key] = (result.ContainsKey(t.Key) ? result[t.Key] : 0) + t.Value;
            }
            return result;
        }

        public Dictionary<Guid, int> DependentsOf(Guid to)
        {
            var result = new Dictionary<Guid, int>();
            foreach (var byKey in Dependencies.Values)
                foreach (var from in byKey)
                    if (from.Value.ContainsKey(to))
                        result[from.Key] = (result.ContainsKey(from.Key) ? result[from.Key] : 0) + from.Value[to];
            return result;
        }

        public long UsedSpace()
        {
            return Directory.EnumerateFiles(Root, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length);
        }
    }
}
