-- SQLite form of [Uni].[DepartmentEnableAll] (stand-in for SQL Server).
-- params: @CompanyId, @FacultyId, @Enable
UPDATE "Department" SET Enable = @Enable WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId);
