/*
 * Runs a named query in the business layer with caller-supplied parameters and returns the
 * resulting table as JSON. Consulta validates the request, delegates to
 * QueryRecNegocio.ConsultaExecucaoDinamica, reshapes the DataTable through ConvertDataTableToJson
 * and wraps the result in a ConsultaDinamicaModel whose StatusCode string matches the HTTP status.
 */
using ValsaVo.UI.API.Authorize;
using CA.Model;
using CA.Negocio;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace ValsaVo.UI.API.Controllers
{
    [CustomAuthorize]
    [RoutePrefix("api/dados")]
    public class DadosController : BaseController
    {
        /// <summary>
        /// POST Request {URL}/api/dados/consultadinamica
        /// </summary>
        /// <remarks>Esse Metodo retorna os dados dos processamentos de Conciliação no REC</remarks>
        /// <remarks>Metodo para efetuar a consulta dos dados </remarks>
        /// <response code="200">Ok</response>
        /// <response code="400">Dados inválidos.</response>
        /// <response code="500">Erro no processamento.</response>
        /// <response code="503">Serviço indisponível</response>
        [CustomAuthorize]
        [HttpPost]
        [SwaggerResponse(HttpStatusCode.OK, "Consulta dinamicas", typeof(ConsultaDinamicaModel))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.Conflict)]
        [SwaggerResponse(HttpStatusCode.InternalServerError)]
        [SwaggerResponse(HttpStatusCode.ServiceUnavailable)]
        public HttpResponseMessage Consulta(ConsultaDinamicaParam param)
        {
            // Single response object: every exit sets StatusCode and Descricao, and only the
            // success path sets Dados.
            var consultaDinamica = new ConsultaDinamicaModel();
            try
            {
                // The checks run in this order and the first failure wins: missing query name,
                // then null parameters, then an empty parameter collection, each returning 400. A
                // null param itself is not tested, so reading param.Consulta throws and the catch
                // answers 500.
                if (String.IsNullOrEmpty(param.Consulta))
                {
                    consultaDinamica.StatusCode = "400";
                    consultaDinamica.Descricao = "O nome da consulta é obrigatório";
                    return FactoryResponseMessage(HttpStatusCode.BadRequest, consultaDinamica);
                }

                if (param.Params == null)
                {
                    consultaDinamica.StatusCode = "400";
                    consultaDinamica.Descricao = "O formato dos parâmetros é inválido.";
                    return FactoryResponseMessage(HttpStatusCode.BadRequest, consultaDinamica);
                }

                // Rejects zero parameters with the same message as null, so clients cannot tell
                // the two cases apart.
                if (!(param.Params.Count > 0))
                {
                    consultaDinamica.StatusCode = "400";
                    consultaDinamica.Descricao = "O formato dos parâmetros é inválido.";
                    return FactoryResponseMessage(HttpStatusCode.BadRequest, consultaDinamica);
                }

                var negocio = new QueryRecNegocio();
                var data = negocio.ConsultaExecucaoDinamica(param.Consulta, param.Params);

                // A null table from the business layer would throw inside the conversion and be
                // reported as 500.
                var result = ConvertDataTableToJson(data);

                consultaDinamica.StatusCode = "200";
                consultaDinamica.Descricao = "Consulta realizada com sucesso";
                consultaDinamica.Dados = result;
                return FactoryResponseMessage(HttpStatusCode.OK, consultaDinamica);

            }
            catch (Exception ex)
            {
                consultaDinamica.StatusCode = "500";
                // The exception message is returned to the client in the response body.
                consultaDinamica.Descricao = "Erro ao processar, contate o administrador, exceção: " + ex.Message;
                return FactoryResponseMessage(HttpStatusCode.InternalServerError, consultaDinamica);
            }
        }

        /// <summary>
        /// Turns each DataRow into a dictionary keyed by column name, so the JSON serializer emits
        /// an array of objects rather than the DataTable layout. For columns Id and Nome and one
        /// row (1, DBNull), the result serializes as [{"Id":1,"Nome":null}]. A table with no rows
        /// yields an empty array.
        /// </summary>
        private object ConvertDataTableToJson(DataTable dataTable)
        {
            var result = new List<Dictionary<string, object>>();

            foreach (DataRow row in dataTable.Rows)
            {
                var dict = new Dictionary<string, object>();

                foreach (DataColumn column in dataTable.Columns)
                {
                    var value = row[column];
                    if (value == DBNull.Value)
                    {
                        dict[column.ColumnName] = null; // Use null to represent DBNull.Value in JSON
                    }
                    else
                    {
                        dict[column.ColumnName] = value;
                    }
                }

                result.Add(dict);
            }

            return result;
        }
    }
}
