/*
 * Maps a named category in the App schema with an optional icon and title, each up to 255
 * characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Category", Schema = "App")]
    public partial class Category
    {
        /// <summary>
        /// TypeId is a plain integer here, with no navigation or foreign key attribute.
        /// </summary>
        public int TypeId { get; set; }

        [Key]
        public int CategoryId { get; set; }
        [Required]
        [StringLength(255)]
        public string CategoryName { get; set; }
        [StringLength(255)]
        public string Icon { get; set; }
        [StringLength(255)]
        public string Title { get; set; }
    }
}
