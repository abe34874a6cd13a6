/*
 * Maps Support.TicketMessage, one message posted by a user on a ticket, with its body, time and
 * Read flag, plus the files attached to it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("TicketMessage", Schema = "Support")]
    public class TicketMessage
    {
        public TicketMessage()
        {
            // Starts empty, so attachments can be added before the message is saved.
            TicketFile = new HashSet<TicketFile>();
        }

        [Key]
        public int MessageId { get; set; }
        public int TicketId { get; set; }
        public int UserId { get; set; }
        public string Body { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime Date { get; set; }
        public bool Read { get; set; }
        public virtual Ticket Ticket { get; set; }
        public virtual User User { get; set; }
        public virtual ICollection<TicketFile> TicketFile { get; set; }
    }
}
