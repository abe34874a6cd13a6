/*
 * Maps App.Package with a Scoring value and a Tracking flag under an integer key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Package", Schema = "App")]
    public class Package
    {
        [Key]
        public int PackageId { get; set; }
        public int Scoring { get; set; }
        public bool Tracking { get; set; }
    }
}
