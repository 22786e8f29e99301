/*
 * Tells the client whether encryption is required, on top of the fields BaseResponse carries.
 */
using System;
using System.Runtime.Serialization;
using Jallavex.Web.API.BE.Base;

namespace Jallavex.Web.API.BE.Drive
{
    [Serializable]
    [DataContract]
    public class RetrieveDriveSettingsReponse : BaseResponse
    {
        [DataMember]
        public bool EncryptionRequired { get; set; }
    }
}
