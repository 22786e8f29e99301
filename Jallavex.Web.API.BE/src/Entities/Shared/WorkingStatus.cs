/*
 * Ties a token and one file within a shared folder to a WorkStatus value, for transfer over the
 * data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Entities.Shared
{
    [Serializable]
    [DataContract]
    public class WorkingStatus
    {
        [DataMember]
        public string Token { get; set; }

        [DataMember]
        public Guid SharedFolderId { get; set; }

        [DataMember]
        public Guid FileId { get; set; }

        [DataMember]
        public WorkStatus Status { get; set; }
    }
}
