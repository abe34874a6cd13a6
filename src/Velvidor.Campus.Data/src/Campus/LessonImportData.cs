/*
 * One imported lesson row: keys and names for faculty, department and lesson, plus branch, year
 * and term. LessonId is nullable and stays null until it is set.
 */
namespace Velvidor.Campus
{
    public class LessonImportData : ImportBase
    {
        public int? LessonId { get; set; }

        public string FacultyKey { get; set; }

        public string FacultyName { get; set; }

        public string DepartmentKey { get; set; }

        public string DepartmentName { get; set; }

        public string LessonKey { get; set; }

        public string LessonCode { get; set; }

        public string LessonName { get; set; }

        public string Branch { get; set; }

        public int Year { get; set; }

        public int Term { get; set; }
    }
}
