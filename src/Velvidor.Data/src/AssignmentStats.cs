/*
 * Maps one row of aggregates per assignment to Assign.AssignmentStats: enrollment and session
 * counts, score average and maximum, and counts per outcome. AssignmentId is both key and foreign
 * key, so an assignment has at most one stats row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    [Table("AssignmentStats", Schema = "Assign")]
    public class AssignmentStats
    {
        [Key]
        public int AssignmentId { get; set; }
        public int EnrollCount { get; set; }
        public int EnrollActive { get; set; }
        public int SessionCount { get; set; }
        public int SessionRated { get; set; }
        /// <summary>
        /// Average and maximum scores are decimal(18, 2) columns, so they are stored with two
        /// decimal places.
        /// </summary>
        [Column(TypeName = "decimal(18, 2)")]
        public decimal ScoreAvg { get; set; }
        [Column(TypeName = "decimal(18, 2)")]
        public decimal ScoreMax { get; set; }
        public int NoneCount { get; set; }
        public int UploadedCount { get; set; }
        public int ScoredCount { get; set; }
        public int PassedCount { get; set; }
        public int FailedCount { get; set; }

        [ForeignKey(nameof(AssignmentId))]
        [InverseProperty(nameof(Assignment.AssignmentStats))]
        public virtual Assignment Assignment { get; set; }
    }
}
