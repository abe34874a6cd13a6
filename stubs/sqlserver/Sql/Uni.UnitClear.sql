-- SQLite form of [Uni].[UnitClear] (stand-in for SQL Server).
-- params: @CompanyId, @FacultyId, @DepartmentId
DELETE FROM "UnitStats" WHERE UnitId IN (SELECT UnitId FROM "Unit" WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@DepartmentId IS NULL OR DepartmentId = @DepartmentId));
DELETE FROM "Unit" WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@DepartmentId IS NULL OR DepartmentId = @DepartmentId)
    AND NOT EXISTS (SELECT 1 FROM "Course" c WHERE c.UnitId = "Unit".UnitId) AND NOT EXISTS (SELECT 1 FROM "Group" g WHERE g.UnitId = "Unit".UnitId)
    AND NOT EXISTS (SELECT 1 FROM "Lesson" l WHERE l.UnitId = "Unit".UnitId) AND NOT EXISTS (SELECT 1 FROM "User" s WHERE s.UnitId = "Unit".UnitId);
