/*
 * Handles forms sign-in in three steps. Check verifies the password and builds the claims, and
 * SignIn turns them into an encrypted ticket cookie. Principal rebuilds a ClaimsPrincipal from
 * that ticket on later requests.
 */
using POSRestWebPlateform.Data;
using POSRestWebPlateform.Data.Infrastructure;
using System;
using System.Linq;
using System.Security.Claims;
using System.Web;
using System.Web.Helpers;
using System.Web.Security;

namespace POSRestWebPlateform.Plumbing.Provider
{
    /// <summary>
    /// Forms-authentication sign-in. The claims that BaseController reads travel in the ticket's
    /// user data, one "type\tvalue" line each, and become the request's ClaimsPrincipal again.
    /// </summary>
    public class SignInProvider
    {
        private readonly POSRestWebEntities db;

        public SignInProvider(IDbFactory dbFactory)
        {
            db = dbFactory.Init();
        }

        /// <summary>
        /// The user's claims when the password fits the stored hash, else null.
        /// </summary>
        public ClaimsIdentity Check(string email, string password, string timeZone)
        {
            var user = db.User.Include("Roles").FirstOrDefault(x => x.Email == email);
            // A null password is checked as an empty string, and a user without a stored hash
            // always fails.
            if (user == null || user.PasswordHash == null || !Crypto.VerifyHashedPassword(user.PasswordHash, password ?? ""))
                return null;
            var roleIds = user.Roles.Select(x => x.RoleId).ToList();
            // Role names come from a second query over the role ids held in the user's join rows.
            var roles = db.Role.Where(x => roleIds.Contains(x.Id)).ToList();
            var identity = new ClaimsIdentity("Forms");
            identity.AddClaim(new Claim(ClaimTypes.NameIdentifier, user.Id.ToString()));
            identity.AddClaim(new Claim(ClaimTypes.Name, user.Email));
            roles.ForEach(x => identity.AddClaim(new Claim(ClaimTypes.Role, x.Name)));
            identity.AddClaim(new Claim("BranchId", (user.BranchId ?? 0).ToString()));
            // RoleId and RoleName take the first role returned. A user with no roles gets 0 and an
            // empty name, and a user without a branch gets BranchId 0.
            identity.AddClaim(new Claim("RoleId", roles.Select(x => x.Id).FirstOrDefault().ToString()));
            identity.AddClaim(new Claim("Email", user.Email));
            identity.AddClaim(new Claim("RoleName", roles.Select(x => x.Name).FirstOrDefault() ?? ""));
            identity.AddClaim(new Claim("UserTimeZone", string.IsNullOrEmpty(timeZone) ? "UTC" : timeZone));
            return identity;
        }

        public static void SignIn(HttpResponseBase response, ClaimsIdentity identity)
        {
            // Mono reads the configured Timeout only here.
            FormsAuthentication.Initialize();
            // For example, two claims become "type1\tvalue1\ntype2\tvalue2". Claim values must not
            // contain a tab or a newline, since Principal splits on both.
            var userData = string.Join("\n", identity.Claims.Select(x => x.Type + "\t" + x.Value));
            // The ticket is not persistent, and it expires after the configured Timeout from now.
            var ticket = new FormsAuthenticationTicket(1, identity.Name, DateTime.Now, DateTime.Now.Add(FormsAuthentication.Timeout), false, userData);
            response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(ticket)) { HttpOnly = true });
        }

        public static ClaimsPrincipal Principal(FormsAuthenticationTicket ticket)
        {
            // Each line must contain a tab, and only the first two parts of the split are used.
            var claims = ticket.UserData.Split('\n').Select(x => x.Split('\t')).Select(x => new Claim(x[0], x[1]));
            return new ClaimsPrincipal(new ClaimsIdentity(claims, "Forms"));
        }
    }
}
