/*
 * Exercises the import endpoints end to end over HTTP and then checks the database directly with
 * SQL. Each test creates its own carteira and unique document numbers, so tests do not share rows.
 * A cessão import must exist before a baixa for the same numbers. Together the tests pin the
 * eligibility rules, the all-or-nothing handling of batches, the order of request validation, and
 * authentication.
 */
using System;
using System.Net;
using Xunit;
using static ValsaVo.UI.API.Tests.Api;

namespace ValsaVo.UI.API.Tests
{
    public class ImportacaoTests
    {
        [Fact]
        public void CessaoImportaOsTitulosComAElegibilidadeDaCarteira()
        {
            // Registered with default eligibility settings: the assertions below show that 5000
            // passes the nominal maximum and 15000 exceeds it.
            var carteira = NovaCarteira();
            string dentro = NovoNumero(), acima = NovoNumero();

            // Titulo takes the number, the nominal value and the acquisition value, so "acima" is
            // rejected only on its 15000 nominal.
            var (status, corpo) = Post("api/Importacao/ImportacaoRecCessao",
                new { CnpjFundo = carteira.Cnpj, Dados = new[] { Titulo(dentro, 5000, 4800), Titulo(acima, 15000, 14000) } });

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Arquivo recebido e importado com sucesso.", (string)corpo["Descricao"]);
            // A successful cessão leaves its importacao row in workflow state Pendente under the
            // cessão layout.
            Assert.Equal("Pendente", Sql("SELECT status_workflow FROM importacao WHERE id_carteira = @c AND layout = 'LayoutRecPadraoCessao'", ("c", carteira.Id)));
            Assert.Equal(true, Sql("SELECT elegivel FROM titulo WHERE numero_documento = @n", ("n", dentro)));
            Assert.Equal("Valor nominal acima do máximo da carteira", Sql("SELECT motivo_inelegibilidade FROM titulo WHERE numero_documento = @n", ("n", acima)));
            // Exactly one certifier log row must carry this document number, so the import logs
            // each title once.
            Assert.Equal(1L, Sql("SELECT count(*) FROM log_integracao_certificadora WHERE metodo = 'ImportacaoRecCessao' AND dados LIKE @n", ("n", "%" + dentro + "%")));
        }

        [Fact]
        public void BaixaLiquidaOTituloEmAberto()
        {
            var carteira = NovaCarteira();
            var numero = NovoNumero();
            // The title has to be imported through a cessão first, because the baixa only updates
            // titles that already exist.
            Post("api/Importacao/ImportacaoRecCessao", new { CnpjFundo = carteira.Cnpj, Dados = new[] { Titulo(numero, 5000, 4800) } });

            var (status, _) = Post("api/Importacao/ImportacaoRecBaixa",
                new { CnpjFundo = carteira.Cnpj, Dados = new[] { new { NumeroDocumento = numero, DataPagamento = "2026-12-10", ValorPago = 4990.5m } } });

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal(4990.5m, Sql("SELECT valor_pago FROM titulo WHERE numero_documento = @n", ("n", numero)));
            // The title is tied to the baixa importacao by id, not only updated with the paid
            // amount.
            Assert.Equal(true, Sql("SELECT t.id_importacao_baixa = i.id FROM titulo t, importacao i WHERE t.numero_documento = @n AND i.layout = 'LayoutRecPadraoBaixa' AND i.id_carteira = @c",
                ("n", numero), ("c", carteira.Id)));
        }

        [Fact]
        public void ElegibilidadeSegueSoOsCriteriosHabilitados()
        {
            // The nominal maximum is disabled but set to 1, so any nominal value would fail it if
            // it were still applied.
            var carteira = NovaCarteira(nominalMaximo: false, valorNominalMaximo: 1, aquisicaoMinimo: true, valorAquisicaoMinimo: 100,
                aquisicaoMaximo: true, valorAquisicaoMaximo: 1000);
            string abaixo = NovoNumero(), acima = NovoNumero(), limite = NovoNumero();

            Post("api/Importacao/ImportacaoRecCessao", new
            {
                CnpjFundo = carteira.Cnpj,
                Dados = new[] { Titulo(abaixo, 60, 50), Titulo(acima, 3000, 2000), Titulo(limite, 99999, 1000) }
            });

            // 50 is below the acquisition minimum of 100.
            Assert.Equal("Valor de aquisição abaixo do mínimo da carteira", Sql("SELECT motivo_inelegibilidade FROM titulo WHERE numero_documento = @n", ("n", abaixo)));
            // 2000 is above the acquisition maximum of 1000.
            Assert.Equal("Valor de aquisição acima do máximo da carteira", Sql("SELECT motivo_inelegibilidade FROM titulo WHERE numero_documento = @n", ("n", acima)));
            // Nominal 99999 is ignored because that criterion is off, and acquisition 1000 equals
            // the maximum, so the bound is inclusive.
            Assert.Equal(true, Sql("SELECT elegivel FROM titulo WHERE numero_documento = @n", ("n", limite)));
        }

        [Fact]
        public void ImportacaoComTituloInvalidoNaoGuardaNada()
        {
            var carteira = NovaCarteira();
            var numero = NovoNumero();
            Post("api/Importacao/ImportacaoRecCessao", new { CnpjFundo = carteira.Cnpj, Dados = new[] { Titulo(numero, 5000, 4800) } });

            // One known and one unknown number in the same batch: the error must name the unknown
            // one and roll back the known one.
            var baixa = Post("api/Importacao/ImportacaoRecBaixa", new
            {
                CnpjFundo = carteira.Cnpj,
                Dados = new[] { new { NumeroDocumento = numero, DataPagamento = "2026-12-10", ValorPago = 1m }, new { NumeroDocumento = "NAO-EXISTE", DataPagamento = "2026-12-10", ValorPago = 1m } }
            });
            // A null NumeroDocumento makes the whole cessão fail, even though the first title is
            // valid.
            var cessao = Post("api/Importacao/ImportacaoRecCessao", new { CnpjFundo = carteira.Cnpj, Dados = new[] { Titulo(NovoNumero(), 1, 1), Titulo(null, 1, 1) } });

            Assert.Equal(HttpStatusCode.BadRequest, baixa.Status);
            Assert.Contains("NAO-EXISTE", (string)baixa.Corpo["Descricao"]);
            Assert.Equal(HttpStatusCode.BadRequest, cessao.Status);
            Assert.Contains("NumeroDocumento", (string)cessao.Corpo["Descricao"]);
            // The valid title in the failed baixa still has no payment, so nothing from that batch
            // was written.
            Assert.Equal(DBNull.Value, Sql("SELECT valor_pago FROM titulo WHERE numero_documento = @n", ("n", numero)));
            // Only the first cessão left an importacao row, so neither rejected batch created one.
            Assert.Equal(1L, Sql("SELECT count(*) FROM importacao WHERE id_carteira = @c", ("c", carteira.Id)));
        }

        [Fact]
        public void PedidosInvalidosRespondem400()
        {
            var carteira = NovaCarteira();
            // A null body fails before any field is looked at.
            Assert.Equal("Dados Enviados nulos ou inválidos", (string)Post("api/Importacao/ImportacaoRecCessao", null).Corpo["Descricao"]);
            Assert.Equal("Campo CnpjFundo inválido ou vazio", (string)Post("api/Importacao/ImportacaoRecBaixa", new { CnpjFundo = "" }).Corpo["Descricao"]);
            Assert.Equal("Dados inválido ou vazio", (string)Post("api/Importacao/ImportacaoRecCessao", new { CnpjFundo = carteira.Cnpj, Dados = new object[0] }).Corpo["Descricao"]);
            // Dados is present but the CNPJ matches no carteira, so the CNPJ lookup is checked
            // before the titles.
            var desconhecido = Post("api/Importacao/ImportacaoRecBaixa", new { CnpjFundo = "00000000000000", Dados = new[] { new { NumeroDocumento = "X" } } });
            Assert.Equal(HttpStatusCode.BadRequest, desconhecido.Status);
            Assert.Equal("Campo CnpjFundo não encontrado no REC", (string)desconhecido.Corpo["Descricao"]);
        }

        [Fact]
        public void SemCredenciaisValidasResponde401()
        {
            var carteira = NovaCarteira();
            var corpo = new { CnpjFundo = carteira.Cnpj, Dados = new[] { Titulo(NovoNumero(), 1, 1) } };

            // Cliente(null) sends no credentials, and the next call sends a wrong password for
            // user "rec".
            Assert.Equal(HttpStatusCode.Unauthorized, Post("api/Importacao/ImportacaoRecCessao", corpo, Cliente(null)).Status);
            Assert.Equal(HttpStatusCode.Unauthorized, Post("api/Importacao/ImportacaoRecCessao", corpo, Cliente("rec", "errada")).Status);
            // No importacao row may exist, so the 401 comes before any import work.
            Assert.Equal(0L, Sql("SELECT count(*) FROM importacao WHERE id_carteira = @c", ("c", carteira.Id)));
        }
    }
}
