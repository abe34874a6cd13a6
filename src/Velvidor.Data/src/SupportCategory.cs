/*
 * Maps App.SupportCategory, a named and typed grouping that support titles, help documents and FAQ
 * entries hang off. The constructor fills the three collections with empty HashSets, so callers
 * can add to a new instance without null checks.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("SupportCategory", Schema = "App")]
    public class SupportCategory
    {
        public SupportCategory()
        {
            SupportTitle = new HashSet<SupportTitle>();
            HelpDoc = new HashSet<HelpDoc>();
            Faq = new HashSet<Faq>();
        }

        [Key]
        public int CategoryId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        /// <summary>
        /// Nullable, so a category can be true, false or unset, unlike SupportTitle.Enable.
        /// </summary>
        public bool? Enable { get; set; }
        public int TypeId { get; set; }
        public string Name { get; set; }
        public virtual ICollection<SupportTitle> SupportTitle { get; set; }
        public virtual ICollection<HelpDoc> HelpDoc { get; set; }
        public virtual ICollection<Faq> Faq { get; set; }
    }
}
