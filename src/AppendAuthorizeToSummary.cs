/*
 * Swagger operation filter that prefixes an operation's summary with a Portuguese "requires
 * authentication" tag when an Authorize attribute is on the action or on its controller.
 */
using Swashbuckle.Swagger;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;

namespace ValsaVo.UI.API
{
    public class AppendAuthorizeToSummary : IOperationFilter
    {
        public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
        {
            IEnumerable<AuthorizeAttribute> authAttributes = apiDescription.ActionDescriptor.GetCustomAttributes<AuthorizeAttribute>()
                .Union(apiDescription.ActionDescriptor.ControllerDescriptor.GetCustomAttributes<AuthorizeAttribute>());

            if (authAttributes.Any())
            {
                // A null summary is first made empty, so the result is just the tag, "[Requer
                // autenticação] ".
                if (operation.summary == null) operation.summary = "";

                operation.summary = "[Requer autenticação] " + operation.summary;
            }
        }
    }
}
