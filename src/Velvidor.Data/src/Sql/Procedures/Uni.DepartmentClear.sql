-- [Uni].[DepartmentClear]: deletes the departments (of the faculty when given) that nothing refers to; Mode is kept for the callers (0).
CREATE OR ALTER PROCEDURE [Uni].[DepartmentClear] @CompanyId int, @FacultyId int, @Mode int
AS
BEGIN
    SET NOCOUNT OFF;
    DELETE FROM [Stats].[DepartmentStats] WHERE DepartmentId IN (SELECT DepartmentId FROM [Uni].[Department] WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId));
    DELETE FROM [Uni].[Department] WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId)
        AND NOT EXISTS (SELECT 1 FROM [Uni].[Unit] u WHERE u.DepartmentId = [Uni].[Department].DepartmentId) AND NOT EXISTS (SELECT 1 FROM [Course].[Course] c WHERE c.DepartmentId = [Uni].[Department].DepartmentId)
        AND NOT EXISTS (SELECT 1 FROM [Course].[Group] g WHERE g.DepartmentId = [Uni].[Department].DepartmentId) AND NOT EXISTS (SELECT 1 FROM [Us].[User] s WHERE s.DepartmentId = [Uni].[Department].DepartmentId)
        AND NOT EXISTS (SELECT 1 FROM [Uni].[Lesson] l WHERE l.DepartmentId = [Uni].[Department].DepartmentId);
END
