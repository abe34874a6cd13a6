/*
 * Maps Support.TicketFile, which attaches one StorageFile to a ticket and, when MessageId is set,
 * also to a message.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("TicketFile", Schema = "Support")]
    public class TicketFile
    {
        [Key]
        public int TicketFileId { get; set; }
        public int FileId { get; set; }
        /// <summary>
        /// A null MessageId leaves the file attached to the ticket only.
        /// </summary>
        public int? MessageId { get; set; }
        public int TicketId { get; set; }
        public virtual StorageFile File { get; set; }
        public virtual TicketMessage Message { get; set; }
        public virtual Ticket Ticket { get; set; }
    }
}
