/*
 * Holds only the text companions of the sacado records, such as dates, status, person type and
 * yes/no choices as strings. Each is matched by a field of the same name, minus String or
 * Descricao, in the Sacado view models.
 */
using System;

namespace CA.Model.Sacado
{
    /// <summary>
    /// Sacado (devedor dos títulos) e os seus cadastros.
    /// </summary>
    public class SacadoModel
    {
        public string TipoPessoaString { get; set; }
        public string DataConstituicaoString { get; set; }
        /// <summary>
        /// The only typed value in these classes; SacadoVM holds it as a string.
        /// </summary>
        public DateTime? DataCadastroItem { get; set; }
        public string DataVencimentoString { get; set; }
        public string StatusString { get; set; }
        public string DataCadastroString { get; set; }
        public string DataAlteracaoString { get; set; }
    }

    public class RepresentanteSacadoModel
    {
        public string TipoString { get; set; }
        public string AssinaSozinhoDescricao { get; set; }
        public string AssinaTermoCessaoDescricao { get; set; }
        public string AssinaPorEndossoDescricao { get; set; }
        public string EmiteDuplicataDescricao { get; set; }
        public string DataVencimentoString { get; set; }
    }

    public class ContaBancariaSacadoModel
    {
        public string ContaPrincipalString { get; set; }
    }

    public class DocumentoSacadoModel
    {
        public string DataInclusaoString { get; set; }
    }
}
