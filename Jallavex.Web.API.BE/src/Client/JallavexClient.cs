/*
 * Wraps two WCF service contracts, IAccess for sign-in and IDrive for drive, folder and document
 * operations, in client proxies built on ClientBase. Each proxy is given an endpoint configuration
 * name and an address string, and forwards every call to the service channel. The two proxies
 * treat failures differently: Access catches every exception, writes it to the event log through
 * the shared WriteEntry helper and returns null, while Drive lets exceptions reach the caller.
 * Drive opens its channel when it is constructed. Most operations come in pairs, a plain method
 * and a Json method, each forwarding to the matching contract method.
 */
using Jallavex.Web.API.BE.Access;
using Jallavex.Web.API.BE.Base;
using Jallavex.Web.API.BE.Drive;
using Jallavex.Web.API.BE.Entities.Shared;
using System;
using System.ServiceModel;

namespace Jallavex.Web.API.BE.Client
{
    /// <summary>
    /// Holds no state of its own; it groups the two proxy classes and the logging helper that
    /// Access uses.
    /// </summary>
    public class JallavexClient
    {
        /// <summary>
        /// Writes a failed call to the event log under source "Jallavex". When the entry cannot be
        /// written (the source is missing and the process may not create it), it is passed over, so
        /// the proxies still return null instead of throwing.
        /// </summary>
        internal static void WriteEntry(string message)
        {
            // Any failure to log is absorbed here, including a message too long for one event log
            // entry, so logging can never replace the null result with an exception.
            try
            {
                // This overload writes an Information entry; the exception text, stack trace
                // included, goes into the message.
                System.Diagnostics.EventLog.WriteEntry("Jallavex", message);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Proxy for the sign-in contract. Every call catches any exception, writes it to the
        /// Windows event log under source "Jallavex" and returns null, so callers must treat null as
        /// "call failed" rather than as an empty response.
        /// </summary>
        public class Access : ClientBase<IAccess>, IAccess
        {
            /// <summary>
            /// "Access" is the endpoint configuration name, so the application's configuration must
            /// declare an endpoint by that name for the binding, while the address string passed in
            /// overrides the configured address.
            /// </summary>
            public Access(string endPointAddress) :
                base("Access", new EndpointAddress(endPointAddress)) { }

            /// <summary>
            /// The credentials and access token go to the service unchanged; the proxy neither
            /// checks them for null or empty nor alters them.
            /// </summary>
            public AuthenticationResponse Authenticate(string accessToken, string username, string password)
            {
                try
                {
                    // Channel comes from ClientBase; the first call opens the channel if it is not
                    // already open, so connection errors can also surface here and land in the
                    // catch below.
                    return this.Channel.Authenticate(accessToken, username, password);
                }
                catch (Exception ex)
                {
                    // EventLog.WriteEntry needs the "Jallavex" event source to exist or be
                    // creatable; creating it needs administrative rights, and WriteEntry below
                    // passes over an entry that cannot be written, so the caller still gets null.
                    WriteEntry("Authenticate - " + ex.ToString());
                    return null;
                }
            }

            /// <summary>
            /// Same call and same null-on-failure handling as Authenticate; only the contract
            /// method differs.
            /// </summary>
            public AuthenticationResponse AuthenticateJson(string accessToken, string username, string password)
            {
                try
                {
                    return this.Channel.AuthenticateJson(accessToken, username, password);
                }
                catch (Exception ex)
                {
                    // The "AuthenticateJson - " prefix is the only thing in the log entry that
                    // says which call failed.
                    WriteEntry("AuthenticateJson - " + ex.ToString());
                    return null;
                }
            }

            /// <summary>
            /// The argument order is organizationIdentifier, then accessToken, and both are
            /// strings, so swapped arguments still compile.
            /// </summary>
            public AuthenticationResponse Login(string organizationIdentifier, string accessToken)
            {
                try
                {
                    return this.Channel.Login(organizationIdentifier, accessToken);
                }
                catch (Exception ex)
                {
                    WriteEntry("Login - " + ex.ToString());
                    return null;
                }
            }

            /// <summary>
            /// Follows Login, forwarding to LoginJson with the same null-on-failure handling.
            /// </summary>
            public AuthenticationResponse LoginJson(string organizationIdentifier, string accessToken)
            {
                try
                {
                    return this.Channel.LoginJson(organizationIdentifier, accessToken);
                }
                catch (Exception ex)
                {
                    WriteEntry("LoginJson - " + ex.ToString());
                    return null;
                }
            }
            /// <summary>
            /// When called with the defaults, tokens is sent as null and performFallBackToMailFinal
            /// as false; the proxy passes both on unchanged.
            /// </summary>
            public SecondStepAuth UserAuthenticationSecondStep(string token, string[] tokens = null, bool performFallBackToMailFinal = false)
            {
                try
                {
                    return this.Channel.UserAuthenticationSecondStep(token, tokens, performFallBackToMailFinal);
                }
                catch (Exception ex)
                {
                    WriteEntry("UserAuthenticationSecondStep - " + ex.ToString());
                    return null;
                }
            }

            /// <summary>
            /// The pinCode is forwarded as a string without being checked, so any format rules are
            /// left to the service.
            /// </summary>
            public SecondStepAuth UserAuthenticationSecondStepValidate(string token, string pinCode, string[] tokens = null)
            {
                try
                {
                    return this.Channel.UserAuthenticationSecondStepValidate(token, pinCode, tokens);
                }
                catch (Exception ex)
                {
                    WriteEntry("UserAuthenticationSecondStepValidate - " + ex.ToString());
                    return null;
                }
            }

            /// <summary>
            /// A null result means the call itself failed, not that the username was unknown; any
            /// such answer comes back inside the response.
            /// </summary>
            public AuthenticationResponse ForgotPassword(string username)
            {
                try
                {
                    return this.Channel.ForgotPassword(username);
                }
                catch (Exception ex)
                {
                    WriteEntry("ForgotPassword - " + ex.ToString());
                    return null;
                }
            }
        }

        /// <summary>
        /// Proxy for the drive contract. No method here catches anything, so communication, timeout
        /// and fault exceptions go straight to the caller, and a communication error can leave the
        /// channel faulted, after which this instance can make no further calls.
        /// </summary>
        public class Drive : ClientBase<IDrive>, IDrive
        {
            /// <summary>
            /// Like Access, "Drive" names the endpoint configuration while the address string
            /// supplies the actual address.
            /// </summary>
            public Drive(string endPointAddress) :
                base("Drive", new EndpointAddress(endPointAddress))
            {
                // change timeout from the default 60 seconds to 10 minutes
                this.InnerChannel.Open(new TimeSpan(0, 10, 0));
            }

            /// <summary>
            /// If timeStamp is left out, null is sent; the proxy gives no meaning to either case.
            /// </summary>
            public DriveStructureResponse RetrieveDriveStructure(string token, string timeStamp = null)
            {
                return this.Channel.RetrieveDriveStructure(token, timeStamp);
            }

            public DriveStructureResponse RetrieveDriveStructureJson(string token, string timeStamp = null)
            {
                return this.Channel.RetrieveDriveStructureJson(token, timeStamp);
            }

            /// <summary>
            /// folderId is a string here, unlike the Guid folder ids in most other Drive calls.
            /// </summary>
            public DriveStructureResponse RetrieveFolderStructureJson(string token, string folderId)
            {
                return this.Channel.RetrieveFolderStructureJson(token, folderId);
            }

            public DriveStructureResponse RetrieveFolderStructure(string token, string folderId)
            {
                return this.Channel.RetrieveFolderStructure(token, folderId);
            }

            /// <summary>
            /// fileId is passed as a string, as in RetrieveFileStructure below.
            /// </summary>
            public DriveStructureResponse RetrieveFileStructureJson(string token, string fileId)
            {
                return this.Channel.RetrieveFileStructureJson(token, fileId);
            }

            public DriveStructureResponse RetrieveFileStructure(string token, string fileId)
            {
                return this.Channel.RetrieveFileStructure(token, fileId);
            }

            /// <summary>
            /// Turning a folder into a vault and turning it back (UnSetVaultFolder) are separate
            /// calls taking the same token and folder Guid.
            /// </summary>
            public BaseResponse SetFolderAsVault(string token, Guid folderId)
            {
                return this.Channel.SetFolderAsVault(token, folderId);
            }

            public BaseResponse SetFolderAsVaultJson(string token, Guid folderId)
            {
                return this.Channel.SetFolderAsVaultJson(token, folderId);
            }

            public BaseResponse UnSetVaultFolder(string token, Guid folderId)
            {
                return this.Channel.UnSetVaultFolder(token, folderId);
            }

            public BaseResponse UnSetVaultFolderJson(string token, Guid folderId)
            {
                return this.Channel.UnSetVaultFolderJson(token, folderId);
            }

            /// <summary>
            /// documentId comes before folderId here; both are Guids, so swapping them compiles but
            /// sends the wrong ids.
            /// </summary>
            public BaseResponse CheckOutDocument(string token, Guid documentId, Guid folderId, string externalToken)
            {
                return this.Channel.CheckOutDocument(token, documentId, folderId, externalToken);
            }

            public BaseResponse CheckOutDocumentJson(string token, Guid documentId, Guid folderId, string externalToken)
            {
                return this.Channel.CheckOutDocumentJson(token, documentId, folderId, externalToken);
            }

            /// <summary>
            /// Takes the same four arguments in the same order as CheckOutDocument.
            /// </summary>
            public BaseResponse CheckInDocument(string token, Guid documentId, Guid folderId, string externalToken)
            {
                return this.Channel.CheckInDocument(token, documentId, folderId, externalToken);
            }

            public BaseResponse CheckInDocumentJson(string token, Guid documentId, Guid folderId, string externalToken)
            {
                return this.Channel.CheckInDocumentJson(token, documentId, folderId, externalToken);
            }

            /// <summary>
            /// Note the order documentId, folderId, which GetExternalDocumentInfo below reverses.
            /// </summary>
            public BaseResponse RetrieveDocumentInformationJson(string token, Guid documentId, Guid folderId, string externalToken)
            {
                return this.Channel.RetrieveDocumentInformationJson(token, documentId, folderId, externalToken);
            }

            public BaseResponse RetrieveDocumentInformation(string token, Guid documentId, Guid folderId, string externalToken)
            {
                return this.Channel.RetrieveDocumentInformation(token, documentId, folderId, externalToken);
            }

            /// <summary>
            /// createdId and fileSize come after the file name and external token; three Guids sit
            /// side by side, so argument order must be checked against the contract by hand.
            /// </summary>
            public CreateDocumentResponse CreateDocumentJson(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, long fileSize)
            {
                return this.Channel.CreateDocumentJson(token, documentId, folderId, workspaceId, fileName, externalToken, createdId, fileSize);
            }

            public CreateDocumentResponse CreateDocument(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, long fileSize)
            {
                return this.Channel.CreateDocument(token, documentId, folderId, workspaceId, fileName, externalToken, createdId, fileSize);
            }

            /// <summary>
            /// Same as CreateDocumentJson with modificationDate inserted before fileSize; the
            /// method name is spelled as on the IDrive contract and must stay that way to match it.
            /// </summary>
            public CreateDocumentResponse CreateDocumentWithModificatiodDateJson(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, DateTime modificationDate, long fileSize)
            {
                return this.Channel.CreateDocumentWithModificatiodDateJson(token, documentId, folderId, workspaceId, fileName, externalToken, createdId, modificationDate, fileSize);
            }

            public CreateDocumentResponse CreateDocumentWithModificatiodDate(string token, Guid documentId, Guid folderId, Guid workspaceId, string fileName, string externalToken, Guid createdId, DateTime modificationDate, long fileSize)
            {
                return this.Channel.CreateDocumentWithModificatiodDate(token, documentId, folderId, workspaceId, fileName, externalToken, createdId, modificationDate, fileSize);
            }

            /// <summary>
            /// versionId follows folderId, and folderPath comes before fileName; all are passed
            /// through unchanged.
            /// </summary>
            public UpdateDocumentResponse UpdateDocumentOnUploadCompleteJson(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken)
            {
                return this.Channel.UpdateDocumentOnUploadCompleteJson(token, documentId, folderId, versionId, folderPath, fileName, externalToken);
            }

            public UpdateDocumentResponse UpdateDocumentOnUploadComplete(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken)
            {
                return this.Channel.UpdateDocumentOnUploadComplete(token, documentId, folderId, versionId, folderPath, fileName, externalToken);
            }

            /// <summary>
            /// Unlike the create variants, modificationDate here is the last argument rather than
            /// sitting before a size.
            /// </summary>
            public UpdateDocumentResponse UpdateDocumentOnUploadCompleteWithModificationDateJson(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken, DateTime modificationDate)
            {
                return this.Channel.UpdateDocumentOnUploadCompleteWithModificationDateJson(token, documentId, folderId, versionId, folderPath, fileName, externalToken, modificationDate);
            }

            public UpdateDocumentResponse UpdateDocumentOnUploadCompleteWithModificationDate(string token, Guid documentId, Guid folderId, Guid versionId, string folderPath, string fileName, string externalToken, DateTime modificationDate)
            {
                return this.Channel.UpdateDocumentOnUploadCompleteWithModificationDate(token, documentId, folderId, versionId, folderPath, fileName, externalToken, modificationDate);
            }

            /// <summary>
            /// One call serves both directions: sync selects syncing or unsyncing, and
            /// itemFamilyCode is a string forwarded without checks.
            /// </summary>
            public BaseResponse SyncUnSync(string token, Guid itemId, string itemFamilyCode, bool sync)
            {
                return this.Channel.SyncUnSync(token, itemId, itemFamilyCode, sync);
            }

            public BaseResponse SyncUnSyncJson(string token, Guid itemId, string itemFamilyCode, bool sync)
            {
                return this.Channel.SyncUnSyncJson(token, itemId, itemFamilyCode, sync);
            }
            /// <summary>
            /// Declared as BaseResponse, so any version list must come from the response type the
            /// service actually sends.
            /// </summary>
            public BaseResponse GetDocumentVersions(string token, Guid itemId)
            {
                return this.Channel.GetDocumentVersions(token, itemId);
            }

            public BaseResponse GetDocumentVersionsJson(string token, Guid itemId)
            {
                return this.Channel.GetDocumentVersionsJson(token, itemId);
            }

            /// <summary>
            /// Has the same optional timeStamp as RetrieveDriveStructure, null when left out.
            /// </summary>
            public BaseResponse PrepareDriveStructure(string token, string timeStamp = null)
            {
                return this.Channel.PrepareDriveStructure(token, timeStamp);
            }

            public BaseResponse PrepareDriveStructureJson(string token, string timeStamp = null)
            {
                return this.Channel.PrepareDriveStructureJson(token, timeStamp);
            }

            /// <summary>
            /// Returns the extensions as a SimpleTextResponse; any splitting or parsing is left to
            /// the caller.
            /// </summary>
            public SimpleTextResponse GetForbiddenExtensions(string token)
            {
                return this.Channel.GetForbiddenExtensions(token);
            }

            public SimpleTextResponse GetForbiddenExtensionsJson(string token)
            {
                return this.Channel.GetForbiddenExtensionsJson(token);
            }

            /// <summary>
            /// Folder counterpart of PrepareDriveStructure, taking a Guid folder id instead of a
            /// timestamp.
            /// </summary>
            public BaseResponse PrepareDriveFolderStructure(string token, Guid folderId)
            {
                return this.Channel.PrepareDriveFolderStructure(token, folderId);
            }

            public BaseResponse PrepareDriveFolderStructureJson(string token, Guid folderId)
            {
                return this.Channel.PrepareDriveFolderStructureJson(token, folderId);
            }

            /// <summary>
            /// Folders and files (RemoveFileFromJallavex below) are removed through separate calls,
            /// each taking one Guid.
            /// </summary>
            public BaseResponse RemoveFolderFromJallavex(string token, Guid folderId)
            {
                return this.Channel.RemoveFolderFromJallavex(token, folderId);
            }

            public BaseResponse RemoveFolderFromJallavexJson(string token, Guid folderId)
            {
                return this.Channel.RemoveFolderFromJallavexJson(token, folderId);
            }

            public BaseResponse RemoveFileFromJallavex(string token, Guid fileId)
            {
                return this.Channel.RemoveFileFromJallavex(token, fileId);
            }

            public BaseResponse RemoveFileFromJallavexJson(string token, Guid fileId)
            {
                return this.Channel.RemoveFileFromJallavexJson(token, fileId);
            }

             /// <summary>
             /// Returns a DriveStructureResponse rather than a BaseResponse; the relative path is
             /// sent as given.
             /// </summary>
             public DriveStructureResponse CreateFolderJson(string token, Guid folderId, Guid workspaceId, string folderName, string relativePath)
            {
                return this.Channel.CreateFolderJson(token, folderId, workspaceId, folderName, relativePath);
            }

            public DriveStructureResponse CreateFolder(string token, Guid folderId, Guid workspaceId, string folderName, string relativePath)
            {
                return this.Channel.CreateFolder(token, folderId, workspaceId, folderName, relativePath);
            }

            /// <summary>
            /// Takes both the shared folder Guid and the target folder Guid, in that order, before
            /// the new name.
            /// </summary>
            public BaseResponse RenameFolder(string token, Guid sharedFolderId, Guid folderId, string folderName)
            {
                return this.Channel.RenameFolder(token, sharedFolderId,folderId, folderName);
            }

            public BaseResponse RenameFolderJson(string token, Guid sharedFolderId, Guid folderId, string folderName)
            {
                return this.Channel.RenameFolderJson(token, sharedFolderId, folderId, folderName);
            }

            /// <summary>
            /// Five Guids in a row; sharedFolderId, source, target, destination workspace and
            /// source workspace must be given in this order, since a mix-up still compiles.
            /// </summary>
            public BaseResponse MoveFolder(string token, Guid sharedFolderId, Guid sourceFolder, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId)
            {
                return this.Channel.MoveFolder(token, sharedFolderId, sourceFolder, targetFolder, workspaceId, sourceWorkspaceId);
            }

            public BaseResponse MoveFolderJson(string token, Guid sharedFolderId, Guid sourceFolder, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId)
            {
                return this.Channel.MoveFolderJson(token, sharedFolderId, sourceFolder, targetFolder, workspaceId, sourceWorkspaceId);
            }
            /// <summary>
            /// Same argument layout as MoveFolder, with sourceFile in place of sourceFolder.
            /// </summary>
            public BaseResponse MoveFile(string token, Guid sharedFolderId, Guid sourceFile, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId)
            {
                return this.Channel.MoveFile(token, sharedFolderId, sourceFile, targetFolder, workspaceId, sourceWorkspaceId);
            }

            public BaseResponse MoveFileJson(string token, Guid sharedFolderId, Guid sourceFile, Guid targetFolder, Guid workspaceId, Guid sourceWorkspaceId)
            {
                return this.Channel.MoveFileJson(token, sharedFolderId, sourceFile, targetFolder, workspaceId, sourceWorkspaceId);
            }
            /// <summary>
            /// Mirrors RenameFolder for files, again taking sharedFolderId first.
            /// </summary>
            public BaseResponse RenameFile(string token, Guid sharedFolderId, Guid fileId, string fileName)
            {
                return this.Channel.RenameFile(token, sharedFolderId, fileId, fileName);
            }

            public BaseResponse RenameFileJson(string token, Guid sharedFolderId, Guid fileId, string fileName)
            {
                return this.Channel.RenameFileJson(token, sharedFolderId, fileId, fileName);
            }

            /// <summary>
            /// Takes no token, unlike most Drive calls, and has no Json pair; the array is
            /// forwarded as given, null included.
            /// </summary>
            public BaseResponse ChangeWorkStatus(WorkingStatus[] changedFiles)
            {
                return this.Channel.ChangeWorkStatus(changedFiles);
            }

            /// <summary>
            /// Takes no arguments and has no Json pair, as does Get3DExtensions below.
            /// </summary>
            public SimpleTextResponse GetViewableExtensions()
            {
                return this.Channel.GetViewableExtensions();
            }

            public SimpleTextResponse Get3DExtensions()
            {
                return this.Channel.Get3DExtensions();
            }

            /// <summary>
            /// Returns a bare string rather than a response object, so there is no response type to
            /// carry an error; failures come back as exceptions.
            /// </summary>
            public string GetUsedSpace(string token, long tenantId)
            {
                return this.Channel.GetUsedSpace(token, tenantId);
            }

            public string GetUsedSpaceJson(string token, long tenantId)
            {
                return this.Channel.GetUsedSpaceJson(token, tenantId);
            }

            /// <summary>
            /// The parameter UserDriveChannel keeps its capital letter and, like indexes, is
            /// forwarded unchanged.
            /// </summary>
            public SimpleTextResponse RetrieveDriveMessages(string token, string UserDriveChannel, string indexes)
            {
                return this.Channel.RetrieveDriveMessages(token, UserDriveChannel, indexes);
            }

            public SimpleTextResponse RetrieveDriveMessagesJson(string token, string UserDriveChannel, string indexes)
            {
                return this.Channel.RetrieveDriveMessagesJson(token,UserDriveChannel, indexes);
            }

            /// <summary>
            /// The response type is named RetrieveDriveSettingsReponse as the contract declares it.
            /// </summary>
            public RetrieveDriveSettingsReponse RetrieveDriveSettings(string token)
            {
                return this.Channel.RetrieveDriveSettings(token);
            }

            public RetrieveDriveSettingsReponse RetrieveDriveSettingsJson(string token)
            {
                return this.Channel.RetrieveDriveSettingsJson(token);
            }

            /// <summary>
            /// Here folderId comes before documentId, the reverse of CheckOutDocument and its
            /// neighbours.
            /// </summary>
            public SimpleTextResponse GetExternalDocumentInfoJson(string token, Guid folderId, Guid documentId)
            {
                return this.Channel.GetExternalDocumentInfoJson(token, folderId, documentId);
            }

            /// <summary>
            /// Non-Json version of the call above, with the same folderId, documentId order.
            /// </summary>
            public SimpleTextResponse GetExternalDocumentInfo(string token, Guid folderId, Guid documentId)
            {
                return this.Channel.GetExternalDocumentInfo(token, folderId, documentId);
            }
        }
    }
}
