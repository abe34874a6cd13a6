/*
 * Stores one CORS origin string allowed for an identity client, in table
 * Identity.ClientCorsOrigins.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ClientCorsOrigins", Schema = "Identity")]
    public class ClientCorsOrigins
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Holds Clients.Id by naming convention, not the string Clients.ClientId.
        /// </summary>
        public int ClientId { get; set; }
        public string Origin { get; set; }
        public virtual Clients Client { get; set; }
    }
}
