/*
 * Describes a cedente and its child records: representatives, bank accounts and documents. Several
 * values appear twice, once typed and once as a String or Descricao companion. The string-only
 * view models in CA.Model.ViewModel.API use the companion names without that suffix. The child
 * records point to their cedente through the integer CedenteId, a key that CedenteModel itself
 * does not expose, since CedenteModel is identified by Guid.
 */
using System;

namespace CA.Model.Cedente
{
    /// <summary>
    /// Cedente (quem cede os títulos ao fundo) e os seus cadastros.
    /// </summary>
    public class CedenteModel
    {
        public Guid Guid { get; set; }
        public string Nome { get; set; }
        public string TipoPessoaString { get; set; }
        public string CpfCnpj { get; set; }
        /// <summary>
        /// The constitution date exists only as text, unlike DataVencimento below, which has both a
        /// DateTime? and a string form.
        /// </summary>
        public string DataConstituicaoString { get; set; }
        public DateTime? DataCadastroItem { get; set; }
        public DateTime? DataVencimento { get; set; }
        public string DataVencimentoString { get; set; }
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
        public string StatusString { get; set; }
        public string Observacao { get; set; }
        public string UsuarioCadastro { get; set; }
        public string DataCadastroString { get; set; }
        public string UsuarioAlteracao { get; set; }
        public string DataAlteracaoString { get; set; }
        public bool InscricaoEstadualIsento { get; set; }
        public string InscricaoEstadual { get; set; }
        public string InscricaoMunicipal { get; set; }
        public string Email { get; set; }
        public string Porte { get; set; }
        public string TipoSociedade { get; set; }
        /// <summary>
        /// The portfolio appears both as the integer IdCarteira and as the name NmCarteira; nothing
        /// in this class keeps the two consistent.
        /// </summary>
        public int IdCarteira { get; set; }
        public string GrupoEconomico { get; set; }
        public string NmCarteira { get; set; }
    }

    public class RepresentanteCedenteModel
    {
        public Guid Guid { get; set; }
        public int CedenteId { get; set; }
        public string Nome { get; set; }
        public string Cpf { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        /// <summary>
        /// Nullable, so a representative with no recorded share has null here rather than zero.
        /// </summary>
        public decimal? Participacao { get; set; }
        public string Complemento { get; set; }
        /// <summary>
        /// Each signing permission is a bool? with a matching Descricao string, so null, true and
        /// false can each be shown with their own text.
        /// </summary>
        public bool? AssinaSozinho { get; set; }
        public bool? AssinaTermoCessao { get; set; }
        public bool? AssinaPorEndosso { get; set; }
        public bool? EmiteDuplicata { get; set; }
        public string AssinaSozinhoDescricao { get; set; }
        public string AssinaTermoCessaoDescricao { get; set; }
        public string AssinaPorEndossoDescricao { get; set; }
        public string EmiteDuplicataDescricao { get; set; }
        public string TipoString { get; set; }
        public DateTime? DataVencimento { get; set; }
        public string DataVencimentoString { get; set; }
        public string NomeDocumento { get; set; }
    }

    public class ContaBancariaCedenteModel
    {
        public Guid Guid { get; set; }
        public int CedenteId { get; set; }
        public string Banco { get; set; }
        public string Agencia { get; set; }
        public string NumeroConta { get; set; }
        /// <summary>
        /// ContaPrincipal marks the main account; ContaPrincipalString holds the same fact as text
        /// for display.
        /// </summary>
        public bool ContaPrincipal { get; set; }
        public string ContaPrincipalString { get; set; }
        public string Observacao { get; set; }
    }

    public class DocumentoCedenteModel
    {
        public Guid Guid { get; set; }
        public int CedenteId { get; set; }
        public string Nome { get; set; }
        public string NomeDocumento { get; set; }
        public DateTime DataInclusao { get; set; }
        public string DataInclusaoString { get; set; }
    }

    /// <summary>
    /// Has no members; the cedente's economic group travels only as the string
    /// CedenteModel.GrupoEconomico.
    /// </summary>
    public class GrupoEconomicoCedente
    {
    }
}
