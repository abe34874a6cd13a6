-- SQLite form of [Us].[UserClear] (stand-in for SQL Server).
-- params: @CompanyId, @FacultyId, @UnitId
DELETE FROM "UserRoles" WHERE UserId IN (SELECT Id FROM "User" WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId) AND RoleId IN (3, 4)
    AND NOT EXISTS (SELECT 1 FROM "Enrollment" e WHERE e.UserId = "User".Id) AND NOT EXISTS (SELECT 1 FROM "GroupTeacher" t WHERE t.UserId = "User".Id));
DELETE FROM "User" WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId) AND RoleId IN (3, 4)
    AND NOT EXISTS (SELECT 1 FROM "Enrollment" e WHERE e.UserId = "User".Id) AND NOT EXISTS (SELECT 1 FROM "GroupTeacher" t WHERE t.UserId = "User".Id);
