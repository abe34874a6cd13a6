using System.Security.Claims;

namespace Velvidor
{
    /// <summary>The e-mail ("email") claim of a principal.</summary>
    public static class StudentPrincipalExtensions
    {
        public static string Email(this ClaimsPrincipal user) => user?.FindFirst("email")?.Value;
    }
}
