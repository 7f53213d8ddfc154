/*
 * Runs once at startup: registers MVC areas, then Swagger, then Web API routes through
 * WebApiConfig.Register, then initializes AutoMapper with the entity-to-view-model profile.
 */
using AutoMapper;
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
            SwaggerConfig.Register(GlobalConfiguration.Configuration);
            GlobalConfiguration.Configure(WebApiConfig.Register);
            Mapper.Initialize(cfg => cfg.AddProfile<AutoMapper.EntityToViewModelProfile>());
        }
    }
}
