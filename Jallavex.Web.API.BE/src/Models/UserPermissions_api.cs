/*
 * Describes one participant's access to an object. It records who the participant is (unique id,
 * name, user id, and group and external flags) and the permission as enum values. It also holds
 * individual allow flags. Mixed and dirty flags sit beside AllowShare and AllowUpload, but nothing
 * in this class sets or reads them.
 */
using Jallavex.Web.API.BE.common;
using System;

namespace Jallavex.Web.API.BE.Models
{
    public class UserPermissions_api
    {
        public string ParticipantUniqueID { get; set; }
        public string FamilyCode { get; set; }
        public string Name { get; set; }
        public Guid UserId { get; set; }
        public Guid AccessLinkID { get; set; }
        public bool IsExternal { get; set; }
        public bool IsGroup { get; set; }
        public PermissionType PermissionType { get; set; }
        public PermissionClass PermissionClass { get; set; }
        public ListPermissionType ListPermissionType { get; set; }
        public TemplatePermissionType TemplatePermissionType { get; set; }
        /// <summary>
        /// These string forms are separate properties; nothing here keeps them in step with
        /// PermissionType and PermissionClass.
        /// </summary>
        public string PermissionTypeValue { get; set; }
        public string PermissionClassValue { get; set; }
        public bool AllowCreateInstances { get; set; }
        public bool AllowEditTemplace { get; set; }
        public bool AllowShare { get; set; }
        public bool AllowUpload { get; set; }
        public bool AllowShareIsMixed { get; set; }
        public bool AllowUploadIsMixed { get; set; }
        public string ThumbnailPath { get; set; }
        public bool IsOwnedByRequestor { get; set; }
        public bool IsInherited { get; set; }
        public bool IsDirty { get; set; }
        public bool IsAllowShareDirty { get; set; }
        public bool IsAllowUploadDirty { get; set; }
        public bool ForUpdate { get; set; }
        public bool AllowDelete { get; set; }
    }
}
