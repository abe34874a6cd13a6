/*
 * Links content items to title IDs in Content.ContentTitle.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ContentTitle", Schema = "Content")]
    [PrimaryKey(nameof(ContentId), nameof(TitleId))]
    public class ContentTitle
    {
        public int ContentId { get; set; }
        public int TitleId { get; set; }
        public virtual Content Content { get; set; }
    }
}
