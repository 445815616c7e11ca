using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Xunit;

namespace JFApi.Tests
{
    public class FtpServer : IDisposable
    {
        public static readonly string Root = Path.GetTempPath() + Guid.NewGuid();
        readonly Process process;

        public FtpServer()
        {
            foreach (var file in new[] { "/S/images/List/a.png", "/S/Test/p.xml", "/F.txt" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Root + file));
                File.WriteAllText(Root + file, "one\n.hidden\n\ntwo\n");
            }
            int port = new Uri(ConfigurationManager.AppSettings["FTPServer"]).Port;
            process = Process.Start("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p {port} -w -d {Root} -u FTP_USERNAME -P FTP_PASSWORD");
            for (int i = 0; i < 50; i++)
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
        }

        public void Dispose()
        {
            process.Kill();
            Directory.Delete(Root, true);
        }
    }

    public class ApiTests : IClassFixture<FtpServer>
    {
        static readonly HttpClient client = Client();

        static HttpClient Client()
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            return new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/api/") };
        }

        static async Task<string> Get(string path) => await (await client.GetAsync(path)).Content.ReadAsStringAsync();

        static async Task<HttpStatusCode> Status(string path) => (await client.GetAsync(path)).StatusCode;

        static Task<HttpResponseMessage> Preflight(string origin)
        {
            var request = new HttpRequestMessage(HttpMethod.Options, "JFPage");
            request.Headers.Add("Origin", origin);
            request.Headers.Add("Access-Control-Request-Method", "POST");
            return client.SendAsync(request);
        }

        [Fact]
        public async Task CorsAnswersAllowedOriginsOnly()
        {
            Assert.Equal(new[] { "http://allowed.test" }, (await Preflight("http://allowed.test")).Headers.GetValues("Access-Control-Allow-Origin"));
            Assert.False((await Preflight("http://other.test")).Headers.Contains("Access-Control-Allow-Origin"));
        }

        [Fact]
        public async Task DirListsImagesOrXmlFolder()
        {
            Assert.Equal("[\"a.png\"]", await Get("JFFileManager?requestType=dir&server=S&fileType=img"));
            Assert.Equal("[\"p.xml\"]", await Get("JFFileManager?requestType=dir&server=S&fileType=xml"));
        }

        [Fact]
        public async Task DownloadAnswersLinesNotStartingWithDot() =>
            Assert.Equal("[\"one\",\"\",\"two\"]", await Get("JFFileManager?requestType=download&server=F.txt&fileType=x"));

        [Fact]
        public async Task UploadStoresBody()
        {
            await client.SendAsync(new HttpRequestMessage(HttpMethod.Get, "JFFileManager?requestType=upload&server=U.txt&fileType=x") { Content = new StringContent("up") });
            Assert.Equal("up", File.ReadAllText(FtpServer.Root + "/U.txt"));
        }

        [Fact]
        public async Task NoFolderNameIsBadRequestWithNoFtpRequest()
        {
            Assert.Equal(HttpStatusCode.BadRequest, await Status("JFFileManager?requestType=dir&server=..&fileType=img"));
            Assert.Equal(HttpStatusCode.BadRequest, await Status("JFFileManager?requestType=upload&server=..%2FB.txt&fileType=x"));
            Assert.False(File.Exists(FtpServer.Root + "/B.txt"));
        }

        [Fact]
        public async Task ServerAloneListsRootWithNoContent() =>
            Assert.Equal(HttpStatusCode.NoContent, await Status("JFFileManager?server=S"));

        static async Task RoundTrip(string controller, string file, string query, string json, params string[] xml)
        {
            json = json.Replace('\'', '"');
            var post = await client.PostAsync(controller, new StringContent(json, Encoding.UTF8, "application/json"));
            Assert.Equal("true", await post.Content.ReadAsStringAsync());
            string written = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", file));
            Assert.All(xml, x => Assert.Contains(x, written));
            Assert.Equal(json, await Get(controller + "?" + query));
        }

        [Fact]
        public Task PageRoundTrip() => RoundTrip("JFPage", "Home.xml", "pageName=Home",
            "{'pageField':{'pagetitleField':'Home','sectionsField':[{'valueField':'a'},{'valueField':'b'}],'typeField':'t'}}",
            "<page type=\"t\">", "<pagetitle>Home</pagetitle>", "<sections>a</sections>\n    <sections>b</sections>");

        [Fact]
        public Task ListRoundTrip() => RoundTrip("JFList", "List.xml", "filePath=List.xml",
            "{'pageField':[{'pagetitleField':'A','sectionsField':null,'typeField':null},{'pagetitleField':'B','sectionsField':null,'typeField':null}]}",
            "<pagetitle>A</pagetitle>", "<pagetitle>B</pagetitle>");
    }
}
