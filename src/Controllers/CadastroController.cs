/*
 * An empty controller under api/cadastro_OLD, guarded by CustomAuthorize.
 */
using ValsaVo.UI.API.Authorize;
using System.Web.Http;

namespace ValsaVo.UI.API.Controllers
{
    [CustomAuthorize()]
    [RoutePrefix("api/cadastro_OLD")]
    public class CadastroController : BaseController
    {

    }
}
