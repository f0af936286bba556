/*
 * Index reads the signed-in user's claims before rendering its view, while AddOrder and AddMenu
 * accept anonymous callers and always answer JSON true.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace POSRestWebPlateform.Controllers
{
    public class DesktopApIsController : BaseController
    {
        /// <summary>
        /// Both this attribute and the base class's must pass to reach Index.
        /// </summary>
        [Authorize(Roles = "Admins")]
        public ActionResult Index()
        {
            int UserId = LoginUserId;
            string email = Email;
            int role = RoleId;
            int branch = BranchId;
            return View();
        }
        [AllowAnonymous]
        public JsonResult AddOrder()
        {
            return Json(true);
        }

        [AllowAnonymous]
        public JsonResult AddMenu()
        {
            return Json(true);
        }
    }
}
