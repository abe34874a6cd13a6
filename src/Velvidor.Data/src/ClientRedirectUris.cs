/*
 * Stores one redirect URI string for an identity client in Identity.ClientRedirectUris.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ClientRedirectUris", Schema = "Identity")]
    public class ClientRedirectUris
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// References Clients.Id, and several rows may share one client.
        /// </summary>
        public int ClientId { get; set; }
        public string RedirectUri { get; set; }
        public virtual Clients Client { get; set; }
    }
}
