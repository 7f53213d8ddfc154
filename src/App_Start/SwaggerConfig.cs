using Swashbuckle.Application;
using System.Web.Http;

namespace ValsaVo.UI.API
{
    public class SwaggerConfig
    {
        /// <summary>
        /// Publica o documento Swagger em swagger/docs/v1, que a página /api-docs (redoc.html) exibe.
        /// </summary>
        public static void Register(HttpConfiguration config)
        {
            config.EnableSwagger(c =>
            {
                c.SingleApiVersion("v1", "ValsaVo.UI.API");
                c.OperationFilter<AppendAuthorizeToSummary>();
            });
        }
    }
}
