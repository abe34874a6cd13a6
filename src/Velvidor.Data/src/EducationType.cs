/*
 * Maps App.EducationType with only its integer key, EducationTypeId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("EducationType", Schema = "App")]
    public class EducationType
    {
        [Key]
        public int EducationTypeId { get; set; }
    }
}
