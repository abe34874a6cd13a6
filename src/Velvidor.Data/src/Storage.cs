/*
 * Maps Storage.Storage, describing one storage location by its StorageType, a required Name and
 * Endpoint, and optional account fields and connection string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    [Table("Storage", Schema = "Storage")]
    public class Storage
    {
        public int StorageType { get; set; }
        [Key]
        public int StorageId { get; set; }
        [Required]
        [StringLength(50)]
        public string Name { get; set; }
        [Required]
        [StringLength(500)]
        public string Endpoint { get; set; }
        /// <summary>
        /// The account and connection fields are nullable, so a row may rely on Endpoint alone.
        /// </summary>
        [StringLength(500)]
        public string AccountKey { get; set; }
        [StringLength(500)]
        public string AccountName { get; set; }
        [StringLength(500)]
        public string AccountSecret { get; set; }
        [StringLength(1000)]
        public string ConnectionString { get; set; }
    }
}
