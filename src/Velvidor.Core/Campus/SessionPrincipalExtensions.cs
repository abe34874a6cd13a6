using System.Security.Claims;

namespace Velvidor
{
    /// <summary>The user id ("sub") and full name ("name") claims of a principal.</summary>
    public static class SessionPrincipalExtensions
    {
        public static int? UserId(this ClaimsPrincipal user)
            => int.TryParse(user?.FindFirst("sub")?.Value, out var id) ? id : null;

        public static string FullName(this ClaimsPrincipal user) => user?.FindFirst("name")?.Value;
    }
}
