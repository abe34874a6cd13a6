/*
 * Maps App.SupportTitle, a named entry under one SupportCategory and one Company that tickets
 * point to through Ticket.TitleId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("SupportTitle", Schema = "App")]
    public class SupportTitle
    {
        public SupportTitle()
        {
            // Starts empty, so tickets can be added to a new title before it is saved.
            Ticket = new HashSet<Ticket>();
        }

        [Key]
        public int TitleId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        public int ContextId { get; set; }
        /// <summary>
        /// Not nullable, so this flag always reads true or false.
        /// </summary>
        public bool Enable { get; set; }
        public int CategoryId { get; set; }
        public int CompanyId { get; set; }
        public string Name { get; set; }
        public virtual SupportCategory Category { get; set; }
        public virtual Company Company { get; set; }
        public virtual ICollection<Ticket> Ticket { get; set; }
    }
}
