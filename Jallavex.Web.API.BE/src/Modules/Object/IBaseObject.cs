/*
 * Contract for objects that carry a Guid identity, a family code string and a list of per-user
 * permission records.
 */
using System;
using System.Collections.Generic;
using Jallavex.Web.API.BE.Models;

namespace Jallavex.Web.API.BE.Modules.Object
{
    public interface IBaseObject
    {
        Guid ID { get; set; }
        string FamilyCode { get; set; }
        List<UserPermissions_api> UsersPermissions { get; set; }
    }
}
