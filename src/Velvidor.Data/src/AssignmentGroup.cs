/*
 * Links an assignment to a group in Assign.AssignmentGroup, keyed on the pair of AssignmentId and
 * GroupId, with the creation date and creator of the link. Both ids also act as foreign keys to
 * the Assignment and Group navigations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("AssignmentGroup", Schema = "Assign")]
    [Index(nameof(AssignmentId), nameof(GroupId), Name = "_dta_index_AssignmentGroup_5_1429580131__K1_K2")]
    public class AssignmentGroup
    {
        [Key]
        public int AssignmentId { get; set; }
        [Key]
        public int GroupId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        [Required]
        [StringLength(100)]
        public string CUName { get; set; }
        /// <summary>
        /// Per-group counts by outcome: none, uploaded, scored, passed and failed. They are plain
        /// columns, and nothing in this class keeps them in step with the enrollment rows.
        /// </summary>
        public int NoneCount { get; set; }
        public int UploadedCount { get; set; }
        public int ScoredCount { get; set; }
        public int PassedCount { get; set; }
        public int FailedCount { get; set; }

        [ForeignKey(nameof(AssignmentId))]
        [InverseProperty(nameof(Data.Assignment.AssignmentGroup))]
        public virtual Assignment Assignment { get; set; }
        [ForeignKey(nameof(GroupId))]
        [InverseProperty(nameof(Data.Group.AssignmentGroup))]
        public virtual Group Group { get; set; }
    }
}
