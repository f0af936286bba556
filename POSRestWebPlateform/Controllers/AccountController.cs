/*
 * Serves the login page and logs users in and out. Posted credentials go to SignInProvider, and a
 * match is written as a forms-authentication cookie. A miss shows the form again with an error.
 */
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Plumbing.Provider;
using System.Web.Mvc;
using System.Web.Security;

namespace POSRestWebPlateform.Controllers
{
    public class AccountController : Controller
    {
        private readonly IDbFactory dbFactory;

        public AccountController(IDbFactory dbFactory)
        {
            this.dbFactory = dbFactory;
        }

        public ActionResult Login(string ReturnUrl)
        {
            ViewBag.ReturnUrl = ReturnUrl;
            return View();
        }

        /// <summary>
        /// TimeZone is the browser's time zone, which the login form posts.
        /// </summary>
        [HttpPost]
        public ActionResult Login(string Email, string Password, string TimeZone, string ReturnUrl)
        {
            var identity = new SignInProvider(dbFactory).Check(Email, Password, TimeZone);
            if (identity == null)
            {
                ViewBag.ReturnUrl = ReturnUrl;
                ViewBag.Error = "Invalid email or password.";
                return View();
            }
            SignInProvider.SignIn(Response, identity);
            // Only local return URLs are followed, so a null or external one sends the user to the
            // dashboard.
            return Redirect(Url.IsLocalUrl(ReturnUrl) ? ReturnUrl : "/Administration/Dashboard");
        }

        public ActionResult LogOff()
        {
            // Removes the forms cookie, so later requests carry no identity.
            FormsAuthentication.SignOut();
            return Redirect("/Account/Login");
        }
    }
}
