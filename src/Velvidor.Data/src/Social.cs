/*
 * Maps App.Social, one Enable flag per row, tied to a company through the non-nullable CompanyId
 * and its Company navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Social", Schema = "App")]
    public class Social
    {
        [Key]
        public int SocialId { get; set; }
        public bool Enable { get; set; }
        public int CompanyId { get; set; }
        public virtual Company Company { get; set; }
    }
}
