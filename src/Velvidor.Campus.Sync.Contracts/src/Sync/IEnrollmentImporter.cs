/*
 * Declares the import-side contracts: a log store that repeats a Query, Add, Find and Delete set
 * for each imported entity kind, and small importers that each turn an int id into one imported
 * record asynchronously. Find and Delete key on an int id, and Delete reports its outcome as a
 * bool. Query properties return IQueryable, so callers can compose filters before the store runs
 * them. Groups are the one kind given only Add, Find and Delete, with no query property.
 */
namespace Velvidor.Campus.Sync;

public interface IImportLogger
{
    IQueryable<FacultyIR> FacultyQuery { get; }
    void FacultyAdd(FacultyIR faculty);
    FacultyIR FacultyFind(int id);
    bool FacultyDelete(int id);
    IQueryable<DepartmentIR> DepartmentQuery { get; }
    void DepartmentAdd(DepartmentIR department);
    DepartmentIR DepartmentFind(int id);
    bool DepartmentDelete(int id);
    IQueryable<UnitIR> UnitQuery { get; }
    void UnitAdd(UnitIR department);
    UnitIR UnitFind(int id);
    bool UnitDelete(int id);
    IQueryable<CourseIR> CourseQuery { get; }
    void CourseAdd(CourseIR course);
    CourseIR CourseFind(int id);
    bool CourseDelete(int id);
    void GroupAdd(GroupIR group);
    GroupIR GroupFind(int id);
    bool GroupDelete(int id);
    void LessonAdd(LessonIR lesson);
    LessonIR LessonFind(int id);
    IQueryable<LessonIR> LessonQuery { get; }
    bool LessonDelete(int id);
    IQueryable<VScheduleIR> VScheduleQuery { get; }
    void VScheduleAdd(VScheduleIR group);
    VScheduleIR VScheduleFind(int id);
    bool VScheduleDelete(int id);
    IQueryable<TeacherIR> TeacherQuery { get; }
    void TeacherAdd(TeacherIR teacher);
    TeacherIR TeacherFind(int id);
    bool TeacherDelete(int id);
    IQueryable<UserIR> UserQuery { get; }
    void UserAdd(UserIR teacher);
    UserIR UserFind(int id);
    bool UserDelete(int id);
    /// <summary>
    /// The student members store EnrollmentIR records, not a separate student type.
    /// </summary>
    IQueryable<EnrollmentIR> StudentQuery { get; }
    void StudentAdd(EnrollmentIR student);
    EnrollmentIR StudentFind(int id);
    bool StudentDelete(int id);
    IQueryable<VClassIR> VClassQuery { get; }
    void VClassAdd(VClassIR group);
    VClassIR VClassFind(int id);
    bool VClassDelete(int id);
    IQueryable<ContentIR> ContentQuery { get; }
    void ContentAdd(ContentIR group);
    ContentIR ContentFind(int id);
    bool ContentDelete(int id);
    IQueryable<QuestionIR> QuestionQuery { get; }
    void QuestionAdd(QuestionIR group);
    QuestionIR QuestionFind(int id);
    bool QuestionDelete(int id);
    void MapAdd(MapIR map);
    MapIR MapFind(int id);
    IQueryable<MapIR> MapQuery { get; }
    bool MapDelete(int id);
    IQueryable<ActivityAssignIR> ActivityAssignQuery { get; }
    void ActivityAssignAdd(ActivityAssignIR group);
    ActivityAssignIR ActivityAssignFind(int id);
    bool ActivityAssignDelete(int id);
}
/// <summary>
/// Like the content importer, the course importer takes a CreateIfNotExists flag, while the
/// enrollment, user and teacher importers take only the id.
/// </summary>
public interface ICourseImporter
{
    Task<CourseIR> Import(int id,bool CreateIfNotExists);
}
public interface IEnrollmentImporter
{
    Task<EnrollmentIR> Import(int id);
}

public interface IUserImporter
{
    Task<UserIR> Import(int id);
}

public interface ITeacherImporter
{
    Task<TeacherIR> Import(int id);
}
