/*
 * Builds a CORS policy once from a comma-separated origin list held in an app setting, then
 * returns that same policy for every request.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Cors;
using System.Web.Http.Cors;
using System.Net.Http;
using System.Configuration;

namespace JFApi.Attributes
{
    public class EnableCorsAppSettings : ICorsPolicyProvider
    {
        private CorsPolicy _policy;

        public EnableCorsAppSettings()
        {
        }

        public EnableCorsAppSettings(string appSettingOriginKey)
        {
            // Any method and header are allowed and credentials are supported, but origins are
            // opt-in through the setting.
            _policy = new CorsPolicy
            {
                AllowAnyMethod = true,
                AllowAnyHeader = true,
                AllowAnyOrigin = false,
                SupportsCredentials = true,
            };

            //Get the specified setting from web.config AppSettings section.
            var appSetting = ConfigurationManager.AppSettings[appSettingOriginKey];

            // A missing or empty setting leaves Origins empty and AllowAnyOrigin false, so no
            // origin is listed.
            if (!string.IsNullOrEmpty(appSetting))
            {
                // Only the exact value "*" opens the policy to any origin; "*" inside a list is
                // added as a literal origin.
                if (appSetting.Equals("*"))
                {
                    _policy.AllowAnyOrigin = true;
                }
                else
                {
                    //.NET doesn't support string[] AppSettings so we use comma
                    foreach (var origin in appSetting.Split(','))
                    {
                        // For example, "x, y" yields the origins "x" and "y" after trimming.
                        _policy.Origins.Add(origin.Trim());
                    }
                }
            }
        }

        public Task<CorsPolicy> GetCorsPolicyAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            return Task.FromResult(_policy);
        }
    }
}
