-- [Uni].[FacultyClear]: deletes the company's faculties that nothing refers to (their stats go too; SyncStatsUpdate rebuilds them).
CREATE OR ALTER PROCEDURE [Uni].[FacultyClear] @CompanyId int
AS
BEGIN
    SET NOCOUNT OFF;
    DELETE FROM [Stats].[FacultyStats] WHERE FacultyId IN (SELECT FacultyId FROM [Uni].[Faculty] WHERE CompanyId = @CompanyId);
    DELETE FROM [Uni].[Faculty] WHERE CompanyId = @CompanyId
        AND NOT EXISTS (SELECT 1 FROM [Uni].[Department] d WHERE d.FacultyId = [Uni].[Faculty].FacultyId) AND NOT EXISTS (SELECT 1 FROM [Uni].[Unit] u WHERE u.FacultyId = [Uni].[Faculty].FacultyId)
        AND NOT EXISTS (SELECT 1 FROM [Course].[Course] c WHERE c.FacultyId = [Uni].[Faculty].FacultyId) AND NOT EXISTS (SELECT 1 FROM [Us].[User] s WHERE s.FacultyId = [Uni].[Faculty].FacultyId)
        AND NOT EXISTS (SELECT 1 FROM [Course].[Group] g WHERE g.FacultyId = [Uni].[Faculty].FacultyId) AND NOT EXISTS (SELECT 1 FROM [Uni].[Lesson] l WHERE l.FacultyId = [Uni].[Faculty].FacultyId);
END
