/*
 * Calls the remote access service over WCF. Each method forwards its arguments unchanged to the
 * channel that ClientBase opens for the IAccess contract and returns the service's reply. Any
 * exception from the call is written to the event log through JallavexClient.WriteEntry and turned
 * into a null result. This covers transport faults as well as errors raised by the service, so
 * callers never see an exception from these methods and must treat null as failure. The only state
 * is the channel the base class holds.
 */
using System;
using Jallavex.Web.API.BE.Access;
using System.ServiceModel;

namespace Jallavex.Web.API.BE.Client
{
    public class JallavexAccessClient : ClientBase<IAccess>, IAccess
    {
        /// <summary>
        /// Takes its binding and address from the default endpoint configuration for the IAccess
        /// contract in the application config file.
        /// </summary>
        public JallavexAccessClient()
        {
        }

        /// <summary>
        /// Reads the binding from the endpoint configuration named "Access" but sends to the given
        /// address instead of any address configured there. A string that is not an absolute URI
        /// makes EndpointAddress throw here, before any call is made.
        /// </summary>
        public JallavexAccessClient(string endPointAddress)
            : base("Access", new EndpointAddress(endPointAddress))
        {
        }

        public virtual AuthenticationResponse Authenticate(string accessToken, string username, string password)
        {
            try
            {
                // ClientBase creates Channel on first use. A null reply from the service passes
                // straight through and looks the same to the caller as a caught failure.
                return Channel.Authenticate(accessToken, username, password);
            }
            catch (Exception ex)
            {
                // An entry that cannot be written, for example when the "Jallavex" event source
                // does not exist yet and the process lacks the rights to create it, is passed over.
                JallavexClient.WriteEntry("Authenticate - " + ex);
                return null;
            }
        }

        public virtual AuthenticationResponse AuthenticateJson(string accessToken, string username, string password)
        {
            try
            {
                return Channel.AuthenticateJson(accessToken, username, password);
            }
            catch (Exception ex)
            {
                JallavexClient.WriteEntry("AuthenticateJson - " + ex);
                return null;
            }
        }

        public virtual AuthenticationResponse Login(string organizationIdentifier, string accessToken)
        {
            try
            {
                return Channel.Login(organizationIdentifier, accessToken);
            }
            catch (Exception ex)
            {
                JallavexClient.WriteEntry("Login - " + ex);
                return null;
            }
        }

        public virtual AuthenticationResponse LoginJson(string organizationIdentifier, string accessToken)
        {
            try
            {
                return Channel.LoginJson(organizationIdentifier, accessToken);
            }
            catch (Exception ex)
            {
                JallavexClient.WriteEntry("LoginJson - " + ex);
                return null;
            }
        }

        /// <summary>
        /// The optional arguments default to no extra tokens and no fallback to mail, and are
        /// passed on exactly as given.
        /// </summary>
        public virtual SecondStepAuth UserAuthenticationSecondStep(string token, string[] tokens = null, bool performFallBackToMailFinal = false)
        {
            try
            {
                return Channel.UserAuthenticationSecondStep(token, tokens, performFallBackToMailFinal);
            }
            catch (Exception ex)
            {
                JallavexClient.WriteEntry("Login - " + ex);
                return null;
            }
        }

        public virtual SecondStepAuth UserAuthenticationSecondStepValidate(string token, string pinCode, string[] tokens = null)
        {
            try
            {
                return Channel.UserAuthenticationSecondStepValidate(token, pinCode, tokens);
            }
            catch (Exception ex)
            {
                JallavexClient.WriteEntry("Login - " + ex);
                return null;
            }
        }

        public virtual AuthenticationResponse ForgotPassword(string username)
        {
            try
            {
                return Channel.ForgotPassword(username);
            }
            catch (Exception ex)
            {
                JallavexClient.WriteEntry("ForgotPassword - " + ex);
                return null;
            }
        }
    } // end of JallavexAccessClient
}
