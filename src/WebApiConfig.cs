/*
 * Builds the Web API routing table: attribute routes first, then a fixed api-docs route, then the
 * conventional controller/action route.
 */
using System.Web.Http;

namespace ValsaVo.UI.API
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API configuration and services
            config.MapHttpAttributeRoutes();

            // Conventional routes are tried in order, so the exact api-docs template must come
            // before the generic one, which needs an action segment, as in
            // api/{controller}/{action}, with id optional.
            config.Routes.MapHttpRoute(
                name: "ApiDocs",
                routeTemplate: "api-docs",
                defaults: new { controller = "ApiDocs", action = "Get" }
            );

            // Web API routes
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
