/*
 * Stores named token values per user and login provider. UserId, LoginProvider and Name together
 * form the key, so each user has at most one value per provider and name.
 */
namespace Velvidor.Data
{
    [System.ComponentModel.DataAnnotations.Schema.Table("UserTokens", Schema = "Us")]
    public class UserTokens
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int UserId { get; set; }
        [System.ComponentModel.DataAnnotations.Key]
        public string LoginProvider { get; set; }
        [System.ComponentModel.DataAnnotations.Key]
        public string Name { get; set; }
        public string Value { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UserId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserTokens")]
        public virtual User User { get; set; }
    }
}
