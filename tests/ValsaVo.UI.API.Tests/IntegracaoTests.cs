/*
 * Tests the certifier-facing side: two webhooks, the SOAP return update and the SOAP namespace
 * stream extension. Each test runs on a new instance, so the constructor gives every test its own
 * carteira with two titles imported in a single cessão. The webhooks are called with Cliente(null)
 * and still succeed, unlike the import endpoints. Results are checked with direct SQL against the
 * titulo, importacao and log tables.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Web.Services.Protocols;
using ValsaVo.UI.API.Soap;
using Xunit;
using static ValsaVo.UI.API.Tests.Api;

namespace ValsaVo.UI.API.Tests
{
    public class IntegracaoTests
    {
        /// <summary>
        /// Created per test instance, so each test has exactly one importacao row for this
        /// carteira.
        /// </summary>
        private readonly (int Id, string Cnpj) _carteira = NovaCarteira();
        private readonly string _primeiro = NovoNumero(), _segundo = NovoNumero();

        public IntegracaoTests()
        {
            // A single cessão for both numbers gives the carteira exactly one importacao row,
            // which later tests read back with a scalar query.
            Post("api/Importacao/ImportacaoRecCessao", new { CnpjFundo = _carteira.Cnpj, Dados = new[] { Titulo(_primeiro, 1, 1), Titulo(_segundo, 1, 1) } });
        }

        [Fact]
        public void DocumentoConcluidoGravaADataDeConclusao()
        {
            var (status, corpo) = Post("api/WebHooks/DocumentoConluidoGrafeno", new { Data = new { NumeroDocumento = _primeiro, DataConclusao = "2026-12-11T10:30:00" } }, Cliente(null));

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Evento recebido com sucesso.", (string)corpo["Descricao"]);
            // The ISO timestamp in the payload is stored as a local date and time without any
            // offset change.
            Assert.Equal(new DateTime(2026, 12, 11, 10, 30, 0), Sql("SELECT data_documento_concluido FROM titulo WHERE numero_documento = @n", ("n", _primeiro)));
            // The webhook payload is logged under certificadora Grafeno.
            Assert.Equal(1L, Sql("SELECT count(*) FROM log_integracao_certificadora WHERE certificadora = 'Grafeno' AND dados LIKE @n", ("n", "%" + _primeiro + "%")));
        }

        [Fact]
        public void StatusDuplicataAtualizaTodosOuNenhum()
        {
            var ok = Post("api/WebHooks/RecebimentoStatusDuplicata", new
            {
                Duplicatas = new[] { new { NumeroDocumento = _primeiro, Status = "Liquidada" }, new { NumeroDocumento = _segundo, Status = "Aberta" } }
            }, Cliente(null));
            // A batch that mixes a known title and an unknown one must be rejected whole.
            var desconhecido = Post("api/WebHooks/RecebimentoStatusDuplicata", new
            {
                Duplicatas = new[] { new { NumeroDocumento = _segundo, Status = "Vencida" }, new { NumeroDocumento = "NAO-EXISTE", Status = "Vencida" } }
            }, Cliente(null));

            Assert.Equal(HttpStatusCode.OK, ok.Status);
            Assert.Equal("Liquidada", Sql("SELECT status_duplicata FROM titulo WHERE numero_documento = @n", ("n", _primeiro)));
            Assert.Equal(HttpStatusCode.BadRequest, desconhecido.Status);
            Assert.Contains("NAO-EXISTE", (string)desconhecido.Corpo["Descricao"]);
            // _segundo keeps the Aberta status from the first call, so the rejected batch did not
            // apply its Vencida.
            Assert.Equal("Aberta", Sql("SELECT status_duplicata FROM titulo WHERE numero_documento = @n", ("n", _segundo)));
            // A null body on the other webhook is also a 400.
            Assert.Equal(HttpStatusCode.BadRequest, Post("api/WebHooks/DocumentoConluidoGrafeno", null, Cliente(null)).Status);
        }

        [Fact]
        public void AtualizarRetornoGravaNaImportacaoDoFundo()
        {
            // The cast relies on the single importacao row created in the constructor.
            var idImportacao = (int)Sql("SELECT id FROM importacao WHERE id_carteira = @c", ("c", _carteira.Id));

            // An empty return string means success, and the row then holds a non-null
            // retorno_certificadora.
            Assert.Equal("", new IntegracaoCertificadora().AtualizarRetorno(_carteira.Cnpj, idImportacao.ToString()));
            Assert.NotNull(Sql("SELECT retorno_certificadora FROM importacao WHERE id = @id", ("id", idImportacao)));
        }

        [Fact]
        public void AtualizarRetornoRecusaImportacaoDeOutroFundoOuFundoDesconhecido()
        {
            var idImportacao = (int)Sql("SELECT id FROM importacao WHERE id_carteira = @c", ("c", _carteira.Id));
            var outroFundo = NovaCarteira().Cnpj;

            // The importacao belongs to a different carteira, so the message names the importacao
            // id and nothing is written.
            Assert.Contains($"Importação {idImportacao}", new IntegracaoCertificadora().AtualizarRetorno(outroFundo, idImportacao.ToString()));
            // A CNPJ with no carteira is reported back in the message.
            Assert.Contains("00000000000000", new IntegracaoCertificadora().AtualizarRetorno("00000000000000", idImportacao.ToString()));
            Assert.Equal(DBNull.Value, Sql("SELECT retorno_certificadora FROM importacao WHERE id = @id", ("id", idImportacao)));
        }

        [Fact]
        public void ExtensaoSoapEntregaOPedidoComONamespaceCorrigido()
        {
            // The stream is left writable=false, so the extension has to hand back a new stream
            // instead of rewriting this one in place.
            var pedido = new MemoryStream(Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://webservices.portal.fidc.fromtis.com.br/\"><soap:Body /></soap:Envelope>"), false);
            var extensao = new SoapNamespaceExtension();
            var cadeia = extensao.ChainStream(pedido);
            // Builds a server message without running its constructor, then sets the private stage
            // field by reflection so that ProcessMessage takes its BeforeDeserialize path.
            var mensagem = (SoapMessage)FormatterServices.GetUninitializedObject(typeof(SoapServerMessage));
            typeof(SoapMessage).GetField("stage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mensagem, SoapMessageStage.BeforeDeserialize);

            extensao.ProcessMessage(mensagem);

            // The chained stream must return the request with its envelope namespace replaced by
            // the standard SOAP envelope namespace, read from the start.
            Assert.Equal("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body /></soap:Envelope>", new StreamReader(cadeia).ReadToEnd());
            // The original request stream must still be open after processing.
            Assert.True(pedido.CanRead);
        }
    }
}
