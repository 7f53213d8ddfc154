/*
 * Builds an HttpClient whose handler is an HttpServer over the site's own registration, so
 * requests run through the Web API pipeline without a socket. Post and Get block on the call and
 * return the status with the body parsed as JSON. NovaCarteira, NovoNumero and Sql write rows
 * directly, and unique CNPJs and document numbers keep each test's rows apart in the shared
 * database.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using System;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http;

namespace ValsaVo.UI.API.Tests
{
    /// <summary>
    /// The API in memory (WebApiConfig and SwaggerConfig, as Application_Start joins them) and the test database.
    /// </summary>
    internal static class Api
    {
        public static HttpClient Cliente(string usuario = "rec", string senha = "rec-senha")
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            SwaggerConfig.Register(config);
            var cliente = new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/") };
            // Passing null for the user sends no Authorization header, so a test can call the API
            // without credentials.
            if (usuario != null)
                cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                    Convert.ToBase64String(Encoding.UTF8.GetBytes(usuario + ":" + senha)));
            return cliente;
        }

        public static (HttpStatusCode Status, JToken Corpo) Post(string url, object corpo, HttpClient cliente = null)
        {
            // A null body is sent as empty content, not as the JSON text null.
            var conteudo = new StringContent(corpo == null ? "" : JsonConvert.SerializeObject(corpo), Encoding.UTF8, "application/json");
            // Without a cliente, each call builds a new in-memory API with the default
            // credentials.
            return Ler((cliente ?? Cliente()).PostAsync(url, conteudo).Result);
        }

        public static (HttpStatusCode Status, JToken Corpo) Get(string url)
        {
            return Ler(Cliente().GetAsync(url).Result);
        }

        private static (HttpStatusCode, JToken) Ler(HttpResponseMessage resposta)
        {
            var texto = resposta.Content.ReadAsStringAsync().Result;
            // An empty body gives a null Corpo rather than a parse error.
            return (resposta.StatusCode, texto == "" ? null : JToken.Parse(texto));
        }

        /// <summary>A new carteira with a CNPJ of its own and the given value criteria (flag, value).</summary>
        public static (int Id, string Cnpj) NovaCarteira(bool nominalMaximo = true, decimal? valorNominalMaximo = 10000,
            bool aquisicaoMinimo = false, decimal? valorAquisicaoMinimo = null, bool aquisicaoMaximo = false, decimal? valorAquisicaoMaximo = null)
        {
            // The first 14 of a GUID's 32 hex digits give a CNPJ-length value that is unique per
            // call.
            var cnpj = Guid.NewGuid().ToString("N").Substring(0, 14);
            // RETURNING id makes ExecuteScalar yield the new id. By default only the nominal
            // maximum is enabled, at 10000.
            var id = (int)Sql("INSERT INTO carteira (nome, cnpj, habilitar_elegibilidade_valor_nominal_maximo, elegibilidade_valor_nominal_maximo, " +
                "habilitar_elegibilidade_valor_aquisicao_minimo, elegibilidade_valor_aquisicao_minimo, habilitar_elegibilidade_valor_aquisicao_maximo, " +
                "elegibilidade_valor_aquisicao_maximo) VALUES ('Fundo de teste', @cnpj, @hnm, @nm, @hamin, @amin, @hamax, @amax) RETURNING id",
                ("cnpj", cnpj), ("hnm", nominalMaximo), ("nm", valorNominalMaximo), ("hamin", aquisicaoMinimo), ("amin", valorAquisicaoMinimo),
                ("hamax", aquisicaoMaximo), ("amax", valorAquisicaoMaximo));
            return (id, cnpj);
        }

        public static string NovoNumero() => "DOC-" + Guid.NewGuid().ToString("N").Substring(0, 10);

        public static object Titulo(string numero, decimal valorNominal, decimal valorAquisicao) => new
        {
            NumeroDocumento = numero, CpfCnpjSacado = "12345678909", NomeSacado = "Sacado", DataVencimento = "2027-03-01",
            ValorNominal = valorNominal, ValorAquisicao = valorAquisicao
        };

        public static object Sql(string sql, params (string Nome, object Valor)[] parametros)
        {
            using (var conexao = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["REC"].ConnectionString))
            {
                conexao.Open();
                var comando = new NpgsqlCommand(sql, conexao);
                foreach (var p in parametros)
                    comando.Parameters.AddWithValue(p.Nome, p.Valor ?? DBNull.Value);
                // This gives the first column of the first row, or null when nothing comes back,
                // as for an INSERT without RETURNING.
                return comando.ExecuteScalar();
            }
        }
    }
}
