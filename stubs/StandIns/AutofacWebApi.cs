// Stand-in for Autofac.WebApi2 (Autofac.Integration.WebApi), which is not served here: the Web API dependency
// resolver over an Autofac container. Each request scope is tagged as Autofac's request scope, so InstancePerRequest works.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Dependencies;
using Autofac;
using Autofac.Core.Lifetime;

namespace Autofac.Integration.WebApi
{
    public class AutofacWebApiDependencyResolver : IDependencyResolver
    {
        private readonly ILifetimeScope container;

        public AutofacWebApiDependencyResolver(ILifetimeScope container)
        {
            this.container = container;
        }

        public object GetService(Type serviceType)
        {
            return container.ResolveOptional(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return ((IEnumerable<object>)container.Resolve(typeof(IEnumerable<>).MakeGenericType(serviceType))).ToList();
        }

        public IDependencyScope BeginScope()
        {
            return new AutofacWebApiDependencyResolver(container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag));
        }

        public void Dispose()
        {
            container.Dispose();
        }
    }
}
