/*
 * Stores claim type and value pairs for users, with many rows per user linked through UserId and
 * each row identified by its own Id.
 */
using System;

namespace Velvidor.Data
{
    [System.ComponentModel.DataAnnotations.Schema.Table("UserClaims", Schema = "Us")]
    [Microsoft.EntityFrameworkCore.Index(new string[] { "UserId" }, Name = "IX_UserId")]
    public class UserClaims
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }
        public int UserId { get; set; }
        public string ClaimType { get; set; }
        public string ClaimValue { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UserId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserClaims")]
        public virtual User User { get; set; }
    }
}
