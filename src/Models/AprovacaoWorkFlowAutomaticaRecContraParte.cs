namespace ValsaVo.UI.API.Models
{
    /// <summary>
    /// Pedido de aprovação automática do workflow de uma importação.
    /// </summary>
    public class AprovacaoWorkFlowAutomaticaRecContraParte
    {
        public int IdCarteira { get; set; }
        public string Login { get; set; }
        public string LayoutArquivo { get; set; }
        public int IdHeader { get; set; }
    }
}
