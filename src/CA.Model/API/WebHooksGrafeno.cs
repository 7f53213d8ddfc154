using System;
using System.Collections.Generic;

namespace CA.Model.API.Integracao.Grafeno.Responses.WebHooks.Duplicatas
{
    /// <summary>
    /// Webhook da Grafeno: o documento de um título foi concluído.
    /// </summary>
    public class DocumentoConcluidoRootWebHookGrafeno
    {
        public DocumentoConcluidoWebHookGrafeno Data { get; set; }
    }

    public class DocumentoConcluidoWebHookGrafeno
    {
        public string NumeroDocumento { get; set; }
        public DateTime DataConclusao { get; set; }
    }

    /// <summary>
    /// Webhook da Grafeno: novo status de duplicatas.
    /// </summary>
    public class StatusDuplicataWebHookGrafeno
    {
        public List<DuplicataStatusWebHookGrafeno> Duplicatas { get; set; }
    }

    public class DuplicataStatusWebHookGrafeno
    {
        public string NumeroDocumento { get; set; }
        public string Status { get; set; }
    }
}
