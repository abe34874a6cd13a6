/*
 * Summary of one synchronization run. It records who started the run and when, its scope by
 * company, faculty, department, unit or course, and its source file. It also holds its numeric
 * State with an optional message, and counts of what the run found and changed.
 */
using System;

namespace Velvidor.Campus.Sync
{

    public class SyncView
    {
        public int SyncId { get; set; }

        public DateTime StartDate { get; set; }

        public string SyncUser { get; set; }

        /// <summary>
        /// Nullable, unlike StartDate, so a run can be shown without a completion time.
        /// </summary>
        public DateTime? CompletedDate { get; set; }

        public int CompanyId { get; set; }
        public int? UnitId { get; set; }
        public int? CourseId { get; set; }
        public string? FileUrl { get; set; }
        public string? FileName { get; set; }

        public int State { get; set; }

        public int CoursesCount { get; set; }
        public int GroupsCount { get; set; }
        public int LessonsCount { get; set; }
        public int UnMappedCount { get; set; }

        public int EnrollmentsCount { get; set; }
        public int StudentsCount { get; set; }
        /// <summary>
        /// Student outcomes come in pairs, each count followed by its matching error count; teacher
        /// and group changes have no error counts.
        /// </summary>
        public int StudentAdded { get; set; }
        public int StudentAddedError { get; set; }
        public int StudentChanged { get; set; }
        public int StudentChangedError { get; set; }
        public int StudentCanceled { get; set; }
        public int StudentCanceledError { get; set; }
        public int StudentReturned { get; set; }
        public int StudentReturnedError { get; set; }
        public int StudentDublicated { get; set; }

        public int TeacherAdded { get; set; }
        public int TeacherChanged { get; set; }
        public int TeacherCanceled { get; set; }
        public int GroupAdded { get; set; }
        public int GroupChanged { get; set; }
        public int GroupDeleted { get; set; }
        public int UnMappedStudentCount { get; set; }
        public string? StateMessage { get; set; }
        public int? FacultyId { get; set; }
        public int? DepartmentId { get; set; }
        public bool DeleteEnrollment { get; set; }
    }
}
