/*
 * Shared base for the XML controllers: it resolves file names inside the folder named by the
 * XMLFolder app setting and serializes models to and from those files.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web.Http;
using System.Xml.Serialization;

namespace JFApi.Controllers
{
    public class JFBaseController : ApiController
    {
        protected static string XMLPath(string fileName)
        {
            // CreateDirectory makes the folder on first use and returns the existing one
            // afterwards, so readers and writers never need to create it themselves.
            var folder = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["XMLFolder"]));
            return Path.Combine(folder.FullName, fileName);
        }

        protected static void WriteXML<T>(T data, string fileName)
        {
            // File.Create overwrites any existing file of that name.
            using (var stream = File.Create(XMLPath(fileName)))
                new XmlSerializer(typeof(T)).Serialize(stream, data);
        }

        protected static T ReadXML<T>(string fileName)
        {
            // Throws if the file does not exist yet.
            using (var stream = File.OpenRead(XMLPath(fileName)))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}
