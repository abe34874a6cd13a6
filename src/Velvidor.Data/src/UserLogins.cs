/*
 * Links a user to an external login, identified by provider name, provider key and user id
 * together.
 */
using System;

namespace Velvidor.Data
{
    [System.ComponentModel.DataAnnotations.Schema.Table("UserLogins", Schema = "Us")]
    [Microsoft.EntityFrameworkCore.Index(new string[] { "UserId" }, Name = "IX_UserId")]
    public class UserLogins
    {
        // All three columns form the key. LoginProvider and ProviderKey are capped at 128
        // characters, and UserId also has its own index for lookups by user alone.
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.StringLength(128)]
        public string LoginProvider { get; set; }
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.StringLength(128)]
        public string ProviderKey { get; set; }
        [System.ComponentModel.DataAnnotations.Key]
        public int UserId { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UserId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserLogins")]
        public virtual User User { get; set; }
    }
}
