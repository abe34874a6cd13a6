/*
 * Maps VClass.VClassParticipant with a key and a User navigation. No foreign key property is
 * declared, so EF Core keeps that column as a shadow property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("VClassParticipant", Schema = "VClass")]
    public class VClassParticipant
    {
        [Key]
        public int ParticipantId { get; set; }
        public virtual User User { get; set; }
    }
}
