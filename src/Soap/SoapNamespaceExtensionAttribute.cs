using System;
using System.Web.Services.Protocols;

namespace ValsaVo.UI.API.Soap
{
    /// <summary>
    /// Atributo para usar a extensão de namespace SOAP em um WebMethod
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = false)]
    public class SoapNamespaceExtensionAttribute : SoapExtensionAttribute
    {
        private int priority;

        /// <summary>
        /// Applying this to a WebMethod makes the ASMX runtime run SoapNamespaceExtension on that
        /// method's messages.
        /// </summary>
        public override Type ExtensionType
        {
            get { return typeof(SoapNamespaceExtension); }
        }

        /// <summary>
        /// Orders this extension among others on the same method; it defaults to 0.
        /// </summary>
        public override int Priority
        {
            get { return this.priority; }
            set { this.priority = value; }
        }
    }
}
