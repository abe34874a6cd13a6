-- SQLite form of [Course].[CourseClear] (stand-in for SQL Server).
-- params: @CompanyId, @FacultyId, @UnitId
DELETE FROM "CourseStats" WHERE CourseId IN (SELECT CourseId FROM "Course" WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId));
DELETE FROM "Course" WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId)
    AND NOT EXISTS (SELECT 1 FROM "Group" g WHERE g.CourseId = "Course".CourseId) AND NOT EXISTS (SELECT 1 FROM "Enrollment" e WHERE e.CourseId = "Course".CourseId)
    AND NOT EXISTS (SELECT 1 FROM "Content" x WHERE x.CourseId = "Course".CourseId) AND NOT EXISTS (SELECT 1 FROM "Exam" x WHERE x.CourseId = "Course".CourseId)
    AND NOT EXISTS (SELECT 1 FROM "Assignment" x WHERE x.CourseId = "Course".CourseId) AND NOT EXISTS (SELECT 1 FROM "VClass" x WHERE x.CourseId = "Course".CourseId);
