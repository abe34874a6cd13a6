/*
 * Checks a user's credentials against a remote service. LoginAsync posts a query string with the
 * username and encoded password to the configured LoginUrl, and reads a plain true/false body as
 * the verdict. Any other outcome gives false, and Login blocks on LoginAsync for synchronous
 * callers.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Velvidor.Services.Login;

namespace Velvidor.Campus.Zenronia
{
    public class ZenroniaLogin : ILoginClient
    {
        ILogger Logger;
        ZenroniaLoginOptions Options;

        public ZenroniaLogin(ITenancyOptions<ZenroniaLoginOptions> options, ILogger logger)
        {
            Logger = logger;
            Options = options.Value;
        }

        public async Task<bool> LoginAsync(ILoginData model)
        {
            try
            {
                using var httpClient = new System.Net.Http.HttpClient();
                httpClient.Timeout = TimeSpan.FromSeconds(10);
                httpClient.MaxResponseContentBufferSize = 256000;
                // The relative query below resolves against this base; a missing or non-absolute
                // LoginUrl throws here and ends as false.
                httpClient.BaseAddress = new Uri(Options.LoginUrl);
                var encoded = CryptoHelper.EncryptMD5(model.Password);

                // Both values are escaped, and a null username or encoded password becomes an
                // empty parameter instead of throwing.
                var query = $"api/SSOLogin/DogrulaPersonel?kullanici={Uri.EscapeDataString(model.Username ?? "")}&sifreMD5={Uri.EscapeDataString(encoded ?? "")}&uygulamaAdi=lms&uygulamaSifre=APP_PASSWORD_PLACEHOLDER&sadecePersonel=false";
                var bodyString = "";
                using var content = new System.Net.Http.StringContent(bodyString, Encoding.UTF8, "application/json");

                var response = await httpClient.PostAsync(query, content);
                if (response.IsSuccessStatusCode)
                {
                    var responseString = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(responseString))
                    {
                        // TryParse accepts only "true" or "false" in any case, so a JSON object or
                        // any other body leaves success false.
                        bool.TryParse(responseString, out bool success);
                        return success;

                    }

                }
                return false;
            }
            catch (Exception ex)
            {
                // Timeouts, network errors and bad settings all end here, logged and reported as a
                // failed login.
                Logger.LogError(ex, "zenronia.login.error");
                return false;
            }

        }

        public bool Login(ILoginData model)
        {
            return LoginAsync(model).Result;
        }
    }
}
