/*
 * Sets up Web API at start-up: it builds an Autofac container from the IOC module and from every
 * ApiController in this assembly, and makes that container the dependency resolver. It then maps
 * attribute routes and adds the user-id header message handler.
 */
#region Using Directives

using System.Web.Http;
using Autofac;
using Autofac.Integration.WebApi;
using StandIns.Authentication;

#endregion

namespace VELBEZA.CPOS.API
{
    public static class WebApiConfig
    {
        /// <summary>
        /// Wires the IOC module and the API controllers, the attribute routes and the sign-in handler
        /// </summary>
        public static void Register(HttpConfiguration config)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new VELBEZA.CPOS.IOC.DependencyResolver());
            // Each controller gets one instance per request scope. InstancePerRequest depends on
            // the Autofac Web API resolver set below to create that scope.
            builder.RegisterAssemblyTypes(typeof(WebApiConfig).Assembly)
                   .Where(t => typeof(ApiController).IsAssignableFrom(t))
                   .InstancePerRequest();
            config.DependencyResolver = new AutofacWebApiDependencyResolver(builder.Build());

            config.MapHttpAttributeRoutes();
            config.MessageHandlers.Add(new UserIdHeaderAuthenticationHandler());
        }
    }
}
