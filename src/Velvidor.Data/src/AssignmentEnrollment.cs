/*
 * Maps one user's enrollment in an assignment to the Assign.AssignmentEnrollment table, keyed by
 * EnrollmentId. Besides status and score, it records attempt counts and times, who assigned it and
 * when, and an excuse request with its acceptance. Foreign keys link it to the assignment, to the
 * enrollment in CEId, and to the course, group and user. The messages and sessions that point back
 * at this row through their Enrollment navigation are held in two collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("AssignmentEnrollment", Schema = "Assign")]
    [Index(nameof(AssignmentId), nameof(CEId), nameof(EnrollmentId), Name = "_dta_index_AssignmentEnrollment_10_756913768__K4_K5_K6_7_10")]
    public class AssignmentEnrollment
    {
        /// <summary>
        /// Both collections start empty, so code can add messages or sessions to a new entity
        /// without a null check. EF Core fills them when related rows are loaded.
        /// </summary>
        public AssignmentEnrollment()
        {
            AssignmentMessage = new HashSet<AssignmentMessage>();
            AssignmentSession = new HashSet<AssignmentSession>();
        }

        /// <summary>
        /// CourseId and GroupId are nullable, so an enrollment can exist without a course or group.
        /// In that case the Course and Group navigations are null.
        /// </summary>
        public int? CourseId { get; set; }
        public int? GroupId { get; set; }
        public int UserId { get; set; }
        public int AssignmentId { get; set; }
        public int CEId { get; set; }
        [Key]
        public int EnrollmentId { get; set; }
        public byte Status { get; set; }
        public int? Score { get; set; }
        [StringLength(1000)]
        public string ScoreDesc { get; set; }
        public int? SessionId { get; set; }
        public int AttCount { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? AttFirst { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? AttLast { get; set; }
        public bool Assigned { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? AssignedDate { get; set; }
        public int? AssignerUId { get; set; }
        [StringLength(100)]
        public string AssignerUName { get; set; }
        public bool ExcuseRequest { get; set; }
        [StringLength(4000)]
        public string ExcuseMessage { get; set; }
        public bool ExcuseAccepted { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? ExcuseAcceptedDate { get; set; }
        public int? ExcuseAccepterUId { get; set; }
        [StringLength(100)]
        public string ExcuseAccepterUName { get; set; }

        [ForeignKey(nameof(AssignmentId))]
        [InverseProperty(nameof(Assignment.AssignmentEnrollment))]
        public virtual Assignment Assignment { get; set; }
        /// <summary>
        /// CE is reached through CEId, not through EnrollmentId, which is this row's own key.
        /// </summary>
        [ForeignKey(nameof(CEId))]
        [InverseProperty(nameof(Enrollment.AssignmentEnrollment))]
        public virtual Enrollment CE { get; set; }
        [ForeignKey(nameof(CourseId))]
        [InverseProperty(nameof(Course.AssignmentEnrollment))]
        public virtual Course Course { get; set; }
        [ForeignKey(nameof(GroupId))]
        [InverseProperty(nameof(Group.AssignmentEnrollment))]
        public virtual Group Group { get; set; }
        [ForeignKey(nameof(UserId))]
        [InverseProperty(nameof(User.AssignmentEnrollment))]
        public virtual User User { get; set; }
        [InverseProperty(nameof(Data.AssignmentMessage.Enrollment))]
        public virtual ICollection<AssignmentMessage> AssignmentMessage { get; set; }
        [InverseProperty(nameof(Data.AssignmentSession.Enrollment))]
        public virtual ICollection<AssignmentSession> AssignmentSession { get; set; }
    }
}
