/*
 * Receives RecCessao and RecBaixa payloads as JSON over authorized POST endpoints and imports them
 * into the carteira matched by the fund's CNPJ. Both actions follow the same path. They reject a
 * null body, an empty CnpjFundo, empty Dados or an unknown CNPJ with 400. They then build an
 * ImportacaoDTO, hand it to CargaArquivosNegocio for import and record the raw payload with
 * GravarLogIntegracao. The controller derives directly from ApiController and defines its own
 * static FactoryResponseMessage, which serializes a ResponseRecebimentoCnab into a UTF-8 JSON
 * response.
 */
using ValsaVo.UI.API.Authorize;
using CA.Model;
using CA.Model.API.Importacao.PadraoRecBaixa;
using CA.Model.API.Importacao.PadraoRecCessao;
using CA.Model.Importacao;
using CA.Negocio;
using Newtonsoft.Json;
using Swashbuckle.Swagger.Annotations;
using System;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http;
using System.Web.Http.Description;

namespace ValsaVo.UI.API.Controllers
{
    [CustomAuthorize]
    [RoutePrefix("api")]
    [ApiExplorerSettings(IgnoreApi = false)]
    public class ImportacaoController : ApiController
    {
        [CustomAuthorize]
        [HttpPost]
        [SwaggerResponse(HttpStatusCode.OK, "Importação Rec Cessao", typeof(CA.Model.Integracao.ResponseRecebimentoCnab))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.Conflict)]
        [SwaggerResponse(HttpStatusCode.InternalServerError)]
        [SwaggerResponse(HttpStatusCode.ServiceUnavailable)]
        public HttpResponseMessage ImportacaoRecCessao([FromBody] RecCessao recCessao)
        {
            // Every rejection below pairs HTTP 400 with the string "404" in the body's StatusCode,
            // so the two codes differ within the same response.
            var response = new CA.Model.Integracao.ResponseRecebimentoCnab();

            if (recCessao == null)
            {
                response.StatusCode = "404";
                response.Descricao = "Dados Enviados nulos ou inválidos";
                return FactoryResponseMessage(HttpStatusCode.BadRequest, response);
            }

            if (string.IsNullOrEmpty(recCessao.CnpjFundo))
            {
                response.StatusCode = "404";
                response.Descricao = "Campo CnpjFundo inválido ou vazio";
                return FactoryResponseMessage(HttpStatusCode.BadRequest, response);
            }


            // The null-conditional makes a null Dados yield null, and != true then treats it the
            // same as an empty collection.
            if (recCessao.Dados?.Any() != true)
            {
                response.StatusCode = "404";
                response.Descricao = "Dados inválido ou vazio";
                return FactoryResponseMessage(HttpStatusCode.BadRequest, response);
            }

            // This lookup sits outside the try, so an exception here is not turned into a
            // ResponseRecebimentoCnab and leaves the action to the framework.
            var carteira = new CarteiraNegocio().GetCarteiraByCnpj(recCessao.CnpjFundo);
            if (carteira == null)
            {
                response.StatusCode = "404";
                response.Descricao = "Campo CnpjFundo não encontrado no REC";
                return FactoryResponseMessage(HttpStatusCode.BadRequest, response);
            }

            try
            {
                // Labels this import with fixed literals in place of a file name and a user name.
                var importacaoDto = new ImportacaoDTO() { IdCarteira = carteira.Id, NomeArquivo = "Importação API", Usuario = "Importação API" };

                var cargaArquivosNegocio = new CargaArquivosNegocio();
                cargaArquivosNegocio.ImportarLayoutRecPadraoCessaoApi(importacaoDto, recCessao, carteira);
                // The log is written only after the import returns, so a failed import leaves no
                // log entry. If the log write itself throws, the data is already imported but the
                // catch still answers 400 with that error.
                GravarLogIntegracao(carteira.Id, "ImportacaoRecCessao", "LayoutRecPadraoCessao", JsonConvert.SerializeObject(recCessao, Formatting.Indented));
                response.StatusCode = "200";
                response.Descricao = "Arquivo recebido e importado com sucesso.";
                return FactoryResponseMessage(HttpStatusCode.OK, response);
            }
            catch (Exception e)
            {
                // Import failures are reported as 400, with the exception message as the
                // description.
                response.StatusCode = "404";
                response.Descricao = e.Message;
                return FactoryResponseMessage(HttpStatusCode.BadRequest, response);
            }
        }

        /// <summary>
        /// POST Request {URL}/api/importacaorecbaixa
        /// </summary>
        /// <remarks>Esse Método faz o envio do arquivo Rec Baixa para o Atlas</remarks>
        /// <response code="200">Ok</response>
        /// <response code="400">Dados inválidos.</response>
        /// <response code="500">Erro no processamento.</response>
        /// <response code="503">Serviço indisponível</response>
        [CustomAuthorize]
        [HttpPost]
        [SwaggerResponse(HttpStatusCode.OK, "Importação Rec Baixa", typeof(CA.Model.Integracao.ResponseRecebimentoCnab))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.Conflict)]
        [SwaggerResponse(HttpStatusCode.InternalServerError)]
        [SwaggerResponse(HttpStatusCode.ServiceUnavailable)]
        public HttpResponseMessage ImportacaoRecBaixa([FromBody] RecBaixa recBaixa)
        {
            var response = new CA.Model.Integracao.ResponseRecebimentoCnab();

            // Same checks in the same order as ImportacaoRecCessao, applied to the baixa payload.
            if (recBaixa == null)
            {
                response.StatusCode = "404";
                response.Descricao = "Dados Enviados nulos ou inválidos";
                return FactoryResponseMessage(HttpStatusCode.BadRequest, response);
            }

            if (string.IsNullOrEmpty(recBaixa.CnpjFundo))
            {
                response.StatusCode = "404";
                response.Descricao = "Campo CnpjFundo inválido ou vazio";
                return FactoryResponseMessage(HttpStatusCode.BadRequest, response);
            }


            if (recBaixa.Dados?.Any() != true)
            {
                response.StatusCode = "404";
                response.Descricao = "Dados inválido ou vazio";
                return FactoryResponseMessage(HttpStatusCode.BadRequest, response);
            }

            var carteira = new CarteiraNegocio().GetCarteiraByCnpj(recBaixa.CnpjFundo);
            if (carteira == null)
            {
                response.StatusCode = "404";
                response.Descricao = "Campo CnpjFundo não encontrado no REC";
                return FactoryResponseMessage(HttpStatusCode.BadRequest, response);
            }

            try
            {
                var importacaoDto = new ImportacaoDTO() { IdCarteira = carteira.Id, NomeArquivo = "Importação API", Usuario = "Importação API" };

                var cargaArquivosNegocio = new CargaArquivosNegocio();
                cargaArquivosNegocio.ImportarLayoutRecPadraoBaixaApi(importacaoDto, recBaixa, carteira);
                // Logs the indented JSON of the whole request under the baixa method and layout
                // names, after the import has succeeded.
                GravarLogIntegracao(carteira.Id, "ImportacaoRecBaixa", "LayoutRecPadraoBaixa", JsonConvert.SerializeObject(recBaixa, Formatting.Indented));
                response.StatusCode = "200";
                response.Descricao = "Arquivo recebido e importado com sucesso.";
                return FactoryResponseMessage(HttpStatusCode.OK, response);
            }
            catch (Exception e)
            {
                response.StatusCode = "404";
                response.Descricao = e.Message;
                return FactoryResponseMessage(HttpStatusCode.BadRequest, response);
            }
        }

        /// <summary>
        /// Serializes the response with Newtonsoft defaults and sets only the status and content.
        /// The HTTP status comes from code, while the body's StatusCode is whatever the caller set,
        /// with no check between them.
        /// </summary>
        public static HttpResponseMessage FactoryResponseMessage(HttpStatusCode code, CA.Model.Integracao.ResponseRecebimentoCnab response)
        {

            string data = JsonConvert.SerializeObject(response);
            return new HttpResponseMessage()
            {
                StatusCode = code,
                Content = new StringContent(data, Encoding.UTF8, "application/json")
            };
        }

        /// <summary>
        /// Writes one LogIntegracaoCertificadora entry for each successful import. Callers pass the
        /// carteira Id as idHeader, and the entry gets a new Guid, the fixed certificadora literal
        /// and the server's local time from DateTime.Now.
        /// </summary>
        private void GravarLogIntegracao(int idHeader, string metodo, string layout, string dados)
        {
            var log = new LogIntegracaoCertificadora()
            {
                Guid = Guid.NewGuid(),
                IdHeader = idHeader,
                Metodo = metodo,
                Certificadora = "PelaInternet",
                Layout = layout,
                Data = DateTime.Now,
                Dados = dados
            };

            // Uses a new business object for each call; any exception from Criar propagates to the
            // calling action's catch.
            var logIntegracaoNegocio = new LogIntegracaoCertificadoraNegocio();
            logIntegracaoNegocio.Criar(log);

        }
    }
}
