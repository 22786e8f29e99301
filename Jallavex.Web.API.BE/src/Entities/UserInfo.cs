/*
 * Carries a user's profile: names, email, license type, maximum volume size, tenant id, thumbnail
 * path, approval state and authentication settings. DataMember uses the property name when no Name
 * is given. The lower-case members therefore go on the wire with exactly those names, and renaming
 * them changes the contract.
 */
using System;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Entities
{

    [Serializable]
    [DataContract]
    public class UserInfo
    {

        [DataMember]
        public String FirstName { get; set; }

        [DataMember]
        public String LastName { get; set; }

        [DataMember]
        public String EmailAddress { get; set; }

        [DataMember]
        public String LicenseType { get; set; }

        [DataMember]
        public long maxVolumeSize { get; set; }

        [DataMember]
        public string TenantID { get; set; }

        [DataMember]
        public string ThumbnailPath { get; set; }

        [DataMember]
        public bool IsApproved { get; set; }

        [DataMember]
        public string AuthenticationOption { get; set; }

        [DataMember]
        public bool performFallbackToMail { get; set; }

        [DataMember]
        public bool reloginOnDriveStart { get; set; }
    }

}
