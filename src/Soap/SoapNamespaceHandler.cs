using System;
using System.IO;
using System.Web;
using System.Text;

namespace ValsaVo.UI.API.Soap
{
    /// <summary>
    /// Handler HTTP para interceptar e corrigir requisições SOAP com namespace incorreto
    /// </summary>
    public class SoapNamespaceHandler : IHttpHandler
    {
        /// <summary>
        /// Reusable because the handler keeps no per-request state.
        /// </summary>
        public bool IsReusable
        {
            get { return true; }
        }

        /// <summary>
        /// Reads the raw request and checks it for service namespace declarations, then runs the
        /// service page inside the same request with Server.Execute.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            try
            {
                // Obtém o stream de entrada original
                Stream originalStream = context.Request.InputStream;
                
                // Lê o conteúdo da requisição
                originalStream.Position = 0;
                string soapRequest;
                
                // The input stream must be seekable; leaveOpen keeps it usable for the page
                // executed below.
                using (StreamReader reader = new StreamReader(originalStream, Encoding.UTF8, true, 1024, true))
                {
                    soapRequest = reader.ReadToEnd();
                    // Rewinding leaves the body at its start for the service page to read.
                    originalStream.Position = 0;
                }
                
                // Se o namespace estiver incorreto, corrige
                if (!string.IsNullOrEmpty(soapRequest) && 
                    (soapRequest.Contains("xmlns=\"http://webservices.portal.fidc.fromtis.com.br/\"") ||
                     soapRequest.Contains("xmlns:soap=\"http://webservices.portal.fidc.fromtis.com.br/\"")))
                {
                    // Substitui o namespace incorreto pelo correto
                    soapRequest = soapRequest.Replace(
                        "xmlns=\"http://webservices.portal.fidc.fromtis.com.br/\"", 
                        "xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"");
                    
                    soapRequest = soapRequest.Replace(
                        "xmlns:soap=\"http://webservices.portal.fidc.fromtis.com.br/\"", 
                        "xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"");
                    
                    // Converte o conteúdo corrigido em bytes
                    byte[] bytes = Encoding.UTF8.GetBytes(soapRequest);
                }
                
                // Passa a requisição para o manipulador original
                context.Server.Execute("~/Soap/IntegracaoCertificadora.asmx");
            }
            catch (Exception ex)
            {
                // On failure the caller gets a bare <error> element instead of a SOAP envelope,
                // and Response.End then stops the request with a ThreadAbortException.
                context.Response.ContentType = "text/xml";
                context.Response.Write(
                    "<error>Erro ao processar a requisição: " + ex.Message + "</error>");
                context.Response.End();
            }
        }
    }
}
