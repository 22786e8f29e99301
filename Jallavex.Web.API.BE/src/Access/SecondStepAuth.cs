using System.Runtime.Serialization;
using Jallavex.Web.API.BE.Base;

namespace Jallavex.Web.API.BE.Access
{
  /// <summary>
  /// Represents a response with all useful information have been password is correct 
  /// for user authentication
  /// </summary>
  [System.Serializable]
  [DataContract(IsReference = false)]
  public class SecondStepAuth : BaseResponse
  {
    /// <summary>
    /// These are public fields, not properties, so the wire names are the field names exactly,
    /// including the lower-case ones below. Renaming any of them breaks the contract.
    /// </summary>
    [DataMember]
    public string UserEmail;

    [DataMember]
    public string UserCell;

    [DataMember]
    public bool PinCodeWasNotSent;


    /// <summary>
    /// verified, unblocked and blocked are independent flags, so nothing here stops blocked and
    /// unblocked from both being true.
    /// </summary>
    [DataMember]
    public bool verified;

    [DataMember]
    public bool unblocked;

    [DataMember]
    public bool blocked;
  }
}
