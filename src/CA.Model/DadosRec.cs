/*
 * Carries REC title values in three shapes: typed figures calculated at a position date; the same
 * figures formatted as text for written-off titles, plus payment, fine and interest; and the
 * inputs of manual inclusion and manual write-off. Every typed value in DadosRecCalculadoModel is
 * nullable, so an absent figure is null rather than zero.
 */
using System;

namespace CA.Model
{
    /// <summary>
    /// Título do REC com os valores calculados na data de posição.
    /// </summary>
    public class DadosRecCalculadoModel
    {
        public DateTime? DataEmissaoTitulo { get; set; }
        public DateTime? DataAquisicaoTitulo { get; set; }
        public DateTime? DataVencimento { get; set; }
        public DateTime? DataPagamento { get; set; }
        public decimal? ValorNominal { get; set; }
        public decimal? ValorAquisicao { get; set; }
        public decimal? ValorPresente { get; set; }
        public decimal? ValorPresenteAtualizado { get; set; }
        public decimal? TaxaAACessao { get; set; }
        public decimal? TaxaAARecebivel { get; set; }
        public decimal? TaxaPeriodo { get; set; }
        public decimal? TaxaDia { get; set; }
        public decimal? ValorDiaDcAtualizado { get; set; }
        public decimal? ValorPDD { get; set; }
    }

    /// <summary>
    /// Título baixado, com os valores já formatados.
    /// </summary>
    public class DadosRecCalculadoBaixados
    {
        /// <summary>
        /// The position date exists only in this text form; DadosRecCalculadoModel has no matching
        /// typed field.
        /// </summary>
        public string DataPosString { get; set; }
        public string DataEmissaoTituloString { get; set; }
        public string DataAquisicaoTituloString { get; set; }
        public string DataVencimentoString { get; set; }
        public string DataPagamentoString { get; set; }
        public string ValorNominalString { get; set; }
        public string ValorAquisicaoString { get; set; }
        public string ValorPresenteString { get; set; }
        public string ValorPresenteAtualizadoString { get; set; }
        public string TaxaAACessaoString { get; set; }
        public string TaxaAARecebivelString { get; set; }
        public string TaxaPeriodoString { get; set; }
        public string TaxaDiaString { get; set; }
        public string ValorDiaDcAtualizadoString { get; set; }
        public string ValorPDDString { get; set; }
        /// <summary>
        /// Payment, fine and interest appear only in this class, not in DadosRecCalculadoModel.
        /// </summary>
        public string ValorPagoString { get; set; }
        public string ValorMultaString { get; set; }
        public string ValorJurosString { get; set; }
    }

    public class InclusaoManual
    {
        public string DataOperacaoString { get; set; }
        public string ValorNominalString { get; set; }
        public string ValorEmissaoString { get; set; }
        public string ValorAquisicaoString { get; set; }
        public string DataEmissaoString { get; set; }
        public string DataAquisicaoString { get; set; }
        public string DataVencimentoString { get; set; }
        /// <summary>
        /// The record type arrives already as descriptive text; InclusaoManualVM names it
        /// TipoRegistro.
        /// </summary>
        public string TipoRegistroDescricao { get; set; }
    }

    public class BaixaManual
    {
        public DateTime DataBaixa { get; set; }
        public decimal Valor { get; set; }
        public bool Quitacao { get; set; }
    }

    public class ContaCorrente
    {
        public bool ContaPrincipal { get; set; }
        /// <summary>
        /// Both flags are plain bools here; ContaCorrenteVM carries them as text.
        /// </summary>
        public bool IntegracaoBaixa { get; set; }
    }
}
