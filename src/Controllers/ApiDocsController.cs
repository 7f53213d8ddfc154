/*
 * Serves the redoc.html page from the application root as an HTML response, or a 404 with a short
 * plain-text message when the file is absent. ApiExplorerSettings keeps this action out of the
 * generated API descriptions.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Hosting;
using System.Web.Http;
using System.Web.Http.Description;

namespace ValsaVo.UI.API.Controllers
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public class ApiDocsController : ApiController
    {
        // GET: ApiDocs
        public HttpResponseMessage Get()
        {
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            // MapPath resolves the virtual path against the site's physical folder, and the file
            // is read on every request, so edits to it show up on the next call.
            string path = HostingEnvironment.MapPath("~/redoc.html");
            if (File.Exists(path))
            {
                String htmlfile = File.ReadAllText(path);

                result.Content = new StringContent(htmlfile);
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("text/html");
            }
            else
            {
                result = new HttpResponseMessage(HttpStatusCode.NotFound)
                {
                    Content = new StringContent("Documentação não encontrada")
                };
            }

            return result;
        }
    }
}
