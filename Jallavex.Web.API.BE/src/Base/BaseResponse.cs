/*
 * Base data contract with status and error text; KnownType lets a GeneralResponse be sent where
 * BaseResponse is declared.
 */
using System;
using System.Runtime.Serialization;

namespace Jallavex.Web.API.BE.Base
{
  [Serializable]
  [DataContract]
  [KnownType(typeof(GeneralResponse))]
  public class BaseResponse
  {
    [DataMember]
    public string ResponseStatus { get; set; }

    [DataMember]
    public string ErrorMessage { get; set; }


  }
}
