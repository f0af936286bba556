/*
 * Exposes the signed-in user's numeric id and several claim values (branch, role id, email, role
 * name, time zone) as properties for derived controllers, and limits every action to the listed
 * roles. Each property reads the current claims identity on every access. FindFirst returns null
 * when a claim is absent, and reading Value then throws.
 */
using Microsoft.AspNet.Identity;
using System;
using System.Security.Claims;
using System.Web;
using System.Web.Mvc;

namespace POSRestWebPlateform.Controllers
{
    /// <summary>
    /// A user in any one of the listed roles passes; derived classes can add their own Authorize or
    /// AllowAnonymous attributes.
    /// </summary>
    [Authorize(Roles = "ADMINISTRATOR, SUPERADMINISTRATOR")]
    public class BaseController : Controller
    {
        public int LoginUserId
        {
            get
            {                
                // Converts the user id claim to int instead of the default string form.
                return User.Identity.GetUserId<int>();
            }
        }
        public int BranchId
        {
            get
            {
                var branch = ((ClaimsIdentity)HttpContext.User.Identity).FindFirst("BranchId");
                // Convert.ToInt32 throws FormatException when the claim text is not numeric.
                return  Convert.ToInt32(branch.Value);
            }
        }
        public int RoleId
        {
            get
            {
                var Role = ((ClaimsIdentity)HttpContext.User.Identity).FindFirst("RoleId");
                return Convert.ToInt32(Role.Value);
            }
        }
        public string Email
        {
            get
            {
                var Username = ((ClaimsIdentity)HttpContext.User.Identity).FindFirst("Email");
                return Username.Value;
            }
        }
        public string RoleName
        {
            get
            {
                var roleName = ((ClaimsIdentity)HttpContext.User.Identity).FindFirst("RoleName");
                return roleName.Value;
            }
        }

        public string UserTimeZone
        {
            get
            {
                var timeZone = ((ClaimsIdentity)HttpContext.User.Identity).FindFirst("UserTimeZone");
                return timeZone.Value;
            }
        }
    }
}
