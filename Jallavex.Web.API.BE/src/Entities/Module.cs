/*
 * Pairs a module code with a boolean value; OrganizationInfo collects these in Modules.
 */
using System;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Entities
{
    [Serializable]
    [DataContract]
    public class Module
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public bool Value { get; set; }
    }
}
