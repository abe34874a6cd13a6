/*
 * Maps a device-code row in the Identity schema, keyed by the string UserCode.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("DeviceCodes", Schema = "Identity")]
    public class DeviceCodes
    {
        /// <summary>
        /// The string key is never generated, so each row needs a unique UserCode set before
        /// saving.
        /// </summary>
        [Key]
        public string UserCode { get; set; }
        public string DeviceCode { get; set; }
        public string ClientId { get; set; }
        public string Data { get; set; }
    }
}
