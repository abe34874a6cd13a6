/*
 * Maps VClass.VClassUserStats: per-user statistics for a VClass, keyed by VClassId and UserId,
 * with navigations to both User and VClass through those same columns.
 */
namespace Velvidor.Data
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("VClassUserStats", Schema = "VClass")]
    public class VClassUserStats
    {
        [Key]
        public int VClassId { get; set; }

        [Key]
        public int UserId { get; set; }

        /// <summary>
        /// Holds the same Guid Code, durations and ReplayCount as VClassUser, but without Duration,
        /// Checked or CheckedDate.
        /// </summary>
        public Guid Code { get; set; }

        public int DurationLive { get; set; }

        public int DurationReplay { get; set; }

        public int DurationActive { get; set; }

        public int DurationPassive { get; set; }

        public int DurationCam { get; set; }

        public int DurationMic { get; set; }

        public int DurationScreen { get; set; }

        public int ReplayCount { get; set; }

        [ForeignKey("UserId")]
        [InverseProperty("VClassUserStats")]
        public virtual User User { get; set; }

        [ForeignKey("VClassId")]
        [InverseProperty("VClassUserStats")]
        public virtual VClass VClass { get; set; }
    }
}
