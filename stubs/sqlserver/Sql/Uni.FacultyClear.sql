-- SQLite form of [Uni].[FacultyClear] (stand-in for SQL Server).
-- params: @CompanyId
DELETE FROM "FacultyStats" WHERE FacultyId IN (SELECT FacultyId FROM "Faculty" WHERE CompanyId = @CompanyId);
DELETE FROM "Faculty" WHERE CompanyId = @CompanyId
    AND NOT EXISTS (SELECT 1 FROM "Department" d WHERE d.FacultyId = "Faculty".FacultyId) AND NOT EXISTS (SELECT 1 FROM "Unit" u WHERE u.FacultyId = "Faculty".FacultyId)
    AND NOT EXISTS (SELECT 1 FROM "Course" c WHERE c.FacultyId = "Faculty".FacultyId) AND NOT EXISTS (SELECT 1 FROM "User" s WHERE s.FacultyId = "Faculty".FacultyId)
    AND NOT EXISTS (SELECT 1 FROM "Group" g WHERE g.FacultyId = "Faculty".FacultyId) AND NOT EXISTS (SELECT 1 FROM "Lesson" l WHERE l.FacultyId = "Faculty".FacultyId);
