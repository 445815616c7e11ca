using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Xunit;

namespace JFApi.Tests
{
    public class ApiTests
    {
        public static HttpClient Client()
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            return new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/api/") };
        }

        [Fact]
        public async Task CorsAnswersAllowedOriginsOnly()
        {
            var preflight = new HttpRequestMessage(HttpMethod.Options, "JFPage");
            preflight.Headers.Add("Origin", "http://allowed.test");
            preflight.Headers.Add("Access-Control-Request-Method", "POST");
            preflight.Headers.Add("Access-Control-Request-Headers", "content-type");
            var response = await Client().SendAsync(preflight);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("http://allowed.test", response.Headers.GetValues("Access-Control-Allow-Origin").Single());
            Assert.Equal("true", response.Headers.GetValues("Access-Control-Allow-Credentials").Single());
            Assert.Equal("POST", response.Headers.GetValues("Access-Control-Allow-Methods").Single());
            Assert.Equal("content-type", response.Headers.GetValues("Access-Control-Allow-Headers").Single());

            var other = new HttpRequestMessage(HttpMethod.Get, "JFPage?pageName=x");
            other.Headers.Add("Origin", "http://other.test");
            Assert.False((await Client().SendAsync(other)).Headers.Contains("Access-Control-Allow-Origin"));
        }
    }
}
