/*
 * Stores one post-logout redirect URI string for an identity client, and a client may own any
 * number of these rows.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ClientPostLogoutRedirectUris", Schema = "Identity")]
    public class ClientPostLogoutRedirectUris
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Foreign key to Clients.Id, paired with the Client navigation.
        /// </summary>
        public int ClientId { get; set; }
        public string PostLogoutRedirectUri { get; set; }
        public virtual Clients Client { get; set; }
    }
}
