-- [Stats].[SyncStatsUpdate]: rebuilds the counts of faculties, departments, units, courses and groups.
CREATE OR ALTER PROCEDURE [Stats].[SyncStatsUpdate] 
AS
BEGIN
    SET NOCOUNT OFF;
    DELETE FROM [Stats].[GroupStats]; DELETE FROM [Stats].[CourseStats]; DELETE FROM [Stats].[UnitStats]; DELETE FROM [Stats].[DepartmentStats]; DELETE FROM [Stats].[FacultyStats];
    INSERT INTO [Stats].[FacultyStats] (FacultyId, DepartmentCount, UnitCount, CourseCount, GroupCount)
    SELECT f.FacultyId, (SELECT COUNT(*) FROM [Uni].[Department] x WHERE x.FacultyId = f.FacultyId), (SELECT COUNT(*) FROM [Uni].[Unit] x WHERE x.FacultyId = f.FacultyId),
           (SELECT COUNT(*) FROM [Course].[Course] x WHERE x.FacultyId = f.FacultyId AND x.Deleted = 0), (SELECT COUNT(*) FROM [Course].[Group] x WHERE x.FacultyId = f.FacultyId AND x.Deleted = 0)
    FROM [Uni].[Faculty] f;
    INSERT INTO [Stats].[DepartmentStats] (DepartmentId, UnitCount, CourseCount, GroupCount)
    SELECT d.DepartmentId, (SELECT COUNT(*) FROM [Uni].[Unit] x WHERE x.DepartmentId = d.DepartmentId),
           (SELECT COUNT(*) FROM [Course].[Course] x WHERE x.DepartmentId = d.DepartmentId AND x.Deleted = 0), (SELECT COUNT(*) FROM [Course].[Group] x WHERE x.DepartmentId = d.DepartmentId AND x.Deleted = 0)
    FROM [Uni].[Department] d;
    INSERT INTO [Stats].[UnitStats] (UnitId, CompanyId, CourseCount, GroupCount, LessonCount, EnrollmentCount)
    SELECT u.UnitId, u.CompanyId, (SELECT COUNT(*) FROM [Course].[Course] x WHERE x.UnitId = u.UnitId AND x.Deleted = 0), (SELECT COUNT(*) FROM [Course].[Group] x WHERE x.UnitId = u.UnitId AND x.Deleted = 0),
           (SELECT COUNT(*) FROM [Uni].[Lesson] x WHERE x.UnitId = u.UnitId), (SELECT COUNT(*) FROM [Course].[Enrollment] e JOIN [Course].[Course] c ON c.CourseId = e.CourseId WHERE c.UnitId = u.UnitId AND e.Canceled = 0)
    FROM [Uni].[Unit] u;
    INSERT INTO [Stats].[CourseStats] (CourseId, CompanyId, UnitId, GroupCount, LessonCount, EnrollmentCount)
    SELECT c.CourseId, c.CompanyId, c.UnitId, (SELECT COUNT(*) FROM [Course].[Group] x WHERE x.CourseId = c.CourseId AND x.Deleted = 0),
           (SELECT COUNT(*) FROM [Uni].[Lesson] l JOIN [Course].[Group] g ON g.GroupId = l.GroupId WHERE g.CourseId = c.CourseId), (SELECT COUNT(*) FROM [Course].[Enrollment] x WHERE x.CourseId = c.CourseId AND x.Canceled = 0)
    FROM [Course].[Course] c;
    INSERT INTO [Stats].[GroupStats] (GroupId, CourseId, CompanyId, UnitId, EnrollmentCount, ContentCount, ExamCount, AssignmentCount, VClassCount, TeacherNames, ScheduleNames)
    SELECT g.GroupId, g.CourseId, g.CompanyId, g.UnitId, (SELECT COUNT(*) FROM [Course].[Enrollment] x WHERE x.GroupId = g.GroupId AND x.Canceled = 0),
           (SELECT COUNT(*) FROM [Content].[Content] x WHERE x.CourseId = g.CourseId AND x.Deleted = 0 AND (x.GroupId IS NULL OR x.GroupId = g.GroupId)),
           (SELECT COUNT(*) FROM [Exam].[Exam] x WHERE x.CourseId = g.CourseId AND x.Deleted = 0 AND (x.GroupId IS NULL OR x.GroupId = g.GroupId)),
           (SELECT COUNT(*) FROM [Assign].[Assignment] x WHERE x.CourseId = g.CourseId AND x.Deleted = 0 AND (x.GroupId IS NULL OR x.GroupId = g.GroupId)),
           (SELECT COUNT(*) FROM [VClass].[VClass] x WHERE x.CourseId = g.CourseId AND x.Deleted = 0 AND (x.GroupId IS NULL OR x.GroupId = g.GroupId)),
           (SELECT STRING_AGG(u.Name + ' ' + u.Surname, ', ') FROM [Course].[GroupTeacher] t JOIN [Us].[User] u ON u.Id = t.UserId WHERE t.GroupId = g.GroupId),
           (SELECT STRING_AGG(s.Title, ', ') FROM [VClass].[VClassSchedule] s WHERE s.GroupId = g.GroupId AND s.Deleted = 0)
    FROM [Course].[Group] g;
END
