-- SQLite form of [Uni].[LessonEnableAll] (stand-in for SQL Server).
-- params: @CompanyId, @FacultyId, @UnitId, @Enable
UPDATE "Lesson" SET Ignored = CASE WHEN @Enable = 1 THEN 0 ELSE 1 END WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId);
