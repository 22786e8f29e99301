/*
 * Reports an update through the data contract: ids of folders created, a version number and the
 * last update time.
 */
using System;
using System.Runtime.Serialization;
using Jallavex.Web.API.BE.Base;

namespace Jallavex.Web.API.BE.Drive
{
    [Serializable]
    [DataContract]
    public class UpdateDocumentResponse : BaseResponse
    {
        [DataMember]
        public Guid[] CreatedFoldersIds { get; set; }

        [DataMember]
        public long VersionNumber { get; set; }

        [DataMember]
        public DateTime LastUpdateDate { get; set; }
    }
}
