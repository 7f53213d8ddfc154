/*
 * Lists the títulos that cessão imports brought into a carteira on one day, with any payment
 * recorded on each, ordered by título id. ColunasTitulo and LerTitulo must stay in step, because
 * LerTitulo reads exactly those columns by name and ImportacaoNegocio reuses both.
 */
using CA.Model.ViewModel;
using Npgsql;
using System;
using System.Collections.Generic;

namespace CA.Negocio
{
    public class ConciliacaoNegocio
    {
        /// <summary>
        /// As colunas de um título e da sua importação que LerTitulo lê (aliases i = importacao, t = titulo).
        /// </summary>
        internal const string ColunasTitulo =
            "i.id, i.layout, i.status_workflow, t.numero_documento, t.cpf_cnpj_sacado, t.nome_sacado, t.data_vencimento, " +
            "t.valor_nominal, t.valor_aquisicao, t.elegivel, t.motivo_inelegibilidade, t.data_pagamento, t.valor_pago";

        /// <summary>
        /// Os títulos da carteira que entraram por importações de cessão no dia consultado, com a baixa de cada um.
        /// </summary>
        public List<ConciliacaoContraparteRecViewModel> ConsultaConciliacaoRecContraparte(int idCarteira, DateTime dataConsulta)
        {
            // Casting both the timestamp and the parameter to date makes any hour of that day
            // match. The fixed cessão layout keeps baixa imports out, while the payment columns
            // still come from the título row itself.
            return AcessoDados.Consultar(
                "SELECT " + ColunasTitulo + " FROM titulo t JOIN importacao i ON i.id = t.id_importacao " +
                "WHERE i.id_carteira = @idCarteira AND i.layout = 'LayoutRecPadraoCessao' AND i.data_importacao::date = @dataConsulta::date " +
                "ORDER BY t.id",
                l => LerTitulo(l, new ConciliacaoContraparteRecViewModel()),
                ("idCarteira", idCarteira), ("dataConsulta", dataConsulta));
        }

        /// <summary>
        /// This is generic so a caller can pass a subclass and then add its own fields to the same
        /// object. IdImportacao takes i.id, which is the import the query joined and not
        /// necessarily the cessão.
        /// </summary>
        internal static T LerTitulo<T>(NpgsqlDataReader l, T titulo) where T : ConciliacaoContraparteRecViewModel
        {
            titulo.IdImportacao = l.Valor<int>("id");
            titulo.Layout = l.Valor<string>("layout");
            titulo.StatusWorkflow = l.Valor<string>("status_workflow");
            titulo.NumeroDocumento = l.Valor<string>("numero_documento");
            titulo.CpfCnpjSacado = l.Valor<string>("cpf_cnpj_sacado");
            titulo.NomeSacado = l.Valor<string>("nome_sacado");
            titulo.DataVencimento = l.Valor<DateTime>("data_vencimento");
            titulo.ValorNominal = l.Valor<decimal>("valor_nominal");
            titulo.ValorAquisicao = l.Valor<decimal>("valor_aquisicao");
            titulo.Elegivel = l.Valor<bool>("elegivel");
            titulo.MotivoInelegibilidade = l.Valor<string>("motivo_inelegibilidade");
            // These are nullable because a título with no baixa has NULL payment columns.
            titulo.DataPagamento = l.Valor<DateTime?>("data_pagamento");
            titulo.ValorPago = l.Valor<decimal?>("valor_pago");
            return titulo;
        }
    }
}
