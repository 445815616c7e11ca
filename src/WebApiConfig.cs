/*
 * Sets up Web API routing and CORS.
 */
using System.Web.Http;
using JFApi.Attributes;
using System.Web.Http.Cors;

namespace JFApi {
    public static class WebApiConfig {
        public static void Register(HttpConfiguration config) {
            // Web API configuration and services
            config.MapHttpAttributeRoutes();

            // Conventional route "api/{controller}/{id}", with id optional.
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );

            // CORS origins come from the app setting named "CORSOriginKey"; the factory is set
            // before EnableCors turns CORS handling on.
            config.SetCorsPolicyProviderFactory(new CorsPolicyFactory("CORSOriginKey"));
            config.EnableCors();
        }
    }
}
