/*
 * Registers the Administration area route, so /Administration/{controller}/{action}/{id} reaches
 * the area's controllers. A bare /Administration falls back to Dashboard's Index with no id.
 */
using System.Web.Mvc;

namespace POSRestWebPlateform.Areas.Administration
{
    public class AdministrationAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get { return "Administration"; }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            context.MapRoute("Administration_default", "Administration/{controller}/{action}/{id}",
                new { controller = "Dashboard", action = "Index", id = UrlParameter.Optional });
        }
    }
}
