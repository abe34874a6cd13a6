/*
 * Holds one row of permission flags per user, with audit ids and dates. It shares the user's
 * primary key, so each user has at most one row.
 */
using System;

namespace Velvidor.Data
{
    [System.ComponentModel.DataAnnotations.Schema.Table("UserPermissions", Schema = "Us")]
    public class UserPermissions
    {
        /// <summary>
        /// Capped at 50 characters, shorter than the 256 allowed on User.UserName, so a longer
        /// copied name does not fit. This value is stored here and is not read from User.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string UserName { get; set; }
        [System.ComponentModel.DataAnnotations.Key]
        public int UserId { get; set; }
        public bool Support { get; set; }
        public bool Simulate { get; set; }
        public bool Report { get; set; }
        public bool Trace { get; set; }
        public bool Portal { get; set; }
        public int CUId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public System.DateTime CDate { get; set; }
        public int UUId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public System.DateTime UDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UserId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserPermissions")]
        public virtual User User { get; set; }
    }
}
