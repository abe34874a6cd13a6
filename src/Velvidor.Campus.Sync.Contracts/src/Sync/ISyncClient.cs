/*
 * ISyncClient receives imported records one entity kind at a time after Load hands it
 * SyncStoreOptions. ISyncHelper fetches lists by string keys that narrow from faculty to
 * department to unit.
 */
namespace Velvidor.Campus.Sync;


public interface ISyncClient
{
    void Load(SyncStoreOptions options);
    //Import log kaydı
    Task FacultyAsync(FacultyIR result);

    Task DepartmentAsync(DepartmentIR result);
    Task UnitAsync(UnitIR result);
    Task LessonAsync(LessonIR result);
    Task OrganizationAsync(OrgIR result);
    Task TeacherAsync(TeacherIR result);
    /// <summary>
    /// Enrollment results arrive as EnrollmentImport rather than as an IR type like the other
    /// methods.
    /// </summary>
    Task EnrollmentAsync(EnrollmentImport result);

}
public interface ISyncHelper
{
    Task<List<FacultyIV>> FacultyList();
    Task<List<DepartmentIV>> DepartmentList(string FacultyKey);
    Task<List<UnitIV>> UnitList(string FacultyKey, string DepartmentKey);
    /// <summary>
    /// Lesson and teacher lists are also scoped by year and term, on top of the three keys.
    /// </summary>
    Task<List<LessonIV>> LessonList(int Year, int Term, string FacultyKey, string DepartmentKey, string UnitKey);
    Task<List<LessonIV>> LessonListTest(int Year, int Term, string FacultyKey, string DepartmentKey, string UnitKey);
    Task<List<TeacherIV>> TeacherList(int Year, int Term, string FacultyKey, string DepartmentKey, string UnitKey);
    Task<List<TeacherIV>> TeacherList(string GroupKey);
    Task<List<SStudent>> StudentList(string GroupKey);


}
