-- SQLite form of [Uni].[UnitEnableAll] (stand-in for SQL Server).
-- params: @CompanyId, @FacultyId, @DepartmentId, @Enable
UPDATE "Unit" SET Enable = @Enable WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@DepartmentId IS NULL OR DepartmentId = @DepartmentId);
