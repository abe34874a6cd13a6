/*
 * Has the same shape and key order as EventNext, in its own Stats table. The key rejects a
 * repeated (UserId, EventType, EventId).
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("EventPast", Schema = "Stats")]
    [PrimaryKey(nameof(UserId), nameof(EventType), nameof(EventId))]
    public class EventPast
    {
        public int UserId { get; set; }
        public int EventType { get; set; }
        public int EventId { get; set; }
    }
}
