/*
 * Maps one row of the VClass.VClassStats table: class-level statistics for a VClass, covering
 * counters, score averages, audit and check fields, keyed by the VClass and navigating back to it.
 */
namespace Velvidor.Data
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("VClassStats", Schema = "VClass")]
    public class VClassStats
    {
        /// <summary>
        /// VClassId is both the key and the foreign key to VClass, so each VClass has at most one
        /// stats row.
        /// </summary>
        [Key]
        public int VClassId { get; set; }

        public int LiveCount { get; set; }

        public int ReplayCount { get; set; }

        public int EnrollPercent { get; set; }

        public int EnrollActive { get; set; }

        public int EnrollCount { get; set; }

        public int EnrollTotal { get; set; }

        public int AttCount { get; set; }

        public int AttTotal { get; set; }

        /// <summary>
        /// Stored as decimal(18, 2), so values keep two digits after the decimal point; ScoreMax
        /// uses the same column type.
        /// </summary>
        [Column(TypeName = "decimal(18, 2)")]
        public decimal ScoreAvg { get; set; }

        [Column(TypeName = "decimal(18, 2)")]
        public decimal ScoreMax { get; set; }

        public bool Audit { get; set; }

        /// <summary>
        /// Mapped to the SQL datetime type rather than datetime2.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? AuditDate { get; set; }

        /// <summary>
        /// StringLength caps AuditNote at 4000 characters; CheckedMessage has the same limit.
        /// </summary>
        [StringLength(4000)]
        public string AuditNote { get; set; }

        public bool? AuditTeacher { get; set; }

        public int? AuditDuration { get; set; }

        public bool Checked { get; set; }

        /// <summary>
        /// This and the following nullable counters may be null in the table, unlike the
        /// non-nullable int fields, which always hold a number.
        /// </summary>
        public int? DurationLive { get; set; }

        public int? DurationActive { get; set; }

        public int? DurationCam { get; set; }

        public int? UserCount { get; set; }

        public int? BannedCount { get; set; }

        public int? CamCount { get; set; }

        public int? CamUserCount { get; set; }

        public int? MicCount { get; set; }

        public int? MicUserCount { get; set; }

        public int? ScrnShareCount { get; set; }

        public int? ScrnShareUserCount { get; set; }

        public int? DocCount { get; set; }

        public int? PollCount { get; set; }

        /// <summary>
        /// CheckedTry is a required int that sits beside Checked, CheckedDate and CheckedMessage.
        /// </summary>
        public int CheckedTry { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? CheckedDate { get; set; }

        [StringLength(4000)]
        public string CheckedMessage { get; set; }

        public int AttLive { get; set; }

        public int AttReplay { get; set; }
        public int NoneCount { get; set; }

        [ForeignKey("VClassId")]
        [InverseProperty("VClassStats")]
        public virtual VClass VClass { get; set; }
    }
}
