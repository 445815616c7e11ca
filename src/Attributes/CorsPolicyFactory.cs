/*
 * Supplies Web API with one CORS policy provider, built from a named app setting, and hands that
 * same provider to every request.
 */
using System.Net.Http;
using System.Web.Http.Cors;

namespace JFApi.Attributes
{
    public class CorsPolicyFactory : ICorsPolicyProviderFactory
    {
        private ICorsPolicyProvider _provider;

        /// <summary>
        /// This constructor sets no provider, so GetCorsPolicyProvider returns null.
        /// </summary>
        public CorsPolicyFactory()
        { }
        public CorsPolicyFactory(string appSettingOriginKey)
        {
            _provider= new EnableCorsAppSettings(appSettingOriginKey);
        }

        public ICorsPolicyProvider GetCorsPolicyProvider(HttpRequestMessage request)
        {
            return _provider;
        }
    }
}
