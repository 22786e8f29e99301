/*
 * Extends the base reply with two untyped object payloads; KnownType allows DynamicSerializable
 * values in them.
 */
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Base
{
  [DataContract]
  [KnownType(typeof(DynamicSerializable))]
  public class GeneralResponse : BaseResponse
  {
    [DataMember]
    public object UserData { get; set; }

    [DataMember]
    public object ResponseData { get; set; }
  }
}
