-- SQLite form of [Uni].[FacultyEnableAll] (stand-in for SQL Server).
-- params: @CompanyId, @Enable
UPDATE "Faculty" SET Enable = @Enable WHERE CompanyId = @CompanyId;
