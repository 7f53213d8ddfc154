/*
 * Holds one portfolio's settings: its identity, dates, approval-workflow switches and eligibility
 * criteria. Most criteria are an enabling bool paired with a nullable limit. In the import code,
 * Id selects the titles that a write-off may settle. Three of the flag and limit pairs decide
 * whether an assigned title is stored as eligible.
 */
using System;

namespace CA.Model
{
    /// <summary>
    /// Carteira (fundo) do REC, identificada pelo CNPJ, com os seus critérios de elegibilidade.
    /// </summary>
    public class CarteiraModel
    {
        /// <summary>
        /// Compared with titulo.id_carteira in the write-off UPDATE; the assignment import stores
        /// ImportacaoDTO.IdCarteira instead and never compares it with this Id.
        /// </summary>
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Cnpj { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataTransferencia { get; set; }
        public int TipoCarteira { get; set; }
        public decimal? PercentualEsperado { get; set; }
        public bool Ativo { get; set; }
        public bool HabilitarWorkFlowAprovacao { get; set; }
        public bool? HabilitarAprovacaoConsultor { get; set; }
        public bool HabilitarAprovacaoGestor { get; set; }
        public bool HabilitarAprovacaoAdmin { get; set; }
        public bool HabilitarCriterioElegibilidade { get; set; }
        public bool HabilitarElegibilidadeCedente { get; set; }
        public bool HabilitarElegibilidadeSacado { get; set; }
        public bool HabilitarElegibilidadeInadiplencia { get; set; }
        public bool HabilitarElegibilidadePrazoVencimentoMaximo { get; set; }
        public bool HabilitarElegibilidadePrazoVencimentoMinimo { get; set; }
        public bool HabilitarElegibilidadeConcentracaoTipoTitulo { get; set; }
        public bool HabilitarElegibilidadeTaxaCessao { get; set; }
        /// <summary>
        /// Checked by MotivoInelegibilidade with ElegibilidadeValorNominalMaximo; when the flag is
        /// true but the limit is null, the lifted comparison is false, so no title fails this
        /// criterion.
        /// </summary>
        public bool HabilitarElegibilidadeValorNominalMaximo { get; set; }
        public bool HabilitarElegibilidadeValorAquisicaoMaximo { get; set; }
        public bool HabilitarElegibilidadeCadastroCedente { get; set; }
        public bool HabilitarElegibilidadeCadastroSacado { get; set; }
        public bool HabilitarElegibilidadeNumeroDocumento { get; set; }
        public bool HabilitarCertificadora { get; set; }
        public bool HabilitarElegibilidadeValorAquisicaoMinimo { get; set; }
        public decimal? ElegibilidadeCedente { get; set; }
        public decimal? ElegibilidadeSacado { get; set; }
        public decimal? ElegibilidadeConcentracaoTipoTitulo { get; set; }
        public decimal? ElegibilidadeTaxaCessaoMinima { get; set; }
        public decimal? ElegibilidadeTaxaCessaoMaxima { get; set; }
        public decimal? ElegibilidadeValorNominalMaximo { get; set; }
        public decimal? ElegibilidadeValorAquisicaoMaximo { get; set; }
        public decimal? ElegibilidadeValorAquisicaoMinimo { get; set; }
        public decimal? ElegibilidadeValorNominalMinimo { get; set; }
    }
}
