/*
 * Runs once at application start, registering Web API routes before initializing application
 * configuration.
 */
using System.Web.Http;
using CloudFaxToolkit.WebApi.Config;

namespace CloudFaxToolkit.WebApi
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
            AppConfig.Init();
        }
    }
}
