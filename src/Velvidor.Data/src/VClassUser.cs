/*
 * Maps VClass.VClassUser: one row per VClass and user, both of which carry [Key], holding a Guid
 * Code, duration totals, a replay count and a Checked flag with its nullable date.
 */
namespace Velvidor.Data
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("VClassUser", Schema = "VClass")]
    public class VClassUser
    {
        [Key]
        public int VClassId { get; set; }

        [Key]
        public int UserId { get; set; }

        public Guid Code { get; set; }

        public int Duration { get; set; }

        public int DurationLive { get; set; }

        public int DurationReplay { get; set; }

        public int DurationActive { get; set; }

        public int DurationPassive { get; set; }

        public int DurationCam { get; set; }

        public int DurationMic { get; set; }

        public int DurationScreen { get; set; }

        public int ReplayCount { get; set; }

        public bool Checked { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? CheckedDate { get; set; }

        /// <summary>
        /// Only the VClass navigation is declared; UserId has no User navigation here, unlike in
        /// VClassUserStats.
        /// </summary>
        [ForeignKey("VClassId")]
        [InverseProperty("VClassUser")]
        public virtual VClass VClass { get; set; }
    }
}
