/*
 * Stores one grant type string for an identity client, one row per grant type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ClientGrantTypes", Schema = "Identity")]
    public class ClientGrantTypes
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Matches Clients.Id through the Client navigation, not Clients.ClientId.
        /// </summary>
        public int ClientId { get; set; }
        public string GrantType { get; set; }
        public virtual Clients Client { get; set; }
    }
}
