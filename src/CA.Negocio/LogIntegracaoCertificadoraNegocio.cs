/*
 * Inserts one certificadora log row per call from the log's seven fields, without checking the
 * affected row count.
 */
using CA.Model;

namespace CA.Negocio
{
    public class LogIntegracaoCertificadoraNegocio
    {
        public void Criar(LogIntegracaoCertificadora log)
        {
            AcessoDados.Executar(
                "INSERT INTO log_integracao_certificadora (guid, id_header, metodo, certificadora, layout, data, dados) " +
                "VALUES (@guid, @idHeader, @metodo, @certificadora, @layout, @data, @dados)",
                ("guid", log.Guid), ("idHeader", log.IdHeader), ("metodo", log.Metodo), ("certificadora", log.Certificadora),
                ("layout", log.Layout), ("data", log.Data), ("dados", log.Dados));
        }
    }
}
