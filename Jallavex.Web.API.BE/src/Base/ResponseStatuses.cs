/*
 * Two status strings kept as constants, read through the type name.
 */
namespace Jallavex.Web.API.BE.Base
{
    public struct ResponseStatuses
    {
        public const string OK = "OK";
        public const string FAILED = "FAILED";
    }
}
