/*
 * Stores a free-form Key and Value string pair attached to an identity client, one pair per row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ClientProperties", Schema = "Identity")]
    public class ClientProperties
    {
        [Key]
        public int Id { get; set; }
        public int ClientId { get; set; }
        /// <summary>
        /// Key is an ordinary column here, not the entity key; Id is the primary key.
        /// </summary>
        public string Key { get; set; }
        public string Value { get; set; }
        public virtual Clients Client { get; set; }
    }
}
