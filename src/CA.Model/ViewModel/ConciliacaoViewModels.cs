using System;
using System.Collections.Generic;

namespace CA.Model.ViewModel
{
    /// <summary>
    /// Um título de uma importação, com a sua baixa quando já foi pago.
    /// </summary>
    public class ConciliacaoContraparteRecViewModel
    {
        public int IdImportacao { get; set; }
        public string Layout { get; set; }
        public string StatusWorkflow { get; set; }
        public string NumeroDocumento { get; set; }
        public string CpfCnpjSacado { get; set; }
        public string NomeSacado { get; set; }
        public DateTime DataVencimento { get; set; }
        public decimal ValorNominal { get; set; }
        public decimal ValorAquisicao { get; set; }
        public bool Elegivel { get; set; }
        public string MotivoInelegibilidade { get; set; }
        public DateTime? DataPagamento { get; set; }
        public decimal? ValorPago { get; set; }
    }

    /// <summary>
    /// A última importação que traz um título, com os dados desse título.
    /// </summary>
    public class IntegracaoContraparteRecViewModel : ConciliacaoContraparteRecViewModel
    {
        public string NomeArquivo { get; set; }
        public string Usuario { get; set; }
        public DateTime DataImportacao { get; set; }
    }

    /// <summary>
    /// Resumo da elegibilidade dos títulos de uma importação.
    /// </summary>
    public class ElegibilidadeConciliacaoContraparteRecViewModel
    {
        public int IdImportacao { get; set; }
        public int QuantidadeTitulos { get; set; }
        public int QuantidadeElegiveis { get; set; }
        public int QuantidadeInelegiveis { get; set; }
        public List<ConciliacaoContraparteRecViewModel> Inelegiveis { get; set; }
    }
}
