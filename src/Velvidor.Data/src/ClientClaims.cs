/*
 * Stores one claim as a Type and Value pair for an identity client, in table
 * Identity.ClientClaims.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ClientClaims", Schema = "Identity")]
    public class ClientClaims
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Foreign key to Clients.Id, not the string Clients.ClientId.
        /// </summary>
        public int ClientId { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public virtual Clients Client { get; set; }
    }
}
