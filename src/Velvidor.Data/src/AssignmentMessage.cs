/*
 * Maps a message posted on an assignment to Assign.AssignmentMessage, keyed by MessageId. Each row
 * holds a required body of up to 4000 characters, the author's id, name and photo URL, a read
 * flag, and delete fields that mark the row instead of removing it. An index on AssignmentId,
 * Deleted and CDate covers listing an assignment's messages.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("AssignmentMessage", Schema = "Assign")]
    [Index(nameof(AssignmentId), nameof(Deleted), nameof(CDate), Name = "_dta_index_AssignmentMessage_10_1451920294__K1_K9_K6_2_3_4_5_7_8_10_11_12_13")]
    public class AssignmentMessage
    {
        public int AssignmentId { get; set; }
        /// <summary>
        /// Nullable: a message with no EnrollmentId is linked only to the assignment, and its
        /// Enrollment navigation is null. Otherwise it is tied to one user's AssignmentEnrollment.
        /// </summary>
        public int? EnrollmentId { get; set; }
        [Key]
        public int MessageId { get; set; }
        [Required]
        [StringLength(4000)]
        public string Body { get; set; }
        public int CUId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        [Required]
        [StringLength(255)]
        public string CUName { get; set; }
        [StringLength(1000)]
        public string CUPhotoUrl { get; set; }
        public bool Deleted { get; set; }
        public int? DUId { get; set; }
        [StringLength(255)]
        public string DUName { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? DDate { get; set; }
        public bool Readed { get; set; }

        [ForeignKey(nameof(AssignmentId))]
        [InverseProperty(nameof(Assignment.AssignmentMessage))]
        public virtual Assignment Assignment { get; set; }
        [ForeignKey(nameof(EnrollmentId))]
        [InverseProperty(nameof(AssignmentEnrollment.AssignmentMessage))]
        public virtual AssignmentEnrollment Enrollment { get; set; }
    }
}
