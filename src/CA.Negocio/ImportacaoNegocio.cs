/*
 * Serves three operations on one import of a carteira: finding the latest import of a layout that
 * holds a document, counting the eligibility of an import's títulos, and approving the workflow.
 * The reads reuse ConciliacaoNegocio's columns and LerTitulo, so rows come back in the conciliação
 * shape. Each operation checks the carteira and layout together with the id, so a mismatch finds
 * nothing: the reads return null and the approval throws.
 */
using CA.Model.ViewModel;
using System;
using System.Linq;

namespace CA.Negocio
{
    /// <summary>
    /// Consultas e workflow das importações. Um título pertence à importação de cessão que o trouxe
    /// (id_importacao) e à de baixa que o pagou (id_importacao_baixa).
    /// </summary>
    public class ImportacaoNegocio
    {
        /// <summary>
        /// The OR gives a título one row for each import it is linked to, cessão and baixa, so a
        /// filter on i selects títulos through either link.
        /// </summary>
        private const string TitulosDaImportacao = "titulo t JOIN importacao i ON i.id = t.id_importacao OR i.id = t.id_importacao_baixa";

        public IntegracaoContraparteRecViewModel ConsultaUltimaImportacaoRecContraparte(int idCarteira, string numeroDocumento, string layoutArquivo)
        {
            // Rows are newest first, with id breaking ties. No match gives null, for example a
            // título with no baixa asked for under the baixa layout.
            return AcessoDados.Consultar(
                "SELECT " + ConciliacaoNegocio.ColunasTitulo + ", i.nome_arquivo, i.usuario, i.data_importacao FROM " + TitulosDaImportacao +
                " WHERE i.id_carteira = @idCarteira AND i.layout = @layout AND t.numero_documento = @numeroDocumento " +
                "ORDER BY i.data_importacao DESC, i.id DESC LIMIT 1",
                l =>
                {
                    var importacao = ConciliacaoNegocio.LerTitulo(l, new IntegracaoContraparteRecViewModel());
                    importacao.NomeArquivo = l.Valor<string>("nome_arquivo");
                    importacao.Usuario = l.Valor<string>("usuario");
                    importacao.DataImportacao = l.Valor<DateTime>("data_importacao");
                    return importacao;
                },
                ("idCarteira", idCarteira), ("layout", layoutArquivo), ("numeroDocumento", numeroDocumento)).FirstOrDefault();
        }

        public ElegibilidadeConciliacaoContraparteRecViewModel ConsultaStatusElegibilidadeImportacao(int idCarteira, int idHeader, string layoutArquivo)
        {
            // This checks first that the import exists for this carteira and layout, because the
            // título query below filters on the id alone.
            var importacao = AcessoDados.Consultar("SELECT id FROM importacao WHERE id = @id AND id_carteira = @idCarteira AND layout = @layout",
                l => l.Valor<int>("id"), ("id", idHeader), ("idCarteira", idCarteira), ("layout", layoutArquivo));
            if (!importacao.Any())
                return null;

            var titulos = AcessoDados.Consultar(
                "SELECT " + ConciliacaoNegocio.ColunasTitulo + " FROM " + TitulosDaImportacao + " WHERE i.id = @id ORDER BY t.id",
                l => ConciliacaoNegocio.LerTitulo(l, new ConciliacaoContraparteRecViewModel()), ("id", idHeader));
            // The eligible count is total minus ineligible: two títulos with one not elegível give
            // 2, 1 and 1. An import without títulos gives zeros and an empty list.
            var inelegiveis = titulos.Where(t => !t.Elegivel).ToList();
            return new ElegibilidadeConciliacaoContraparteRecViewModel
            {
                IdImportacao = idHeader,
                QuantidadeTitulos = titulos.Count,
                QuantidadeElegiveis = titulos.Count - inelegiveis.Count,
                QuantidadeInelegiveis = inelegiveis.Count,
                Inelegiveis = inelegiveis
            };
        }

        public void AtualizarWorkflowImportacaoRecContraparte(int idCarteira, string login, string layoutArquivo, int idHeader)
        {
            // Repeating the approval rewrites the login and time and still counts one row. Zero
            // rows means no import matched all three keys.
            var atualizadas = AcessoDados.Executar(
                "UPDATE importacao SET status_workflow = 'Aprovado', login_aprovacao = @login, data_aprovacao = now() " +
                "WHERE id = @id AND id_carteira = @idCarteira AND layout = @layout",
                ("login", login), ("id", idHeader), ("idCarteira", idCarteira), ("layout", layoutArquivo));
            if (atualizadas == 0)
                throw new Exception($"Importação {idHeader} não encontrada para a carteira {idCarteira} e o layout {layoutArquivo}.");
        }
    }
}
