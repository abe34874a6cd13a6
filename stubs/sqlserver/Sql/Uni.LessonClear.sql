-- SQLite form of [Uni].[LessonClear] (stand-in for SQL Server).
-- params: @CompanyId, @FacultyId, @UnitId
DELETE FROM "Lesson" WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId) AND GroupId IS NULL
    AND NOT EXISTS (SELECT 1 FROM "Enrollment" e WHERE e.LessonId = "Lesson".LessonId);
