/*
 * GroupExport holds one group's name, teacher, day, time and duration as text. GroupExportLesson
 * adds the faculty, department, unit, lesson code and lesson name of that group.
 */
using Velvidor.Campus.Models;

namespace Velvidor.Models
{
    public class GroupExport
    {
        public string Name { get; set; }
        public string Teacher { get; set; }
        public string Day { get; set; }
        public string Time { get; set; }
        public string Duration { get; set; }
    }

    public class GroupExportLesson:GroupExport
    {
        public string Faculty { get; set; }
        public string Department { get; set; }
        public string Unit { get; set; }
        public string LessonCode { get; set; }
        public string LessonName { get; set; }
    }
}
