/*
 * Four plain enums with explicit values; the three permission-type enums each end in MIXED.
 */
namespace Jallavex.Web.API.BE.common
{
    public enum PermissionClass
    {
        STANDARD = 0,
        ASSET = 1,
        FOLDER = 2,
        LIST = 3,
        TEMPLATE = 4,
        PART = 5,
        WORKSPACE = 6
    }

    public enum PermissionType
    {
        /// <summary>
        /// Zero is NONE, so an unset PermissionType reads as NONE.
        /// </summary>
        NONE = 0,
        VIEW_ONLY = 1,
        ALLOW_DOWNLOAD = 2,
        ALLOW_UPDATE_VERSIONS = 3,
        MIXED = 4
    }

    public enum ListPermissionType
    {
        /// <summary>
        /// Zero is VIEW_ONLY here but NONE in PermissionType, so the same number means different
        /// things across these enums.
        /// </summary>
        VIEW_ONLY = 0,
        VIEW_AND_EDIT = 1,
        MIXED = 2
    }

    public enum TemplatePermissionType
    {
        ALLOW_VIEW_TEMPLATE = 0,
        ALLOW_EDIT_TEMPLATE = 1,
        MIXED = 2
    }
}
