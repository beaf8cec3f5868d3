/*
 * Sets up Web API routing, mapping attribute routes first and then a conventional fallback route.
 */
using System.Web.Http;
using System.Web.Routing;

namespace CloudFaxToolkit.WebApi
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API routes
            config.MapHttpAttributeRoutes();

            // For example, "api/status/7" selects the status controller with id 7, and id may be
            // omitted.
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
