/*
 * Opens a new PostgreSQL connection for each use and builds commands from name and value pairs.
 * Executar and Consultar open and close their own connection on each call. Code that needs a
 * transaction, such as CargaArquivosNegocio, opens the connection itself and passes it to Comando.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.Configuration;

namespace CA.Negocio
{
    /// <summary>
    /// Conexões e comandos do banco do REC (connection string "REC"), usados por todas as classes de negócio.
    /// Os valores vão sempre como parâmetros.
    /// </summary>
    internal static class AcessoDados
    {
        public static NpgsqlConnection AbrirConexao()
        {
            // If the REC entry is missing, ConnectionStrings returns null and this line throws
            // NullReferenceException.
            var conexao = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["REC"].ConnectionString);
            conexao.Open();
            return conexao;
        }

        public static NpgsqlCommand Comando(NpgsqlConnection conexao, string sql, params (string Nome, object Valor)[] parametros)
        {
            var comando = new NpgsqlCommand(sql, conexao);
            foreach (var parametro in parametros)
                comando.Parameters.AddWithValue(parametro.Nome, parametro.Valor ?? DBNull.Value);
            return comando;
        }

        public static int Executar(string sql, params (string Nome, object Valor)[] parametros)
        {
            using (var conexao = AbrirConexao())
                return Comando(conexao, sql, parametros).ExecuteNonQuery();
        }

        public static List<T> Consultar<T>(string sql, Func<NpgsqlDataReader, T> ler, params (string Nome, object Valor)[] parametros)
        {
            var lista = new List<T>();
            using (var conexao = AbrirConexao())
            using (var leitor = Comando(conexao, sql, parametros).ExecuteReader())
            {
                while (leitor.Read())
                    lista.Add(ler(leitor));
            }
            return lista;
        }

        public static T Valor<T>(this NpgsqlDataReader leitor, string coluna)
        {
            var valor = leitor[coluna];
            // DBNull gives default(T), for example 0 for int or null for string. Otherwise the
            // cast unboxes, so T must match the column's type exactly: an int4 column read as long
            // throws InvalidCastException.
            return valor is DBNull ? default(T) : (T)valor;
        }
    }
}
