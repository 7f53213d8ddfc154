/*
 * Defines the API's output shapes, each a string-only counterpart of a CA.Model class, so
 * booleans, numbers, Guids and dates are all carried as text. Most property names equal the
 * model's name with a String or Descricao suffix removed. The notes at each class say where names
 * differ or where a model field has no counterpart.
 */
namespace CA.Model.ViewModel.API
{
    // View models da API: cada valor já vem formatado como texto pelo EntityToViewModelProfile.
    public class CedenteVM
    {
        public string Guid { get; set; }
        public string Nome { get; set; }
        public string TipoPessoa { get; set; }
        public string CpfCnpj { get; set; }
        public string DataConstituicao { get; set; }
        public string DataCadastroItem { get; set; }
        /// <summary>
        /// CedenteModel has both DataVencimento and DataVencimentoString; this class has a single
        /// field for the two.
        /// </summary>
        public string DataVencimento { get; set; }
        public string Cnae { get; set; }
        public string Cep { get; set; }
        public string Endereco { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        public string Pais { get; set; }
        public string AtividadePrincipal { get; set; }
        public string Status { get; set; }
        public string Observacao { get; set; }
        public string UsuarioCadastro { get; set; }
        public string DataCadastro { get; set; }
        public string UsuarioAlteracao { get; set; }
        public string DataAlteracao { get; set; }
        /// <summary>
        /// InscricaoEstadualIsento is a bool in CedenteModel and a string here, as is IdCarteira,
        /// which is an int there.
        /// </summary>
        public string InscricaoEstadualIsento { get; set; }
        public string InscricaoEstadual { get; set; }
        public string InscricaoMunicipal { get; set; }
        public string Email { get; set; }
        public string Porte { get; set; }
        public string TipoSociedade { get; set; }
        public string IdCarteira { get; set; }
        public string GrupoEconomico { get; set; }
        public string NmCarteira { get; set; }
    }

    /// <summary>
    /// Mirrors RepresentanteCedenteModel, but each signing permission is one string where the model
    /// has both a bool? and a Descricao text, and Tipo stands for TipoString.
    /// </summary>
    public class RepresentanteCedenteVM
    {
        public string Guid { get; set; }
        public string CedenteId { get; set; }
        public string Nome { get; set; }
        public string Cpf { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        public string Participacao { get; set; }
        public string Complemento { get; set; }
        public string AssinaSozinho { get; set; }
        public string AssinaTermoCessao { get; set; }
        public string AssinaPorEndosso { get; set; }
        public string EmiteDuplicata { get; set; }
        public string Tipo { get; set; }
        public string DataVencimento { get; set; }
        public string NomeDocumento { get; set; }
    }

    /// <summary>
    /// Mirrors ContaBancariaCedenteModel; the model's bool ContaPrincipal and its
    /// ContaPrincipalString both correspond to the one ContaPrincipal field here.
    /// </summary>
    public class ContaBancariaCedenteVM
    {
        public string Guid { get; set; }
        public string CedenteId { get; set; }
        public string Banco { get; set; }
        public string Agencia { get; set; }
        public string NumeroConta { get; set; }
        public string ContaPrincipal { get; set; }
        public string Observacao { get; set; }
    }

    /// <summary>
    /// Descricao has no equal in DocumentoCedenteModel, which has Nome instead, and DataInclusao
    /// corresponds to both the model's DateTime and its DataInclusaoString.
    /// </summary>
    public class DocumentoCedenteVM
    {
        public string Guid { get; set; }
        public string CedenteId { get; set; }
        public string Descricao { get; set; }
        public string NomeDocumento { get; set; }
        public string DataInclusao { get; set; }
    }

    /// <summary>
    /// Mirrors CarteiraModel from DataInicio onward; Id, Nome and Cnpj have no counterpart here, so
    /// these fields alone do not tell which portfolio they describe.
    /// </summary>
    public class CarteiraVM
    {
        public string DataInicio { get; set; }
        public string DataTransferencia { get; set; }
        public string TipoCarteira { get; set; }
        public string PercentualEsperado { get; set; }
        public string Ativo { get; set; }
        public string HabilitarWorkFlowAprovacao { get; set; }
        public string HabilitarAprovacaoConsultor { get; set; }
        public string HabilitarAprovacaoGestor { get; set; }
        public string HabilitarAprovacaoAdmin { get; set; }
        public string HabilitarCriterioElegibilidade { get; set; }
        public string HabilitarElegibilidadeCedente { get; set; }
        public string HabilitarElegibilidadeSacado { get; set; }
        public string HabilitarElegibilidadeInadiplencia { get; set; }
        public string HabilitarElegibilidadePrazoVencimentoMaximo { get; set; }
        public string HabilitarElegibilidadePrazoVencimentoMinimo { get; set; }
        public string HabilitarElegibilidadeConcentracaoTipoTitulo { get; set; }
        public string HabilitarElegibilidadeTaxaCessao { get; set; }
        public string HabilitarElegibilidadeValorNominalMaximo { get; set; }
        public string HabilitarElegibilidadeValorAquisicaoMaximo { get; set; }
        public string HabilitarElegibilidadeCadastroCedente { get; set; }
        public string HabilitarElegibilidadeCadastroSacado { get; set; }
        public string HabilitarElegibilidadeNumeroDocumento { get; set; }
        public string HabilitarCertificadora { get; set; }
        public string HabilitarElegibilidadeValorAquisicaoMinimo { get; set; }
        /// <summary>
        /// The limits are decimal? in CarteiraModel, and MotivoInelegibilidade skips a criterion
        /// whose limit is null even when its flag reads enabled, which the text form does not show.
        /// </summary>
        public string ElegibilidadeCedente { get; set; }
        public string ElegibilidadeSacado { get; set; }
        public string ElegibilidadeConcentracaoTipoTitulo { get; set; }
        public string ElegibilidadeTaxaCessaoMinima { get; set; }
        public string ElegibilidadeTaxaCessaoMaxima { get; set; }
        public string ElegibilidadeValorNominalMaximo { get; set; }
        public string ElegibilidadeValorAquisicaoMaximo { get; set; }
        public string ElegibilidadeValorAquisicaoMinimo { get; set; }
        /// <summary>
        /// ElegibilidadeValorNominalMinimo has no Habilitar companion, unlike the other limits in
        /// this class.
        /// </summary>
        public string ElegibilidadeValorNominalMinimo { get; set; }
    }

    /// <summary>
    /// Text form of BaixaManual: the date, the amount and the Quitacao flag each become a string.
    /// </summary>
    public class BaixaManualVM
    {
        public string DataBaixa { get; set; }
        public string Valor { get; set; }
        public string Quitacao { get; set; }
    }

    /// <summary>
    /// Text form of ContaCorrente's two bools.
    /// </summary>
    public class ContaCorrenteVM
    {
        public string ContaPrincipal { get; set; }
        public string IntegracaoBaixa { get; set; }
    }

    /// <summary>
    /// Has no members, as FaixaPDDModel has none.
    /// </summary>
    public class FaixaPddVM
    {
    }

    /// <summary>
    /// Carries the same six fields as SacadoRepresentanteVM, the text companions of a
    /// representative, without the identifying fields that RepresentanteCedenteVM has.
    /// </summary>
    public class CedenteRepresentanteVM
    {
        public string Tipo { get; set; }
        public string AssinaSozinho { get; set; }
        public string AssinaTermoCessao { get; set; }
        public string AssinaPorEndosso { get; set; }
        public string EmiteDuplicata { get; set; }
        public string DataVencimento { get; set; }
    }

    /// <summary>
    /// Only the main-account flag as text; the other bank-account fields are in
    /// ContaBancariaCedenteVM.
    /// </summary>
    public class CedenteContaBancariaVM
    {
        public string ContaPrincipal { get; set; }
    }

    /// <summary>
    /// Only the inclusion date as text; DocumentoCedenteVM holds the full document.
    /// </summary>
    public class CedenteDocumentoVM
    {
        public string DataInclusao { get; set; }
    }

    /// <summary>
    /// Has no members, like GrupoEconomicoCedente.
    /// </summary>
    public class GrupoEconomicoVM
    {
    }

    /// <summary>
    /// Matches SacadoModel field for field with the String suffix dropped; DataCadastroItem is the
    /// only field that is a DateTime? there.
    /// </summary>
    public class SacadoVM
    {
        public string TipoPessoa { get; set; }
        public string DataConstituicao { get; set; }
        public string DataCadastroItem { get; set; }
        public string DataVencimento { get; set; }
        public string Status { get; set; }
        public string DataCadastro { get; set; }
        public string DataAlteracao { get; set; }
    }

    /// <summary>
    /// Matches RepresentanteSacadoModel, with Tipo for TipoString and each Descricao suffix
    /// dropped.
    /// </summary>
    public class SacadoRepresentanteVM
    {
        public string Tipo { get; set; }
        public string AssinaSozinho { get; set; }
        public string AssinaTermoCessao { get; set; }
        public string AssinaPorEndosso { get; set; }
        public string EmiteDuplicata { get; set; }
        public string DataVencimento { get; set; }
    }

    /// <summary>
    /// Text counterpart of ContaBancariaSacadoModel's single field.
    /// </summary>
    public class SacadoContaBancariaVM
    {
        public string ContaPrincipal { get; set; }
    }

    /// <summary>
    /// Text counterpart of DocumentoSacadoModel's single field.
    /// </summary>
    public class SacadoDocumentoVM
    {
        public string DataInclusao { get; set; }
    }

    /// <summary>
    /// Same names as DadosRecCalculadoModel, whose dates are DateTime? and whose amounts and rates
    /// are decimal?, all held here as strings.
    /// </summary>
    public class DadosRecCalculadoVM
    {
        public string DataEmissaoTitulo { get; set; }
        public string DataAquisicaoTitulo { get; set; }
        public string DataVencimento { get; set; }
        public string DataPagamento { get; set; }
        public string ValorNominal { get; set; }
        public string ValorAquisicao { get; set; }
        public string ValorPresente { get; set; }
        public string ValorPresenteAtualizado { get; set; }
        public string TaxaAACessao { get; set; }
        public string TaxaAARecebivel { get; set; }
        public string TaxaPeriodo { get; set; }
        public string TaxaDia { get; set; }
        public string ValorDiaDcAtualizado { get; set; }
        public string ValorPDD { get; set; }
    }

    /// <summary>
    /// Matches DadosRecCalculadoBaixados with each String suffix dropped; DataPos, ValorPago,
    /// ValorMulta and ValorJuros are the fields it adds over DadosRecCalculadoVM.
    /// </summary>
    public class DadosRecCalculadoBaixadosVM
    {
        public string DataPos { get; set; }
        public string DataEmissaoTitulo { get; set; }
        public string DataAquisicaoTitulo { get; set; }
        public string DataVencimento { get; set; }
        public string DataPagamento { get; set; }
        public string ValorNominal { get; set; }
        public string ValorAquisicao { get; set; }
        public string ValorPresente { get; set; }
        public string ValorPresenteAtualizado { get; set; }
        public string TaxaAACessao { get; set; }
        public string TaxaAARecebivel { get; set; }
        public string TaxaPeriodo { get; set; }
        public string TaxaDia { get; set; }
        public string ValorDiaDcAtualizado { get; set; }
        public string ValorPDD { get; set; }
        public string ValorPago { get; set; }
        public string ValorMulta { get; set; }
        public string ValorJuros { get; set; }
    }

    /// <summary>
    /// Matches InclusaoManual with the String suffix dropped, and TipoRegistro standing for
    /// TipoRegistroDescricao.
    /// </summary>
    public class InclusaoManualVM
    {
        public string DataOperacao { get; set; }
        public string ValorNominal { get; set; }
        public string ValorEmissao { get; set; }
        public string ValorAquisicao { get; set; }
        public string DataEmissao { get; set; }
        public string DataAquisicao { get; set; }
        public string DataVencimento { get; set; }
        public string TipoRegistro { get; set; }
    }
}
