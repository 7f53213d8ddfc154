/*
 * Checks the served Swagger document and the AutoMapper profile that formats models as display
 * text. Each profile test builds a mapper from EntityToViewModelProfile alone.
 */
using AutoMapper;
using CA.Model;
using CA.Model.Cedente;
using CA.Model.ViewModel.API;
using System;
using System.Linq;
using System.Net;
using ValsaVo.UI.API.AutoMapper;
using Xunit;
using static ValsaVo.UI.API.Tests.Api;

namespace ValsaVo.UI.API.Tests
{
    public class DocumentacaoTests
    {
        [Fact]
        public void SwaggerMarcaAsOperacoesQueExigemAutenticacao()
        {
            var (status, documento) = Get("swagger/docs/v1");

            Assert.Equal(HttpStatusCode.OK, status);
            // Flattens the paths, then the HTTP methods, into one list of operations.
            var operacoes = documento["paths"].Children<Newtonsoft.Json.Linq.JProperty>()
                .SelectMany(p => p.Value.Children<Newtonsoft.Json.Linq.JProperty>().Select(o => o.Value)).ToList();
            // The document builder sets no summary, so the authentication prefix must come from a
            // registered operation filter, which leaves WebHooks operations without one.
            Assert.All(operacoes.Where(o => (string)o["tags"][0] != "WebHooks"), o => Assert.StartsWith("[Requer autenticação] ", (string)o["summary"]));
            Assert.All(operacoes.Where(o => (string)o["tags"][0] == "WebHooks"), o => Assert.Null(o["summary"]));
            // The distinct first tags, sorted, must be exactly these four controller names.
            Assert.Equal(new[] { "Conciliacao", "Dados", "Importacao", "WebHooks" }, operacoes.Select(o => (string)o["tags"][0]).Distinct().OrderBy(t => t));
            // A 200 entry appears only when the action carries a SwaggerResponse attribute.
            Assert.NotNull(documento["paths"]["/api/Importacao/ImportacaoRecCessao"]["post"]["responses"]["200"]);
        }

        [Fact]
        public void PerfilFormataACarteira()
        {
            var mapper = new MapperConfiguration(cfg => cfg.AddProfile<EntityToViewModelProfile>()).CreateMapper();

            var vm = mapper.Map<CarteiraVM>(new CarteiraModel { TipoCarteira = 1, Ativo = true, PercentualEsperado = 1234.5m, HabilitarAprovacaoConsultor = null,
                ElegibilidadeValorNominalMinimo = 100m, ElegibilidadeValorAquisicaoMinimo = 200m });
            var consolidacao = mapper.Map<CarteiraVM>(new CarteiraModel { TipoCarteira = 0 });

            // TipoCarteira 1 gives Filha and 0 gives Consolidação. The value 1234.5 gives
            // 1.234,50, while a null flag and ElegibilidadeCedente come out as empty strings.
            Assert.Equal("Filha", vm.TipoCarteira);
            Assert.Equal("Consolidação", consolidacao.TipoCarteira);
            Assert.Equal("Sim", vm.Ativo);
            Assert.Equal("Não", vm.HabilitarWorkFlowAprovacao);
            Assert.Equal("1.234,50", vm.PercentualEsperado);
            Assert.Equal("", vm.HabilitarAprovacaoConsultor);
            Assert.Equal("", vm.ElegibilidadeCedente);
            Assert.Equal("100,00", vm.ElegibilidadeValorNominalMinimo);
        }

        [Fact]
        public void PerfilFormataADataDoCedente()
        {
            var mapper = new MapperConfiguration(cfg => cfg.AddProfile<EntityToViewModelProfile>()).CreateMapper();

            // An unset DataCadastroItem maps to an empty string, a set one maps to day/month/year,
            // and the name passes through unchanged.
            Assert.Equal("", mapper.Map<CedenteVM>(new CedenteModel { Nome = "Cedente" }).DataCadastroItem);
            Assert.Equal("05/01/2026", mapper.Map<CedenteVM>(new CedenteModel { DataCadastroItem = new DateTime(2026, 1, 5) }).DataCadastroItem);
            Assert.Equal("Cedente", mapper.Map<CedenteVM>(new CedenteModel { Nome = "Cedente" }).Nome);
        }
    }
}
