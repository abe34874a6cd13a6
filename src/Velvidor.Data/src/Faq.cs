/*
 * Maps a company's FAQ entry: a question and an answer, placed in a support category and carrying
 * a FaqIndex.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Faq", Schema = "App")]
    public class Faq
    {
        [Key]
        public int FaqId { get; set; }
        /// <summary>
        /// CompanyId and CategoryId are non-nullable, so both links are required.
        /// </summary>
        public int CompanyId { get; set; }
        public int FaqIndex { get; set; }
        public int CategoryId { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public virtual SupportCategory Category { get; set; }
        public virtual Company Company { get; set; }
    }
}
