/*
 * Maps one session row of an assignment to Assign.AssignmentSession, keyed by SessionId. A row
 * holds a text body, an optional file path or stored FileId with its type and size, a status, and
 * an optional score with remarks. Each row names its assignment, its user and the
 * AssignmentEnrollment it belongs to. It also carries creator and last-updater ids, names and
 * dates, plus a Deleted flag. Three indexes cover lookups by enrollment, by assignment and user,
 * and by Deleted with enrollment and session.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("AssignmentSession", Schema = "Assign")]
    [Index(nameof(Deleted), nameof(EnrollmentId), nameof(SessionId), Name = "_dta_index_AssignmentSession_10_1617440836__K12_K3_K4")]
    [Index(nameof(AssignmentId), nameof(UserId), nameof(Deleted), Name = "_dta_index_AssignmentSession_10_1617440836__K1_K2_K12_3_4_5_6_7_8_9_10_11")]
    [Index(nameof(EnrollmentId), Name = "_dta_index_AssignmentSession_5_1080442973__K3")]
    public class AssignmentSession
    {
        public int AssignmentId { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Non-nullable, so every session must belong to an AssignmentEnrollment. That enrollment's
        /// AssignmentSession collection is the inverse of this link.
        /// </summary>
        public int EnrollmentId { get; set; }
        [Key]
        public int SessionId { get; set; }
        [StringLength(4000)]
        public string SessionBody { get; set; }
        [StringLength(500)]
        public string SessionFile { get; set; }
        public int FileType { get; set; }
        public int FileSize { get; set; }
        public int Status { get; set; }
        public int? Score { get; set; }
        [StringLength(1000)]
        public string ScoreDesc { get; set; }
        public bool Deleted { get; set; }
        public int CUId { get; set; }
        [Required]
        [StringLength(100)]
        public string CUName { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int UUId { get; set; }
        [Required]
        [StringLength(100)]
        public string UUName { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int? FileId { get; set; }

        [ForeignKey(nameof(AssignmentId))]
        [InverseProperty(nameof(Assignment.AssignmentSession))]
        public virtual Assignment Assignment { get; set; }
        [ForeignKey(nameof(EnrollmentId))]
        [InverseProperty(nameof(AssignmentEnrollment.AssignmentSession))]
        public virtual AssignmentEnrollment Enrollment { get; set; }
        [ForeignKey(nameof(UserId))]
        [InverseProperty(nameof(User.AssignmentSession))]
        public virtual User User { get; set; }
    }
}
