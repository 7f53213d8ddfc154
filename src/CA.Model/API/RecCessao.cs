using System;
using System.Collections.Generic;

namespace CA.Model.API.Importacao.PadraoRecCessao
{
    /// <summary>
    /// Arquivo Rec Cessão enviado pela API: os títulos cedidos ao fundo.
    /// </summary>
    public class RecCessao
    {
        public string CnpjFundo { get; set; }
        public List<RecCessaoDados> Dados { get; set; }
    }

    public class RecCessaoDados
    {
        public string NumeroDocumento { get; set; }
        public string CpfCnpjSacado { get; set; }
        public string NomeSacado { get; set; }
        public DateTime DataVencimento { get; set; }
        public decimal ValorNominal { get; set; }
        public decimal ValorAquisicao { get; set; }
    }
}
