/*
 * Holds fields shared by the entities derived from it, such as DriveDocument and DriveFolder.
 * These are an id, a family code, an owner, optional external organization information, and two
 * flags relating the entity to the requestor.
 */
using System;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Entities.Base
{
    [Serializable]
    [DataContract]
    public class BaseJallavexEntity
    {
        [DataMember]
        public Guid ID { get; set; }

        [DataMember]
        public string FamilyCode { get; set; }

        [DataMember]
        public string Owner { get; set; }

        [DataMember]
        public ExternalInfo ExternalInformation { get; set; }

        [DataMember]
        public bool IsSharedWithMe { get; set; }

        [DataMember]
        public bool IsOwnedByRequestor { get; set; }

        }
    }
