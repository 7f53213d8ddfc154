/*
 * Carries the portfolio key, file name and user that CriarImportacao writes into each new
 * importacao row.
 */
namespace CA.Model.Importacao
{
    public class ImportacaoDTO
    {
        public int IdCarteira { get; set; }
        public string NomeArquivo { get; set; }
        public string Usuario { get; set; }
    }
}
