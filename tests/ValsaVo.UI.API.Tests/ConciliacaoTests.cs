/*
 * Integration tests of the conciliação, elegibilidade, workflow approval and dynamic query
 * endpoints, run through the in-memory API and the test database. xUnit creates the class anew for
 * each test, so every test gets its own carteira with a cessão of two títulos and a baixa of one
 * of them. The tests check the HTTP status and the JSON body, and they read importacao rows
 * directly where an effect shows only there.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using Xunit;
using static ValsaVo.UI.API.Tests.Api;

namespace ValsaVo.UI.API.Tests
{
    public class ConciliacaoTests
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the carteira and both numbers
        /// exist when the imports are posted.
        /// </summary>
        private readonly (int Id, string Cnpj) _carteira = NovaCarteira();
        private readonly string _pago = NovoNumero(), _inelegivel = NovoNumero();
        private readonly int _idCessao, _idBaixa;

        /// <summary>A cessão of two títulos (one ineligible) and the baixa of one of them.</summary>
        public ConciliacaoTests()
        {
            // Under the default 10000 nominal cap, the 5000 título is eligible and the 15000 one
            // is not. The responses go unchecked here, but the lookups below fail if an import is
            // missing.
            Post("api/Importacao/ImportacaoRecCessao", new { CnpjFundo = _carteira.Cnpj, Dados = new[] { Titulo(_pago, 5000, 4800), Titulo(_inelegivel, 15000, 14000) } });
            Post("api/Importacao/ImportacaoRecBaixa", new { CnpjFundo = _carteira.Cnpj, Dados = new[] { new { NumeroDocumento = _pago, DataPagamento = "2026-12-10", ValorPago = 5000m } } });
            // Each fresh carteira has one import per layout, so these scalar lookups are
            // unambiguous. A missing import gives null, and the int cast then throws.
            _idCessao = (int)Sql("SELECT id FROM importacao WHERE id_carteira = @c AND layout = 'LayoutRecPadraoCessao'", ("c", _carteira.Id));
            _idBaixa = (int)Sql("SELECT id FROM importacao WHERE id_carteira = @c AND layout = 'LayoutRecPadraoBaixa'", ("c", _carteira.Id));
        }

        [Fact]
        public void ConsultaConciliacaoTrazOsTitulosDaCessaoDoDiaComABaixa()
        {
            // The import day is read back from the database, so the request date matches what the
            // server's date cast sees.
            var dia = (DateTime)Sql("SELECT data_importacao::date FROM importacao WHERE id = @id", ("id", _idCessao));

            var (status, corpo) = Get($"api/Conciliacao/ConsultaConciliacao?idCarteira={_carteira.Id}&dataConsulta={dia:yyyy-MM-dd}");
            // The following day must come back empty, which shows that the filter compares whole
            // days.
            var diaSeguinte = Get($"api/Conciliacao/ConsultaConciliacao?idCarteira={_carteira.Id}&dataConsulta={dia.AddDays(1):yyyy-MM-dd}");

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal(new[] { _pago, _inelegivel }, corpo.Select(t => (string)t["NumeroDocumento"]));
            // The paid título still reports the cessão import, because the conciliação joins on
            // id_importacao.
            Assert.All(corpo, t => Assert.Equal(_idCessao, (int)t["IdImportacao"]));
            // The first título shows 5000 from its baixa. The second has no baixa, so its
            // ValorPago is JSON null.
            Assert.Equal(5000m, (decimal)corpo[0]["ValorPago"]);
            Assert.Equal(JTokenType.Null, corpo[1]["ValorPago"].Type);
            Assert.False((bool)corpo[1]["Elegivel"]);
            Assert.Empty(diaSeguinte.Corpo);
        }

        [Fact]
        public void ConsultaUltimaImportacaoTrazAImportacaoDoLayoutComOTitulo()
        {
            // Under the baixa layout, the latest import holding the paid título is the baixa,
            // while ValorAquisicao 4800 comes from the título row written at cessão.
            var (status, corpo) = Get($"api/Conciliacao/ConsultaUltimaImportacao?idCarteira={_carteira.Id}&numeroDocumento={_pago}&layoutArquivo=LayoutRecPadraoBaixa");

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal(_idBaixa, (int)corpo["IdImportacao"]);
            Assert.Equal("Importação API", (string)corpo["NomeArquivo"]);
            Assert.Equal(4800m, (decimal)corpo["ValorAquisicao"]);
        }

        [Fact]
        public void ConsultaElegibilidadeContaOsTitulosDaImportacao()
        {
            var (status, corpo) = Get($"api/Conciliacao/ConsultaElegibilidade?idCarteira={_carteira.Id}&idHeader={_idCessao}&layoutArquivo=LayoutRecPadraoCessao");

            Assert.Equal(HttpStatusCode.OK, status);
            // Two títulos with one over the 10000 cap give 2 in total, 1 eligible and 1
            // ineligible.
            Assert.Equal(2, (int)corpo["QuantidadeTitulos"]);
            Assert.Equal(1, (int)corpo["QuantidadeElegiveis"]);
            Assert.Equal(1, (int)corpo["QuantidadeInelegiveis"]);
            Assert.Equal(_inelegivel, (string)corpo["Inelegiveis"][0]["NumeroDocumento"]);
            Assert.Equal("Valor nominal acima do máximo da carteira", (string)corpo["Inelegiveis"][0]["MotivoInelegibilidade"]);
        }

        [Fact]
        public void EnviarAprovacaoWorkflowAprovaAImportacao()
        {
            var aprovacao = new { IdCarteira = _carteira.Id, Login = "maria", LayoutArquivo = "LayoutRecPadraoCessao", IdHeader = _idCessao };

            // The repeated approval also answers OK, because the update matches the row again.
            Assert.Equal(HttpStatusCode.OK, Post("api/Conciliacao/EnviarAprovacaoWorkflow", aprovacao).Status);
            Assert.Equal(HttpStatusCode.OK, Post("api/Conciliacao/EnviarAprovacaoWorkflow", aprovacao).Status);
            Assert.Equal("Aprovado", Sql("SELECT status_workflow FROM importacao WHERE id = @id", ("id", _idCessao)));
            // The data_aprovacao condition makes this null unless the approval time was also set.
            Assert.Equal("maria", Sql("SELECT login_aprovacao FROM importacao WHERE id = @id AND data_aprovacao IS NOT NULL", ("id", _idCessao)));
            Assert.Equal("Pendente", Sql("SELECT status_workflow FROM importacao WHERE id = @id", ("id", _idBaixa)));
        }

        [Fact]
        public void ConsultaDinamicaExecutaAConsultaCadastrada()
        {
            // Params becomes the parameter dictionary. The snake_case keys below are the raw
            // column names that the stored TitulosCarteira query returns.
            var (status, corpo) = Post("api/Dados/Consulta", new { Consulta = "TitulosCarteira", Params = new { idCarteira = _carteira.Id } });

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal(new[] { _pago, _inelegivel }, corpo["Dados"].Select(t => (string)t["numero_documento"]));
        }

        [Fact]
        public void ImportacaoOuTituloAusenteResponde404()
        {
            // The not-found cases are an unknown document, a título without baixa under the baixa
            // layout, the cessão asked for under the baixa layout, and the cessão under another
            // carteira.
            Assert.Equal(HttpStatusCode.NotFound, Get($"api/Conciliacao/ConsultaUltimaImportacao?idCarteira={_carteira.Id}&numeroDocumento=NAO-EXISTE&layoutArquivo=LayoutRecPadraoCessao").Status);
            Assert.Equal(HttpStatusCode.NotFound, Get($"api/Conciliacao/ConsultaUltimaImportacao?idCarteira={_carteira.Id}&numeroDocumento={_inelegivel}&layoutArquivo=LayoutRecPadraoBaixa").Status);
            Assert.Equal(HttpStatusCode.NotFound, Get($"api/Conciliacao/ConsultaElegibilidade?idCarteira={_carteira.Id}&idHeader={_idCessao}&layoutArquivo=LayoutRecPadraoBaixa").Status);
            Assert.Equal(HttpStatusCode.NotFound, Get($"api/Conciliacao/ConsultaElegibilidade?idCarteira={NovaCarteira().Id}&idHeader={_idCessao}&layoutArquivo=LayoutRecPadraoCessao").Status);
        }

        [Fact]
        public void ConsultaDinamicaSemNomeOuParametrosResponde400()
        {
            // A missing Consulta is described in the body, and missing or empty Params also answer
            // 400.
            Assert.Equal("O nome da consulta é obrigatório", (string)Post("api/Dados/Consulta", new { Params = new { a = 1 } }).Corpo["Descricao"]);
            Assert.Equal(HttpStatusCode.BadRequest, Post("api/Dados/Consulta", new { Consulta = "TitulosCarteira" }).Status);
            Assert.Equal(HttpStatusCode.BadRequest, Post("api/Dados/Consulta", new { Consulta = "TitulosCarteira", Params = new { } }).Status);
        }

        [Fact]
        public void ConsultaOuImportacaoDesconhecidaResponde500ComAMensagem()
        {
            var consulta = Post("api/Dados/Consulta", new { Consulta = "NaoCadastrada", Params = new { a = 1 } });
            // The cessão id under the baixa layout matches no import, so the approval throws and
            // the status stays Pendente.
            var aprovacao = Post("api/Conciliacao/EnviarAprovacaoWorkflow", new { IdCarteira = _carteira.Id, Login = "maria", LayoutArquivo = "LayoutRecPadraoBaixa", IdHeader = _idCessao });

            Assert.Equal(HttpStatusCode.InternalServerError, consulta.Status);
            Assert.Contains("NaoCadastrada", (string)consulta.Corpo["Descricao"]);
            Assert.Equal(HttpStatusCode.InternalServerError, aprovacao.Status);
            Assert.Contains($"Importação {_idCessao} não encontrada", (string)aprovacao.Corpo["Descricao"]);
            Assert.Equal("Pendente", Sql("SELECT status_workflow FROM importacao WHERE id = @id", ("id", _idCessao)));
        }
    }
}
