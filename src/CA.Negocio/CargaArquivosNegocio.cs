/*
 * Loads the Rec Cessão and Rec Baixa payloads into the importacao and titulo tables. Each method
 * opens one connection and transaction, inserts an importacao row through CriarImportacao, then
 * handles each item of Dados. Any exception skips Commit, and disposing the transaction rolls back
 * the importacao row along with every row already written.
 */
using CA.Model;
using CA.Model.API.Importacao.PadraoRecBaixa;
using CA.Model.API.Importacao.PadraoRecCessao;
using CA.Model.Importacao;
using Npgsql;
using System;
using System.Collections.Generic;

namespace CA.Negocio
{
    /// <summary>
    /// Importação dos arquivos Rec Cessão e Rec Baixa: cada arquivo entra inteiro, numa transação, ou não entra.
    /// </summary>
    public class CargaArquivosNegocio
    {
        /// <summary>
        /// A null Dados throws in the foreach after the importacao row is created, so nothing is
        /// kept; an empty list commits an importacao with no titles.
        /// </summary>
        public void ImportarLayoutRecPadraoCessaoApi(ImportacaoDTO importacao, RecCessao recCessao, CarteiraModel carteira)
        {
            using (var conexao = AcessoDados.AbrirConexao())
            using (var transacao = conexao.BeginTransaction())
            {
                var idImportacao = CriarImportacao(conexao, importacao, "LayoutRecPadraoCessao");
                foreach (var titulo in recCessao.Dados)
                {
                    // Throwing here skips Commit, so earlier titles of the same file are rolled
                    // back too.
                    if (string.IsNullOrEmpty(titulo.NumeroDocumento))
                        throw new Exception("Título sem NumeroDocumento: a importação foi cancelada.");

                    var motivo = MotivoInelegibilidade(titulo, carteira);
                    // The row takes its portfolio from importacao.IdCarteira, while the
                    // eligibility limits come from the carteira argument.
                    AcessoDados.Comando(conexao,
                        "INSERT INTO titulo (id_importacao, id_carteira, numero_documento, cpf_cnpj_sacado, nome_sacado, data_vencimento, " +
                        "valor_nominal, valor_aquisicao, elegivel, motivo_inelegibilidade) VALUES (@idImportacao, @idCarteira, " +
                        "@numeroDocumento, @cpfCnpjSacado, @nomeSacado, @dataVencimento, @valorNominal, @valorAquisicao, @elegivel, @motivo)",
                        ("idImportacao", idImportacao), ("idCarteira", importacao.IdCarteira), ("numeroDocumento", titulo.NumeroDocumento),
                        ("cpfCnpjSacado", titulo.CpfCnpjSacado), ("nomeSacado", titulo.NomeSacado), ("dataVencimento", titulo.DataVencimento),
                        ("valorNominal", titulo.ValorNominal), ("valorAquisicao", titulo.ValorAquisicao), ("elegivel", motivo == null),
                        ("motivo", motivo)).ExecuteNonQuery();
                }
                transacao.Commit();
            }
        }

        public void ImportarLayoutRecPadraoBaixaApi(ImportacaoDTO importacao, RecBaixa recBaixa, CarteiraModel carteira)
        {
            using (var conexao = AcessoDados.AbrirConexao())
            using (var transacao = conexao.BeginTransaction())
            {
                var idImportacao = CriarImportacao(conexao, importacao, "LayoutRecPadraoBaixa");
                foreach (var baixa in recBaixa.Dados)
                {
                    // Matches by carteira.Id and document number, and only rows whose
                    // data_pagamento is still null, so this import never pays a title twice.
                    var baixados = AcessoDados.Comando(conexao,
                        "UPDATE titulo SET data_pagamento = @dataPagamento, valor_pago = @valorPago, id_importacao_baixa = @idImportacao " +
                        "WHERE id_carteira = @idCarteira AND numero_documento = @numeroDocumento AND data_pagamento IS NULL",
                        ("dataPagamento", baixa.DataPagamento), ("valorPago", baixa.ValorPago), ("idImportacao", idImportacao),
                        ("idCarteira", carteira.Id), ("numeroDocumento", baixa.NumeroDocumento)).ExecuteNonQuery();
                    // Zero rows means no open title: the number is unknown, already paid, or
                    // repeated earlier in this file. Example: document A listed twice; the first
                    // UPDATE sets its payment, the second matches 0 rows, and the whole file rolls
                    // back. Two open titles sharing a number both get updated, since only 0 is
                    // rejected.
                    if (baixados == 0)
                        throw new Exception($"Título {baixa.NumeroDocumento} não encontrado em aberto na carteira: a importação foi cancelada.");
                }
                transacao.Commit();
            }
        }

        private static int CriarImportacao(NpgsqlConnection conexao, ImportacaoDTO importacao, string layout)
        {
            // ExecuteScalar returns the RETURNING id as object, and the (int) unboxing cast needs
            // an int4 column.
            return (int)AcessoDados.Comando(conexao,
                "INSERT INTO importacao (id_carteira, layout, nome_arquivo, usuario, data_importacao, status_workflow) " +
                "VALUES (@idCarteira, @layout, @nomeArquivo, @usuario, now(), 'Pendente') RETURNING id",
                ("idCarteira", importacao.IdCarteira), ("layout", layout), ("nomeArquivo", importacao.NomeArquivo),
                ("usuario", importacao.Usuario)).ExecuteScalar();
        }

        /// <summary>
        /// Os critérios de valor da carteira que estão habilitados e que o título não cumpre; null quando é elegível.
        /// </summary>
        private static string MotivoInelegibilidade(RecCessaoDados titulo, CarteiraModel carteira)
        {
            var motivos = new List<string>();
            // With a maximum of 1000 and ValorNominal 1500 this adds the nominal reason; a null
            // limit makes the lifted comparison false, so that criterion is skipped.
            if (carteira.HabilitarElegibilidadeValorNominalMaximo && titulo.ValorNominal > carteira.ElegibilidadeValorNominalMaximo)
                motivos.Add("Valor nominal acima do máximo da carteira");
            if (carteira.HabilitarElegibilidadeValorAquisicaoMinimo && titulo.ValorAquisicao < carteira.ElegibilidadeValorAquisicaoMinimo)
                motivos.Add("Valor de aquisição abaixo do mínimo da carteira");
            if (carteira.HabilitarElegibilidadeValorAquisicaoMaximo && titulo.ValorAquisicao > carteira.ElegibilidadeValorAquisicaoMaximo)
                motivos.Add("Valor de aquisição acima do máximo da carteira");
            // Example: nominal 1500 over a maximum of 1000 and acquisition 900 under a minimum of
            // 950 give both texts joined by "; ". No reasons give null, which the caller stores
            // with elegivel true.
            return motivos.Count == 0 ? null : string.Join("; ", motivos);
        }
    }
}
