/*
 * Holds six independent permission flags carried by DriveDocument and DriveFolder. Nothing here
 * enforces combinations between them, so IsReadOnly and AllowDelete can both be true.
 */
using System;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Entities
{
    [Serializable]
    [DataContract]
    public class DriveEntityPermissions
    {
        [DataMember]
        public bool IsReadOnly {	get;   set; }
		[DataMember]
        public bool IsViewOnly { get;  set; }
		[DataMember]
        public bool AllowUpdateVersion { get; set; }       
		[DataMember]
        public bool AllowUpload {	get;	set; }
		[DataMember]
        public bool AllowSharing { get; set; }
		[DataMember]
        public bool AllowDelete {	get;	set; }
    }
}
