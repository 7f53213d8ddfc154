/*
 * Fetches a SQL text stored by name and runs it on the same connection with the caller's
 * parameters, loading all resulting rows into a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CA.Negocio
{
    /// <summary>
    /// Executa as consultas cadastradas por nome na tabela consulta_dinamica, com os parâmetros recebidos.
    /// </summary>
    public class QueryRecNegocio
    {
        public DataTable ConsultaExecucaoDinamica(string nomeConsulta, Dictionary<string, object> parametros)
        {
            using (var conexao = AcessoDados.AbrirConexao())
            {
                // A missing row gives null, and the as cast also turns NULL or non-text values
                // into null, so both cases throw.
                var sql = AcessoDados.Comando(conexao, "SELECT sql FROM consulta_dinamica WHERE nome = @nome", ("nome", nomeConsulta)).ExecuteScalar() as string;
                if (sql == null)
                    throw new Exception($"Consulta '{nomeConsulta}' não cadastrada.");

                var tabela = new DataTable();
                // The dictionary keys become the parameter names.
                using (var leitor = AcessoDados.Comando(conexao, sql, parametros.Select(p => (p.Key, p.Value)).ToArray()).ExecuteReader())
                    tabela.Load(leitor);
                return tabela;
            }
        }
    }
}
