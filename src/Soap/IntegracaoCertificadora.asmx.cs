/*
 * ASMX SOAP endpoint for an acquisition-result callback. It re-reads the raw request body, takes
 * the retorno element out of the SOAP Body and deserializes it into Retorno, then passes the fund
 * CNPJ and acquisition id to the business layer through AtualizarRetorno. A non-empty result
 * string from that call is treated as an error. Either way, the reply is a hand-written SOAP
 * envelope written straight to the HTTP response, status 01 on success and 99 on failure. Steps
 * are appended to a local log file, and logging failures are swallowed.
 */
using CA.Negocio;
using System.Web;
using System.Web.Services;
using ValsaVo.UI.API.Soap.Models;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System;
using System.ComponentModel;

namespace ValsaVo.UI.API.Soap
{
    [WebService(Namespace = "http://webservices.portal.fidc.fromtis.com.br/")]
    [ToolboxItem(false)]
    public class IntegracaoCertificadora : WebService
    {
        /// <summary>
        /// ASMX dispatches by the SOAPAction header by default, so this Action value must match
        /// what the caller sends; the void return is excluded from XML because the reply is written
        /// by hand.
        /// </summary>
        [WebMethod]
        [System.Web.Services.Protocols.SoapDocumentMethod(Action = "http://webservices.portal.fidc.fromtis.com.br/retorno")]
        [System.Web.Script.Services.ScriptMethod(UseHttpGet = false)]
        [return: XmlIgnore]
        public void retorno(Retorno retorno)
        {
            try
            {
                var context = HttpContext.Current;
                // Binding the retorno parameter has already read the body, so the stream is
                // rewound to 0 before it is loaded again.
                context.Request.InputStream.Position = 0;
                
                XmlDocument soapDoc = new XmlDocument();
                soapDoc.Load(context.Request.InputStream);
                
                // The prefixes exist only for this lookup; XPath matches by namespace URI, so the
                // sender may use S:, soapenv: or any other prefix as long as the URIs match.
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(soapDoc.NameTable);
                nsmgr.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
                nsmgr.AddNamespace("ws", "http://webservices.portal.fidc.fromtis.com.br/");
                
                // The leading // finds the Body at any depth, and only the first ws:retorno inside
                // it is used; if none exists the else branch runs and nothing is updated.
                XmlNode retornoNode = soapDoc.SelectSingleNode("//soap:Body/ws:retorno", nsmgr);
                if (retornoNode != null)
                {
                    // XmlNodeReader lets the serializer read straight from the DOM node; Retorno's
                    // XmlRoot names the same element and namespace, so this node is accepted as
                    // the root.
                    XmlSerializer serializer = new XmlSerializer(typeof(Retorno));
                    using (XmlNodeReader reader = new XmlNodeReader(retornoNode))
                    {
                        var retornoObj = (Retorno)serializer.Deserialize(reader);
                        
                        if (retornoObj != null && retornoObj.RetornoAquisicao != null)
                        {
                            var retornoAquisicao = retornoObj.RetornoAquisicao;

                            // The ?. operators turn a missing fundo into an empty CNPJ in the log
                            // and a null argument to AtualizarRetorno; Id is an int, so an absent
                            // id attribute arrives as 0.
                            Log($"Atualizando carteira CNPJ: {retornoAquisicao?.Fundo?.CnpjFundo} | ID: {retornoAquisicao.Id}");
                            string result = AtualizarRetorno(retornoAquisicao?.Fundo?.CnpjFundo, retornoAquisicao.Id.ToString());
                            
                            // Any non-empty text from the business layer, including
                            // AtualizarRetorno's own "7 - erro" message, is rethrown so that the
                            // catch block replies with status 99.
                            if(!string.IsNullOrEmpty(result))
                                throw new Exception(result);
                        }
                    }
                }
                else
                {
                    Log("retorno XML vazio");
                }
                
                Log("Atualizado");
                
                // Usa o SuppressContent para indicar que a gente mesmo vai retornar o xml de resposta
                // Isso evita que o .NET tente serializar a resposta
                HttpContext.Current.Response.ClearHeaders();
                HttpContext.Current.Response.ClearContent();
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.ContentType = "text/xml; charset=utf-8";

                //Retorno de sucesso com o xml já inteiro
                HttpContext.Current.Response.Write(retornoXMLContent());
                // Flush must come before SuppressContent; setting SuppressContent first would also
                // drop the envelope that is still in the buffer.
                HttpContext.Current.Response.Flush();
                HttpContext.Current.Response.SuppressContent = true;
                // Impede que a execução prossiga para tentar serializar a resposta
                HttpContext.Current.ApplicationInstance.CompleteRequest();
            }
            catch (Exception ex)
            {
                // The error path repeats the success path's response handling, so a failure is
                // also answered with this envelope and not with the framework's SOAP fault.
                Log($"Erro no método retorno: {ex.Message} - {ex.StackTrace}");
                
                // Usa a mesma abordagem para retornar o erro
                HttpContext.Current.Response.ClearHeaders();
                HttpContext.Current.Response.ClearContent();
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.ContentType = "text/xml; charset=utf-8";

                //Retorno de erro
                HttpContext.Current.Response.Write(retornoXMLErrorContent(ex.Message));
                HttpContext.Current.Response.Flush();
                HttpContext.Current.Response.SuppressContent = true;
                // Impede que a execução prossiga para tentar serializar a resposta
                HttpContext.Current.ApplicationInstance.CompleteRequest();
            }
        }

        /// <summary>
        /// Fixed success envelope: status 01 with one erro entry of code 00. The whitespace between
        /// elements in the verbatim string is sent as written.
        /// </summary>
        private string retornoXMLContent()
        {
            return @"<?xml version=""1.0"" encoding=""UTF-8""?>
                            <S:Envelope xmlns:S=""http://schemas.xmlsoap.org/soap/envelope/"">
                                <S:Body>
                                    <ns2:retornoResponse xmlns:ns2=""http://webservices.portal.fidc.fromtis.com.br/"">
                                        <return>
                                            <status>01</status>
                                            <erros>
                                                   <erro codigo=""00"">
                                                        <mensagem>Retorno recebido com sucesso</mensagem>
                                                    </erro>
                                            </erros>
                                        </return>
                                    </ns2:retornoResponse>
                                </S:Body>
                            </S:Envelope>";
        }

        /// <summary>
        /// Same envelope with status and code 99. SecurityElement.Escape turns &lt;, &gt;, &amp;,
        /// quotes and apostrophes into entities so the message cannot break the markup; for
        /// example, "a&lt;b" becomes "a&amp;lt;b".
        /// </summary>
        private string retornoXMLErrorContent(string errorMessage)
        {
            return @"<?xml version=""1.0"" encoding=""UTF-8""?>
                            <S:Envelope xmlns:S=""http://schemas.xmlsoap.org/soap/envelope/"">
                                <S:Body>
                                    <ns2:retornoResponse xmlns:ns2=""http://webservices.portal.fidc.fromtis.com.br/"">
                                        <return>
                                            <status>99</status>
                                            <erros>
                                                   <erro codigo=""99"">
                                                        <mensagem>" + System.Security.SecurityElement.Escape(errorMessage) + @"</mensagem>
                                                    </erro>
                                            </erros>
                                        </return>
                                    </ns2:retornoResponse>
                                </S:Body>
                            </S:Envelope>";
        }
        /// <summary>
        /// Appends one line stamped with DateTime.Now on each call, creating the folder if it is
        /// missing; any I/O error is swallowed so that logging never changes the request's outcome.
        /// </summary>
        private void Log(string msg)
        {
            try
            {
                string caminhoArquivo = @"C:\temp\REC-log\ws-rec.log";
                string diretorioArquivo = Path.GetDirectoryName(caminhoArquivo);

                if (!Directory.Exists(diretorioArquivo))
                    Directory.CreateDirectory(diretorioArquivo);

                using (StreamWriter writer = new StreamWriter(caminhoArquivo, true))
                {
                    writer.WriteLine($"{DateTime.Now} - {msg}");
                    writer.Flush();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Calls the business layer with the id converted back to int, the current time as text in
        /// the server culture, and the CNPJ; for example, id "42" becomes 42. Its result string is
        /// returned unchanged. An exception is instead turned into a message starting "7 - erro:"
        /// with the stack trace, which retorno then treats as a failure.
        /// </summary>
        public string AtualizarRetorno(string cnpjFundo, string id)
        {
            try
            {
                return new IntegracaoNegocioCertificadora()
                .AtualizarRetornoModeloFromtis(
                    Convert.ToInt32(id), 
                    DateTime.Now.ToString(), 
                    cnpjFundo 
                    );
            }
            catch (Exception ex)
            {                
                string mensagemErro = "7 - erro: " + ex.Message + " - " + ex.StackTrace;
                Log(mensagemErro);
                return mensagemErro;
            }
        }
        
        /// <summary>
        /// Processa um XML que usa o prefixo ns2 para o namespace
        /// </summary>
        private RetornoRootModel ProcessarXmlComNs2Prefix(string xmlContent)
        {
            try
            {
                Log("Iniciando processamento de XML com prefixo ns2");
                
                // Extrair apenas o conteúdo da tag retorno (simplificar o processo)
                xmlContent = xmlContent.Replace("ns2:retorno", "retorno");
                // The earlier Replace already handles closing tags and longer names that begin
                // with ns2:retorno; for example, </ns2:retornoAquisicao> becomes
                // </retornoAquisicao>.
                xmlContent = xmlContent.Replace("</ns2:retorno>", "</retorno>");
                
                // Extrair o trecho da tag retorno
                int inicio = xmlContent.IndexOf("<retorno");
                int fim = xmlContent.IndexOf("</retorno>") + "</retorno>".Length;
                
                if (inicio >= 0 && fim > inicio)
                {
                    string retornoXml = xmlContent.Substring(inicio, fim - inicio);
                    Log($"XML extraído: {retornoXml}");
                    
                    // Reformatar o XML para adicionar o namespace correto
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    ns.Add("", "http://webservices.portal.fidc.fromtis.com.br/");
                    
                    // Deserializar para o modelo RetornoRootModel
                    XmlSerializer serializer = new XmlSerializer(typeof(RetornoRootModel));
                    // The fragment is read as RetornoRootModel, whose XmlRoot expects a retorno
                    // element in the service namespace; any parse failure goes to the catch, and
                    // the method returns null.
                    using (StringReader reader = new StringReader(retornoXml))
                    {
                        return (RetornoRootModel)serializer.Deserialize(reader);
                    }
                }
                else
                {
                    Log("Não foi possível encontrar as tags de retorno no XML");
                }
            }
            catch (Exception ex)
            {
                Log($"Erro ao processar XML com prefixo ns2: {ex.Message} - {ex.StackTrace}");
            }
            
            // null means no retorno fragment was found or it could not be deserialized.
            return null;
        }
    }
}
