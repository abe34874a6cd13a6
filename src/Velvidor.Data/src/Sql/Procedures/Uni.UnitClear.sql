-- [Uni].[UnitClear]: deletes the units (of the faculty and department when given) that nothing refers to.
CREATE OR ALTER PROCEDURE [Uni].[UnitClear] @CompanyId int, @FacultyId int, @DepartmentId int
AS
BEGIN
    SET NOCOUNT OFF;
    DELETE FROM [Stats].[UnitStats] WHERE UnitId IN (SELECT UnitId FROM [Uni].[Unit] WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@DepartmentId IS NULL OR DepartmentId = @DepartmentId));
    DELETE FROM [Uni].[Unit] WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@DepartmentId IS NULL OR DepartmentId = @DepartmentId)
        AND NOT EXISTS (SELECT 1 FROM [Course].[Course] c WHERE c.UnitId = [Uni].[Unit].UnitId) AND NOT EXISTS (SELECT 1 FROM [Course].[Group] g WHERE g.UnitId = [Uni].[Unit].UnitId)
        AND NOT EXISTS (SELECT 1 FROM [Uni].[Lesson] l WHERE l.UnitId = [Uni].[Unit].UnitId) AND NOT EXISTS (SELECT 1 FROM [Us].[User] s WHERE s.UnitId = [Uni].[Unit].UnitId);
END
