-- [Course].[CourseClear]: deletes the courses (of the faculty and unit when given) that have no group, enrollment, content, exam, assignment or live class.
CREATE OR ALTER PROCEDURE [Course].[CourseClear] @CompanyId int, @FacultyId int, @UnitId int
AS
BEGIN
    SET NOCOUNT OFF;
    DELETE FROM [Stats].[CourseStats] WHERE CourseId IN (SELECT CourseId FROM [Course].[Course] WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId));
    DELETE FROM [Course].[Course] WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId)
        AND NOT EXISTS (SELECT 1 FROM [Course].[Group] g WHERE g.CourseId = [Course].[Course].CourseId) AND NOT EXISTS (SELECT 1 FROM [Course].[Enrollment] e WHERE e.CourseId = [Course].[Course].CourseId)
        AND NOT EXISTS (SELECT 1 FROM [Content].[Content] x WHERE x.CourseId = [Course].[Course].CourseId) AND NOT EXISTS (SELECT 1 FROM [Exam].[Exam] x WHERE x.CourseId = [Course].[Course].CourseId)
        AND NOT EXISTS (SELECT 1 FROM [Assign].[Assignment] x WHERE x.CourseId = [Course].[Course].CourseId) AND NOT EXISTS (SELECT 1 FROM [VClass].[VClass] x WHERE x.CourseId = [Course].[Course].CourseId);
END
