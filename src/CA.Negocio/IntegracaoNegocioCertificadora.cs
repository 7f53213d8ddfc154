namespace CA.Negocio
{
    /// <summary>
    /// Retorno da certificadora sobre uma importação.
    /// </summary>
    public class IntegracaoNegocioCertificadora
    {
        /// <summary>
        /// Grava o retorno na importação do fundo; devolve "" quando gravou, senão a mensagem do que falta.
        /// </summary>
        public string AtualizarRetornoModeloFromtis(int id, string dataRetorno, string cnpjFundo)
        {
            var carteira = new CarteiraNegocio().GetCarteiraByCnpj(cnpjFundo);
            if (carteira == null)
                return $"Fundo {cnpjFundo} não encontrado no REC.";

            var atualizadas = AcessoDados.Executar("UPDATE importacao SET retorno_certificadora = @dataRetorno WHERE id = @id AND id_carteira = @idCarteira",
                ("dataRetorno", dataRetorno), ("id", id), ("idCarteira", carteira.Id));
            return atualizadas == 0 ? $"Importação {id} não encontrada para o fundo {cnpjFundo}." : "";
        }
    }
}
