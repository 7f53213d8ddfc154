/*
 * Applies webhook events to títulos found by document number: one event sets a document's
 * completion date, and the other sets the duplicata status of each document in a batch.
 */
using CA.Model.API.Integracao.Grafeno.Responses.WebHooks.Duplicatas;
using System;

namespace CA.Negocio
{
    /// <summary>
    /// Eventos dos webhooks da Grafeno sobre os títulos.
    /// </summary>
    public class IntegracaoCnab444Negocio
    {
        public void ReceberIntegracaoDocumentoGrafeno(DocumentoConcluidoWebHookGrafeno documento)
        {
            // This updates every título with that number, and an unknown number throws.
            var atualizados = AcessoDados.Executar("UPDATE titulo SET data_documento_concluido = @dataConclusao WHERE numero_documento = @numeroDocumento",
                ("dataConclusao", documento.DataConclusao), ("numeroDocumento", documento.NumeroDocumento));
            if (atualizados == 0)
                throw new Exception($"Título {documento.NumeroDocumento} não encontrado.");
        }

        public void ReceberIntegracaoStatusDuplicatasGrafeno(StatusDuplicataWebHookGrafeno model)
        {
            // The whole batch uses one connection and one transaction. An unknown number throws
            // before Commit, and disposing the uncommitted transaction rolls back the statuses
            // already set.
            using (var conexao = AcessoDados.AbrirConexao())
            using (var transacao = conexao.BeginTransaction())
            {
                foreach (var duplicata in model.Duplicatas)
                {
                    var atualizados = AcessoDados.Comando(conexao, "UPDATE titulo SET status_duplicata = @status WHERE numero_documento = @numeroDocumento",
                        ("status", duplicata.Status), ("numeroDocumento", duplicata.NumeroDocumento)).ExecuteNonQuery();
                    if (atualizados == 0)
                        throw new Exception($"Título {duplicata.NumeroDocumento} não encontrado: nenhum status foi atualizado.");
                }
                transacao.Commit();
            }
        }
    }
}
