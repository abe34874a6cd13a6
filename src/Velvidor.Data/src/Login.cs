/*
 * Records a login by user name and date for one company.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Login", Schema = "App")]
    public class Login
    {
        [Key]
        public int LoginId { get; set; }
        public string UserName { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? Date { get; set; }
        public int CompanyId { get; set; }
        /// <summary>
        /// UserId is nullable, so a row can hold a UserName with no linked User.
        /// </summary>
        public int? UserId { get; set; }
        public virtual Company Company { get; set; }
        public virtual User User { get; set; }
    }
}
