/*
 * Implements the same interface as AccessTokenService, but through the default authentication
 * scheme and an injected HttpClient. It reads the ticket's tokens. When the ticket's ExpiresUtc is
 * less than five minutes away, it posts a refresh_token grant to the authority's /connect/token
 * endpoint, merges the returned tokens over the old ones, stores them and signs in again.
 * RefreshAccessTokenAsync returns null on a non-success status, and the old access token is then
 * returned.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Velvidor.Clients;

namespace Velvidor
{
    public class AccessTokenService2 : IAccessTokenService
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// Supplied by the typed-client registration for this class, so the HTTP client factory
        /// manages its handler.
        /// </summary>
        private readonly HttpClient _httpClient;
        private readonly IConfiguration _configuration;

        public AccessTokenService2(
            IHttpContextAccessor httpContextAccessor,
            HttpClient httpClient,
            IConfiguration configuration)
        {
            _httpContextAccessor = httpContextAccessor;
            _httpClient = httpClient;
            _configuration = configuration;
        }

        public async Task<string> GetAccessTokenAsync()
        {
            // AuthenticateAsync and SignInAsync with no scheme name use the default authenticate
            // and sign-in schemes.
            var authResult = await _httpContextAccessor.HttpContext.AuthenticateAsync();

            var tokens = authResult.Properties.GetTokens().ToList();
            var accessToken = tokens.FirstOrDefault(t => t.Name == "access_token")?.Value;

            // If the authentication expires within five minutes, attempt refresh
            if (authResult.Properties.ExpiresUtc < DateTimeOffset.UtcNow.AddMinutes(5))
            {
                // Reached when ExpiresUtc, the ticket's expiry rather than the expires_at token,
                // is under five minutes ahead. A null ExpiresUtc compares false and never gets
                // here.
                var refreshToken = tokens.FirstOrDefault(t => t.Name == "refresh_token")?.Value;
                if (!string.IsNullOrEmpty(refreshToken))
                {
                    var newTokens = await RefreshAccessTokenAsync(refreshToken);
                    if (newTokens != null)
                    {
                        // Old tokens whose names appear in the new list are dropped and the new
                        // ones appended, so other tokens survive. For example, access_token,
                        // refresh_token, expires_at, id_token becomes id_token, access_token,
                        // refresh_token, expires_at.
                        tokens = tokens.Where(t => !newTokens.Any(n => n.Name == t.Name)).Concat(newTokens).ToList();
                        // StoreTokens replaces the stored token set with this list, which is why
                        // the unchanged tokens were kept in it.
                        authResult.Properties.StoreTokens(tokens);

                        await _httpContextAccessor.HttpContext.SignInAsync(
                            authResult.Principal,
                            authResult.Properties);

                        accessToken = tokens.FirstOrDefault(t => t.Name == "access_token")?.Value;
                    }
                }
            }
            return accessToken;
        }

        private async Task<List<AuthenticationToken>> RefreshAccessTokenAsync(string refreshToken)
        {
            var client = _configuration.GetSection("CurrentClient").Get<CurrentClientOptions>();
            // The endpoint is the configured authority plus /connect/token, built directly without
            // a discovery lookup.
            var tokenEndpoint = _configuration["CurrentTenant:Authority"] + "/connect/token";

            var tokenResponse = await _httpClient.PostAsync(
                tokenEndpoint,
                new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["client_id"] = client.Id,
                    ["client_secret"] = client.Secret,
                    ["grant_type"] = "refresh_token",
                    ["refresh_token"] = refreshToken
                }));

            // Only the status code is checked; a non-success reply yields null and the caller
            // keeps the old tokens.
            if (!tokenResponse.IsSuccessStatusCode)
                return null;

            // The reply must contain access_token, refresh_token and expires_in. GetProperty
            // throws KeyNotFoundException when one is missing, and that exception propagates out
            // of GetAccessTokenAsync.
            var payload = JsonDocument.Parse(await tokenResponse.Content.ReadAsStringAsync());
            var newAccessToken = payload.RootElement.GetProperty("access_token").GetString();
            var newRefreshToken = payload.RootElement.GetProperty("refresh_token").GetString();
            var expiresIn = payload.RootElement.GetProperty("expires_in").GetInt32();

            // expires_at is computed locally as UtcNow plus expires_in seconds, so expires_in 3600
            // gives one hour from now, in round-trip format.
            return new List<AuthenticationToken>
            {
                                new AuthenticationToken { Name = "access_token", Value = newAccessToken },
                                new AuthenticationToken { Name = "refresh_token", Value = newRefreshToken },
                                new AuthenticationToken { Name = "expires_at", Value = DateTime.UtcNow.AddSeconds(expiresIn).ToString("o") }
                        };
        }
    }
}
