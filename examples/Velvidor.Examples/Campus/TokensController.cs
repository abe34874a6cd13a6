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
}
