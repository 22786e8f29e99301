/*
 * Two-state work status exposed to data-contract serialization.
 */
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Entities.Shared
{
    [DataContract]
    public enum WorkStatus
    {           
        /// <summary>
        /// Starting at 1 leaves the default zero without a name.
        /// </summary>
        [EnumMember]Opened = 1,   
        [EnumMember]Closed = 2
    }
}
