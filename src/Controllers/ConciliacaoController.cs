/*
 * Exposes authorized HTTP endpoints that read reconciliation, last-import and eligibility data for
 * a carteira and that trigger the automatic workflow approval of an import. Each action creates a
 * business object for the request, calls one method on it and wraps the outcome through
 * FactoryResponseMessage from BaseController. The three queries map a null result to 404 and any
 * exception to 500, and in both cases send an empty placeholder model rather than no body. The
 * approval action reports either success or the exception message in a ConsultaDinamicaModel.
 */
using ValsaVo.UI.API.Authorize;
using CA.Model;
using CA.Model.API.Importacao.PadraoRecCessao;
using CA.Model.Importacao;
using CA.Model.ViewModel;
using CA.Negocio;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using CA.Model.Integracao;
using System.Net.Http.Formatting;
using ValsaVo.UI.API.Models;
using Swashbuckle.Swagger.Annotations;

namespace ValsaVo.UI.API.Controllers
{
    [CustomAuthorize]
    [RoutePrefix("api/conciliacao")]
    public class ConciliacaoController : BaseController
    {
        [CustomAuthorize]
        [HttpGet]
        [SwaggerResponse(HttpStatusCode.OK, "Consulta Conciliação", typeof(ConsultaDinamicaModel))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.Conflict)]
        [SwaggerResponse(HttpStatusCode.InternalServerError)]
        [SwaggerResponse(HttpStatusCode.ServiceUnavailable)]
        public HttpResponseMessage ConsultaConciliacao([FromUri] int idCarteira, [FromUri] DateTime dataConsulta)
        {
            // Built before the try so the 404 and 500 branches can send an empty list of the
            // expected element type instead of a null body.
            var listaComparacao = new List<ConciliacaoContraparteRecViewModel>();

            try
            {
                var listaDocumentos = new ConciliacaoNegocio().ConsultaConciliacaoRecContraparte(idCarteira, dataConsulta);

                // Only a null result counts as not found; an empty collection from the business
                // layer still goes out as 200.
                if (listaDocumentos == null)
                    return FactoryResponseMessage(HttpStatusCode.NotFound, listaComparacao);

                return FactoryResponseMessage(HttpStatusCode.OK, listaDocumentos);
            }

            catch (Exception)
            {
                // The exception is discarded, so the client gets only the status and the empty
                // list, with no message or detail.
                return FactoryResponseMessage(HttpStatusCode.InternalServerError, listaComparacao);
            }
        }


        [CustomAuthorize]
        [HttpGet]
        [SwaggerResponse(HttpStatusCode.OK, "Consulta Ultima Importação", typeof(ConsultaDinamicaModel))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.Conflict)]
        [SwaggerResponse(HttpStatusCode.InternalServerError)]
        [SwaggerResponse(HttpStatusCode.ServiceUnavailable)]
        public HttpResponseMessage ConsultaUltimaImportacao(int idCarteira, string numeroDocumento, string layoutArquivo)
        {
            // Empty view model reused as the body for both the 404 and the 500 responses.
            var comparaImportacao = new IntegracaoContraparteRecViewModel();

            try
            {
                // Lookup by carteira, document number and file layout; a null from the business
                // layer becomes a 404 carrying the empty model.
                var ultimaImportacao = new ImportacaoNegocio().ConsultaUltimaImportacaoRecContraparte(idCarteira, numeroDocumento, layoutArquivo);

                if (ultimaImportacao == null)
                    return FactoryResponseMessage(HttpStatusCode.NotFound, comparaImportacao);

                return FactoryResponseMessage(HttpStatusCode.OK, ultimaImportacao);
            }

            catch (Exception)
            {
                return FactoryResponseMessage(HttpStatusCode.InternalServerError, comparaImportacao);
            }
        }

        [CustomAuthorize]
        [HttpGet]
        [SwaggerResponse(HttpStatusCode.OK, "Consulta Conciliação", typeof(ConsultaDinamicaModel))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.Conflict)]
        [SwaggerResponse(HttpStatusCode.InternalServerError)]
        [SwaggerResponse(HttpStatusCode.ServiceUnavailable)]
        public HttpResponseMessage ConsultaElegibilidade(int idCarteira, int idHeader, string layoutArquivo)
        {
            // Same pattern as the other queries: this empty model is the body for both 404 and
            // 500.
            var comparaElegibilidade = new ElegibilidadeConciliacaoContraparteRecViewModel();

            try
            {
                // Eligibility is looked up by carteira, header id and layout; any failure is
                // swallowed into a 500 carrying the empty model.
                var elegibilidade = new ImportacaoNegocio().ConsultaStatusElegibilidadeImportacao(idCarteira, idHeader, layoutArquivo);

                if (elegibilidade == null)
                    return FactoryResponseMessage(HttpStatusCode.NotFound, comparaElegibilidade);

                return FactoryResponseMessage(HttpStatusCode.OK, elegibilidade);
            }

            catch (Exception)
            {
                return FactoryResponseMessage(HttpStatusCode.InternalServerError, comparaElegibilidade);
            }
        }

        [CustomAuthorize]
        [HttpPost]
        [SwaggerResponse(HttpStatusCode.OK, "Aprovação do Workflow Automático", typeof(ConsultaDinamicaModel))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.Conflict)]
        [SwaggerResponse(HttpStatusCode.InternalServerError)]
        [SwaggerResponse(HttpStatusCode.ServiceUnavailable)]
        public HttpResponseMessage EnviarAprovacaoWorkflow([FromBody] AprovacaoWorkFlowAutomaticaRecContraParte model)
        {
            // Filled only after the call outcome is known; its StatusCode string mirrors the HTTP
            // status that goes with it.
            var retorno = new ConsultaDinamicaModel();

            try
            {
                // There is no null check on the body: if it is missing, reading model.IdCarteira
                // throws and the request ends in the catch as a 500. The call returns nothing, so
                // success is inferred only from the absence of an exception.
                new ImportacaoNegocio().AtualizarWorkflowImportacaoRecContraparte(model.IdCarteira, model.Login, model.LayoutArquivo, model.IdHeader);
                retorno.StatusCode = "200"; retorno.Descricao = "Ação realizada";
                return FactoryResponseMessage(HttpStatusCode.OK, retorno);
            }
            catch (Exception ex)
            {
                retorno.StatusCode = "500";
                // Unlike the query actions, the failure body exposes ex.Message to the caller.
                retorno.Descricao = ("Erro ao processar, contate o administrador, exceção: " + ex.Message);
                return FactoryResponseMessage(HttpStatusCode.InternalServerError, retorno);
            }
        }

    }
}
