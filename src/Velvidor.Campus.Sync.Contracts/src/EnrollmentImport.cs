/*
 * Import run for enrollments. It reuses the generic import model with SStudent rows and adds the
 * course, group and lesson it targets, plus Year and Term.
 */
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus.Sync;
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Campus
{
    public class EnrollmentImport : ImportVMBase<SStudent>
    {
        public int? CourseId { get; set; }
        public string CourseKey { get; set; }
        public int? GroupId { get; set; }
        public int? LessonId { get; set; }
        public string LessonCode { get; set; }
        public string LessonKey { get; set; }
        public int Year { get; set; }
        public int Term { get; set; }
    }
}
