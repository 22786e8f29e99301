using System;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Base
{
  /// <summary>
  /// Marked Serializable as well as DataContract, so it can be used with both serializers.
  /// </summary>
  [Serializable]
  [DataContract]
  public class SimpleTextResponse : BaseResponse
  {
    /// <summary>
    /// Responses contain in this field the comma delimited answer.
    /// </summary>
    [DataMember]
    public string Response { get; set; }
  }
}
