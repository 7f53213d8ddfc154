using System.Collections.Generic;

namespace CA.Model
{
    /// <summary>
    /// Pedido de execução de uma consulta dinâmica: o nome da consulta e os seus parâmetros.
    /// </summary>
    public class ConsultaDinamicaParam
    {
        public string Consulta { get; set; }
        public Dictionary<string, object> Params { get; set; }
    }

    /// <summary>
    /// Resposta das consultas da API.
    /// </summary>
    public class ConsultaDinamicaModel
    {
        public string StatusCode { get; set; }
        public string Descricao { get; set; }
        public object Dados { get; set; }
    }
}
