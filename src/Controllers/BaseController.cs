/*
 * Gives derived controllers one helper that serializes any object with Json.NET and returns it as
 * a UTF-8 application/json response with the given status code.
 */
using Newtonsoft.Json;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;

namespace ValsaVo.UI.API.Controllers
{
    public class BaseController : ApiController
    {
        protected static HttpResponseMessage FactoryResponseMessage(HttpStatusCode code, object response)
        {
            string json = JsonConvert.SerializeObject(response);
            return new HttpResponseMessage()
            {
                StatusCode = code,
                Content = new StringContent(json, Encoding.UTF8, "application/json")
            };
        }
    }
}
