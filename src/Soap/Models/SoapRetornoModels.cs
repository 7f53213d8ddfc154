/*
 * XmlSerializer contract for the acquisition-result callback. Retorno wraps one retornoAquisicao,
 * which carries processing status and errors, operation totals, custodiante, fundo, consultoria
 * and cedente; cedente in turn holds partes, avalistas, titulos and titulosRecompra. The names
 * given in the Xml attributes decide what is read, not the property names, so a renamed tag has to
 * be changed here. Wrapper classes such as PartesModel hold a repeated child element as a list
 * that their constructors start empty. RetornoResponseModel is a status-and-message pair with
 * factory methods, and RetornoRootModel has the same shape as Retorno.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValsaVo.UI.API.Soap.Models
{
    /// <summary>
    /// Modelo principal que representa o retornoAquisicao do SOAP
    /// </summary>
    [Serializable]
    [XmlRoot("retornoAquisicao", Namespace = "http://webservices.portal.fidc.fromtis.com.br/")]
    public class RetornoAquisicaoModel
    {
        /// <summary>
        /// id is read from an attribute on the retornoAquisicao tag, not from a child element;
        /// being an int, a missing attribute leaves 0 and a non-numeric value makes deserialization
        /// throw.
        /// </summary>
        [XmlAttribute("id")]
        public int Id { get; set; }

        /// <summary>
        /// Reference-typed sections are created only when their element is present, so this and the
        /// sections below are null if the sender leaves them out.
        /// </summary>
        [XmlElement("retornoProcessamento")]
        public RetornoProcessamentoModel RetornoProcessamento { get; set; }

        [XmlElement("operacao")]
        public OperacaoModel Operacao { get; set; }

        [XmlElement("custodiante")]
        public CustodianteModel Custodiante { get; set; }

        /// <summary>
        /// Fundo supplies CnpjFundo, the value that retorno logs and forwards to the business
        /// layer.
        /// </summary>
        [XmlElement("fundo")]
        public FundoModel Fundo { get; set; }

        [XmlElement("consultoria")]
        public ConsultoriaModel Consultoria { get; set; }

        [XmlElement("cedente")]
        public CedenteModel Cedente { get; set; }
    }

    /// <summary>
    /// Modelo que representa a estrutura de retorno do processamento
    /// </summary>
    [Serializable]
    public class RetornoProcessamentoModel
    {
        /// <summary>
        /// Status is kept as text, so a code like "01" keeps its leading zero.
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }

        [XmlElement("erros")]
        public ErrosModel Erros { get; set; }
    }

    /// <summary>
    /// Modelo que representa a lista de erros
    /// </summary>
    [Serializable]
    public class ErrosModel
    {
        /// <summary>
        /// XmlElement on a list makes each repeated erro element directly under erros one entry,
        /// with no extra wrapper tag per item.
        /// </summary>
        [XmlElement("erro")]
        public List<ErroModel> Erro { get; set; }

        /// <summary>
        /// An erros element with no erro children therefore gives an empty list, while an absent
        /// erros element leaves Erros itself null.
        /// </summary>
        public ErrosModel()
        {
            Erro = new List<ErroModel>();
        }
    }

    /// <summary>
    /// Modelo que representa um erro individual
    /// </summary>
    [Serializable]
    public class ErroModel
    {
        /// <summary>
        /// codigo comes from an attribute on the erro tag and stays text.
        /// </summary>
        [XmlAttribute("codigo")]
        public string Codigo { get; set; }

        [XmlElement("mensagem")]
        public string Mensagem { get; set; }
    }

    /// <summary>
    /// Modelo que representa os dados da operação
    /// </summary>
    [Serializable]
    public class OperacaoModel
    {
        /// <summary>
        /// Decimals are parsed in XML Schema form, with a dot as separator regardless of server
        /// culture, so 1234.56 is read but 1234,56 makes deserialization fail.
        /// </summary>
        [XmlElement("valorLiquido")]
        public decimal ValorLiquido { get; set; }

        [XmlElement("valorBruto")]
        public decimal ValorBruto { get; set; }

        /// <summary>
        /// bool accepts the schema literals true, false, 1 and 0; a missing element leaves false.
        /// </summary>
        [XmlElement("comAdiantamento")]
        public bool ComAdiantamento { get; set; }

        [XmlElement("termoCessao")]
        public string TermoCessao { get; set; }

        /// <summary>
        /// As with the other decimals, a missing valorRecompra reads as 0 and cannot be told apart
        /// from an explicit zero.
        /// </summary>
        [XmlElement("valorRecompra")]
        public decimal ValorRecompra { get; set; }
    }

    /// <summary>
    /// Modelo que representa os dados do custodiante
    /// </summary>
    [Serializable]
    public class CustodianteModel
    {
        [XmlElement("nomeCustodiante")]
        public string NomeCustodiante { get; set; }

        /// <summary>
        /// CNPJ fields are strings, so punctuation and leading zeros stay exactly as sent.
        /// </summary>
        [XmlElement("cnpjCustodiante")]
        public string CnpjCustodiante { get; set; }
    }

    /// <summary>
    /// Modelo que representa os dados do fundo
    /// </summary>
    [Serializable]
    public class FundoModel
    {
        [XmlElement("cnpjFundo")]
        public string CnpjFundo { get; set; }

        [XmlElement("nomeFundo")]
        public string NomeFundo { get; set; }

        /// <summary>
        /// The same PartesModel type is reused under fundo, consultoria, cedente and sacado.
        /// </summary>
        [XmlElement("partes")]
        public PartesModel Partes { get; set; }

        /// <summary>
        /// testemunhas has its own list of testemunha elements, each with only nome and cpf.
        /// </summary>
        [XmlElement("testemunhas")]
        public TestemunhasModel Testemunhas { get; set; }
    }

    /// <summary>
    /// Modelo que representa os dados da consultoria
    /// </summary>
    [Serializable]
    public class ConsultoriaModel
    {
        [XmlElement("nomeConsultoria")]
        public string NomeConsultoria { get; set; }

        [XmlElement("cnpjConsultoria")]
        public string CnpjConsultoria { get; set; }

        [XmlElement("partes")]
        public PartesModel Partes { get; set; }
    }

    /// <summary>
    /// Modelo que representa os dados do cedente
    /// </summary>
    [Serializable]
    public class CedenteModel
    {
        /// <summary>
        /// Under cedente the tags are plain names such as cnpj and nome, unlike the suffixed names
        /// such as cnpjFundo used under fundo.
        /// </summary>
        [XmlElement("cnpj")]
        public string Cnpj { get; set; }

        [XmlElement("nome")]
        public string Nome { get; set; }

        [XmlElement("endereco")]
        public string Endereco { get; set; }

        [XmlElement("numero")]
        public string Numero { get; set; }

        [XmlElement("complemento")]
        public string Complemento { get; set; }

        [XmlElement("bairro")]
        public string Bairro { get; set; }

        [XmlElement("cidade")]
        public string Cidade { get; set; }

        [XmlElement("uf")]
        public string Uf { get; set; }

        [XmlElement("cep")]
        public string Cep { get; set; }

        [XmlElement("telefone")]
        public string Telefone { get; set; }

        [XmlElement("inscricaoEstadual")]
        public string InscricaoEstadual { get; set; }

        [XmlElement("inscricaoMunicipal")]
        public string InscricaoMunicipal { get; set; }

        [XmlElement("partes")]
        public PartesModel Partes { get; set; }

        [XmlElement("avalistas")]
        public AvalistasModel Avalistas { get; set; }

        /// <summary>
        /// titulos and titulosRecompra both contain titulo elements of the same TituloModel shape;
        /// only the wrapper tag tells them apart.
        /// </summary>
        [XmlElement("titulos")]
        public TitulosModel Titulos { get; set; }

        [XmlElement("titulosRecompra")]
        public TitulosRecompraModel TitulosRecompra { get; set; }
    }

    /// <summary>
    /// Modelo que representa a lista de partes
    /// </summary>
    [Serializable]
    public class PartesModel
    {
        /// <summary>
        /// parte elements repeat directly inside partes, and each one's tipo comes from its own
        /// attribute.
        /// </summary>
        [XmlElement("parte")]
        public List<ParteModel> Parte { get; set; }

        public PartesModel()
        {
            Parte = new List<ParteModel>();
        }
    }

    /// <summary>
    /// Modelo que representa uma parte (assinante, testemunha, etc)
    /// </summary>
    [Serializable]
    public class ParteModel
    {
        [XmlAttribute("tipo")]
        public string Tipo { get; set; }

        [XmlElement("nome")]
        public string Nome { get; set; }

        [XmlElement("cpf")]
        public string Cpf { get; set; }

        [XmlElement("email")]
        public string Email { get; set; }

        [XmlElement("papel")]
        public string Papel { get; set; }

        [XmlElement("assinaIsoladamente")]
        public bool AssinaIsoladamente { get; set; }

        [XmlElement("emiteDuplicata")]
        public bool EmiteDuplicata { get; set; }

        [XmlElement("assinaPorEndosso")]
        public bool AssinaPorEndosso { get; set; }

        [XmlElement("assinaTermoCessao")]
        public bool AssinaTermoCessao { get; set; }
    }

    /// <summary>
    /// Modelo que representa a lista de testemunhas
    /// </summary>
    [Serializable]
    public class TestemunhasModel
    {
        [XmlElement("testemunha")]
        public List<TestemunhaModel> Testemunha { get; set; }

        public TestemunhasModel()
        {
            Testemunha = new List<TestemunhaModel>();
        }
    }

    /// <summary>
    /// Modelo que representa uma testemunha
    /// </summary>
    [Serializable]
    public class TestemunhaModel
    {
        [XmlElement("nome")]
        public string Nome { get; set; }

        [XmlElement("cpf")]
        public string Cpf { get; set; }
    }

    /// <summary>
    /// Modelo que representa a lista de avalistas
    /// </summary>
    [Serializable]
    public class AvalistasModel
    {
        [XmlElement("avalista")]
        public List<AvalistaModel> Avalista { get; set; }

        public AvalistasModel()
        {
            Avalista = new List<AvalistaModel>();
        }
    }

    /// <summary>
    /// Modelo que representa um avalista
    /// </summary>
    [Serializable]
    public class AvalistaModel
    {
        [XmlElement("nome")]
        public string Nome { get; set; }

        [XmlElement("cpf")]
        public string Cpf { get; set; }

        [XmlElement("endereco")]
        public string Endereco { get; set; }
    }

    /// <summary>
    /// Modelo que representa a lista de títulos
    /// </summary>
    [Serializable]
    public class TitulosModel
    {
        [XmlElement("titulo")]
        public List<TituloModel> Titulo { get; set; }

        public TitulosModel()
        {
            Titulo = new List<TituloModel>();
        }
    }

    /// <summary>
    /// Modelo que representa a lista de títulos para recompra
    /// </summary>
    [Serializable]
    public class TitulosRecompraModel
    {
        [XmlElement("titulo")]
        public List<TituloModel> Titulo { get; set; }

        public TitulosRecompraModel()
        {
            Titulo = new List<TituloModel>();
        }
    }

    /// <summary>
    /// Modelo que representa um título
    /// </summary>
    [Serializable]
    public class TituloModel
    {
        [XmlAttribute("tipo")]
        public string Tipo { get; set; }

        [XmlElement("numero")]
        public string Numero { get; set; }

        [XmlElement("numeroControleParticipante")]
        public string NumeroControleParticipante { get; set; }

        /// <summary>
        /// Parsed as an XML Schema date-time; a missing element leaves DateTime.MinValue.
        /// </summary>
        [XmlElement("dataDeEmissaoDuplicata")]
        public DateTime DataDeEmissaoDuplicata { get; set; }

        [XmlElement("dataDeVencimentoDuplicata")]
        public DateTime DataDeVencimentoDuplicata { get; set; }

        [XmlElement("valorBruto")]
        public decimal ValorBruto { get; set; }

        [XmlElement("valorLiquido")]
        public decimal ValorLiquido { get; set; }

        [XmlElement("numeroDaNotaFiscal")]
        public string NumeroDaNotaFiscal { get; set; }

        [XmlElement("serieDaNotaFiscal")]
        public string SerieDaNotaFiscal { get; set; }

        [XmlElement("nomePkcs7")]
        public string NomePkcs7 { get; set; }

        [XmlElement("chaveNfe")]
        public string ChaveNfe { get; set; }

        /// <summary>
        /// Each titulo carries at most one sacado, which may have its own partes.
        /// </summary>
        [XmlElement("sacado")]
        public SacadoModel Sacado { get; set; }

        [XmlElement("comCoobrigacao")]
        public bool ComCoobrigacao { get; set; }
    }

    /// <summary>
    /// Modelo que representa um sacado (devedor)
    /// </summary>
    [Serializable]
    public class SacadoModel
    {
        [XmlElement("nome")]
        public string Nome { get; set; }

        [XmlElement("cpf")]
        public string Cpf { get; set; }

        [XmlElement("endereco")]
        public string Endereco { get; set; }

        [XmlElement("numero")]
        public string Numero { get; set; }

        [XmlElement("complemento")]
        public string Complemento { get; set; }

        [XmlElement("email")]
        public string Email { get; set; }

        /// <summary>
        /// Here tipo is a child element, whereas TituloModel and ParteModel read tipo from an
        /// attribute.
        /// </summary>
        [XmlElement("tipo")]
        public string Tipo { get; set; }

        [XmlElement("partes")]
        public PartesModel Partes { get; set; }
    }

    /// <summary>
    /// Classe principal que representa o envelope SOAP de retorno
    /// </summary>
    [Serializable]
    [XmlRoot("retorno", Namespace = "http://webservices.portal.fidc.fromtis.com.br/")]
    public class Retorno
    {
        /// <summary>
        /// The object retorno deserializes into; if retornoAquisicao is missing this stays null,
        /// and retorno still replies with success without any update.
        /// </summary>
        [XmlElement("retornoAquisicao")]
        public RetornoAquisicaoModel RetornoAquisicao { get; set; }
    }
    
    /// <summary>
    /// Modelo para resposta do método retorno
    /// </summary>
    [Serializable]
    [XmlRoot("retornoResponse", Namespace = "http://webservices.portal.fidc.fromtis.com.br/")]
    public class RetornoResponseModel
    {
        [XmlElement("status")]
        public string Status { get; set; }
        
        [XmlElement("mensagem")]
        public string Mensagem { get; set; }
        
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances.
        /// </summary>
        public RetornoResponseModel() { }
        
        public RetornoResponseModel(string status, string mensagem)
        {
            Status = status;
            Mensagem = mensagem;
        }
        
        /// <summary>
        /// Fixed success pair: status "00" with the "received successfully" message.
        /// </summary>
        public static RetornoResponseModel Sucesso()
        {
            return new RetornoResponseModel("00", "Retorno recebido com sucesso");
        }
        
        /// <summary>
        /// The codigo argument goes into Status, so error codes and the success code share one
        /// field.
        /// </summary>
        public static RetornoResponseModel Erro(string codigo, string mensagem)
        {
            return new RetornoResponseModel(codigo, mensagem);
        }
    }
    
    /// <summary>
    /// Modelo raiz com configurações de namespace
    /// </summary>
    [Serializable]
    [XmlRoot("retorno", Namespace = "http://webservices.portal.fidc.fromtis.com.br/")]
    public class RetornoRootModel
    {
        /// <summary>
        /// Same root element and namespace as Retorno; ProcessarXmlComNs2Prefix deserializes into
        /// this type.
        /// </summary>
        [XmlElement("retornoAquisicao")]
        public RetornoAquisicaoModel RetornoAquisicao { get; set; }
    }
}
