/*
 * Status code and description, both as text, with no data payload.
 */
namespace CA.Model.Integracao
{
    public class ResponseRecebimentoCnab
    {
        public string StatusCode { get; set; }
        public string Descricao { get; set; }
    }
}
