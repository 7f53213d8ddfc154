using System;
using System.Configuration;
using System.Text;
using System.Web.Http;
using System.Web.Http.Controllers;

namespace ValsaVo.UI.API.Authorize
{
    /// <summary>
    /// Autenticação HTTP Basic: o usuário e a senha aceitos estão nas appSettings UsuarioApi e SenhaApi.
    /// Sem credenciais, ou com outras, a resposta é 401.
    /// </summary>
    public class CustomAuthorizeAttribute : AuthorizeAttribute
    {
        protected override bool IsAuthorized(HttpActionContext actionContext)
        {
            var autorizacao = actionContext.Request.Headers.Authorization;
            if (autorizacao == null || !"Basic".Equals(autorizacao.Scheme, StringComparison.OrdinalIgnoreCase) || autorizacao.Parameter == null)
                return false;

            string credenciais;
            try
            {
                credenciais = Encoding.UTF8.GetString(Convert.FromBase64String(autorizacao.Parameter));
            }
            catch (FormatException)
            {
                return false;
            }

            var usuario = ConfigurationManager.AppSettings["UsuarioApi"];
            return !string.IsNullOrEmpty(usuario) && credenciais == usuario + ":" + ConfigurationManager.AppSettings["SenhaApi"];
        }
    }
}
