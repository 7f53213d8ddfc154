// Stand-in for Swashbuckle 5 (Swashbuckle.Core), which NuGet does not serve here. It holds only the
// members that ValsaVo.UI.API calls: it builds a Swagger 2.0 document from Web API's ApiExplorer and
// serves it on swagger/docs/{apiVersion}.
using Newtonsoft.Json;
using Swashbuckle.Swagger;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;

namespace Swashbuckle.Swagger.Annotations
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true)]
    public class SwaggerResponseAttribute : Attribute
    {
        /// <summary>
        /// The type argument is dropped here, so responses carry no schema, unlike Swashbuckle,
        /// which keeps it as the response type.
        /// </summary>
        public SwaggerResponseAttribute(HttpStatusCode statusCode, string description = null, Type type = null)
        {
            StatusCode = statusCode;
            Description = description;
        }

        public HttpStatusCode StatusCode { get; }
        public string Description { get; }
    }
}

namespace Swashbuckle.Swagger
{
    public interface IOperationFilter
    {
        void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription);
    }

    /// <summary>
    /// This is memberless here and each filter gets a new one, unlike Swashbuckle, whose registry
    /// builds schemas and shares them across the document.
    /// </summary>
    public class SchemaRegistry
    {
    }

    public class Operation
    {
        public List<string> tags;
        public string summary;
        public string operationId;
        public List<Parameter> parameters;
        public Dictionary<string, Response> responses;
    }

    public class Parameter
    {
        public string name;
        public string @in;
        public bool required;
    }

    public class Response
    {
        public string description;
    }
}

namespace Swashbuckle.Application
{
    public static class HttpConfigurationExtensions
    {
        /// <summary>
        /// This returns void here, so EnableSwaggerUi cannot chain on it, unlike Swashbuckle, which
        /// returns a configuration object for that.
        /// </summary>
        public static void EnableSwagger(this HttpConfiguration httpConfig, Action<SwaggerDocsConfig> configure)
        {
            var docsConfig = new SwaggerDocsConfig();
            configure(docsConfig);
            httpConfig.Routes.MapHttpRoute("swagger_docs", "swagger/docs/{apiVersion}", null, null,
                new SwaggerDocsHandler(httpConfig, docsConfig));
        }
    }

    public class SwaggerDocsConfig
    {
        internal string Version;
        internal string Title;
        internal readonly List<IOperationFilter> OperationFilters = new List<IOperationFilter>();

        public void SingleApiVersion(string version, string title)
        {
            Version = version;
            Title = title;
        }

        public void OperationFilter<T>() where T : IOperationFilter, new()
        {
            OperationFilters.Add(new T());
        }
    }

    internal class SwaggerDocsHandler : HttpMessageHandler
    {
        private readonly HttpConfiguration _httpConfig;
        private readonly SwaggerDocsConfig _docsConfig;

        public SwaggerDocsHandler(HttpConfiguration httpConfig, SwaggerDocsConfig docsConfig)
        {
            _httpConfig = httpConfig;
            _docsConfig = docsConfig;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (!Equals(request.GetRouteData().Values["apiVersion"], _docsConfig.Version))
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.NotFound));

            var paths = new SortedDictionary<string, Dictionary<string, Operation>>();
            foreach (var api in _httpConfig.Services.GetApiExplorer().ApiDescriptions)
            {
                var path = api.RelativePath.Split('?')[0];
                var operation = new Operation
                {
                    tags = new List<string> { api.ActionDescriptor.ControllerDescriptor.ControllerName },
                    operationId = api.ActionDescriptor.ControllerDescriptor.ControllerName + "_" + api.ActionDescriptor.ActionName,
                    parameters = api.ParameterDescriptions.Select(p => new Parameter
                    {
                        name = p.Name,
                        @in = p.Source == ApiParameterSource.FromBody ? "body" : path.Contains("{" + p.Name + "}") ? "path" : "query",
                        required = p.ParameterDescriptor == null || !p.ParameterDescriptor.IsOptional
                    }).ToList(),
                    responses = api.ActionDescriptor.GetCustomAttributes<SwaggerResponseAttribute>().ToDictionary(
                        a => ((int)a.StatusCode).ToString(),
                        a => new Response { description = a.Description ?? a.StatusCode.ToString() })
                };
                foreach (var filter in _docsConfig.OperationFilters)
                    filter.Apply(operation, new SchemaRegistry(), api);

                if (!paths.ContainsKey("/" + path)) paths["/" + path] = new Dictionary<string, Operation>();
                paths["/" + path][api.HttpMethod.Method.ToLowerInvariant()] = operation;
            }

            var document = new
            {
                swagger = "2.0",
                info = new { version = _docsConfig.Version, title = _docsConfig.Title },
                paths
            };
            var json = JsonConvert.SerializeObject(document, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent(json, Encoding.UTF8, "application/json")
            });
        }
    }
}
