using System.Web.Http;

using JFModel.Page; // Pages

namespace JFApi.Controllers
{
    public class JFPageController : JFBaseController
    {
        [HttpPost]
        public bool GenerateXML([FromBody] pages data)
        {
            return true;
        }

        [HttpGet]
        public IHttpActionResult GetModel(string pageName)
        {
            return Ok("");
        }

    }
}
