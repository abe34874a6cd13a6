/*
 * Join table between users and roles. UserId and RoleId together form the key, so a user holds a
 * given role at most once, and each side needs an existing row.
 */
namespace Velvidor.Data
{
    [System.ComponentModel.DataAnnotations.Schema.Table("UserRoles", Schema = "Us")]
    public class UserRoles
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int UserId { get; set; }
        [System.ComponentModel.DataAnnotations.Key]
        public int RoleId { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("RoleId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserRoles")]
        public virtual Role Role { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UserId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserRoles")]
        public virtual User User { get; set; }
    }
}
