/*
 * Shared strings: a failed-status marker, two service path suffixes and two base addresses.
 */
namespace QualaRen
{
    public static class Constants
    {
        public const string ResponseStatusFailed = "FAILED";
        public const string JallavexDocuments = @"KDocuments.svc/";
        public const string JallavexAccess = @"Access.svc/";

        /// <summary>
        /// Writable statics, unlike the constants above, and null until something assigns them.
        /// </summary>
        public static string ApiBaseAddress;
        public static string DriveClientBaseAddress;

    }
}
