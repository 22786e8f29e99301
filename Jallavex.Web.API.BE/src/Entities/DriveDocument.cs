/*
 * Describes one drive document: name, description, extension, size, dates, path, version,
 * permissions, and who has it checked out or in work. It extends BaseJallavexEntity, and its
 * members are virtual so a subclass can override any of them.
 */
using System;
using System.Runtime.Serialization;
using Jallavex.Web.API.BE.Entities.Base;

namespace Jallavex.Web.API.BE.Entities
{
    [Serializable]
    [DataContract]
    public class DriveDocument : BaseJallavexEntity
    {
        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual string Description { get; set; }			

        [DataMember]
        public virtual string FileExtension { get; set; }

        /// <summary>
        /// FileSize is a long, so sizes beyond the range of int, about 2 GB, still fit.
        /// </summary>
        [DataMember]
        public virtual long FileSize { get; set; }

        [DataMember]
        public virtual bool IsExternal { get; set; }
	

        [DataMember]
        public virtual DateTime LastModified { get; set; }
	
        [DataMember]
        public virtual DateTime CreationDate { get; set; }

        [DataMember]
        public virtual string DocumentPath{ get; set; }	

        [DataMember]
        public virtual bool IsFrozen { get; set; }

        [DataMember]
        public virtual DriveEntityPermissions Permissions { get; set; }

        /// <summary>
        /// The requestor flag and the CheckedOutBy names are set independently; nothing in this
        /// class keeps them consistent with each other.
        /// </summary>
        [DataMember]
        public virtual bool IsCheckedOutByRequestor { get; set; }

        [DataMember]
        public virtual string CheckedOutBy { get; set; }

        [DataMember]
        public virtual string CheckedOutByUniqueId { get; set; }

        /// <summary>
        /// VersionNumber is a long, matching the VersionNumber that UpdateDocumentResponse returns.
        /// </summary>
        [DataMember]
        public virtual long VersionNumber { get; set; }

        [DataMember]
        public virtual bool IsLatestVersion { get; set; }

        [DataMember]
        public virtual bool IsInWorkByRequestor { get; set; }

        [DataMember]
        public virtual string InWorkBy { get; set; }
    }
}
