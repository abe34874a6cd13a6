/*
 * Describes one lesson within a sync: its year, term, organization names, keys and resolved ids,
 * plus per-lesson student counters. SCourse and SUnit keep these in both Lessons and UnMapped.
 */
namespace Velvidor.Campus.Sync.Models;

public class SLesson
{
    public int Year { get; set; }
    public int Term { get; set; }
    public string FacultyName { get; set; }
    public string DepartmentName { get; set; }
    /// <summary>
    /// The id fields are nullable, while every counter is a plain int that starts at zero.
    /// </summary>
    public int? LessonId { get; set; }
    public string ImportKey { get; set; }
    public string CourseKey { get; set; }
    public string LessonCode { get; set; }
    public string LessonKey { get; set; }
    public string LessonName { get; set; }
    public string Branch { get; set; }
    public int? SyncId { get; set; }
    public int? CourseId { get; set; }
    public int? GroupId { get; set; }
    public string GroupName { get; set; }
    public int EnrollmentsCount { get; set; }
    public int StudentsCount { get; set; }
    public int StudentsCountAlready { get; set; }
    public int CanceledCount { get; set; }
    public int ReturnedCount { get; set; }
    public int AddedCount { get; set; }
    public int DublicatedCount { get; set; }
    public int ChangedCount { get; set; }
}
