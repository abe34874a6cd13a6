/*
 * Lookup row in App.ContentType with Upload and Progress flags and a TypeGroup number, shared by
 * Content and ContentFile through their TypeId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ContentType", Schema = "App")]
    public class ContentType
    {
        public ContentType()
        {
            // Both collections start empty, so a new type can take children before it is saved.
            Content = new HashSet<Content>();
            ContentFile = new HashSet<ContentFile>();
        }

        [Key]
        public int TypeId { get; set; }
        public int TypeGroup { get; set; }
        public bool Upload { get; set; }
        public bool Progress { get; set; }
        public virtual ICollection<Content> Content { get; set; }
        public virtual ICollection<ContentFile> ContentFile { get; set; }
    }
}
