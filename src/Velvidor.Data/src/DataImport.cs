/*
 * Records one import run in App.DataImport, with its FilePath, ImportType and Status and the
 * AddedCount, UpdatedCount, SameCount and WarningCount tallies.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("DataImport", Schema = "App")]
    public class DataImport
    {
        [Key]
        public int ImportId { get; set; }
        /// <summary>
        /// ContextId has no navigation in this class.
        /// </summary>
        public int ContextId { get; set; }
        public int CompanyId { get; set; }
        /// <summary>
        /// Only CompanyId is required. Each nullable scope ID leaves its link optional, so a row
        /// can point at any mix of course, department, faculty, group, term and unit.
        /// </summary>
        public int? CourseId { get; set; }
        public int? DepartmentId { get; set; }
        public int? FacultyId { get; set; }
        public int? GroupId { get; set; }
        public int? TermId { get; set; }
        public int? UnitId { get; set; }
        public int AddedCount { get; set; }
        public string FilePath { get; set; }
        public int ImportType { get; set; }
        public int SameCount { get; set; }
        public int Status { get; set; }
        public int UpdatedCount { get; set; }
        public int WarningCount { get; set; }
        public virtual Company Company { get; set; }
        public virtual Course Course { get; set; }
        public virtual Department Department { get; set; }
        public virtual Faculty Faculty { get; set; }
        public virtual Group Group { get; set; }
        public virtual Term Term { get; set; }
        public virtual Unit Unit { get; set; }
    }
}
