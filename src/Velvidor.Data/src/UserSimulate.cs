/*
 * Records one row per SimulateId for a user. Each row holds that user's UName and UserName
 * alongside TUId, TUName and TUserName, a start time, an optional end time and an optional
 * TicketId.
 */
using System;

namespace Velvidor.Data
{
    [System.ComponentModel.DataAnnotations.Schema.Table("UserSimulate", Schema = "Us")]
    public class UserSimulate
    {
        public int CompanyId { get; set; }
        public int UserId { get; set; }
        [System.ComponentModel.DataAnnotations.Key]
        public int SimulateId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string UName { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(128)]
        public string UserName { get; set; }
        /// <summary>
        /// TUId, CompanyId and TicketId are plain ints with no navigation or ForeignKey here, so
        /// UserId is the only relationship this class declares.
        /// </summary>
        public int TUId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string TUName { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(128)]
        public string TUserName { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public System.DateTime DateStart { get; set; }
        /// <summary>
        /// Stays null until an end time is stored.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public Nullable<DateTime> DateEnd { get; set; }
        public int? TicketId { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UserId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserSimulate")]
        public virtual User User { get; set; }
    }
}
