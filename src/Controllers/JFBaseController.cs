using System.Web.Http;

namespace JFApi.Controllers
{
    public class JFBaseController : ApiController
    {
    }
}
