/*
 * Minimal IBaseObject model with an id, a family code and per-user permissions, without the
 * descriptive fields AssetView_api has.
 */
using Jallavex.Web.API.BE.Modules.Object;
using System;
using System.Collections.Generic;

    namespace Jallavex.Web.API.BE.Models
    {
        public class Object_api: IBaseObject
        {
            public Guid ID { get; set; }
            public string FamilyCode { get; set; }
            public List<UserPermissions_api> UsersPermissions { get; set; }
        }
    }
