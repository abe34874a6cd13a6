using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Identity;

/// <summary>A token of a user from a login provider (one per user, provider and name).</summary>
[Table(nameof(UserToken), Schema = "Identity")]
[PrimaryKey(nameof(UserId), nameof(LoginProvider), nameof(Name))]
public class UserToken : IdentityUserToken<int>
{
    [ForeignKey(nameof(UserId))]
    [InverseProperty("UserToken")]
    public virtual User User { get; set; }
}
