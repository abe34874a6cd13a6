/*
 * Lookup row in App.ContentMode keyed by CModeId; each Course points to one through its CModeId
 * and its CMode navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ContentMode", Schema = "App")]
    public class ContentMode
    {
        public ContentMode()
        {
            Course = new HashSet<Course>();
        }

        [Key]
        public int CModeId { get; set; }
        public virtual ICollection<Course> Course { get; set; }
    }
}
