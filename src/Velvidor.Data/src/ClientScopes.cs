/*
 * Stores one scope name string for an identity client, one row per scope.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ClientScopes", Schema = "Identity")]
    public class ClientScopes
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Int foreign key to Clients.Id through the Client navigation.
        /// </summary>
        public int ClientId { get; set; }
        public string Scope { get; set; }
        public virtual Clients Client { get; set; }
    }
}
