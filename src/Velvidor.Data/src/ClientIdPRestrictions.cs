/*
 * Stores one Provider name per row in Identity.ClientIdPRestrictions, and each row belongs to one
 * identity client.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ClientIdPRestrictions", Schema = "Identity")]
    public class ClientIdPRestrictions
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Int key of the owning Clients row, distinct from that row's string ClientId.
        /// </summary>
        public int ClientId { get; set; }
        public string Provider { get; set; }
        public virtual Clients Client { get; set; }
    }
}
