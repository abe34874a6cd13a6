using System.Security.Claims;

namespace Velvidor
{
    public static class PrincipalRolesExtensions
    {
        /// <summary>True when the user is in at least one of the roles.</summary>
        public static bool IsInRoles(this ClaimsPrincipal user, params string[] roles) => roles.Any(user.IsInRole);
    }
}
