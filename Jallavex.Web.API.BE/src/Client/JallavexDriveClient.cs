using Jallavex.Web.API.BE.Base;
using Jallavex.Web.API.BE.Drive;
using Jallavex.Web.API.BE.Entities;
using Jallavex.Web.API.BE.Entities.Shared;

namespace Jallavex.Web.API.BE.Client
{
  using System;
  using System.ServiceModel;

  /// <summary>
  /// Client wrapper for the drive service.
  /// </summary>
  public class JallavexDriveClient : System.ServiceModel.ClientBase<IDrive>, IDrive
  {
    /// <summary>
    /// Constructor for internal usage; the channel is not opened.
    /// </summary>
    public JallavexDriveClient(bool internalUsage)
    {
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    public JallavexDriveClient()
    {
      // Opening eagerly with a ten minute timeout makes connection and security negotiation
      // failures surface here in the constructor rather than on the first operation call. With the
      // parameterless base constructor, the endpoint comes from the single Drive endpoint in
      // configuration.
      this.InnerChannel.Open(new TimeSpan(0, 10, 0));
    }

    /// <summary>
    /// Constructor that returns a client with a certain binding and end point address
    /// </summary>
    /// <param name="binding">Binding</param>
    /// <param name="endPointAddress">endpoint address</param>
    protected JallavexDriveClient(System.ServiceModel.Channels.Binding binding, string endPointAddress)
        : base(binding, new EndpointAddress(endPointAddress))
    {
      // Same eager open as the default constructor, but the binding and address come from code, so
      // no configuration entry is needed. This constructor is protected, so it is reachable only
      // from derived classes.
      this.InnerChannel.Open(new TimeSpan(0, 10, 0));
    }

    /// <summary>
    /// Constructor that returns a client with a certain endpoint
    /// </summary>
    /// <param name="endPointAddress">end-point</param>
    public JallavexDriveClient(string endPointAddress)
      : base("Drive", new EndpointAddress(endPointAddress))
    {
      // The binding comes from the configuration endpoint named "Drive" while the address given
      // here replaces its configured address. The channel is then opened eagerly with a ten minute
      // timeout.
      this.InnerChannel.Open(new TimeSpan(0, 10, 0));
    }

    /// <summary>
    /// Gets the drive structure in a base64 encoded response.
    /// </summary>
    /// <param name="token">Request token</param>
    public virtual DriveStructureResponse RetrieveDriveStructure(string token, string timeStamp = null)
    {
      // Each wrapper forwards straight to the channel with no retry or fault handling, so
      // communication and fault exceptions reach the caller. A faulted channel cannot be reused,
      // so the client has to be recreated after one. The timeStamp argument is optional and is
      // sent as null when omitted.
      return Channel.RetrieveDriveStructure(token, timeStamp);
    }

    /// <summary>
    /// Gets the drive structure in a Json response.
    /// </summary>
    /// <param name="token">Request token</param>
    public virtual DriveStructureResponse RetrieveDriveStructureJson(string token, string timeStamp = null)
    {
      // This has the same arguments and response type as RetrieveDriveStructure. Which variant is
      // used decides the payload format the service returns, base64 or Json, inside the same
      // response type.
      return Channel.RetrieveDriveStructureJson(token, timeStamp);

    }

    /// <summary>
    /// Gets the drive structure in a Json response, for a specific folder.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="folderId">target folder</param>
    public virtual DriveStructureResponse RetrieveFolderStructureJson(string token, string folderId)
    {
      // The folder id is passed as a string here, unlike the Guid ids of the vault and document
      // operations, so its format is not checked on the client.
      return Channel.RetrieveFolderStructureJson(token, folderId);

    }

    /// <summary>
    /// Gets the drive structure in a base64 encoded response, for a specific folder.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="folderId">target folder</param>
    public virtual DriveStructureResponse RetrieveFolderStructure(string token, string folderId)
    {
      return Channel.RetrieveFolderStructure(token, folderId);

    }

    /// <summary>
    /// Gets the drive structure in a Json response, for a specific file.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="fileId">target file</param>
    public virtual DriveStructureResponse RetrieveFileStructureJson(string token, string fileId)
    {
      return Channel.RetrieveFileStructureJson(token, fileId);

    }

    /// <summary>
    /// Gets the drive structure in a base64 encoded response, for a specific file.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="fileId">target file</param>
    public virtual DriveStructureResponse RetrieveFileStructure(string token, string fileId)
    {
      return Channel.RetrieveFileStructure(token, fileId);
    }

    /// <summary>
    /// Sets a folder as a vault.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="folderId">target folder</param>
    public virtual BaseResponse SetFolderAsVault(string token, Guid folderId)
    {
      // An empty Guid is not rejected locally and reaches the service unchanged.
      return Channel.SetFolderAsVault(token, folderId);

    }

    /// <summary>
    /// Sets a folder as a vault.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="folderId">target folder</param>
    public virtual BaseResponse SetFolderAsVaultJson(string token, Guid folderId)
    {
      return Channel.SetFolderAsVaultJson(token, folderId);
    }

    /// <summary>
    /// Unsets a folder from vault.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="folderId">target folder</param>
    public virtual BaseResponse UnSetVaultFolder(string token, Guid folderId)
    {
      return Channel.UnSetVaultFolder(token, folderId);

    }

    /// <summary>
    /// Unsets a folder from vault.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="folderId">target folder</param>
    public virtual BaseResponse UnSetVaultFolderJson(string token, Guid folderId)
    {
      return Channel.UnSetVaultFolderJson(token, folderId);
    }

    /// <summary>
    /// CheckOut's a document for the user.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="documentId">target document</param>
    /// <param name="folderId">target folder</param>
    /// <param name="externalToken">token for external user</param>
    public virtual BaseResponse CheckOutDocument(string token, Guid documentId, Guid folderId, string externalToken)
    {
      // The external token is forwarded as given and may be null. Check-out and check-in are
      // separate calls with no local state, so the client does not track whether a document is
      // currently checked out.
      return Channel.CheckOutDocument(token, documentId, folderId, externalToken);

    }

    /// <summary>
    /// CheckOut's a document for the user.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="documentId">target document</param>
    /// <param name="folderId">target folder</param>
    /// <param name="externalToken">token for external user</param>
    public virtual BaseResponse CheckOutDocumentJson(string token, Guid documentId, Guid folderId, string externalToken)
    {
      return Channel.CheckOutDocumentJson(token, documentId, folderId, externalToken);

    }

    /// <summary>
    /// CheckIN's a document for the user.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="documentId">target document</param>
    /// <param name="folderId">target folder</param>
    /// <param name="externalToken">token for external user</param>
    public virtual BaseResponse CheckInDocument(string token, Guid documentId, Guid folderId, string externalToken)
    {
      return Channel.CheckInDocument(token, documentId, folderId, externalToken);

    }

    /// <summary>
    /// CheckIN's a document for the user.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="documentId">target document</param>
    /// <param name="folderId">target folder</param>
    /// <param name="externalToken">token for external user</param>
    public virtual BaseResponse CheckInDocumentJson(string token, Guid documentId, Guid folderId, string externalToken)
    {
      return Channel.CheckInDocumentJson(token, documentId, folderId, externalToken);

    }

    /// <summary>
    /// Retrieves a document information.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="documentId">target document id</param>
    /// <param name="folderId">target folder id</param>
    /// <param name="externalToken">external token</param>
    public virtual BaseResponse RetrieveDocumentInformationJson(string token, Guid documentId, Guid folderId, string externalToken)
    {
      return Channel.RetrieveDocumentInformationJson(token, documentId, folderId, externalToken);

    }

    /// <summary>
    /// Retrieves a document information.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="documentId">target document id</param>
    /// <param name="folderId">target folder id</param>
    /// <param name="externalToken">external token</param>
    public virtual BaseResponse RetrieveDocumentInformation(string token, Guid documentId, Guid folderId, string externalToken)
    {
      return Channel.RetrieveDocumentInformation(token, documentId, folderId, externalToken);
    }

    /// <summary>
    /// Creates a document in Jallavex JallavexDrive application
    /// </summary>
    /// <param name="token">drive access token</param>
    /// <param name="documentId">new document id</param>
    /// <param name="folderId">target folder</param>
    /// <param name="workspaceId">target workspace</param>
    /// <param name="fileName">file name</param>
    /// <param name="externalToken">external token</param>
    /// <param name="createdId">user that creates the document</param>
    /// <param name="fileSize">file size</param>
    public virtual CreateDocumentResponse CreateDocumentJson(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, long fileSize)
    {
      // The caller supplies the new document id, so the same id can be sent twice. How a duplicate
      // is handled is decided only by the service.
      return Channel.CreateDocumentJson(token, documentId, folderId, workspaceId, fileName, externalToken, createdId, fileSize);
    }

    /// <summary>
    /// Creates a document in Jallavex JallavexDrive application
    /// </summary>
    /// <param name="token">drive access token</param>
    /// <param name="documentId">new document id</param>
    /// <param name="folderId">target folder</param>
    /// <param name="workspaceId">target workspace</param>
    /// <param name="fileName">file name</param>
    /// <param name="externalToken">external token</param>
    /// <param name="createdId">user that creates the document</param>
    /// <param name="fileSize">file size</param>
    public virtual CreateDocumentResponse CreateDocument(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, long fileSize)
    {
      return Channel.CreateDocument(token, documentId, folderId, workspaceId, fileName, externalToken, createdId, fileSize);
    }

    /// <summary>
    /// Creates a document in Jallavex JallavexDrive application
    /// </summary>
    /// <param name="token">drive access token</param>
    /// <param name="documentId">new document id</param>
    /// <param name="folderId">target folder</param>
    /// <param name="workspaceId">target workspace</param>
    /// <param name="fileName">file name</param>
    /// <param name="externalToken">external token</param>
    /// <param name="createdId">user that creates the document</param>
    /// <param name="fileSize">file size</param>
    public virtual CreateDocumentResponse CreateDocumentWithModificatiodDateJson(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, DateTime modificationDate, long fileSize)
    {
      // Same as CreateDocumentJson, plus an explicit modification date. DateTime is serialized
      // with its Kind, so a Local or Unspecified value can be read as a different instant than
      // intended.
      return Channel.CreateDocumentWithModificatiodDateJson(token, documentId, folderId, workspaceId, fileName, externalToken, createdId, modificationDate, fileSize);

    }

    /// <summary>
    /// Creates a document in Jallavex JallavexDrive application
    /// </summary>
    /// <param name="token">drive access token</param>
    /// <param name="documentId">new document id</param>
    /// <param name="folderId">target folder</param>
    /// <param name="workspaceId">target workspace</param>
    /// <param name="fileName">file name</param>
    /// <param name="externalToken">external token</param>
    public virtual CreateDocumentResponse CreateDocumentWithModificatiodDate(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, DateTime modificationDate, long fileSize)
    {
      return Channel.CreateDocumentWithModificatiodDate(token, documentId, folderId, workspaceId, fileName, externalToken, createdId, modificationDate, fileSize);
    }

    /// <summary>
    /// Creates a document in the drive when upload is successful. Adds the correct version for this document as well.
    /// </summary>
    /// <param name="token">Request token</param>
    /// <param name="documentId">new document id</param>
    /// <param name="folderId">target folder id</param>
    /// <param name="versionId">version id</param>
    /// <param name="folderPath">the relative path for the drive</param>
    /// <param name="fileName">file name</param>
    /// <param name="externalToken">external token</param>
    public virtual UpdateDocumentResponse UpdateDocumentOnUploadCompleteJson(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken)
    {
      // This call is meant for after an upload has finished. The version id ties the created
      // document to the version that was uploaded.
      return Channel.UpdateDocumentOnUploadCompleteJson(token, documentId, folderId, versionId, folderPath, fileName, externalToken);

    }

    /// <summary>
    /// Creates a document in the drive when upload is successful. Adds the correct version for this document as well.
    /// </summary>
    /// <param name="token">Request token</param>
    /// <param name="documentId">new document id</param>
    /// <param name="folderId">target folder id</param>
    /// <param name="versionId">version id</param>
    /// <param name="folderPath">the relative path for the drive</param>
    /// <param name="fileName">file name</param>
    /// <param name="externalToken">external token</param>
    public virtual UpdateDocumentResponse UpdateDocumentOnUploadComplete(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken)
    {
      return Channel.UpdateDocumentOnUploadComplete(token, documentId, folderId, versionId, folderPath, fileName, externalToken);

    }

    /// <summary>
    /// Creates a document in the drive when upload is successful. Adds the correct version for this document as well. 
    /// The modification date it's set.
    /// </summary>
    /// <param name="token">Request token</param>
    /// <param name="documentId">new document id</param>
    /// <param name="folderId">target folder id</param>
    /// <param name="versionId">version id</param>
    /// <param name="folderPath">the relative path for the drive</param>
    /// <param name="fileName">file name</param>
    /// <param name="externalToken">external token</param>
    /// <param name="modificationDate">modification date for thi document</param>
    public virtual UpdateDocumentResponse UpdateDocumentOnUploadCompleteWithModificationDateJson(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken, DateTime modificationDate)
    {
      return Channel.UpdateDocumentOnUploadCompleteWithModificationDateJson(token, documentId, folderId, versionId, folderPath, fileName, externalToken, modificationDate);

    }

    /// <summary>
    /// Creates a document in the drive when upload is successful. Adds the correct version for this document as well. 
    /// The modification date it's set.
    /// </summary>
    /// <param name="token">Request token</param>
    /// <param name="documentId">new document id</param>
    /// <param name="folderId">target folder id</param>
    /// <param name="versionId">version id</param>
    /// <param name="folderPath">the relative path for the drive</param>
    /// <param name="fileName">file name</param>
    /// <param name="externalToken">external token</param>
    /// <param name="modificationDate">modification date for thi document</param>
    public virtual UpdateDocumentResponse UpdateDocumentOnUploadCompleteWithModificationDate(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken, DateTime modificationDate)
    {
      return Channel.UpdateDocumentOnUploadCompleteWithModificationDate(token, documentId, folderId, versionId, folderPath, fileName, externalToken, modificationDate);

    }

    /// <summary>
    /// Synchronizes/Unsynchronizes an item (drive,folder, document)
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="itemId">item id</param>
    /// <param name="itemFamilyCode">item family code (drive/folder/document)</param>
    /// <param name="sync">flag to tell is it's sync or unsyn</param>
    public virtual BaseResponse SyncUnSync(string token, Guid itemId, string itemFamilyCode, bool sync)
    {
      // A single call covers both directions: sync true synchronizes the item and false
      // unsynchronizes it. The family code string says whether the id names a drive, a folder or a
      // document.
      return Channel.SyncUnSync(token, itemId, itemFamilyCode, sync);

    }

    /// <summary>
    /// Synchronizes/Unsynchronizes an item (drive,folder, document)
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="itemId">item id</param>
    /// <param name="itemFamilyCode">item family code (drive/folder/document)</param>
    /// <param name="sync">flag to tell is it's sync or unsyn</param>
    public virtual BaseResponse SyncUnSyncJson(string token, Guid itemId, string itemFamilyCode, bool sync)
    {
      return Channel.SyncUnSyncJson(token, itemId, itemFamilyCode, sync);

    }

    /// <summary>
    /// Get all versions for this documents by a given Id
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="itemId">document id</param>
    public virtual BaseResponse GetDocumentVersions(string token, Guid itemId)
    {
      return Channel.GetDocumentVersions(token, itemId);

    }

    /// <summary>
    /// Get all versions for this documents by a given Id
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="itemId">document id</param>
    public virtual BaseResponse GetDocumentVersionsJson(string token, Guid itemId)
    {
      return Channel.GetDocumentVersionsJson(token, itemId);
    }

    /// <summary>
    /// Prepares the drive structure for this user.
    /// </summary>
    /// <param name="token">request token</param>
    public virtual BaseResponse PrepareDriveStructure(string token, string timeStamp = null)
    {
      // Per the comment on SimpleTextResponse, the extension and message lists are returned as
      // comma delimited text in Response and must be split by the caller.
      return Channel.PrepareDriveStructure(token, timeStamp);

    }

    /// <summary>
    /// Prepares the drive structure for this user.
    /// </summary>
    /// <param name="token">request token</param>
    public virtual BaseResponse PrepareDriveStructureJson(string token, string timeStamp = null)
    {
      return Channel.PrepareDriveStructureJson(token, timeStamp);
    }

    /// <summary>
    /// Retrieves all forbidden extensions for the Jallavex drive publish feature
    /// </summary>
    /// <param name="token">request token</param>
    public virtual SimpleTextResponse GetForbiddenExtensions(string token)
    {
      return Channel.GetForbiddenExtensions(token);
    }

    /// <summary>
    /// Retrieves all forbidden extensions for the Jallavex drive publish feature
    /// </summary>
    /// <param name="token">request token</param>
    public virtual SimpleTextResponse GetForbiddenExtensionsJson(string token)
    {
      return Channel.GetForbiddenExtensionsJson(token);
    }

    /// <summary>
    /// Prepares the drive structure for this user, on a certain folder.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="folderId">folder id</param>
    public virtual BaseResponse PrepareDriveFolderStructure(string token, Guid folderId)
    {
      return Channel.PrepareDriveFolderStructure(token, folderId);

    }

    /// <summary>
    /// Prepares the drive structure for this user, on a certain folder.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="folderId">folder id</param>
    public virtual BaseResponse PrepareDriveFolderStructureJson(string token, Guid folderId)
    {
      return Channel.PrepareDriveFolderStructureJson(token, folderId);

    }

    /// <summary>
    /// Removes unused folders  from Jallavex drive
    /// </summary>
    /// <param name="token">request token</param>
    /// <returns>Remove status code</returns>
    public virtual BaseResponse RemoveFolderFromJallavex(string token, Guid folderId)
    {
      return Channel.RemoveFolderFromJallavex(token, folderId);

    }

    /// <summary>
    /// Removes unused folders  from Jallavex drive
    /// </summary>
    /// <param name="token">request token</param>
    /// <returns>Remove status code</returns>
    public virtual BaseResponse RemoveFolderFromJallavexJson(string token, Guid folderId)
    {
      return Channel.RemoveFolderFromJallavexJson(token, folderId);

    }

    /// <summary>
    /// Removes a file from Jallavex drive.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="fileId">file id</param>
    public virtual BaseResponse RemoveFileFromJallavex(string token, Guid fileId)
    {
      return Channel.RemoveFileFromJallavex(token, fileId);

    }

    /// <summary>
    /// Removes a file from Jallavex drive.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="fileId">file id</param>
    public virtual BaseResponse RemoveFileFromJallavexJson(string token, Guid fileId)
    {
      return Channel.RemoveFileFromJallavexJson(token, fileId);

    }

    /// <summary>
    /// Creates a folder in Jallavex Drive
    /// </summary>
    /// <param name="token">request credentials token</param>
    /// <param name="folderId">folder id</param>
    /// <param name="workspaceId">workspace id</param>
    /// <param name="folderName">folder name</param>
    /// <param name="relativePath">relative drive path</param>
    public virtual DriveStructureResponse CreateFolderJson(string token, Guid folderId, Guid workspaceId, string folderName, string relativePath)
    {
      return Channel.CreateFolderJson(token, folderId, workspaceId, folderName, relativePath);
    }

    /// <summary>
    /// Creates a folder in Jallavex Drive
    /// </summary>
    /// <param name="token">request credentials token</param>
    /// <param name="folderId">folder id</param>
    /// <param name="workspaceId">workspace id</param>
    /// <param name="folderName">folder name</param>
    /// <param name="relativePath">relative drive path</param>
    public virtual DriveStructureResponse CreateFolder(string token, Guid folderId, Guid workspaceId, string folderName, string relativePath)
    {
      return Channel.CreateFolder(token, folderId, workspaceId, folderName, relativePath);
    }

    /// <summary>
    /// The shared folder id travels with the folder id, and the same pattern appears in the move
    /// and rename file calls.
    /// </summary>
    public virtual BaseResponse RenameFolder(string token, Guid sharedFolderId, Guid folderId, string folderName)
    {
      return Channel.RenameFolder(token, sharedFolderId, folderId, folderName);
    }

    public virtual BaseResponse RenameFolderJson(string token, Guid sharedFolderId, Guid folderId, string folderName)
    {
      return Channel.RenameFolderJson(token, sharedFolderId, folderId, folderName);
    }

    /// <summary>
    /// Both source and target workspace ids are sent, so a move can cross workspaces. The ids are
    /// positional and all Guids, so swapping two of them still compiles.
    /// </summary>
    public virtual BaseResponse MoveFolder(string token, Guid sharedFolderId, Guid sourceFolder, Guid targetFolder,Guid workspaceId,Guid sourceWorkspaceId)
    {
      return Channel.MoveFolder(token,sharedFolderId,sourceFolder,targetFolder,workspaceId,sourceWorkspaceId);
    }

    public virtual BaseResponse MoveFolderJson(string token, Guid sharedFolderId, Guid sourceFolder, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId)
    {
      return Channel.MoveFolderJson(token, sharedFolderId, sourceFolder, targetFolder, workspaceId, sourceWorkspaceId);
    }

    public virtual BaseResponse MoveFile(string token, Guid sharedFolderId, Guid sourceFile, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId)
    {
      return Channel.MoveFile(token, sharedFolderId, sourceFile, targetFolder, workspaceId,sourceWorkspaceId);
    }

    public virtual BaseResponse MoveFileJson(string token, Guid sharedFolderId, Guid sourceFile, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId)
    {
      return Channel.MoveFileJson(token, sharedFolderId, sourceFile, targetFolder, workspaceId, sourceWorkspaceId);
    }

    public virtual BaseResponse RenameFile(string token, Guid sharedFolderId, Guid fileId, string fileName)
    {
      return Channel.RenameFile(token, sharedFolderId, fileId, fileName);
    }

    public virtual BaseResponse RenameFileJson(string token, Guid sharedFolderId, Guid fileId, string fileName)
    {
      return Channel.RenameFileJson(token, sharedFolderId, fileId, fileName);
    }

    /// <summary>
    /// Sets working status different to default
    /// </summary>
    /// <param name="changedFiles">files to set working status</param>
    public virtual BaseResponse ChangeWorkStatus(WorkingStatus[] changedFiles)
    {
      // Unlike most calls, this one takes no token, and neither do the extension lookups that
      // follow.
      return Channel.ChangeWorkStatus(changedFiles);
    }

    /// <summary>
    /// Retrieves a file type extensions that will be downloaded but automatically opens on the drive folder
    /// </summary>
    public virtual SimpleTextResponse GetViewableExtensions()
    {
      return Channel.GetViewableExtensions();
    }

    /// <summary>
    /// Gets the special extensions for the preview 3d object in drive.
    /// </summary>
    public virtual SimpleTextResponse Get3DExtensions()
    {
      return Channel.Get3DExtensions();
    }

    /// <summary>
    /// This returns a raw string rather than a response object, so there is no ResponseStatus or
    /// ErrorMessage to check. The tenant id is a long, unlike the Guid ids used elsewhere.
    /// </summary>
    public virtual string GetUsedSpace(string token, long tenantId)
    {
      return Channel.GetUsedSpace(token, tenantId);
    }

    public virtual string GetUsedSpaceJson(string token, long tenantId)
    {
      return Channel.GetUsedSpaceJson(token, tenantId);
    }

    /// <summary>
    /// Retrieves the messages that need to be added to the drive when clicking on a file or folder to upload/download.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="UserDriveChannel">user drive channel</param>
    /// <param name="indexes">operations.</param>
    public virtual SimpleTextResponse RetrieveDriveMessages(string token, string UserDriveChannel, string indexes)
    {
      return Channel.RetrieveDriveMessages(token, UserDriveChannel, indexes);
    }

    /// <summary>
    /// Retrieves the messages that need to be added to the drive when clicking on a file or folder to upload/download.
    /// </summary>
    /// <param name="token">request token</param>
    /// <param name="UserDriveChannel">user drive channel</param>
    /// <param name="indexes">operations.</param>
    public virtual SimpleTextResponse RetrieveDriveMessagesJson(string token, string UserDriveChannel, string indexes)
    {
      return Channel.RetrieveDriveMessagesJson(token, UserDriveChannel, indexes);
    }

    /// <summary>
    /// Retrieves drive setting (after brand )
    /// </summary>
    /// <param name="token">request token</param>
    /// <returns>settings</returns>
    public virtual RetrieveDriveSettingsReponse RetrieveDriveSettings(string token)
    {
      return Channel.RetrieveDriveSettings(token);
    }

    /// <summary>
    /// Retrieves drive setting (after brand )
    /// </summary>
    /// <param name="token">request token</param>
    /// <returns>settings</returns>
    public virtual RetrieveDriveSettingsReponse RetrieveDriveSettingsJson(string token)
    {
      return Channel.RetrieveDriveSettingsJson(token);
    }

    /// <summary>
    /// These two methods are not virtual, so derived clients cannot override them. The argument
    /// order is folder then document, the reverse of the document-information calls.
    /// </summary>
    public SimpleTextResponse GetExternalDocumentInfo(string token, Guid folderId, Guid documentId)
    {
      return Channel.GetExternalDocumentInfo(token, folderId, documentId);
    }

    public SimpleTextResponse GetExternalDocumentInfoJson(string token, Guid folderId, Guid documentId)
    {
      return Channel.GetExternalDocumentInfoJson(token, folderId, documentId);
    }
  }
}
