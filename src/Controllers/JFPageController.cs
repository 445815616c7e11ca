/*
 * Saves and loads page models as XML files named after each page's title.
 */
using System.Web.Http;

using JFModel.Page; // Pages

namespace JFApi.Controllers
{
    public class JFPageController : JFBaseController
    {
        [HttpPost]
        public bool GenerateXML([FromBody] pages data)
        {
            // A page titled "Home" is stored as "Home.xml", which GetModel("Home") reads back.
            WriteXML(data, data.page.pagetitle + ".xml");
            return true;
        }

        [HttpGet]
        public IHttpActionResult GetModel(string pageName)
        {
            return Ok(ReadXML<pages>(pageName + ".xml"));
        }

    }
}
