/*
 * Declares the drive operations of the service: reading drive, folder and file structures, marking
 * vault folders, checking documents out and in, creating and updating documents after upload,
 * syncing, moving, renaming and removing items, and reading settings, messages and extension
 * lists. Every operation except the last three takes the session token as the t query variable.
 * Each query variable in a template binds by name to the parameter of the same name. WCF converts
 * the text to the parameter's type before the operation runs.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Jallavex.Web.API.BE.Base;
using Jallavex.Web.API.BE.Drive;
using Jallavex.Web.API.BE.Entities.Shared;

namespace Jallavex.Web.API
{
    /// <summary>
    /// Drive contract. Each operation has a JSON twin named ...Json; simple arguments travel in the
    /// query string, and only ChangeWorkStatus sends a body. Operations typed BaseResponse may
    /// answer with a GeneralResponse that carries data.
    /// </summary>
    [ServiceContract]
    public interface IDrive
    {
        /// <summary>
        /// The C# default of null for timeStamp helps only direct callers of the interface; over
        /// HTTP the value comes from the ts query variable.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "RetrieveDriveStructure?t={token}&ts={timeStamp}")]
        DriveStructureResponse RetrieveDriveStructure(string token, string timeStamp = null);

        /// <summary>
        /// The /json suffix is a literal extra segment, so this template and the XML one never
        /// match the same URI; only the reply format differs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "RetrieveDriveStructure/json?t={token}&ts={timeStamp}", ResponseFormat = WebMessageFormat.Json)]
        DriveStructureResponse RetrieveDriveStructureJson(string token, string timeStamp = null);

        /// <summary>
        /// folderId is typed string here, so its text reaches the operation unparsed, unlike the
        /// Guid-typed fid of SetFolderAsVault.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "RetrieveFolderStructure?t={token}&fid={folderId}")]
        DriveStructureResponse RetrieveFolderStructure(string token, string folderId);

        [OperationContract]
        [WebGet(UriTemplate = "RetrieveFolderStructure/json?t={token}&fid={folderId}", ResponseFormat = WebMessageFormat.Json)]
        DriveStructureResponse RetrieveFolderStructureJson(string token, string folderId);

        /// <summary>
        /// The file's id travels as id, not fid, and fileId is a string, so no Guid parsing happens
        /// before the operation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "RetrieveFileStructure?t={token}&id={fileId}")]
        DriveStructureResponse RetrieveFileStructure(string token, string fileId);

        [OperationContract]
        [WebGet(UriTemplate = "RetrieveFileStructure/json?t={token}&id={fileId}", ResponseFormat = WebMessageFormat.Json)]
        DriveStructureResponse RetrieveFileStructureJson(string token, string fileId);

        /// <summary>
        /// folderId is a Guid, so fid must be text that Guid parsing accepts; text that does not
        /// parse fails the request before the operation runs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SetFolderAsVault?t={token}&fid={folderId}")]
        BaseResponse SetFolderAsVault(string token, Guid folderId);

        [OperationContract]
        [WebGet(UriTemplate = "SetFolderAsVault/json?t={token}&fid={folderId}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse SetFolderAsVaultJson(string token, Guid folderId);

        /// <summary>
        /// Takes the same query shape as SetFolderAsVault: t and a Guid fid.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UnSetVaultFolder?t={token}&fid={folderId}")]
        BaseResponse UnSetVaultFolder(string token, Guid folderId);

        [OperationContract]
        [WebGet(UriTemplate = "UnSetVaultFolder/json?t={token}&fid={folderId}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse UnSetVaultFolderJson(string token, Guid folderId);

        /// <summary>
        /// CheckOutDocument, CheckInDocument and RetrieveDocumentInformation share one query shape:
        /// t, did for documentId, fid for folderId and et for externalToken, with both ids parsed
        /// as Guids.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CheckOutDocument?t={token}&did={documentId}&fid={folderId}&et={externalToken}")]
        BaseResponse CheckOutDocument(string token, Guid documentId, Guid folderId, string externalToken);

        [OperationContract]
        [WebGet(UriTemplate = "CheckOutDocument/json?t={token}&did={documentId}&fid={folderId}&et={externalToken}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse CheckOutDocumentJson(string token, Guid documentId, Guid folderId, string externalToken);

        /// <summary>
        /// Same parameters as CheckOutDocument; only the path segment selects which operation runs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CheckInDocument?t={token}&did={documentId}&fid={folderId}&et={externalToken}")]
        BaseResponse CheckInDocument(string token, Guid documentId, Guid folderId, string externalToken);

        [OperationContract]
        [WebGet(UriTemplate = "CheckInDocument/json?t={token}&did={documentId}&fid={folderId}&et={externalToken}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse CheckInDocumentJson(string token, Guid documentId, Guid folderId, string externalToken);

        [OperationContract]
        [WebGet(UriTemplate = "RetrieveDocumentInformation?t={token}&did={documentId}&fid={folderId}&et={externalToken}")]
        BaseResponse RetrieveDocumentInformation(string token, Guid documentId, Guid folderId, string externalToken);

        [OperationContract]
        [WebGet(UriTemplate = "RetrieveDocumentInformation/json?t={token}&did={documentId}&fid={folderId}&et={externalToken}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse RetrieveDocumentInformationJson(string token, Guid documentId, Guid folderId, string externalToken);

        /// <summary>
        /// size binds to fileSize as a long, so size=1048576 arrives as the long 1048576, and
        /// values beyond the long range fail conversion before the operation runs.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CreateDocument?t={token}&did={documentId}&fid={folderId}&wid={workspaceId}&n={fileName}&et={externalToken}&cid={createdId}&size={fileSize}")]
        CreateDocumentResponse CreateDocument(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, long fileSize);

        [OperationContract]
        [WebGet(UriTemplate = "CreateDocument/json?t={token}&did={documentId}&fid={folderId}&wid={workspaceId}&n={fileName}&et={externalToken}&cid={createdId}&size={fileSize}", ResponseFormat = WebMessageFormat.Json)]
        CreateDocumentResponse CreateDocumentJson(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, long fileSize);

        /// <summary>
        /// md is converted to DateTime by the query string converter, so the client must send date
        /// text that converter accepts; the other variables bind exactly as in CreateDocument.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CreateDocumentWithModificatiodDate?t={token}&did={documentId}&fid={folderId}&wid={workspaceId}&n={fileName}&et={externalToken}&cid={createdId}&md={modificationDate}&size={fileSize}")]
        CreateDocumentResponse CreateDocumentWithModificatiodDate(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, DateTime modificationDate, long fileSize);

        [OperationContract]
        [WebGet(UriTemplate = "CreateDocumentWithModificatiodDate/json?t={token}&did={documentId}&fid={folderId}&wid={workspaceId}&n={fileName}&et={externalToken}&cid={createdId}&md={modificationDate}&size={fileSize}", ResponseFormat = WebMessageFormat.Json)]
        CreateDocumentResponse CreateDocumentWithModificatiodDateJson(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, DateTime modificationDate, long fileSize);

        /// <summary>
        /// Takes versionId as vid and folderPath as fp alongside the usual t, did, fid, n and et;
        /// fp and n are strings, and URL-encoded characters in them are decoded before binding.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateDocumentOnUploadComplete?t={token}&did={documentId}&fid={folderId}&vid={versionId}&fp={folderPath}&n={fileName}&et={externalToken}")]
        UpdateDocumentResponse UpdateDocumentOnUploadComplete(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken);

        [OperationContract]
        [WebGet(UriTemplate = "UpdateDocumentOnUploadComplete/json?t={token}&did={documentId}&fid={folderId}&vid={versionId}&fp={folderPath}&n={fileName}&et={externalToken}", ResponseFormat = WebMessageFormat.Json)]
        UpdateDocumentResponse UpdateDocumentOnUploadCompleteJson(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken);

        /// <summary>
        /// Same variables as UpdateDocumentOnUploadComplete plus md, which binds to
        /// modificationDate as a DateTime and comes last in both the template and the signature.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "UpdateDocumentOnUploadCompleteWithModificationDate?t={token}&did={documentId}&fid={folderId}&vid={versionId}&fp={folderPath}&n={fileName}&et={externalToken}&md={modificationDate}")]
        UpdateDocumentResponse UpdateDocumentOnUploadCompleteWithModificationDate(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken, DateTime modificationDate);

        [OperationContract]
        [WebGet(UriTemplate = "UpdateDocumentOnUploadCompleteWithModificationDate/json?t={token}&did={documentId}&fid={folderId}&vid={versionId}&fp={folderPath}&n={fileName}&et={externalToken}&md={modificationDate}", ResponseFormat = WebMessageFormat.Json)]
        UpdateDocumentResponse UpdateDocumentOnUploadCompleteWithModificationDateJson(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken, DateTime modificationDate);

        /// <summary>
        /// s binds to the bool sync, so s=true or s=false picks the direction, while fc passes
        /// itemFamilyCode as free text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "SyncUnSync?t={token}&id={itemId}&fc={itemFamilyCode}&s={sync}")]
        BaseResponse SyncUnSync(string token, Guid itemId, string itemFamilyCode, bool sync);

        [OperationContract]
        [WebGet(UriTemplate = "SyncUnSync/json?t={token}&id={itemId}&fc={itemFamilyCode}&s={sync}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse SyncUnSyncJson(string token, Guid itemId, string itemFamilyCode, bool sync);

        [OperationContract]
        [WebGet(UriTemplate = "GetDocumentVersions?t={token}&id={itemId}")]
        BaseResponse GetDocumentVersions(string token, Guid itemId);

        [OperationContract]
        [WebGet(UriTemplate = "GetDocumentVersions/json?t={token}&id={itemId}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse GetDocumentVersionsJson(string token, Guid itemId);

        /// <summary>
        /// Takes the same ts as RetrieveDriveStructure but replies with a BaseResponse instead of a
        /// DriveStructureResponse.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "PrepareDriveStructure?t={token}&ts={timeStamp}")]
        BaseResponse PrepareDriveStructure(string token, string timeStamp = null);

        [OperationContract]
        [WebGet(UriTemplate = "PrepareDriveStructure/json?t={token}&ts={timeStamp}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse PrepareDriveStructureJson(string token, string timeStamp = null);

        /// <summary>
        /// Needs only the token; the extension list comes back inside a SimpleTextResponse.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetForbiddenExtensions?t={token}")]
        SimpleTextResponse GetForbiddenExtensions(string token);

        [OperationContract]
        [WebGet(UriTemplate = "GetForbiddenExtensions/json?t={token}", ResponseFormat = WebMessageFormat.Json)]
        SimpleTextResponse GetForbiddenExtensionsJson(string token);

        /// <summary>
        /// Takes a Guid fid in place of the ts of PrepareDriveStructure.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "PrepareDriveFolderStructure?t={token}&fid={folderId}")]
        BaseResponse PrepareDriveFolderStructure(string token, Guid folderId);

        [OperationContract]
        [WebGet(UriTemplate = "PrepareDriveFolderStructure/json?t={token}&fid={folderId}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse PrepareDriveFolderStructureJson(string token, Guid folderId);

        /// <summary>
        /// The folder variant takes fid and the file variant below takes id, each parsed as a Guid.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "RemoveFolderFromJallavex?t={token}&fid={folderId}")]
        BaseResponse RemoveFolderFromJallavex(string token, Guid folderId);

        [OperationContract]
        [WebGet(UriTemplate = "RemoveFolderFromJallavex/json?t={token}&fid={folderId}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse RemoveFolderFromJallavexJson(string token, Guid folderId);

        [OperationContract]
        [WebGet(UriTemplate = "RemoveFileFromJallavex?t={token}&id={fileId}")]
        BaseResponse RemoveFileFromJallavex(string token, Guid fileId);

        [OperationContract]
        [WebGet(UriTemplate = "RemoveFileFromJallavex/json?t={token}&id={fileId}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse RemoveFileFromJallavexJson(string token, Guid fileId);

        /// <summary>
        /// CreateFolder replies with a DriveStructureResponse, unlike the BaseResponse of the
        /// rename and move calls; rp passes relativePath as text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "CreateFolder?t={token}&fid={folderId}&wid={workspaceId}&n={folderName}&rp={relativePath}")]
        DriveStructureResponse CreateFolder(string token, Guid folderId, Guid workspaceId, string folderName, string relativePath);

        [OperationContract]
        [WebGet(UriTemplate = "CreateFolder/json?t={token}&fid={folderId}&wid={workspaceId}&n={folderName}&rp={relativePath}", ResponseFormat = WebMessageFormat.Json)]
        DriveStructureResponse CreateFolderJson(string token, Guid folderId, Guid workspaceId, string folderName, string relativePath);

        /// <summary>
        /// sid binds to sharedFolderId and is sent by each of the four rename and move calls; n
        /// carries folderName.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "RenameFolder?t={token}&sid={sharedFolderId}&fid={folderId}&n={folderName}")]
        BaseResponse RenameFolder(string token, Guid sharedFolderId, Guid folderId, string folderName);

        [OperationContract]
        [WebGet(UriTemplate = "RenameFolder/json?t={token}&sid={sharedFolderId}&fid={folderId}&n={folderName}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse RenameFolderJson(string token, Guid sharedFolderId, Guid folderId, string folderName);

        /// <summary>
        /// Uses six query variables: t, plus sid, src for sourceFolder, dst for targetFolder, wid
        /// for workspaceId and swid for sourceWorkspaceId, the last five parsed as Guids.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "MoveFolder?t={token}&sid={sharedFolderId}&src={sourceFolder}&dst={targetFolder}&wid={workspaceId}&swid={sourceWorkspaceId}")]
        BaseResponse MoveFolder(string token, Guid sharedFolderId, Guid sourceFolder, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId);

        [OperationContract]
        [WebGet(UriTemplate = "MoveFolder/json?t={token}&sid={sharedFolderId}&src={sourceFolder}&dst={targetFolder}&wid={workspaceId}&swid={sourceWorkspaceId}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse MoveFolderJson(string token, Guid sharedFolderId, Guid sourceFolder, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId);

        /// <summary>
        /// MoveFile uses the same variable names as MoveFolder, with src bound to sourceFile, so
        /// one URI builder can serve both by swapping the path segment.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "MoveFile?t={token}&sid={sharedFolderId}&src={sourceFile}&dst={targetFolder}&wid={workspaceId}&swid={sourceWorkspaceId}")]
        BaseResponse MoveFile(string token, Guid sharedFolderId, Guid sourceFile, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId);

        [OperationContract]
        [WebGet(UriTemplate = "MoveFile/json?t={token}&sid={sharedFolderId}&src={sourceFile}&dst={targetFolder}&wid={workspaceId}&swid={sourceWorkspaceId}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse MoveFileJson(string token, Guid sharedFolderId, Guid sourceFile, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId);

        /// <summary>
        /// Same shape as RenameFolder, except that the item travels as id (fileId) and its name as
        /// n (fileName).
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "RenameFile?t={token}&sid={sharedFolderId}&id={fileId}&n={fileName}")]
        BaseResponse RenameFile(string token, Guid sharedFolderId, Guid fileId, string fileName);

        [OperationContract]
        [WebGet(UriTemplate = "RenameFile/json?t={token}&sid={sharedFolderId}&id={fileId}&n={fileName}", ResponseFormat = WebMessageFormat.Json)]
        BaseResponse RenameFileJson(string token, Guid sharedFolderId, Guid fileId, string fileName);

        /// <summary>
        /// Returns a bare string rather than a response object; tid binds to the long tenantId,
        /// e.g. tid=42 arrives as 42.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetUsedSpace?t={token}&tid={tenantId}")]
        string GetUsedSpace(string token, long tenantId);

        /// <summary>
        /// With JSON format, the string reply is written as a quoted JSON string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetUsedSpace/json?t={token}&tid={tenantId}", ResponseFormat = WebMessageFormat.Json)]
        string GetUsedSpaceJson(string token, long tenantId);

        /// <summary>
        /// The template variable {UserDriveChannel} must keep matching the parameter name; if
        /// either is renamed alone, WCF cannot bind ch and rejects the contract.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "RetrieveDriveMessages?t={token}&ch={UserDriveChannel}&ix={indexes}")]
        SimpleTextResponse RetrieveDriveMessages(string token, string UserDriveChannel, string indexes);

        [OperationContract]
        [WebGet(UriTemplate = "RetrieveDriveMessages/json?t={token}&ch={UserDriveChannel}&ix={indexes}", ResponseFormat = WebMessageFormat.Json)]
        SimpleTextResponse RetrieveDriveMessagesJson(string token, string UserDriveChannel, string indexes);

        [OperationContract]
        [WebGet(UriTemplate = "RetrieveDriveSettings?t={token}")]
        RetrieveDriveSettingsReponse RetrieveDriveSettings(string token);

        [OperationContract]
        [WebGet(UriTemplate = "RetrieveDriveSettings/json?t={token}", ResponseFormat = WebMessageFormat.Json)]
        RetrieveDriveSettingsReponse RetrieveDriveSettingsJson(string token);

        /// <summary>
        /// Takes fid before did, the reverse of the document calls above, but binding is by name,
        /// so the order of variables in the URI does not matter.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetExternalDocumentInfo?t={token}&fid={folderId}&did={documentId}")]
        SimpleTextResponse GetExternalDocumentInfo(string token, Guid folderId, Guid documentId);

        [OperationContract]
        [WebGet(UriTemplate = "GetExternalDocumentInfo/json?t={token}&fid={folderId}&did={documentId}", ResponseFormat = WebMessageFormat.Json)]
        SimpleTextResponse GetExternalDocumentInfoJson(string token, Guid folderId, Guid documentId);

        /// <summary>
        /// POST with no template variables, so the whole body is deserialized into the changedFiles
        /// array; no token is passed, and there is no /json twin.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ChangeWorkStatus")]
        BaseResponse ChangeWorkStatus(WorkingStatus[] changedFiles);

        /// <summary>
        /// No parameters and no token; with no ResponseFormat set, the reply is XML.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetViewableExtensions")]
        SimpleTextResponse GetViewableExtensions();

        /// <summary>
        /// Same shape as GetViewableExtensions, answered at the literal path Get3DExtensions.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Get3DExtensions")]
        SimpleTextResponse Get3DExtensions();
    }
}
