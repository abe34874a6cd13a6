/*
 * Maps a host name to one company.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Host", Schema = "App")]
    public class Host
    {
        /// <summary>
        /// HostName is the key, so each host name resolves to exactly one CompanyId. It is never
        /// generated and must be set.
        /// </summary>
        [Key]
        public string HostName { get; set; }
        public int CompanyId { get; set; }
        public virtual Company Company { get; set; }
    }
}
