/*
 * Maps a row of Ntf.Notify, a notification for one UserId holding its source, title, summary and
 * message, plus read and deleted flags. It declares no navigation properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    [Table("Notify", Schema = "Ntf")]
    public class Notify
    {
        public int NotifyType { get; set; }
        [Key]
        public int NotifyId { get; set; }
        [Required]
        [StringLength(500)]
        public string Source { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime NotifyDate { get; set; }
        [Required]
        [StringLength(100)]
        public string Title { get; set; }
        /// <summary>
        /// [Required] makes these string columns non-nullable, and StringLength sets each column's
        /// maximum size.
        /// </summary>
        [Required]
        [StringLength(1000)]
        public string Summary { get; set; }
        [Required]
        [StringLength(4000)]
        public string Message { get; set; }
        public int UserId { get; set; }
        public bool UserRead { get; set; }
        public bool Deleted { get; set; }
    }
}
