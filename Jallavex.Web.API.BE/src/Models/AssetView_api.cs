/*
 * Plain API model of an asset implementing IBaseObject. It holds identity, descriptive text,
 * modification details, the requestor's ownership flag, per-user permissions and an optional
 * parent folder.
 */
using Jallavex.Web.API.BE.Modules.Object;
using System;
using System.Collections.Generic;

namespace Jallavex.Web.API.BE.Models
{
    public class AssetView_api : IBaseObject
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string FamilyCode { get; set; }
        public string AssetDescription { get; set; }
        public DateTime ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedByUniqueId { get; set; }
        public bool IsOwnedByRequestor { get; set; }
        public List<UserPermissions_api> UsersPermissions { get; set; }
        /// <summary>
        /// ParentFolderID is nullable, so an asset without a parent folder carries null here.
        /// </summary>
        public Guid? ParentFolderID { get; set; }
        public string ParentFolderName { get; set; }
        public string Comment { get; set; }
    }
}
