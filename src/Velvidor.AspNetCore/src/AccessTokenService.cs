/*
 * Returns the signed-in user's access token, refreshing it first when the stored expiry has
 * passed. It reads expires_at from the authentication properties. If that time is behind UtcNow
 * and a refresh token exists, it finds the token endpoint through the authority's discovery
 * document and redeems the refresh token with the configured client id and secret. It then writes
 * the new tokens into the Cookies ticket and signs in again. Every other path returns the stored
 * access_token.
 */
using Velvidor.Clients;
using Duende.IdentityModel.Client;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text.Json;
namespace Velvidor
{
    public class AccessTokenService : IAccessTokenService
    {
        private readonly IHttpContextAccessor Http;
        private readonly IConfiguration Configuration;


        public AccessTokenService(IHttpContextAccessor httpContextAccessor, IConfiguration configuration)
        {
            Http = httpContextAccessor;
            Configuration = configuration;    
        }
        public async Task<string> GetAccessTokenAsync()
        {
            var context = Http.HttpContext;
            // The text is read as UTC: a value with no offset is taken as UTC, and one with an
            // offset is converted to UTC.
            var expiresAt = DateTime.Parse(context.GetTokenAsync("expires_at").Result, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);

            // Refresh happens only after expiry; a token still valid, however close to its end, is
            // returned as stored.
            if (expiresAt < DateTime.UtcNow)
            {
                var refreshToken = await context.GetTokenAsync("refresh_token");
                if (!string.IsNullOrEmpty(refreshToken))
                {
                    var client = Configuration.GetSection("CurrentClient").Get<CurrentClientOptions>();
                    var authority = Configuration.GetValue<string>("CurrentTenant:Authority");
                    var httpClient = new HttpClient();

                    var disco = await httpClient.GetDiscoveryDocumentAsync(authority);

                    var response = await httpClient.RequestRefreshTokenAsync(new RefreshTokenRequest
                    {
                        Address = disco.TokenEndpoint,
                        ClientId = client.Id,
                        ClientSecret = client.Secret,
                        RefreshToken = refreshToken
                    });

                    if (!response.IsError)
                    {
                        // The new values go into the Cookies ticket, and SignInAsync reissues the
                        // cookie so later requests see the refreshed tokens.
                        var authInfo = await context.AuthenticateAsync("Cookies");
                        authInfo.Properties.UpdateTokenValue("access_token", response.AccessToken);
                        authInfo.Properties.UpdateTokenValue("refresh_token", response.RefreshToken);
                        // expires_at is stored as round-trip text in UTC, the form that the parse
                        // above reads back.
                        authInfo.Properties.UpdateTokenValue("expires_at", DateTime.UtcNow.AddSeconds(response.ExpiresIn).ToString("o"));

                        await context.SignInAsync("Cookies", authInfo.Principal, authInfo.Properties);

                        return response.AccessToken;
                    }
                }
            }

            // Reached when the token had not expired, when there was no refresh token, or when the
            // refresh response was an error. In the last case the expired token is returned.
            return await context.GetTokenAsync("access_token");
        }
    }
}
