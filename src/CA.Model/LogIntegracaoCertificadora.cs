using System;

namespace CA.Model
{
    /// <summary>
    /// Registro de uma chamada de integração recebida (importações e webhooks).
    /// </summary>
    public class LogIntegracaoCertificadora
    {
        public Guid Guid { get; set; }
        public int IdHeader { get; set; }
        public string Metodo { get; set; }
        public string Certificadora { get; set; }
        public string Layout { get; set; }
        public DateTime Data { get; set; }
        public string Dados { get; set; }
    }
}
