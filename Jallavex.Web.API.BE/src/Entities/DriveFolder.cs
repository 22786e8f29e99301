/*
 * Models a folder node in the drive tree. Each folder holds child folders and documents, which
 * makes the structure recursive, along with its kind, name, dates, vault and external flags, and
 * permissions. DriveStructureResponse hangs the whole tree from one root of this type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Jallavex.Web.API.BE.Entities.Base;

namespace Jallavex.Web.API.BE.Entities
{
    [Serializable]
    [DataContract]
    public class DriveFolder : BaseJallavexEntity
    {
        /// <summary>
        /// Each value is marked EnumMember, so the data contract serializer accepts only these four
        /// names. Serializing a Type value outside them fails.
        /// </summary>
        [DataContract]
        public enum FolderType
        {
            [EnumMember]
            Organization,
            [EnumMember]
            SharedWithMe,
            [EnumMember]
            Folder,
            [EnumMember]
            User
        }

        /// <summary>
        /// Sub folder like
        /// </summary>
        private List<DriveFolder> _folders = null;
		[DataMember]
		public List<DriveFolder> Folders 
		{
			// Folders and Documents are created empty on first read, so walking the tree never
			// meets a null list, even after deserialization has skipped constructors. Assigning
			// null just makes the next read create a fresh empty list.
			get  { 
					if (_folders == null) 
						_folders = new List<DriveFolder>(); 
					return _folders;
				  }
			set { _folders = value; }
		}
		
        /// <summary>
        /// Files like
        /// </summary>
		private List<DriveDocument> _documents = null;
		[DataMember]
		public List<DriveDocument> Documents 
		{
			get  { 
					if (_documents == null) 
						_documents = new List<DriveDocument>(); 
					return _documents;
				  }
			set { _documents = value; }
		}
		
		[DataMember]
		public FolderType Type
		{
			get; set;
		}

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }
	
        [DataMember]
        public bool IsVault { get; set; }

        [DataMember]
        public bool IsExternal { get; set; }

        [DataMember]
        public DateTime LastModified { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public DriveEntityPermissions Permissions { get; set; }
    }
}
