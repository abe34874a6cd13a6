/*
 * Maps VClass.VClassMessage with only its integer key MessageId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("VClassMessage", Schema = "VClass")]
    public class VClassMessage
    {
        [Key]
        public int MessageId { get; set; }
    }
}
