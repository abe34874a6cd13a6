/*
 * Maps Support.TicketAction with a key and a nullable TicketId, so an action row can exist without
 * a ticket.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("TicketAction", Schema = "Support")]
    public class TicketAction
    {
        [Key]
        public int ActionId { get; set; }
        public int? TicketId { get; set; }
        public virtual Ticket Ticket { get; set; }
    }
}
