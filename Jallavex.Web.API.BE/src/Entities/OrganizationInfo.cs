/*
 * Describes an organization by name, numeric identifier and default flag, together with its module
 * list.
 */
using System;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Entities
{
    [Serializable]
    [DataContract]
    public class OrganizationInfo
    {
        [DataMember]
        public string OranizationName { get; set; }

        [DataMember]
        public long OrganizationIdentifier { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        private Modules _modules = null;
        [DataMember]
        public Modules OrganizationModules
        {
            // The module list is created empty on first read, so callers can add to it without a
            // null check.
            get { if (_modules == null) _modules = new Modules(); return _modules; }
            set { _modules = value; }
        }
    }
}
