-- SQLite form of [Stats].[SyncStatsUpdate] (stand-in for SQL Server).
-- params: 
DELETE FROM "GroupStats"; DELETE FROM "CourseStats"; DELETE FROM "UnitStats"; DELETE FROM "DepartmentStats"; DELETE FROM "FacultyStats";
INSERT INTO "FacultyStats" (FacultyId, DepartmentCount, UnitCount, CourseCount, GroupCount)
SELECT f.FacultyId, (SELECT COUNT(*) FROM "Department" x WHERE x.FacultyId = f.FacultyId), (SELECT COUNT(*) FROM "Unit" x WHERE x.FacultyId = f.FacultyId),
       (SELECT COUNT(*) FROM "Course" x WHERE x.FacultyId = f.FacultyId AND x.Deleted = 0), (SELECT COUNT(*) FROM "Group" x WHERE x.FacultyId = f.FacultyId AND x.Deleted = 0)
FROM "Faculty" f;
INSERT INTO "DepartmentStats" (DepartmentId, UnitCount, CourseCount, GroupCount)
SELECT d.DepartmentId, (SELECT COUNT(*) FROM "Unit" x WHERE x.DepartmentId = d.DepartmentId),
       (SELECT COUNT(*) FROM "Course" x WHERE x.DepartmentId = d.DepartmentId AND x.Deleted = 0), (SELECT COUNT(*) FROM "Group" x WHERE x.DepartmentId = d.DepartmentId AND x.Deleted = 0)
FROM "Department" d;
INSERT INTO "UnitStats" (UnitId, CompanyId, CourseCount, GroupCount, LessonCount, EnrollmentCount)
SELECT u.UnitId, u.CompanyId, (SELECT COUNT(*) FROM "Course" x WHERE x.UnitId = u.UnitId AND x.Deleted = 0), (SELECT COUNT(*) FROM "Group" x WHERE x.UnitId = u.UnitId AND x.Deleted = 0),
       (SELECT COUNT(*) FROM "Lesson" x WHERE x.UnitId = u.UnitId), (SELECT COUNT(*) FROM "Enrollment" e JOIN "Course" c ON c.CourseId = e.CourseId WHERE c.UnitId = u.UnitId AND e.Canceled = 0)
FROM "Unit" u;
INSERT INTO "CourseStats" (CourseId, CompanyId, UnitId, GroupCount, LessonCount, EnrollmentCount)
SELECT c.CourseId, c.CompanyId, c.UnitId, (SELECT COUNT(*) FROM "Group" x WHERE x.CourseId = c.CourseId AND x.Deleted = 0),
       (SELECT COUNT(*) FROM "Lesson" l JOIN "Group" g ON g.GroupId = l.GroupId WHERE g.CourseId = c.CourseId), (SELECT COUNT(*) FROM "Enrollment" x WHERE x.CourseId = c.CourseId AND x.Canceled = 0)
FROM "Course" c;
INSERT INTO "GroupStats" (GroupId, CourseId, CompanyId, UnitId, EnrollmentCount, ContentCount, ExamCount, AssignmentCount, VClassCount, TeacherNames, ScheduleNames)
SELECT g.GroupId, g.CourseId, g.CompanyId, g.UnitId, (SELECT COUNT(*) FROM "Enrollment" x WHERE x.GroupId = g.GroupId AND x.Canceled = 0),
       (SELECT COUNT(*) FROM "Content" x WHERE x.CourseId = g.CourseId AND x.Deleted = 0 AND (x.GroupId IS NULL OR x.GroupId = g.GroupId)),
       (SELECT COUNT(*) FROM "Exam" x WHERE x.CourseId = g.CourseId AND x.Deleted = 0 AND (x.GroupId IS NULL OR x.GroupId = g.GroupId)),
       (SELECT COUNT(*) FROM "Assignment" x WHERE x.CourseId = g.CourseId AND x.Deleted = 0 AND (x.GroupId IS NULL OR x.GroupId = g.GroupId)),
       (SELECT COUNT(*) FROM "VClass" x WHERE x.CourseId = g.CourseId AND x.Deleted = 0 AND (x.GroupId IS NULL OR x.GroupId = g.GroupId)),
       (SELECT group_concat(u.Name || ' ' || u.Surname, ', ') FROM "GroupTeacher" t JOIN "User" u ON u.Id = t.UserId WHERE t.GroupId = g.GroupId),
       (SELECT group_concat(s.Title, ', ') FROM "VClassSchedule" s WHERE s.GroupId = g.GroupId AND s.Deleted = 0)
FROM "Group" g;
