using Microsoft.AspNetCore.Identity;

namespace Velvidor.Identity.Models;

/// <summary>The user that TUserManager handles (int keys).</summary>
public class UserIdentity : IdentityUser<int>
{
}
