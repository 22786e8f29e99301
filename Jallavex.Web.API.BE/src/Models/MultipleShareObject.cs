/*
 * Describes one share across several items: the user permissions to apply, the items by id and
 * type, a count, and a reshare flag.
 */
using System;
using System.Collections.Generic;

namespace Jallavex.Web.API.BE.Models
{
    public class ShareItem
    {
        public Guid Id { get; set; }
        public string Type { get; set; }
    }

    public class MultipleShareObject
    {
        public List<UserPermissions_api> UsersPermissions { get; set; }
        public List<ShareItem> Items { get; set; }
        /// <summary>
        /// ItemsCount is stored on its own and is not derived from Items.
        /// </summary>
        public int ItemsCount { get; set; }
        public bool IsReshare { get; set; }
    }
}
