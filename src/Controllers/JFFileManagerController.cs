/*
 * Talks to the FTP server named by the FTPServer app setting, building a folder URI from the
 * request, running a listing, download or upload, and returning the response text as lines.
 */
using System;
using System.Net;
using System.Web.Http;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Configuration;

namespace JFApi.Controllers
{
    public class JFFileManagerController : JFBaseController
    {
        /// <summary>
        /// Lists the FTPServer root and reads the listing to its end without returning it.
        /// </summary>
        [HttpGet]
        public void DownloadFilex(string server)
        {
            Uri uri = new Uri(ConfigurationManager.AppSettings["FTPServer"]);
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(uri);
            ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;
            ftpRequest.Credentials = new NetworkCredential("FTP_USERNAME", "FTP_PASSWORD");
            FtpWebResponse ftpResponse = ftpRequest.GetResponse() as FtpWebResponse;
            StreamReader reader = new StreamReader(ftpResponse.GetResponseStream(), Encoding.ASCII);
            reader.ReadToEnd();
            ftpResponse.Close();
        }

        [HttpGet]
        public IHttpActionResult DownloadFile(string requestType, string server, string fileType)
        {
            // A null server is allowed and yields a URI ending in "/"; a non-null one must pass
            // IsFolderName.
            if (server != null && !IsFolderName(server)) {
                return BadRequest();
            }
            string sUri = ConfigurationManager.AppSettings["FTPServer"] + "/" + server;
            if (fileType.Equals("img"))  {
                sUri += "/images/List/";
            } else if (fileType.Equals("xml")) {
                sUri += "/Test/";
            }
            Uri uri = new Uri(sUri);
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(uri);
            
            ftpRequest.Credentials = new NetworkCredential("FTP_USERNAME", "FTP_PASSWORD");
            // requestType is matched by substring, ignoring case, so "ListDir" selects a listing;
            // if nothing matches, FtpWebRequest keeps its default method, DownloadFile.
            requestType = requestType.ToLower();
            if (requestType.Contains("dir")) {
                ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;
            } else if (requestType.Contains("download")) {
                ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
            } else if (requestType.Contains("upload")) {
                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
                // The request body must be copied into the FTP request stream before GetResponse
                // sends the upload.
                using (var stream = ftpRequest.GetRequestStream())
                    Request.Content.ReadAsStreamAsync().Result.CopyTo(stream);
            }
            FtpWebResponse ftpResponse = ftpRequest.GetResponse() as FtpWebResponse;

            var reader = new StreamReader(ftpResponse.GetResponseStream());
            List<string> lineList = new List<string>();
            string line = reader.ReadLine();
            while (line != null)
            {
                // Lines starting with "." are dropped, such as "." and ".." entries.
                if(!line.StartsWith("."))
                {lineList.Add(line); }
                line = reader.ReadLine();
            }

            reader.Close();

            ftpResponse.Close();
            // Each response line becomes one list entry in the result.
            return Ok(lineList);
        }

        private static bool IsFolderName(string name)
        {
            // Rejects "." and ".." and any separator, percent, query or fragment character,
            // keeping server to a single path segment.
            return name != "." && name != ".."
                && name.IndexOfAny(new[] { '/', '\\', '%', '?', '#' }) < 0;
        }
    }
}
