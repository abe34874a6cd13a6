/*
 * Maps the VClass.VClassProviderUnits table to an entity whose only column is its integer key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("VClassProviderUnits", Schema = "VClass")]
    public class VClassProviderUnits
    {
        /// <summary>
        /// With one [Key], OnModelCreating leaves this a single-column key.
        /// </summary>
        [Key]
        public int VClassProviderUnitsId { get; set; }
    }
}
