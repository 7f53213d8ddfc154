/*
 * ASMX SOAP extension that rewrites namespace declarations in an incoming request before the
 * framework parses it, and copies outgoing responses back out. ChainStream swaps the framework's
 * stream for a MemoryStream. At BeforeDeserialize the original request is read, patched with text
 * replacements and written into that MemoryStream. At AfterSerialize the response the framework
 * wrote there is copied to the original stream. Both stages rely on the two stream fields that
 * ChainStream sets, so it must run first for each message.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Services.Protocols;

namespace ValsaVo.UI.API.Soap
{
    /// <summary>
    /// Extensão SOAP personalizada para corrigir namespaces incorretos
    /// </summary>
    public class SoapNamespaceExtension : SoapExtension
    {
        private Stream oldStream;
        private Stream newStream;
        /// <summary>
        /// The service's own namespace, treated as wrong when it appears on the declarations
        /// rewritten below; correctNamespace is the SOAP 1.1 envelope namespace that replaces it.
        /// </summary>
        private string oldNamespace = "http://webservices.portal.fidc.fromtis.com.br/";
        private string correctNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        /// No per-method or per-type setup is needed, so both initializers return null and
        /// Initialize ignores what it receives.
        /// </summary>
        public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
        {
            return null;
        }

        public override object GetInitializer(Type serviceType)
        {
            return null;
        }

        public override void Initialize(object initializer)
        {
        }

        /// <summary>
        /// Keeping the original stream and handing the framework a fresh MemoryStream lets the
        /// extension see every byte before it moves on, in either direction.
        /// </summary>
        public override Stream ChainStream(Stream stream)
        {
            oldStream = stream;
            newStream = new MemoryStream();
            return newStream;
        }

        public override void ProcessMessage(SoapMessage message)
        {
            // Only the two stages that handle raw bytes are acted on; AfterDeserialize and
            // BeforeSerialize pass through untouched.
            switch (message.Stage)
            {
                case SoapMessageStage.BeforeDeserialize:
                    ProcessBeforeDeserialize(message);
                    break;

                case SoapMessageStage.AfterSerialize:
                    ProcessAfterSerialize(message);
                    break;
            }
        }

        /// <summary>
        /// The write after the try/catch runs on every path, so whatever text was read, patched or
        /// not, is what the framework parses from newStream; if reading itself failed, that text is
        /// an empty string.
        /// </summary>
        private void ProcessBeforeDeserialize(SoapMessage message)
        {
            // Atual conteúdo da requisição
            string soapRequest = "";
            
            try
            {
                // Lê o stream original
                oldStream.Position = 0;
                // The final true keeps oldStream open after the reader is disposed, and encoding
                // detection lets a byte-order mark override UTF-8.
                using (StreamReader reader = new StreamReader(oldStream, System.Text.Encoding.UTF8, true, 1024, true))
                {
                    soapRequest = reader.ReadToEnd();
                }
                
                // Debug para log no Visual Studio
                System.Diagnostics.Debug.WriteLine("SOAP Original: " + soapRequest);
                
                // Log em arquivo para depuração
                LogToFile("SOAP Original: " + soapRequest);

                // Corrige o namespace se for a tag envelope SOAP
                bool hasNamespaceError = false;
                
                if (!string.IsNullOrEmpty(soapRequest))
                {
                    // Verifica se há o namespace incorreto
                    if (soapRequest.Contains("xmlns=\"" + oldNamespace + "\"") || 
                        soapRequest.Contains("xmlns:soap=\"" + oldNamespace + "\"") ||
                        soapRequest.Contains("xmlns:soapenv=\"" + oldNamespace + "\"") ||
                        soapRequest.Contains("xmlns:ns2=\"" + oldNamespace + "\""))
                    {
                        // A namespace on xmlns:ns2 counts toward detection, but unlike the other
                        // three forms it is not rewritten below.
                        hasNamespaceError = true;
                    }
                    
                    // Se tiver uma tag envelope sem namespace SOAP
                    if (soapRequest.Contains("<Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\""))
                    {
                        // Substitui para usar o prefixo soap
                        soapRequest = soapRequest.Replace(
                            "<Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"",
                            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"");
                        
                        // Encontra a tag de fechamento também
                        soapRequest = soapRequest.Replace("</Envelope>", "</soap:Envelope>");
                        
                        // Substitui também a tag Body
                        soapRequest = soapRequest.Replace("<Body>", "<soap:Body>");
                        // Together these turn <Envelope
                        // xmlns="…envelope/"><Body>…</Body></Envelope> into <soap:Envelope
                        // xmlns:soap="…envelope/"><soap:Body>…</soap:Body></soap:Envelope>.
                        soapRequest = soapRequest.Replace("</Body>", "</soap:Body>");
                        
                        // Substitui também a tag Header
                        soapRequest = soapRequest.Replace("<Header>", "<soap:Header>");
                        soapRequest = soapRequest.Replace("</Header>", "</soap:Header>");
                        
                        hasNamespaceError = true;
                    }
                    
                    // Any occurrence of the service namespace anywhere in the text enters this
                    // branch, but only the xmlns=, xmlns:soap= and xmlns:soapenv= forms are
                    // repointed to the envelope namespace.
                    if (hasNamespaceError || soapRequest.Contains(oldNamespace))
                    {
                        // Substitui todas as ocorrências do namespace incorreto pelo correto
                        soapRequest = soapRequest.Replace(
                            "xmlns=\"" + oldNamespace + "\"", 
                            "xmlns=\"" + correctNamespace + "\"");
                        
                        soapRequest = soapRequest.Replace(
                            "xmlns:soap=\"" + oldNamespace + "\"", 
                            "xmlns:soap=\"" + correctNamespace + "\"");
                        
                        soapRequest = soapRequest.Replace(
                            "xmlns:soapenv=\"" + oldNamespace + "\"", 
                            "xmlns:soapenv=\"" + correctNamespace + "\"");
                        
                        hasNamespaceError = true;
                    }
                }

                if (hasNamespaceError)
                {
                    System.Diagnostics.Debug.WriteLine("SOAP Corrigido: " + soapRequest);
                    LogToFile("SOAP Corrigido: " + soapRequest);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Erro ao processar SOAP: " + ex.Message);
                LogToFile("Erro ao processar SOAP: " + ex.Message + " - " + ex.StackTrace);
            }

            // Como precisamos reescrever o stream
            byte[] modifiedMessageBytes = System.Text.Encoding.UTF8.GetBytes(soapRequest);
            // GetBytes writes no byte-order mark; rewinding newStream to 0 lets the framework read
            // from the start.
            newStream.Write(modifiedMessageBytes, 0, modifiedMessageBytes.Length);
            newStream.Position = 0;
        }

        /// <summary>
        /// On the response side the framework has just written into newStream, so it is rewound and
        /// copied out to the original stream.
        /// </summary>
        private void ProcessAfterSerialize(SoapMessage message)
        {
            newStream.Position = 0;
            CopyStream(newStream, oldStream);
        }

        private void CopyStream(Stream from, Stream to)
        {
            // The whole message is read at once and WriteLine adds a trailing newline; the writer
            // is flushed but not disposed, which leaves the destination stream open for the
            // framework.
            TextReader reader = new StreamReader(from);
            TextWriter writer = new StreamWriter(to);
            writer.WriteLine(reader.ReadToEnd());
            writer.Flush();
        }
        
        /// <summary>
        /// Same swallow-all logging as the service's Log, but to a separate file, with the line
        /// written when the writer is disposed.
        /// </summary>
        private void LogToFile(string message)
        {
            try
            {
                string logFile = @"C:\temp\REC-log\SoapExtension.txt";
                string directory = Path.GetDirectoryName(logFile);
                
                // Cria o diretório se não existir
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                
                // Adiciona timestamp à mensagem
                string logMessage = $"{DateTime.Now} - {message}";
                
                // Escreve no arquivo
                using (StreamWriter writer = new StreamWriter(logFile, true))
                {
                    writer.WriteLine(logMessage);
                }
            }
            catch
            {
                // Não deixa o log quebrar a aplicação
            }
        }
    }
}
