using ValsaVo.ExternalServices.Email;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Http;

namespace ValsaVo.UI.API
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            GlobalConfiguration.Configure(WebApiConfig.Register);
        }
    }
}
