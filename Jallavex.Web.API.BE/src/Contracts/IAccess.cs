/*
 * Declares the sign-in operations as GET or POST URIs: credential checks, organization login, a
 * two-step check ending with a PIN, and password recovery.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using Jallavex.Web.API.BE.Access;

namespace Jallavex.Web.API
{
    /// <summary>
    /// Sign-in contract of the Access service. Simple arguments travel in the query string; the
    /// token arrays of the second step travel as the request body.
    /// </summary>
    [ServiceContract]
    public interface IAccess
    {
        /// <summary>
        /// With no ResponseFormat set, the reply uses the default XML format.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Authenticate?at={accessToken}&u={username}&p={password}")]
        AuthenticationResponse Authenticate(string accessToken, string username, string password);

        [OperationContract]
        [WebGet(UriTemplate = "Authenticate/json?at={accessToken}&u={username}&p={password}", ResponseFormat = WebMessageFormat.Json)]
        AuthenticationResponse AuthenticateJson(string accessToken, string username, string password);

        [OperationContract]
        [WebGet(UriTemplate = "Login/{organizationIdentifier}?t={accessToken}")]
        AuthenticationResponse Login(string organizationIdentifier, string accessToken);

        /// <summary>
        /// Unlike AuthenticateJson, this JSON reply is wrapped in an object keyed by the operation
        /// result, e.g. {"LoginJsonResult": {...}}, so clients must unwrap it.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Login/json/{organizationIdentifier}?t={accessToken}", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedResponse)]
        AuthenticationResponse LoginJson(string organizationIdentifier, string accessToken);

        /// <summary>
        /// tokens is the only parameter not named in the template, so it is read from the POST
        /// body; fb binds to performFallBackToMailFinal, e.g. fb=true.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UserAuthenticationSecondStep?t={token}&fb={performFallBackToMailFinal}")]
        SecondStepAuth UserAuthenticationSecondStep(string token, string[] tokens = null, bool performFallBackToMailFinal = false);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UserAuthenticationSecondStepValidate?t={token}&pin={pinCode}")]
        SecondStepAuth UserAuthenticationSecondStepValidate(string token, string pinCode, string[] tokens = null);

        [OperationContract]
        [WebGet(UriTemplate = "ForgotPassword?u={username}")]
        AuthenticationResponse ForgotPassword(string username);
    }
}
