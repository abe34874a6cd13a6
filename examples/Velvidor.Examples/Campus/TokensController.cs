using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Velvidor.Examples.Campus;

/// <summary>
/// Access tokens (047) for a signed-in user of the campus start: the access token of the sign-in through
/// AccessTokenService and AccessTokenService2, refreshed at the sign-in server once it has expired.
/// </summary>
[Authorize]
[Route("tokens")]
public class TokensController(IAccessTokenService tokens, AccessTokenService2 tokens2) : Controller
{
    [HttpGet("{service:int}")]
    public async Task<string> Token(int service) => service == 2 ? await tokens2.GetAccessTokenAsync() : await tokens.GetAccessTokenAsync();

    /// <summary>Marks the saved token (and the sign-in) as about to end, as time would, so the next call refreshes it.</summary>
    [HttpPost("expire")]
    public async Task Expire()
    {
        var sign = await HttpContext.AuthenticateAsync("Cookies");
        sign.Properties.UpdateTokenValue("expires_at", DateTime.UtcNow.AddMinutes(-1).ToString("o"));
        sign.Properties.ExpiresUtc = DateTimeOffset.UtcNow.AddMinutes(1);
        await HttpContext.SignInAsync("Cookies", sign.Principal, sign.Properties);
    }
}
