/*
 * Simulates one visitor over many requests. Open carries the previous response's cookies forward
 * and disposes the previous request scope. It then builds a fresh HttpContext with those cookies,
 * the shared session and User, and resolves a controller bound to that context. Cookie reads what
 * the latest response set.
 */
using Autofac;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;

namespace POSRestWebPlateform.Tests
{
    /// <summary>
    /// One visitor: each Open is a new request, in a new request scope of the program's container,
    /// carrying the cookies that earlier responses set, one session, and User when it is set.
    /// </summary>
    public class Browser
    {
        readonly HttpSessionStateContainer session = new HttpSessionStateContainer("s", new SessionStateItemCollection(),
            new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
        readonly HttpCookieCollection cookies = new HttpCookieCollection();
        HttpContext last;
        ILifetimeScope scope;
        public IPrincipal User;

        public T Open<T>() where T : Controller
        {
            if (last != null)
                foreach (string name in last.Response.Cookies)
                    cookies.Set(last.Response.Cookies[name]);
            // Controllers from an earlier Open belong to the disposed scope and should not be used
            // afterwards.
            scope?.Dispose();
            scope = Fixture.Scope();
            // The request is for the local root URL, so Url.IsLocalUrl judges return URLs against
            // it.
            last = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            foreach (string name in cookies)
                last.Request.Cookies.Set(cookies[name]);
            SessionStateUtility.AddHttpSessionStateToContext(last, session);
            if (User != null)
                last.User = User;
            var controller = scope.Resolve<T>();
            var context = new HttpContextWrapper(last);
            controller.ControllerContext = new ControllerContext(context, new RouteData(), controller);
            // A UrlHelper is needed by actions such as Login that check return URLs.
            controller.Url = new UrlHelper(new RequestContext(context, new RouteData()));
            return controller;
        }

        public HttpCookie Cookie(string name)
        {
            // Gives null when the last response set no cookie of that name; Open must have run
            // first.
            return last.Response.Cookies.AllKeys.Contains(name) ? last.Response.Cookies[name] : null;
        }
    }
}
