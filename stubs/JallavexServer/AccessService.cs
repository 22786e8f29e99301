// Stand-in for the Jallavex Access service (sign-in), hosted over WCF WebHttpBinding on the
// project's own IAccess contract. Users come from standin-data.json. Not the real service.
using System;
using System.Linq;
using System.ServiceModel;
using Jallavex.Web.API;
using Jallavex.Web.API.BE.Access;
using Jallavex.Web.API.BE.Base;
using Jallavex.Web.API.BE.Entities;

namespace JallavexServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, UseSynchronizationContext = false)]
    public class AccessService : IAccess
    {
        private readonly State state;

        public AccessService(State state)
        {
            this.state = state;
        }

        private static AuthenticationResponse Failed(string message)
        {
            return new AuthenticationResponse { ResponseStatus = ResponseStatuses.FAILED, ErrorMessage = message };
        }

        private AuthenticationResponse SignedIn(User user)
        {
            string token;
            lock (state) token = state.NewSession(user);
            return new AuthenticationResponse
            {
                ResponseStatus = ResponseStatuses.OK,
                Token = token,
                ID = new Guid(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(user.Email))),
                User = new UserInfo { FirstName = user.FirstName, LastName = user.LastName, EmailAddress = user.Email, LicenseType = state.FreeLicense ? "FREE" : "PAID", IsApproved = true, TenantID = user.Organization.ToString() },
                Organizations = new[] { new OrganizationInfo { OranizationName = user.OrganizationName, OrganizationIdentifier = user.Organization, IsDefault = true } }
            };
        }

        public AuthenticationResponse Authenticate(string accessToken, string username, string password)
        {
            var user = state.Settings.Users.FirstOrDefault(u => string.Equals(u.Email, username, StringComparison.OrdinalIgnoreCase) && u.Password == password);
            return user == null ? Failed("Wrong user name or password") : SignedIn(user);
        }

        public AuthenticationResponse AuthenticateJson(string accessToken, string username, string password)
        {
            return Authenticate(accessToken, username, password);
        }

        public AuthenticationResponse Login(string organizationIdentifier, string accessToken)
        {
            var user = state.Settings.Users.FirstOrDefault(u => u.DriveToken == accessToken && u.Organization.ToString() == organizationIdentifier);
            return user == null ? Failed("Wrong token or organization") : SignedIn(user);
        }

        public AuthenticationResponse LoginJson(string organizationIdentifier, string accessToken)
        {
            return Login(organizationIdentifier, accessToken);
        }

        public SecondStepAuth UserAuthenticationSecondStep(string token, string[] tokens = null, bool performFallBackToMailFinal = false)
        {
            lock (state)
            {
                var user = state.UserOfToken(token);
                if (user == null) return new SecondStepAuth { ResponseStatus = ResponseStatuses.FAILED, ErrorMessage = "Invalid token", PinCodeWasNotSent = true };
                string pin = new Random().Next(100000, 1000000).ToString();
                state.Pins[token] = pin;
                Console.WriteLine("Mail to {0}: your Jallavex PIN code is {1}", user.Email, pin);
                return new SecondStepAuth { ResponseStatus = ResponseStatuses.OK, UserEmail = user.Email };
            }
        }

        public SecondStepAuth UserAuthenticationSecondStepValidate(string token, string pinCode, string[] tokens = null)
        {
            lock (state)
            {
                var user = state.UserOfToken(token);
                if (user == null) return new SecondStepAuth { ResponseStatus = ResponseStatuses.FAILED, ErrorMessage = "Invalid token" };
                string pin;
                bool verified = state.Pins.TryGetValue(token, out pin) && pin == pinCode;
                if (verified) state.Pins.Remove(token);
                return new SecondStepAuth { ResponseStatus = verified ? ResponseStatuses.OK : ResponseStatuses.FAILED, ErrorMessage = verified ? null : "Wrong PIN code", UserEmail = user.Email, verified = verified };
            }
        }

        public AuthenticationResponse ForgotPassword(string username)
        {
            var user = state.Settings.Users.FirstOrDefault(u => string.Equals(u.Email, username, StringComparison.OrdinalIgnoreCase));
            if (user == null) return Failed("Unknown user name");
            Console.WriteLine("Mail to {0}: follow the link to choose a new Jallavex password", user.Email);
            return new AuthenticationResponse { ResponseStatus = ResponseStatuses.OK };
        }
    }
}
