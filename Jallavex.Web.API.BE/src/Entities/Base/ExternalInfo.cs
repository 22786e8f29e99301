/*
 * Names an external organization and its id; BaseJallavexEntity refers to it through
 * ExternalInformation.
 */
using System;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Entities.Base
{
    [Serializable]
    [DataContract]
    public class ExternalInfo
    {
        [DataMember]
        public string OrganizationName { get; set; }

        [DataMember]
        public Guid OrganizationID { get; set; }
    }
}
