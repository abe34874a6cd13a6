/*
 * Logs searches by a user within a company, one row per SearchId. Each row holds the search text,
 * its type, time, Mode, result count and a result title.
 */
using System;

namespace Velvidor.Data
{
    [System.ComponentModel.DataAnnotations.Schema.Table("UserSearch", Schema = "Us")]
    public class UserSearch
    {
        /// <summary>
        /// Both are non-nullable foreign keys, so each row needs an existing Company and an
        /// existing User.
        /// </summary>
        public int CompanyId { get; set; }
        public int UserId { get; set; }
        [System.ComponentModel.DataAnnotations.Key]
        public int SearchId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string SearchType { get; set; }
        /// <summary>
        /// Required and capped at 200 characters. SearchType and ResultTitle are capped at 50, so
        /// longer text does not fit.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(200)]
        public string Search { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public System.DateTime Date { get; set; }
        public int Mode { get; set; }
        public int ResultCount { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string ResultTitle { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("CompanyId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserSearch")]
        public virtual Company Company { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UserId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserSearch")]
        public virtual User User { get; set; }
    }
}
