/*
 * Declares the storage contract that a sync run works against: tenant options, the sync record
 * itself, organization lookups narrowed by nullable faculty, department and unit ids, per-course
 * enrollment, lesson and group data, student and teacher resolution, enrollment changes,
 * statistics and a rollback. Load is the only member that takes SyncStoreOptions.
 */
using Velvidor.Campus.Sync.Models;
using Velvidor.Models;

namespace Velvidor.Campus.Sync
{
    public interface ISyncStore
    {
        void Load(SyncStoreOptions options);
        SyncOptions OptionsGet(int TenantId);
        SyncObject ItemGet(int id);
        void ItemUpdate(SyncObject sync);
        IEnumerable<FacultyCore> FacultyList(int? FacultyId);
        CalendarCore CalendarFind(int CalendarId);
        IEnumerable<DepartmentCore> DepartmentList(int? FacultyId = null, int? DepartmentId = null);
        /// <summary>
        /// The two overloads differ only by the department filter, and each nullable argument is
        /// passed through unchanged.
        /// </summary>
        IEnumerable<UnitCore> UnitList(int? FacultyId, int? DepartmentId, int? UnitId);
        IEnumerable<UnitCore> UnitList(int? FacultyId, int? UnitId);
        IEnumerable<UnitTerm> UnitTerms(int? FacultyId, int? DepartmentId, int? UnitId);
        IEnumerable<UnitTerm> UnitTerms(int? FacultyId, int? UnitId);
        IEnumerable<UnitTerm> UnitTermsWithCourses(int? FacultyId, int? UnitId);
        IEnumerable<SCourse> CourseList(SyncObject sync);
        /// <summary>
        /// Enrollments, Lessons and CGroups return nothing, so whatever they load reaches the
        /// caller only through the SCourse passed in or through the store.
        /// </summary>
        void Enrollments(SCourse course);
        void Lessons(SCourse course);
        void CGroups(SCourse course);
        LessonInfo LessonInfo(int LessonId);
        List<LessonInfo> LessonList(int? FacultyId, int? UnitId, int? CourseId, int? GroupId, int? LessonId,string lessonKey);
        /// <summary>
        /// The find-or-add calls return a nullable id, while EnrollmentAdd returns a plain int.
        /// </summary>
        int? StudentFindAdd(SStudent student);
        void StudentUpdate(int SyncId, SEnrollment item);
        void EnrollmentReturn(int SyncId, SEnrollment item);
        void EnrollmentBackup(int SyncId, SEnrollment item);
        void EnrollmentCancel(int SyncId, SEnrollment item);
        int EnrollmentAdd(SStudent item);
        int? TeacherFindAdd(TeacherIV teacher);
        void StatsCourse(SCourse course);
        void StatsLesson(SCourse course);
        void StatsGroup(SCourse course);
        void Rollback();
    }
}
