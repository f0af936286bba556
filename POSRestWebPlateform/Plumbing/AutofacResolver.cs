/*
 * Bridges MVC's dependency resolver to Autofac. The first resolve in a request opens a scope
 * tagged as the request scope and stores it in HttpContext.Items. Later resolves in that request
 * reuse the scope, and EndRequest disposes it.
 */
using Autofac;
using Autofac.Core.Lifetime;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace POSRestWebPlateform.Plumbing
{
    /// <summary>
    /// MVC's resolver over Autofac: one request lifetime scope per request, kept in
    /// HttpContext.Items and disposed at the end of the request, so InstancePerRequest works.
    /// </summary>
    public class AutofacResolver : IDependencyResolver
    {
        private readonly ILifetimeScope container;

        public AutofacResolver(ILifetimeScope container)
        {
            this.container = container;
        }

        private ILifetimeScope Scope
        {
            get
            {
                // Needs a current HttpContext; the scope is stored under the resolver's own type
                // as the key.
                var items = HttpContext.Current.Items;
                var scope = (ILifetimeScope)items[typeof(AutofacResolver)];
                if (scope == null)
                    items[typeof(AutofacResolver)] = scope = container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag);
                return scope;
            }
        }

        public object GetService(Type serviceType)
        {
            // Unregistered types give null, which MVC takes as a cue to use its own default.
            return Scope.ResolveOptional(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            // Resolving an IEnumerable of the type returns every registration, or an empty
            // sequence when there is none.
            return (IEnumerable<object>)Scope.Resolve(typeof(IEnumerable<>).MakeGenericType(serviceType));
        }

        public static void EndRequest(HttpContext context)
        {
            (context.Items[typeof(AutofacResolver)] as IDisposable)?.Dispose();
        }
    }
}
