/*
 * Holds the session token, user id and organization id as process-wide static values that the
 * login code writes and any code can read.
 */
namespace QualaRen
{
    public static class ApplSession
    {
        private static string _sessionToken;
        private static string _sessionUserId;
        private static string _orgId;

        public static string SessionToken { get => _sessionToken; set => _sessionToken = value; }
        public static string SessionUserId { get => _sessionUserId; set => _sessionUserId = value; }
        public static string OrgId { get => _orgId; set => _orgId = value; }
    }
}
