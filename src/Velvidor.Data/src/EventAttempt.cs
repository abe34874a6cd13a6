/*
 * Records a (UserId, EventId, EventType) triple; the composite key lets each triple appear only
 * once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("EventAttempt", Schema = "Stats")]
    [PrimaryKey(nameof(UserId), nameof(EventId), nameof(EventType))]
    public class EventAttempt
    {
        public int UserId { get; set; }
        public int EventId { get; set; }
        public int EventType { get; set; }
    }
}
