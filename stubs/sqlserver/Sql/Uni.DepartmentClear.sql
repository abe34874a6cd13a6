-- SQLite form of [Uni].[DepartmentClear] (stand-in for SQL Server).
-- params: @CompanyId, @FacultyId, @Mode
DELETE FROM "DepartmentStats" WHERE DepartmentId IN (SELECT DepartmentId FROM "Department" WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId));
DELETE FROM "Department" WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId)
    AND NOT EXISTS (SELECT 1 FROM "Unit" u WHERE u.DepartmentId = "Department".DepartmentId) AND NOT EXISTS (SELECT 1 FROM "Course" c WHERE c.DepartmentId = "Department".DepartmentId)
    AND NOT EXISTS (SELECT 1 FROM "Group" g WHERE g.DepartmentId = "Department".DepartmentId) AND NOT EXISTS (SELECT 1 FROM "User" s WHERE s.DepartmentId = "Department".DepartmentId)
    AND NOT EXISTS (SELECT 1 FROM "Lesson" l WHERE l.DepartmentId = "Department".DepartmentId);
