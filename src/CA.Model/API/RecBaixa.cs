using System;
using System.Collections.Generic;

namespace CA.Model.API.Importacao.PadraoRecBaixa
{
    /// <summary>
    /// Arquivo Rec Baixa enviado pela API: os pagamentos dos títulos do fundo.
    /// </summary>
    public class RecBaixa
    {
        public string CnpjFundo { get; set; }
        public List<RecBaixaDados> Dados { get; set; }
    }

    public class RecBaixaDados
    {
        public string NumeroDocumento { get; set; }
        public DateTime DataPagamento { get; set; }
        public decimal ValorPago { get; set; }
    }
}
