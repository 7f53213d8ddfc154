/*
 * Receives two webhook notifications from Grafeno and hands each payload to the Cnab444 business
 * layer. Both actions follow the same order: reject a null body with 400, write the indented JSON
 * payload as an integration log entry, call the business method, then answer 200 on success or 400
 * carrying the exception message. Both answers use the ResponseRecebimentoCnab body shape, built
 * by a private serializer.
 */
using CA.Model.API.Integracao.Grafeno.Responses.WebHooks.Duplicatas;
using CA.Model.Integracao;
using CA.Model;
using CA.Negocio;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;

namespace ValsaVo.UI.API.Controllers
{
    [RoutePrefix("api")]
    public class WebHooksController : ApiController
    {
        /// <summary>
        /// Only model.Data reaches the business layer here, while the whole model, including any
        /// fields beside Data, is kept only in the log entry.
        /// </summary>
        [HttpPost]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.OK, "Documento Concluido", typeof(ResponseRecebimentoCnab))]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.BadRequest)]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.Conflict)]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.InternalServerError)]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.ServiceUnavailable)]
        public HttpResponseMessage DocumentoConluidoGrafeno([FromBody] DocumentoConcluidoRootWebHookGrafeno model)
        {
            ResponseRecebimentoCnab objResponse = new ResponseRecebimentoCnab();

            // A null model comes from an empty body or one that cannot be bound to the type; the
            // body's StatusCode field says "404" while the HTTP status is 400.
            if (model == null)
            {
                objResponse.StatusCode = "404";
                objResponse.Descricao = "Dados Enviados nulos ou inválidos";
                return FactoryResponseMessage(HttpStatusCode.BadRequest, objResponse);
            }

            // The log is written before the try block, so an exception thrown while saving it is
            // not turned into the 400 response; IdHeader is always 0 here.
            GravarLogIntegracao(0, "DocumentoConluidoGrafeno", "Cnab444", JsonConvert.SerializeObject(model, Formatting.Indented));

            try
            {
                IntegracaoCnab444Negocio integracaoCnab444Negocio = new IntegracaoCnab444Negocio();
                integracaoCnab444Negocio.ReceberIntegracaoDocumentoGrafeno(model.Data);

                objResponse.StatusCode = "200";
                objResponse.Descricao = "Evento recebido com sucesso.";
                return FactoryResponseMessage(HttpStatusCode.OK, objResponse);
            }
            catch (Exception ex)
            {
                // Any exception from the business call, whatever its type, becomes a 400 whose
                // Descricao is the exception message.
                objResponse.StatusCode = "404";
                objResponse.Descricao = ex.Message;
                return FactoryResponseMessage(HttpStatusCode.BadRequest, objResponse);
            }
        }

        [HttpPost]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.OK, "Status Recebido", typeof(ResponseRecebimentoCnab))]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.BadRequest)]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.Conflict)]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.InternalServerError)]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.ServiceUnavailable)]
        public HttpResponseMessage RecebimentoStatusDuplicata([FromBody] StatusDuplicataWebHookGrafeno model)
        {
            ResponseRecebimentoCnab objResponse = new ResponseRecebimentoCnab();

            if (model == null)
            {
                objResponse.StatusCode = "404";
                objResponse.Descricao = "Dados Enviados nulos ou inválidos";
                return FactoryResponseMessage(HttpStatusCode.BadRequest, objResponse);
            }

            GravarLogIntegracao(0, "RecebimentoStatusDuplicata", "Cnab444", JsonConvert.SerializeObject(model, Formatting.Indented));

            try
            {
                IntegracaoCnab444Negocio integracaoCnab444Negocio = new IntegracaoCnab444Negocio();
                // Unlike the document action, this one passes the entire model to the business
                // layer rather than only a Data member.
                integracaoCnab444Negocio.ReceberIntegracaoStatusDuplicatasGrafeno(model);

                objResponse.StatusCode = "200";
                objResponse.Descricao = "Evento recebido com sucesso.";
                return FactoryResponseMessage(HttpStatusCode.OK, objResponse);
            }
            catch (Exception ex)
            {
                objResponse.StatusCode = "404";
                objResponse.Descricao = ex.Message;
                return FactoryResponseMessage(HttpStatusCode.BadRequest, objResponse);
            }
        }

        /// <summary>
        /// Matches BaseController's helper but lives here because this class derives from
        /// ApiController directly; the parameter is fixed to ResponseRecebimentoCnab.
        /// </summary>
        private static HttpResponseMessage FactoryResponseMessage(HttpStatusCode code, ResponseRecebimentoCnab response)
        {
            string json = JsonConvert.SerializeObject(response);
            return new HttpResponseMessage()
            {
                StatusCode = code,
                Content = new StringContent(json, Encoding.UTF8, "application/json")
            };
        }

        /// <summary>
        /// Builds one log row per call with a fresh Guid, Certificadora fixed to Grafeno and the
        /// server's local time from DateTime.Now, then hands it to the business layer's Criar
        /// method.
        /// </summary>
        private static void GravarLogIntegracao(int idHeader, string metodo, string layout, string dados)
        {
            LogIntegracaoCertificadora logIntegracaoCertificadora = new LogIntegracaoCertificadora()
            {
                Guid = Guid.NewGuid(),
                IdHeader = idHeader,
                Metodo = metodo,
                Certificadora = "Grafeno",
                Layout = layout,
                Data = DateTime.Now,
                Dados = dados
            };
            LogIntegracaoCertificadoraNegocio logIntegracaoCertificadoraNegocio = new LogIntegracaoCertificadoraNegocio();
            logIntegracaoCertificadoraNegocio.Criar(logIntegracaoCertificadora);
        }
    }
}
