/*
 * Starts the MVC application by adding routes, then making an Autofac container MVC's resolver.
 * Each request gets one factory, one unit of work and its own repositories and services, all
 * disposed with the request scope at EndRequest. After forms authentication, the ticket's claims
 * replace the request's user.
 */
using Autofac;
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Data.Repositories;
using POSRestWebPlateform.Plumbing;
using POSRestWebPlateform.Plumbing.Provider;
using POSRestWebPlateform.Service;
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;

namespace POSRestWebPlateform
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // Area routes are added before the default route, so Administration URLs match their
            // own route first.
            AreaRegistration.RegisterAllAreas();
            RouteTable.Routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            // The namespace list limits this route to the root controllers, so area controllers
            // with the same name do not clash.
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional },
                new[] { "POSRestWebPlateform.Controllers" });
            DependencyResolver.SetResolver(new AutofacResolver(BuildContainer()));
        }

        /// <summary>
        /// The controllers, and per request one DbFactory and UnitOfWork that the repositories and
        /// services of that request share.
        /// </summary>
        public static IContainer BuildContainer()
        {
            var builder = new ContainerBuilder();
            // Controllers carry no lifetime setting, so each resolve builds a new one.
            builder.RegisterAssemblyTypes(typeof(MvcApplication).Assembly).Where(t => typeof(IController).IsAssignableFrom(t));
            builder.RegisterType<DbFactory>().As<IDbFactory>().InstancePerRequest();
            builder.RegisterType<UnitOfWork>().As<IUnitOfWork>().InstancePerRequest();
            // Every type whose name ends in Repository is registered under all the interfaces it
            // implements.
            builder.RegisterAssemblyTypes(typeof(BranchRepository).Assembly)
                .Where(t => t.Name.EndsWith("Repository")).AsImplementedInterfaces().InstancePerRequest();
            builder.RegisterAssemblyTypes(typeof(BranchService).Assembly)
                .Where(t => t.Namespace == typeof(BranchService).Namespace).AsImplementedInterfaces().InstancePerRequest();
            return builder.Build();
        }

        /// <summary>
        /// On Mono FormsIdentity is no ClaimsIdentity, so the claims are rebuilt from its ticket.
        /// </summary>
        protected void Application_PostAuthenticateRequest(object sender, EventArgs e)
        {
            // Identities of any other type are left as they are.
            if (Context.User?.Identity is FormsIdentity forms)
                Context.User = SignInProvider.Principal(forms.Ticket);
        }

        protected void Application_EndRequest(object sender, EventArgs e)
        {
            AutofacResolver.EndRequest(Context);
        }
    }
}
