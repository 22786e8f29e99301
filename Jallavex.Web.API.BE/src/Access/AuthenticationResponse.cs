using System;
using System.Runtime.Serialization;
using Jallavex.Web.API.BE.Base;
using Jallavex.Web.API.BE.Entities;

namespace Jallavex.Web.API.BE.Access
{
  /// <summary>
  /// Represents a response with all useful information have been password is correct 
  /// for user authentication
  /// </summary>
  [Serializable]
  [DataContract]
  [KnownType(typeof(UserInfo))]
  [KnownType(typeof(OrganizationInfo))]
  public class AuthenticationResponse : BaseResponse
  {
    /// <summary>
    /// This is the token passed as the token argument to the drive calls. A user can belong to
    /// several organizations, hence the array, which may be null or empty.
    /// </summary>
    [DataMember]
    public string Token { get; set; }

    [DataMember]
    public UserInfo User { get; set; }

    [DataMember]
    public OrganizationInfo[] Organizations { get; set; }
    
    /// <summary>
    /// The KnownType attributes above allow UserInfo and OrganizationInfo values to be sent as
    /// derived types.
    /// </summary>
    [DataMember]
    public Guid ID { get; set; }
  }
}
