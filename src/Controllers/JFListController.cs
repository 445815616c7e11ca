/*
 * Saves and loads the list model as XML in the shared XML folder.
 */
using System.Web.Http;

using JFModel.List;

namespace JFApi.Controllers
{
    public class JFListController : JFBaseController
    {
        [HttpPost]
        public bool GenerateXML([FromBody] pages data)
        {
            // Always writes List.xml, replacing the previous content.
            WriteXML(data, "List.xml");
            return true;
        }

        [HttpGet]
        public IHttpActionResult GetModel(string filePath)
        {
            return Ok(ReadXML<pages>(filePath));
        }

    }
}
