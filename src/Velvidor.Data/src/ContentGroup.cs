/*
 * Joins content items to groups in Content.ContentGroup.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ContentGroup", Schema = "Content")]
    [PrimaryKey(nameof(ContentId), nameof(GroupId))]
    public class ContentGroup
    {
        public int ContentId { get; set; }
        public int GroupId { get; set; }
        public virtual Content Content { get; set; }
        public virtual Group Group { get; set; }
    }
}
