/*
 * Pairs an object id with an integer quantity for transfer over the data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Entities
{
    [Serializable]
    [DataContract]	
	public class DependencyObjectInfo
    {
		[DataMember]
		public Guid ObjectId { get; set; }
		[DataMember]
		public int Quantity { get; set; }
	}
}
