-- SQLite form of [Us].[UserEnableAll] (stand-in for SQL Server).
-- params: @CompanyId, @FacultyId, @UnitId, @Enable
UPDATE "User" SET Enable = @Enable WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId) AND RoleId IN (3, 4);
