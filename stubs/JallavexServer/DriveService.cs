// Stand-in for the Jallavex Drive service, hosted over WCF WebHttpBinding on the project's own
// IDrive contract. The drive tree is the drive folder on disk (/K). Not the real service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Jallavex.Web.API;
using Jallavex.Web.API.BE.Base;
using Jallavex.Web.API.BE.Drive;
using Jallavex.Web.API.BE.Entities;
using Jallavex.Web.API.BE.Entities.Shared;

namespace JallavexServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, UseSynchronizationContext = false)]
    public class DriveService : IDrive
    {
        private readonly State state;

        public DriveService(State state)
        {
            this.state = state;
        }

        private static T Fail<T>(string message) where T : BaseResponse, new()
        {
            return new T { ResponseStatus = ResponseStatuses.FAILED, ErrorMessage = message };
        }

        private static T Ok<T>() where T : BaseResponse, new()
        {
            return new T { ResponseStatus = ResponseStatuses.OK };
        }

        /// <summary>Runs a call for the token's user under the state lock; a bad token fails.</summary>
        private T Call<T>(string token, Func<User, T> body) where T : BaseResponse, new()
        {
            lock (state)
            {
                var user = state.UserOfToken(token);
                if (user == null) return Fail<T>("Invalid token");
                try
                {
                    return body(user);
                }
                catch (IOException ex)
                {
                    return Fail<T>(ex.Message);
                }
            }
        }

        private DriveDocument Document(string rel, User user)
        {
            Guid id = state.Id(rel);
            var info = new FileInfo(state.Disk(rel));
            var latest = state.Latest(id);
            User by;
            return new DriveDocument
            {
                ID = id, FamilyCode = "FILE", Owner = state.Owner(id), Name = info.Name, FileExtension = info.Extension.TrimStart('.'),
                FileSize = info.Length, LastModified = info.LastWriteTimeUtc, CreationDate = info.CreationTimeUtc, DocumentPath = rel,
                IsOwnedByRequestor = state.Owner(id) == user.Name, VersionNumber = latest.Number, IsLatestVersion = true,
                CheckedOutBy = state.CheckOuts.TryGetValue(id, out by) ? by.Name : "", IsCheckedOutByRequestor = by == user,
                InWorkBy = state.InWork.TryGetValue(id, out by) ? by.Name : "", IsInWorkByRequestor = state.InWork.ContainsKey(id) && by == user,
                Permissions = new DriveEntityPermissions { AllowUpload = true, AllowUpdateVersion = true, AllowDelete = true, AllowSharing = true }
            };
        }

        private DriveFolder Folder(string rel, User user, bool deep)
        {
            var dir = new DirectoryInfo(state.Disk(rel));
            Guid id = state.Id(rel);
            var folder = new DriveFolder
            {
                ID = id, FamilyCode = "FOLDER", Owner = state.Owner(id), Name = rel == "\\" ? user.OrganizationName : dir.Name,
                Type = rel == "\\" ? DriveFolder.FolderType.Organization : DriveFolder.FolderType.Folder, IsVault = state.IsVaulted(rel),
                LastModified = dir.LastWriteTimeUtc, CreationDate = dir.CreationTimeUtc, IsOwnedByRequestor = state.Owner(id) == user.Name,
                Permissions = new DriveEntityPermissions { AllowUpload = true, AllowDelete = true, AllowSharing = true }
            };
            foreach (var sub in dir.GetDirectories().OrderBy(d => d.Name))
                folder.Folders.Add(deep ? Folder(State.Combine(rel, sub.Name), user, true) : new DriveFolder { ID = state.Id(State.Combine(rel, sub.Name)), FamilyCode = "FOLDER", Name = sub.Name, Type = DriveFolder.FolderType.Folder });
            foreach (var file in dir.GetFiles().OrderBy(f => f.Name))
                folder.Documents.Add(Document(State.Combine(rel, file.Name), user));
            return folder;
        }

        private string FolderPath(Guid folderId)
        {
            string rel = state.PathOf(folderId);
            return rel != null && state.IsFolder(rel) ? rel : null;
        }

        private string FilePath(Guid fileId)
        {
            string rel = state.PathOf(fileId);
            return rel != null && !state.IsFolder(rel) ? rel : null;
        }

        public DriveStructureResponse RetrieveDriveStructure(string token, string timeStamp = null)
        {
            return Call(token, user => { state.Scan(); return new DriveStructureResponse { ResponseStatus = ResponseStatuses.OK, Root = Folder("\\", user, true) }; });
        }

        public DriveStructureResponse RetrieveDriveStructureJson(string token, string timeStamp = null) { return RetrieveDriveStructure(token, timeStamp); }

        public DriveStructureResponse RetrieveFolderStructure(string token, string folderId)
        {
            return Call(token, user =>
            {
                Guid id;
                string rel = Guid.TryParse(folderId, out id) ? FolderPath(id) : null;
                return rel == null ? Fail<DriveStructureResponse>("Unknown folder") : new DriveStructureResponse { ResponseStatus = ResponseStatuses.OK, Root = Folder(rel, user, true) };
            });
        }

        public DriveStructureResponse RetrieveFolderStructureJson(string token, string folderId) { return RetrieveFolderStructure(token, folderId); }

        public DriveStructureResponse RetrieveFileStructure(string token, string fileId)
        {
            return Call(token, user =>
            {
                Guid id;
                string rel = Guid.TryParse(fileId, out id) ? FilePath(id) : null;
                if (rel == null) return Fail<DriveStructureResponse>("Unknown file");
                var parent = Folder(State.Parent(rel), user, false);
                parent.Folders.Clear();
                parent.Documents.RemoveAll(d => d.ID != id);
                return new DriveStructureResponse { ResponseStatus = ResponseStatuses.OK, Root = parent };
            });
        }

        public DriveStructureResponse RetrieveFileStructureJson(string token, string fileId) { return RetrieveFileStructure(token, fileId); }

        public BaseResponse PrepareDriveStructure(string token, string timeStamp = null)
        {
            return Call(token, user => { state.Scan(); return Ok<BaseResponse>(); });
        }

        public BaseResponse PrepareDriveStructureJson(string token, string timeStamp = null) { return PrepareDriveStructure(token, timeStamp); }

        public BaseResponse PrepareDriveFolderStructure(string token, Guid folderId)
        {
            return Call(token, user =>
            {
                string rel = FolderPath(folderId);
                if (rel == null) return Fail<BaseResponse>("Unknown folder");
                foreach (var entry in Directory.EnumerateFileSystemEntries(state.Disk(rel), "*", SearchOption.AllDirectories))
                    state.Id(state.Relative(entry));
                return Ok<BaseResponse>();
            });
        }

        public BaseResponse PrepareDriveFolderStructureJson(string token, Guid folderId) { return PrepareDriveFolderStructure(token, folderId); }

        public BaseResponse SetFolderAsVault(string token, Guid folderId)
        {
            return Call(token, user =>
            {
                string rel = FolderPath(folderId);
                if (rel == null) return Fail<BaseResponse>("Only a folder can be a vault");
                state.Vaults.Add(folderId);
                state.Log("Vault set on " + rel + " by " + user.Name);
                return Ok<BaseResponse>();
            });
        }

        public BaseResponse SetFolderAsVaultJson(string token, Guid folderId) { return SetFolderAsVault(token, folderId); }

        public BaseResponse UnSetVaultFolder(string token, Guid folderId)
        {
            return Call(token, user =>
            {
                if (!state.Vaults.Remove(folderId)) return Fail<BaseResponse>("The folder is not a vault");
                state.Log("Vault removed from " + state.PathOf(folderId) + " by " + user.Name);
                return Ok<BaseResponse>();
            });
        }

        public BaseResponse UnSetVaultFolderJson(string token, Guid folderId) { return UnSetVaultFolder(token, folderId); }

        public BaseResponse CheckOutDocument(string token, Guid documentId, Guid folderId, string externalToken)
        {
            return Call(token, user => CheckOut(user, documentId));
        }

        public BaseResponse CheckOutDocumentJson(string token, Guid documentId, Guid folderId, string externalToken) { return CheckOutDocument(token, documentId, folderId, externalToken); }

        /// <summary>Shared with the web API stand-in's CheckOut.</summary>
        public BaseResponse CheckOut(User user, Guid documentId)
        {
            string rel = FilePath(documentId);
            if (rel == null) return Fail<BaseResponse>("Unknown document");
            if (!state.IsVaulted(rel)) return Fail<BaseResponse>("The document is not in a vault folder");
            User by;
            if (state.CheckOuts.TryGetValue(documentId, out by)) return Fail<BaseResponse>("The document is checked out by " + by.Name);
            state.CheckOuts[documentId] = user;
            state.Log("Checked out " + rel + " by " + user.Name);
            return Ok<BaseResponse>();
        }

        public BaseResponse CheckInDocument(string token, Guid documentId, Guid folderId, string externalToken)
        {
            return Call(token, user => CheckIn(user, documentId, ""));
        }

        public BaseResponse CheckInDocumentJson(string token, Guid documentId, Guid folderId, string externalToken) { return CheckInDocument(token, documentId, folderId, externalToken); }

        /// <summary>Shared with the web API stand-in's CheckIn: records the next version.</summary>
        public BaseResponse CheckIn(User user, Guid documentId, string comment)
        {
            string rel = FilePath(documentId);
            if (rel == null) return Fail<BaseResponse>("Unknown document");
            if (!state.IsVaulted(rel)) return Fail<BaseResponse>("The document is not in a vault folder");
            User by;
            if (!state.CheckOuts.TryGetValue(documentId, out by)) return Fail<BaseResponse>("The document is not checked out");
            if (by != user) return Fail<BaseResponse>("The document is checked out by " + by.Name);
            state.CheckOuts.Remove(documentId);
            state.AddVersion(documentId, user, comment, Guid.Empty, DateTime.UtcNow);
            state.Log("Checked in " + rel + " by " + user.Name);
            return Ok<BaseResponse>();
        }

        public BaseResponse RetrieveDocumentInformation(string token, Guid documentId, Guid folderId, string externalToken)
        {
            return Call<BaseResponse>(token, user =>
            {
                string rel = FilePath(documentId);
                if (rel == null) return Fail<BaseResponse>("Unknown document");
                var doc = Document(rel, user);
                dynamic data = new DynamicSerializable();
                data.Name = doc.Name;
                data.Path = doc.DocumentPath;
                data.Owner = doc.Owner;
                data.FileSize = doc.FileSize;
                data.VersionNumber = doc.VersionNumber;
                data.IsVault = state.IsVaulted(rel);
                data.CheckedOutBy = doc.CheckedOutBy;
                data.InWorkBy = doc.InWorkBy;
                return new GeneralResponse { ResponseStatus = ResponseStatuses.OK, ResponseData = data };
            });
        }

        public BaseResponse RetrieveDocumentInformationJson(string token, Guid documentId, Guid folderId, string externalToken) { return RetrieveDocumentInformation(token, documentId, folderId, externalToken); }

        public BaseResponse GetDocumentVersions(string token, Guid itemId)
        {
            return Call<BaseResponse>(token, user =>
            {
                if (FilePath(itemId) == null) return Fail<BaseResponse>("Unknown document");
                dynamic data = new DynamicSerializable();
                var versions = state.Versions[itemId];
                data.Count = versions.Count;
                data.Versions = string.Join(";", versions.Select(v => v.Number + "," + v.Date.ToString("s") + "," + v.Owner.Name + "," + v.Size + "," + v.Comment));
                return new GeneralResponse { ResponseStatus = ResponseStatuses.OK, ResponseData = data };
            });
        }

        public BaseResponse GetDocumentVersionsJson(string token, Guid itemId) { return GetDocumentVersions(token, itemId); }

        public CreateDocumentResponse CreateDocument(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, long fileSize)
        {
            return CreateDocumentWithModificatiodDate(token, documentId, folderId, workspaceId, fileName, externalToken, createdId, DateTime.UtcNow, fileSize);
        }

        public CreateDocumentResponse CreateDocumentJson(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, long fileSize) { return CreateDocument(token, documentId, folderId, workspaceId, fileName, externalToken, createdId, fileSize); }

        public CreateDocumentResponse CreateDocumentWithModificatiodDate(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, DateTime modificationDate, long fileSize)
        {
            return Call(token, user =>
            {
                string folder = FolderPath(folderId);
                if (folder == null) return Fail<CreateDocumentResponse>("Unknown folder");
                string rel = State.Combine(folder, fileName);
                if (!File.Exists(state.Disk(rel))) File.WriteAllBytes(state.Disk(rel), new byte[0]);
                File.SetLastWriteTimeUtc(state.Disk(rel), modificationDate.ToUniversalTime());
                Guid id = createdId != Guid.Empty ? createdId : documentId != Guid.Empty ? documentId : state.Id(rel);
                state.Versions.Remove(id);
                state.Register(rel, id);
                var version = state.Latest(id);
                version.Owner = user;
                version.Size = fileSize;
                version.Date = modificationDate.ToUniversalTime();
                state.Log("Created " + rel + " by " + user.Name);
                return new CreateDocumentResponse { ResponseStatus = ResponseStatuses.OK, CreatedDocumentId = id, BaseVersionId = version.Id, FilePath = rel,
                    FamilyCode = "FILE", FileName = Path.GetFileName(state.Disk(rel)), FileExtension = Path.GetExtension(rel).TrimStart('.') };
            });
        }

        public CreateDocumentResponse CreateDocumentWithModificatiodDateJson(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, DateTime modificationDate, long fileSize) { return CreateDocumentWithModificatiodDate(token, documentId, folderId, workspaceId, fileName, externalToken, createdId, modificationDate, fileSize); }

        public UpdateDocumentResponse UpdateDocumentOnUploadComplete(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken)
        {
            return UpdateDocumentOnUploadCompleteWithModificationDate(token, documentId, folderId, versionId, folderPath, fileName, externalToken, DateTime.UtcNow);
        }

        public UpdateDocumentResponse UpdateDocumentOnUploadCompleteJson(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken) { return UpdateDocumentOnUploadComplete(token, documentId, folderId, versionId, folderPath, fileName, externalToken); }

        public UpdateDocumentResponse UpdateDocumentOnUploadCompleteWithModificationDate(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken, DateTime modificationDate)
        {
            return Call(token, user =>
            {
                string rel = FilePath(documentId);
                if (rel == null) return Fail<UpdateDocumentResponse>("Unknown document");
                User by;
                if (state.CheckOuts.TryGetValue(documentId, out by) && by != user) return Fail<UpdateDocumentResponse>("The document is checked out by " + by.Name);
                var version = state.AddVersion(documentId, user, "", versionId, modificationDate.ToUniversalTime());
                state.Log("Uploaded version " + version.Number + " of " + rel + " by " + user.Name);
                return new UpdateDocumentResponse { ResponseStatus = ResponseStatuses.OK, VersionNumber = version.Number, LastUpdateDate = version.Date, CreatedFoldersIds = new Guid[0] };
            });
        }

        public UpdateDocumentResponse UpdateDocumentOnUploadCompleteWithModificationDateJson(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken, DateTime modificationDate) { return UpdateDocumentOnUploadCompleteWithModificationDate(token, documentId, folderId, versionId, folderPath, fileName, externalToken, modificationDate); }

        public BaseResponse SyncUnSync(string token, Guid itemId, string itemFamilyCode, bool sync)
        {
            return Call(token, user =>
            {
                string rel = state.PathOf(itemId);
                if (rel == null) return Fail<BaseResponse>("Unknown item");
                if (sync) state.Unsynced.Remove(itemId); else state.Unsynced.Add(itemId);
                state.Log((sync ? "Synchronized " : "Unsynchronized ") + rel + " by " + user.Name);
                return Ok<BaseResponse>();
            });
        }

        public BaseResponse SyncUnSyncJson(string token, Guid itemId, string itemFamilyCode, bool sync) { return SyncUnSync(token, itemId, itemFamilyCode, sync); }

        public SimpleTextResponse GetForbiddenExtensions(string token)
        {
            return Call(token, user => new SimpleTextResponse { ResponseStatus = ResponseStatuses.OK, Response = state.Settings.ForbiddenExtensions });
        }

        public SimpleTextResponse GetForbiddenExtensionsJson(string token) { return GetForbiddenExtensions(token); }

        public BaseResponse RemoveFolderFromJallavex(string token, Guid folderId)
        {
            return Call(token, user =>
            {
                string rel = FolderPath(folderId);
                if (rel == null || rel == "\\") return Fail<BaseResponse>("Unknown folder");
                Directory.Delete(state.Disk(rel), true);
                state.Removed(rel);
                state.Log("Removed folder " + rel + " by " + user.Name);
                return Ok<BaseResponse>();
            });
        }

        public BaseResponse RemoveFolderFromJallavexJson(string token, Guid folderId) { return RemoveFolderFromJallavex(token, folderId); }

        public BaseResponse RemoveFileFromJallavex(string token, Guid fileId)
        {
            return Call(token, user =>
            {
                string rel = FilePath(fileId);
                if (rel == null) return Fail<BaseResponse>("Unknown file");
                User by;
                if (state.CheckOuts.TryGetValue(fileId, out by) && by != user) return Fail<BaseResponse>("The document is checked out by " + by.Name);
                File.Delete(state.Disk(rel));
                state.Removed(rel);
                state.Log("Removed file " + rel + " by " + user.Name);
                return Ok<BaseResponse>();
            });
        }

        public BaseResponse RemoveFileFromJallavexJson(string token, Guid fileId) { return RemoveFileFromJallavex(token, fileId); }

        public DriveStructureResponse CreateFolder(string token, Guid folderId, Guid workspaceId, string folderName, string relativePath)
        {
            return Call(token, user =>
            {
                string parent = folderId == Guid.Empty ? "\\" : FolderPath(folderId);
                if (parent == null) return Fail<DriveStructureResponse>("Unknown folder");
                if (!string.IsNullOrEmpty(relativePath)) parent = State.Combine(parent, relativePath);
                string rel = State.Combine(parent, folderName);
                Directory.CreateDirectory(state.Disk(rel));
                state.Id(rel);
                state.Log("Created folder " + rel + " by " + user.Name);
                return new DriveStructureResponse { ResponseStatus = ResponseStatuses.OK, Root = Folder(rel, user, true) };
            });
        }

        public DriveStructureResponse CreateFolderJson(string token, Guid folderId, Guid workspaceId, string folderName, string relativePath) { return CreateFolder(token, folderId, workspaceId, folderName, relativePath); }

        private BaseResponse Move(User user, string rel, string target, string what)
        {
            if (state.Exists(target)) return Fail<BaseResponse>(target + " exists already");
            if (state.CheckOuts.Keys.Any(id => { string p = state.PathOf(id); return p != null && (p == rel || p.StartsWith(rel + "\\")) && state.CheckOuts[id] != user; }))
                return Fail<BaseResponse>("A document in " + rel + " is checked out by another user");
            if (state.IsFolder(rel)) Directory.Move(state.Disk(rel), state.Disk(target)); else File.Move(state.Disk(rel), state.Disk(target));
            state.Moved(rel, target);
            state.Log(what + " " + rel + " to " + target + " by " + user.Name);
            return Ok<BaseResponse>();
        }

        public BaseResponse RenameFolder(string token, Guid sharedFolderId, Guid folderId, string folderName)
        {
            return Call(token, user =>
            {
                string rel = FolderPath(folderId);
                if (rel == null || rel == "\\") return Fail<BaseResponse>("Unknown folder");
                return Move(user, rel, State.Combine(State.Parent(rel), folderName), "Renamed");
            });
        }

        public BaseResponse RenameFolderJson(string token, Guid sharedFolderId, Guid folderId, string folderName) { return RenameFolder(token, sharedFolderId, folderId, folderName); }

        public BaseResponse MoveFolder(string token, Guid sharedFolderId, Guid sourceFolder, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId)
        {
            return Call(token, user =>
            {
                string rel = FolderPath(sourceFolder), target = FolderPath(targetFolder);
                if (rel == null || rel == "\\" || target == null) return Fail<BaseResponse>("Unknown folder");
                if (target == rel || target.StartsWith(rel + "\\")) return Fail<BaseResponse>("A folder cannot move into itself");
                return Move(user, rel, State.Combine(target, Path.GetFileName(state.Disk(rel))), "Moved");
            });
        }

        public BaseResponse MoveFolderJson(string token, Guid sharedFolderId, Guid sourceFolder, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId) { return MoveFolder(token, sharedFolderId, sourceFolder, targetFolder, workspaceId, sourceWorkspaceId); }

        public BaseResponse MoveFile(string token, Guid sharedFolderId, Guid sourceFile, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId)
        {
            return Call(token, user =>
            {
                string rel = FilePath(sourceFile), target = FolderPath(targetFolder);
                if (rel == null || target == null) return Fail<BaseResponse>("Unknown file or folder");
                return Move(user, rel, State.Combine(target, Path.GetFileName(state.Disk(rel))), "Moved");
            });
        }

        public BaseResponse MoveFileJson(string token, Guid sharedFolderId, Guid sourceFile, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId) { return MoveFile(token, sharedFolderId, sourceFile, targetFolder, workspaceId, sourceWorkspaceId); }

        public BaseResponse RenameFile(string token, Guid sharedFolderId, Guid fileId, string fileName)
        {
            return Call(token, user =>
            {
                string rel = FilePath(fileId);
                if (rel == null) return Fail<BaseResponse>("Unknown file");
                return Move(user, rel, State.Combine(State.Parent(rel), fileName), "Renamed");
            });
        }

        public BaseResponse RenameFileJson(string token, Guid sharedFolderId, Guid fileId, string fileName) { return RenameFile(token, sharedFolderId, fileId, fileName); }

        public BaseResponse ChangeWorkStatus(WorkingStatus[] changedFiles)
        {
            lock (state)
            {
                foreach (var change in changedFiles ?? new WorkingStatus[0])
                {
                    var user = state.UserOfToken(change.Token);
                    if (user == null) return Fail<BaseResponse>("Invalid token");
                    string rel = FilePath(change.FileId);
                    if (rel == null) return Fail<BaseResponse>("Unknown file " + change.FileId);
                    User by;
                    if (state.InWork.TryGetValue(change.FileId, out by) && by != user) return Fail<BaseResponse>(rel + " is in work by " + by.Name);
                    if (change.Status == WorkStatus.Opened) state.InWork[change.FileId] = user;
                    else if (change.Status == WorkStatus.Closed) state.InWork.Remove(change.FileId);
                    state.Log(rel + " " + change.Status + " by " + user.Name);
                }
                return Ok<BaseResponse>();
            }
        }

        public SimpleTextResponse GetViewableExtensions()
        {
            return new SimpleTextResponse { ResponseStatus = ResponseStatuses.OK, Response = state.Settings.ViewableExtensions };
        }

        public SimpleTextResponse Get3DExtensions()
        {
            return new SimpleTextResponse { ResponseStatus = ResponseStatuses.OK, Response = state.Settings.ThreeDExtensions };
        }

        public string GetUsedSpace(string token, long tenantId)
        {
            lock (state)
                return state.UserOfToken(token) == null ? "" : state.UsedSpace().ToString();
        }

        public string GetUsedSpaceJson(string token, long tenantId) { return GetUsedSpace(token, tenantId); }

        public SimpleTextResponse RetrieveDriveMessages(string token, string UserDriveChannel, string indexes)
        {
            return Call(token, user =>
            {
                int from;
                if (!int.TryParse(indexes, out from)) from = 0;
                var lines = state.Messages.Skip(Math.Max(0, from)).Select((m, i) => (from + i + 1) + " " + m);
                return new SimpleTextResponse { ResponseStatus = ResponseStatuses.OK, Response = string.Join("\n", lines) };
            });
        }

        public SimpleTextResponse RetrieveDriveMessagesJson(string token, string UserDriveChannel, string indexes) { return RetrieveDriveMessages(token, UserDriveChannel, indexes); }

        public RetrieveDriveSettingsReponse RetrieveDriveSettings(string token)
        {
            return Call(token, user => new RetrieveDriveSettingsReponse { ResponseStatus = ResponseStatuses.OK, EncryptionRequired = state.Settings.EncryptionRequired });
        }

        public RetrieveDriveSettingsReponse RetrieveDriveSettingsJson(string token) { return RetrieveDriveSettings(token); }

        public SimpleTextResponse GetExternalDocumentInfo(string token, Guid folderId, Guid documentId)
        {
            return Call(token, user =>
            {
                string rel = FilePath(documentId);
                if (rel == null) return Fail<SimpleTextResponse>("Unknown document");
                var owner = state.Latest(documentId) == null ? state.DriveUser : state.Versions[documentId][0].Owner;
                return new SimpleTextResponse { ResponseStatus = ResponseStatuses.OK, Response = string.Join(",", owner.OrganizationName, owner.Organization, owner.Name, rel) };
            });
        }

        public SimpleTextResponse GetExternalDocumentInfoJson(string token, Guid folderId, Guid documentId) { return GetExternalDocumentInfo(token, folderId, documentId); }
    }
}
