/*
 * Registers AutoMapper maps that turn domain models for cedentes, sacados, portfolios, bank
 * accounts, write-offs and receivables into view models whose dates, amounts and flags are mostly
 * text. Everything happens in the profile constructor: each CreateMap call fixes a
 * source/destination pair, and each ForMember overrides how one destination member is filled,
 * while members not named fall back to AutoMapper's same-name matching. The MapFrom expressions
 * are stored when the profile is built and run on every Map call, so the formatting helpers and
 * the current culture apply at mapping time. Some models get two destination shapes. One formats
 * inline with ternaries and helpers; the other reads preformatted *String or *Descricao properties
 * from the model.
 */
using AutoMapper;
using CA.Model;
using CA.Model.Cedente;
using CA.Model.Sacado;
using CA.Model.Utils;
using CA.Model.ViewModel.API;
using ValsaVo.Utils.Utils;

namespace ValsaVo.UI.API.AutoMapper
{
    /// <summary>
    /// Holds no state. AutoMapper reads its maps once, when the profile is added to a
    /// MapperConfiguration, so every map must be declared inside the constructor.
    /// </summary>
    public class EntityToViewModelProfile : Profile
    {
        /// <summary>
        /// Runs all CreateMap calls in order and returns nothing. Each chain ends at its semicolon.
        /// Member order inside a chain does not change the result, because every ForMember targets
        /// a different destination member.
        /// </summary>
        public EntityToViewModelProfile() : base()
        {
            // Many pairs here share a name on both sides and would match by convention anyway.
            // Naming them as lambdas means a rename on either side fails to compile instead of
            // leaving the member quietly unmapped. The two nullable dates give an empty string
            // when they have no value. Otherwise they become the current culture's short date, so
            // under pt-BR a value prints as dd/MM/yyyy. Status, TipoPessoa and the audit dates
            // come from the model's *String companions, not the raw values.
            CreateMap<CedenteModel, CedenteVM>().
                ForMember(dest => dest.Guid, opt => opt.MapFrom(src => src.Guid)).
                ForMember(dest => dest.Nome, opt => opt.MapFrom(src => src.Nome)).
                ForMember(dest => dest.TipoPessoa, opt => opt.MapFrom(src => src.TipoPessoaString)).
                ForMember(dest => dest.CpfCnpj, opt => opt.MapFrom(src => src.CpfCnpj)).
                ForMember(dest => dest.DataConstituicao, opt => opt.MapFrom(src => src.DataConstituicaoString)).
                ForMember(dest => dest.DataCadastroItem, opt => opt.MapFrom(src => src.DataCadastroItem.HasValue ? src.DataCadastroItem.Value.ToShortDateString() : string.Empty)).
                ForMember(dest => dest.DataVencimento, opt => opt.MapFrom(src => src.DataVencimento.HasValue ? src.DataVencimento.Value.ToShortDateString() : string.Empty)).
                ForMember(dest => dest.Cnae, opt => opt.MapFrom(src => src.Cnae)).
                ForMember(dest => dest.Cep, opt => opt.MapFrom(src => src.Cep)).
                ForMember(dest => dest.Endereco, opt => opt.MapFrom(src => src.Endereco)).
                ForMember(dest => dest.Numero, opt => opt.MapFrom(src => src.Numero)).
                ForMember(dest => dest.Complemento, opt => opt.MapFrom(src => src.Complemento)).
                ForMember(dest => dest.Bairro, opt => opt.MapFrom(src => src.Bairro)).
                ForMember(dest => dest.Cidade, opt => opt.MapFrom(src => src.Cidade)).
                ForMember(dest => dest.UF, opt => opt.MapFrom(src => src.UF)).
                ForMember(dest => dest.Pais, opt => opt.MapFrom(src => src.Pais)).
                ForMember(dest => dest.AtividadePrincipal, opt => opt.MapFrom(src => src.AtividadePrincipal)).
                ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.StatusString)).
                ForMember(dest => dest.Observacao, opt => opt.MapFrom(src => src.Observacao)).
                ForMember(dest => dest.UsuarioCadastro, opt => opt.MapFrom(src => src.UsuarioCadastro)).
                ForMember(dest => dest.DataCadastro, opt => opt.MapFrom(src => src.DataCadastroString)).
                ForMember(dest => dest.UsuarioAlteracao, opt => opt.MapFrom(src => src.UsuarioAlteracao)).
                ForMember(dest => dest.DataAlteracao, opt => opt.MapFrom(src => src.DataAlteracaoString)).
                ForMember(dest => dest.InscricaoEstadualIsento, opt => opt.MapFrom(src => src.InscricaoEstadualIsento)).
                ForMember(dest => dest.InscricaoEstadual, opt => opt.MapFrom(src => src.InscricaoEstadual)).
                ForMember(dest => dest.InscricaoMunicipal, opt => opt.MapFrom(src => src.InscricaoMunicipal)).
                ForMember(dest => dest.Email, opt => opt.MapFrom(src => src.Email)).
                ForMember(dest => dest.Porte, opt => opt.MapFrom(src => src.Porte)).
                ForMember(dest => dest.TipoSociedade, opt => opt.MapFrom(src => src.TipoSociedade)).
                 ForMember(dest => dest.IdCarteira, opt => opt.MapFrom(src => src.IdCarteira)).
                 ForMember(dest => dest.GrupoEconomico, opt => opt.MapFrom(src => src.GrupoEconomico)).
                 ForMember(dest => dest.NmCarteira, opt => opt.MapFrom(src => src.NmCarteira));

            // Each of the four signature flags is cast to bool and printed as "Sim" when true and
            // "Não" when false. The view model therefore carries the text, not a boolean.
            // Participacao goes through a plain ToString with no format argument, so its text
            // follows the source type's default rendering under the current culture.
            // DataVencimento follows the same rule as the cedente map: an empty string when it has
            // no value, else the short date.
            CreateMap<RepresentanteCedenteModel, RepresentanteCedenteVM>().
                ForMember(dest => dest.Guid, opt => opt.MapFrom(src => src.Guid)).
                ForMember(dest => dest.CedenteId, opt => opt.MapFrom(src => src.CedenteId)).
                ForMember(dest => dest.Nome, opt => opt.MapFrom(src => src.Nome)).
                ForMember(dest => dest.Cpf, opt => opt.MapFrom(src => src.Cpf)).
                ForMember(dest => dest.Email, opt => opt.MapFrom(src => src.Email)).
                ForMember(dest => dest.Telefone, opt => opt.MapFrom(src => src.Telefone)).
                ForMember(dest => dest.Participacao, opt => opt.MapFrom(src => src.Participacao.ToString())).
                ForMember(dest => dest.Complemento, opt => opt.MapFrom(src => src.Complemento)).
                ForMember(dest => dest.AssinaSozinho, opt => opt.MapFrom(src => (bool)src.AssinaSozinho ? "Sim" : "Não")).
                ForMember(dest => dest.AssinaTermoCessao, opt => opt.MapFrom(src => (bool)src.AssinaTermoCessao ? "Sim" : "Não")).
                ForMember(dest => dest.AssinaPorEndosso, opt => opt.MapFrom(src => (bool)src.AssinaPorEndosso ? "Sim" : "Não")).
                ForMember(dest => dest.EmiteDuplicata, opt => opt.MapFrom(src => (bool)src.EmiteDuplicata ? "Sim" : "Não")).
                ForMember(dest => dest.Tipo, opt => opt.MapFrom(src => src.TipoString)).
                ForMember(dest => dest.DataVencimento, opt => opt.MapFrom(src => src.DataVencimento.HasValue ? src.DataVencimento.Value.ToShortDateString() : string.Empty)).
                ForMember(dest => dest.NomeDocumento, opt => opt.MapFrom(src => src.NomeDocumento));

            // ContaPrincipal is turned into "Sim" or "Não" right here. The map to
            // CedenteContaBancariaVM further down reads the model's ContaPrincipalString instead.
            // A change to the wording must be made in both places to keep the two views
            // consistent.
            CreateMap<ContaBancariaCedenteModel, ContaBancariaCedenteVM>().
                ForMember(dest => dest.Guid, opt => opt.MapFrom(src => src.Guid)).
                ForMember(dest => dest.CedenteId, opt => opt.MapFrom(src => src.CedenteId)).
                ForMember(dest => dest.Banco, opt => opt.MapFrom(src => src.Banco)).
                ForMember(dest => dest.Agencia, opt => opt.MapFrom(src => src.Agencia)).
                ForMember(dest => dest.NumeroConta, opt => opt.MapFrom(src => src.NumeroConta)).
                ForMember(dest => dest.ContaPrincipal, opt => opt.MapFrom(src => src.ContaPrincipal ? "Sim" : "Não")).
                ForMember(dest => dest.Observacao, opt => opt.MapFrom(src => src.Observacao));

            // The source has no Descricao member, so Descricao is filled from Nome. Without this
            // line, convention mapping would leave it empty. DataInclusao is read with no HasValue
            // check and formatted straight to the current culture's short date.
            CreateMap<DocumentoCedenteModel, DocumentoCedenteVM>().
                ForMember(dest => dest.Guid, opt => opt.MapFrom(src => src.Guid)).
                ForMember(dest => dest.CedenteId, opt => opt.MapFrom(src => src.CedenteId)).
                ForMember(dest => dest.Descricao, opt => opt.MapFrom(src => src.Nome)).
                ForMember(dest => dest.NomeDocumento, opt => opt.MapFrom(src => src.NomeDocumento)).
                ForMember(dest => dest.DataInclusao, opt => opt.MapFrom(src => src.DataInclusao.ToShortDateString()));

            // Only the members listed are formatted: two dates, a type label, numeric limits and
            // yes/no flags. Every other CarteiraModel member reaches CarteiraVM by name.
            // TipoCarteira equal to 1 gives "Filha", and any other value gives "Consolidação", so
            // 0 and 2 both print "Consolidação". Numeric limits go through
            // ConvertToNumberFormatNull and flags through ConverterBoolString.
            // HabilitarAprovacaoConsultor alone uses ConverterBoolStringNull. Because C# picks an
            // extension method by the receiver's type, changing a source property's type must be
            // matched by picking the helper that accepts it.
            CreateMap<CarteiraModel, CarteiraVM>().                
               ForMember(dest => dest.DataInicio, opt => opt.MapFrom(src => src.DataInicio.ToShortDateString())).
               ForMember(dest => dest.DataTransferencia, opt => opt.MapFrom(src => src.DataTransferencia.ToShortDateString())).
               ForMember(dest => dest.TipoCarteira, opt => opt.MapFrom(src => src.TipoCarteira== 1 ? "Filha" : "Consolidação")).
               ForMember(dest => dest.PercentualEsperado, opt => opt.MapFrom(src => src.PercentualEsperado.ConvertToNumberFormatNull())).
               ForMember(dest => dest.Ativo, opt => opt.MapFrom(src=> src.Ativo.ConverterBoolString())).
               ForMember(dest => dest.HabilitarWorkFlowAprovacao, opt => opt.MapFrom(src => src.HabilitarWorkFlowAprovacao.ConverterBoolString())).
               ForMember(dest => dest.HabilitarAprovacaoConsultor, opt => opt.MapFrom(src => src.HabilitarAprovacaoConsultor.ConverterBoolStringNull())).
               ForMember(dest => dest.HabilitarAprovacaoGestor, opt => opt.MapFrom(src => src.HabilitarAprovacaoGestor.ConverterBoolString())).
               ForMember(dest => dest.HabilitarAprovacaoAdmin, opt => opt.MapFrom(src => src.HabilitarAprovacaoAdmin.ConverterBoolString())).
               ForMember(dest => dest.HabilitarCriterioElegibilidade, opt => opt.MapFrom(src => src.HabilitarCriterioElegibilidade.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadeCedente, opt => opt.MapFrom(src => src.HabilitarElegibilidadeCedente.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadeSacado, opt => opt.MapFrom(src => src.HabilitarElegibilidadeSacado.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadeInadiplencia, opt => opt.MapFrom(src => src.HabilitarElegibilidadeInadiplencia.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadePrazoVencimentoMaximo, opt => opt.MapFrom(src => src.HabilitarElegibilidadePrazoVencimentoMaximo.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadePrazoVencimentoMinimo, opt => opt.MapFrom(src => src.HabilitarElegibilidadePrazoVencimentoMinimo.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadeConcentracaoTipoTitulo, opt => opt.MapFrom(src => src.HabilitarElegibilidadeConcentracaoTipoTitulo.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadeTaxaCessao, opt => opt.MapFrom(src => src.HabilitarElegibilidadeTaxaCessao.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadeValorNominalMaximo, opt => opt.MapFrom(src => src.HabilitarElegibilidadeValorNominalMaximo.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadeValorAquisicaoMaximo, opt => opt.MapFrom(src => src.HabilitarElegibilidadeValorAquisicaoMaximo.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadeCadastroCedente, opt => opt.MapFrom(src => src.HabilitarElegibilidadeCadastroCedente.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadeCadastroSacado, opt => opt.MapFrom(src => src.HabilitarElegibilidadeCadastroSacado.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadeNumeroDocumento, opt => opt.MapFrom(src => src.HabilitarElegibilidadeNumeroDocumento.ConverterBoolString())).
               ForMember(dest => dest.HabilitarCertificadora, opt => opt.MapFrom(src => src.HabilitarCertificadora.ConverterBoolString())).
               ForMember(dest => dest.HabilitarElegibilidadeValorAquisicaoMinimo, opt => opt.MapFrom(src => src.HabilitarElegibilidadeValorAquisicaoMinimo.ConverterBoolString())).
               ForMember(dest => dest.ElegibilidadeCedente, opt => opt.MapFrom(src => src.ElegibilidadeCedente.ConvertToNumberFormatNull())).
               ForMember(dest => dest.ElegibilidadeSacado, opt => opt.MapFrom(src => src.ElegibilidadeSacado.ConvertToNumberFormatNull())).
               ForMember(dest => dest.ElegibilidadeConcentracaoTipoTitulo, opt => opt.MapFrom(src => src.ElegibilidadeConcentracaoTipoTitulo.ConvertToNumberFormatNull())).
               ForMember(dest => dest.ElegibilidadeTaxaCessaoMinima, opt => opt.MapFrom(src => src.ElegibilidadeTaxaCessaoMinima.ConvertToNumberFormatNull())).
               ForMember(dest => dest.ElegibilidadeTaxaCessaoMaxima, opt => opt.MapFrom(src => src.ElegibilidadeTaxaCessaoMaxima.ConvertToNumberFormatNull())).
               ForMember(dest => dest.ElegibilidadeValorNominalMaximo, opt => opt.MapFrom(src => src.ElegibilidadeValorNominalMaximo.ConvertToNumberFormatNull())).
               ForMember(dest => dest.ElegibilidadeValorAquisicaoMaximo, opt => opt.MapFrom(src => src.ElegibilidadeValorAquisicaoMaximo.ConvertToNumberFormatNull())).
               ForMember(dest => dest.ElegibilidadeValorAquisicaoMinimo, opt => opt.MapFrom(src => src.ElegibilidadeValorAquisicaoMinimo.ConvertToNumberFormatNull())).
                ForMember(dest => dest.ElegibilidadeValorNominalMinimo, opt => opt.MapFrom(src => src.ElegibilidadeValorNominalMinimo.ConvertToNumberFormatNull()));

            // Uses ConvertToNumberFormat for Valor, not the Null variant used for the carteira and
            // receivable amounts, together with ConverterBoolString for Quitacao. The helper
            // choice has to fit the declared type of each source property. DataBaixa becomes a
            // short date with no null check.
            CreateMap<BaixaManual, BaixaManualVM>().
                ForMember(dest => dest.DataBaixa, opt => opt.MapFrom(src => src.DataBaixa.ToShortDateString())).
                ForMember(dest => dest.Valor, opt => opt.MapFrom(src => src.Valor.ConvertToNumberFormat())).
                ForMember(dest => dest.Quitacao, opt => opt.MapFrom(src => src.Quitacao.ConverterBoolString()));

            // Converts only the two flags, ContaPrincipal and IntegracaoBaixa, to text through
            // ConverterBoolString. Every other ContaCorrente member is copied to ContaCorrenteVM
            // by same-name matching, so renaming one side alone leaves that member unset.
            CreateMap<ContaCorrente, ContaCorrenteVM>().
                ForMember(dest => dest.ContaPrincipal, opt => opt.MapFrom(src => src.ContaPrincipal.ConverterBoolString())).
                ForMember(dest => dest.IntegracaoBaixa, opt => opt.MapFrom(src => src.IntegracaoBaixa.ConverterBoolString()));

            // Relies entirely on convention. Each FaixaPddVM member gets the FaixaPDDModel member
            // of the same name, and a member with no counterpart keeps its default value.
            CreateMap<FaixaPDDModel, FaixaPddVM>();
                

            // Declares the CedenteModel to CedenteVM pair a second time, and this body differs
            // from the first. DataCadastroItem goes through ConvertBrazilDateWithNull, and
            // DataVencimento comes from the model's DataVencimentoString rather than an inline
            // HasValue check. It lists only the members that need formatting and leaves the rest
            // to name matching.
            CreateMap<CedenteModel, CedenteVM>().
                ForMember(dest => dest.TipoPessoa, opt => opt.MapFrom(src => src.TipoPessoaString)).
                ForMember(dest => dest.DataConstituicao, opt => opt.MapFrom(src => src.DataConstituicaoString)).
                ForMember(dest => dest.DataCadastroItem, opt => opt.MapFrom(src => src.DataCadastroItem.ConvertBrazilDateWithNull())).
                ForMember(dest => dest.DataVencimento, opt => opt.MapFrom(src => src.DataVencimentoString)).
                ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.StatusString)).
                ForMember(dest => dest.DataCadastro, opt => opt.MapFrom(src => src.DataCadastroString)).
                ForMember(dest => dest.DataAlteracao, opt => opt.MapFrom(src => src.DataAlteracaoString));

            // Feeds the CedenteRepresentanteVM shape from the same model as the earlier
            // representative map. Here the yes/no texts come from the model's *Descricao
            // properties rather than casts to bool in the map, so the wording is decided in the
            // model. DataVencimento likewise reads DataVencimentoString.
            CreateMap<RepresentanteCedenteModel, CedenteRepresentanteVM>().
                ForMember(dest => dest.Tipo, opt => opt.MapFrom(src => src.TipoString)).
                ForMember(dest => dest.AssinaSozinho, opt => opt.MapFrom(src => src.AssinaSozinhoDescricao)).
                ForMember(dest => dest.AssinaTermoCessao, opt => opt.MapFrom(src => src.AssinaTermoCessaoDescricao)).
                ForMember(dest => dest.AssinaPorEndosso, opt => opt.MapFrom(src => src.AssinaPorEndossoDescricao)).
                ForMember(dest => dest.EmiteDuplicata, opt => opt.MapFrom(src => src.EmiteDuplicataDescricao)).
                ForMember(dest => dest.DataVencimento, opt => opt.MapFrom(src => src.DataVencimentoString));

            // Only ContaPrincipal needs attention: it takes the model's ContaPrincipalString.
            // Banco, Agencia and the other members map by name.
            CreateMap<ContaBancariaCedenteModel, CedenteContaBancariaVM>().
                ForMember(dest => dest.ContaPrincipal, opt => opt.MapFrom(src => src.ContaPrincipalString));

            // DataInclusao comes from the model's preformatted DataInclusaoString. Every other
            // member maps by name, which differs from the DocumentoCedenteVM map, where Descricao
            // has to be pulled from Nome.
            CreateMap<DocumentoCedenteModel, CedenteDocumentoVM>().
                ForMember(dest => dest.DataInclusao, opt => opt.MapFrom(src => src.DataInclusaoString));

            // Maps purely by member name. A GrupoEconomicoVM member with no same-named source
            // member is left at its default.
            CreateMap<GrupoEconomicoCedente, GrupoEconomicoVM>();

            // Follows the second cedente map member for member. DataCadastroItem goes through
            // ConvertBrazilDateWithNull, and the other dates, TipoPessoa and Status come from
            // *String properties. A formatting change on one entity usually needs the same change
            // here to keep cedente and sacado screens alike.
            CreateMap<SacadoModel, SacadoVM>().
                ForMember(dest => dest.TipoPessoa, opt => opt.MapFrom(src => src.TipoPessoaString)).
                ForMember(dest => dest.DataConstituicao, opt => opt.MapFrom(src => src.DataConstituicaoString)).
                ForMember(dest => dest.DataCadastroItem, opt => opt.MapFrom(src => src.DataCadastroItem.ConvertBrazilDateWithNull())).
                ForMember(dest => dest.DataVencimento, opt => opt.MapFrom(src => src.DataVencimentoString)).
                ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.StatusString)).
                ForMember(dest => dest.DataCadastro, opt => opt.MapFrom(src => src.DataCadastroString)).
                ForMember(dest => dest.DataAlteracao, opt => opt.MapFrom(src => src.DataAlteracaoString));

            // Mirrors the CedenteRepresentanteVM map for sacado representatives. It takes the
            // *Descricao texts for the four signature flags and DataVencimentoString for the due
            // date, and maps the rest by name.
            CreateMap<RepresentanteSacadoModel, SacadoRepresentanteVM>().
                ForMember(dest => dest.Tipo, opt => opt.MapFrom(src => src.TipoString)).
                ForMember(dest => dest.AssinaSozinho, opt => opt.MapFrom(src => src.AssinaSozinhoDescricao)).
                ForMember(dest => dest.AssinaTermoCessao, opt => opt.MapFrom(src => src.AssinaTermoCessaoDescricao)).
                ForMember(dest => dest.AssinaPorEndosso, opt => opt.MapFrom(src => src.AssinaPorEndossoDescricao)).
                ForMember(dest => dest.EmiteDuplicata, opt => opt.MapFrom(src => src.EmiteDuplicataDescricao)).
                ForMember(dest => dest.DataVencimento, opt => opt.MapFrom(src => src.DataVencimentoString));

            // As with the cedente account, ContaPrincipal comes from ContaPrincipalString and
            // nothing else is overridden.
            CreateMap<ContaBancariaSacadoModel, SacadoContaBancariaVM>().
                ForMember(dest => dest.ContaPrincipal, opt => opt.MapFrom(src => src.ContaPrincipalString));

            // Fills DataInclusao from DataInclusaoString and copies the remaining document members
            // by name.
            CreateMap<DocumentoSacadoModel, SacadoDocumentoVM>().
                ForMember(dest => dest.DataInclusao, opt => opt.MapFrom(src => src.DataInclusaoString));

            // Formats inside the map. The four dates go through ConvertBrazilDateWithNull, and the
            // amounts, rates and the PDD value go through ConvertToNumberFormatNull. The view
            // model therefore receives text built at mapping time, using the raw values the model
            // holds at that moment.
            CreateMap<DadosRecCalculadoModel, DadosRecCalculadoVM>().
                ForMember(dest => dest.DataEmissaoTitulo, opt => opt.MapFrom(src => src.DataEmissaoTitulo.ConvertBrazilDateWithNull())).
                ForMember(dest => dest.DataAquisicaoTitulo, opt => opt.MapFrom(src => src.DataAquisicaoTitulo.ConvertBrazilDateWithNull())).
                ForMember(dest => dest.DataVencimento, opt => opt.MapFrom(src => src.DataVencimento.ConvertBrazilDateWithNull())).
                ForMember(dest => dest.DataPagamento, opt => opt.MapFrom(src => src.DataPagamento.ConvertBrazilDateWithNull())).
                ForMember(dest => dest.ValorNominal, opt => opt.MapFrom(src => src.ValorNominal.ConvertToNumberFormatNull())).
                ForMember(dest => dest.ValorAquisicao, opt => opt.MapFrom(src => src.ValorAquisicao.ConvertToNumberFormatNull())).
                ForMember(dest => dest.ValorPresente, opt => opt.MapFrom(src => src.ValorPresente.ConvertToNumberFormatNull())).
                ForMember(dest => dest.ValorPresenteAtualizado, opt => opt.MapFrom(src => src.ValorPresenteAtualizado.ConvertToNumberFormatNull())).
                ForMember(dest => dest.TaxaAACessao, opt => opt.MapFrom(src => src.TaxaAACessao.ConvertToNumberFormatNull())).
                ForMember(dest => dest.TaxaAARecebivel, opt => opt.MapFrom(src => src.TaxaAARecebivel.ConvertToNumberFormatNull())).
                ForMember(dest => dest.TaxaPeriodo, opt => opt.MapFrom(src => src.TaxaPeriodo.ConvertToNumberFormatNull())).
                ForMember(dest => dest.TaxaDia, opt => opt.MapFrom(src => src.TaxaDia.ConvertToNumberFormatNull())).
                ForMember(dest => dest.ValorDiaDcAtualizado, opt => opt.MapFrom(src => src.ValorDiaDcAtualizado.ConvertToNumberFormatNull())).
                ForMember(dest => dest.ValorPDD, opt => opt.MapFrom(src => src.ValorPDD.ConvertToNumberFormatNull()));

            // Formats nothing in the map itself. Every date, amount and rate comes from a *String
            // property on DadosRecCalculadoBaixados, so the display format lives in that model and
            // not here. Compared with the map above, it adds DataPos, ValorPago, ValorMulta and
            // ValorJuros. Any new destination member whose source name lacks the String suffix
            // needs its own ForMember, or it is filled by name matching only.
            CreateMap<DadosRecCalculadoBaixados, DadosRecCalculadoBaixadosVM>().
                ForMember(dest => dest.DataPos, opt => opt.MapFrom(src => src.DataPosString)).
                ForMember(dest => dest.DataEmissaoTitulo, opt => opt.MapFrom(src => src.DataEmissaoTituloString)).
                ForMember(dest => dest.DataAquisicaoTitulo, opt => opt.MapFrom(src => src.DataAquisicaoTituloString)).
                ForMember(dest => dest.DataVencimento, opt => opt.MapFrom(src => src.DataVencimentoString)).
                ForMember(dest => dest.DataPagamento, opt => opt.MapFrom(src => src.DataPagamentoString)).
                ForMember(dest => dest.ValorNominal, opt => opt.MapFrom(src => src.ValorNominalString)).
                ForMember(dest => dest.ValorAquisicao, opt => opt.MapFrom(src => src.ValorAquisicaoString)).
                ForMember(dest => dest.ValorPresente, opt => opt.MapFrom(src => src.ValorPresenteString)).
                ForMember(dest => dest.ValorPresenteAtualizado, opt => opt.MapFrom(src => src.ValorPresenteAtualizadoString)).
                ForMember(dest => dest.TaxaAACessao, opt => opt.MapFrom(src => src.TaxaAACessaoString)).
                ForMember(dest => dest.TaxaAARecebivel, opt => opt.MapFrom(src => src.TaxaAARecebivelString)).
                ForMember(dest => dest.TaxaPeriodo, opt => opt.MapFrom(src => src.TaxaPeriodoString)).
                ForMember(dest => dest.TaxaDia, opt => opt.MapFrom(src => src.TaxaDiaString)).
                ForMember(dest => dest.ValorDiaDcAtualizado, opt => opt.MapFrom(src => src.ValorDiaDcAtualizadoString)).
                ForMember(dest => dest.ValorPDD, opt => opt.MapFrom(src => src.ValorPDDString)).
                ForMember(dest => dest.ValorPago, opt => opt.MapFrom(src => src.ValorPagoString)).
                ForMember(dest => dest.ValorMulta, opt => opt.MapFrom(src => src.ValorMultaString)).
                ForMember(dest => dest.ValorJuros, opt => opt.MapFrom(src => src.ValorJurosString));

            // Takes every listed value from the model's *String properties, and TipoRegistro from
            // TipoRegistroDescricao, so the view shows the record type's description rather than
            // its raw value. Unlisted members of InclusaoManual reach InclusaoManualVM by matching
            // names.
            CreateMap<InclusaoManual, InclusaoManualVM>().
                ForMember(dest => dest.DataOperacao, opt => opt.MapFrom(src => src.DataOperacaoString)).
                ForMember(dest => dest.ValorNominal, opt => opt.MapFrom(src => src.ValorNominalString)).
                ForMember(dest => dest.ValorEmissao, opt => opt.MapFrom(src => src.ValorEmissaoString)).
                ForMember(dest => dest.ValorAquisicao, opt => opt.MapFrom(src => src.ValorAquisicaoString)).
                ForMember(dest => dest.DataEmissao, opt => opt.MapFrom(src => src.DataEmissaoString)).
                ForMember(dest => dest.DataAquisicao, opt => opt.MapFrom(src => src.DataAquisicaoString)).
                ForMember(dest => dest.DataVencimento, opt => opt.MapFrom(src => src.DataVencimentoString)).
                ForMember(dest => dest.TipoRegistro, opt => opt.MapFrom(src => src.TipoRegistroDescricao));


        }
    }
}
