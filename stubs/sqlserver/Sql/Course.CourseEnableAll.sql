-- SQLite form of [Course].[CourseEnableAll] (stand-in for SQL Server).
-- params: @CompanyId, @FacultyId, @UnitId, @Enable
UPDATE "Course" SET Enable = @Enable WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId);
