-- [Uni].[LessonClear]: deletes the imported lessons (of the faculty and unit when given) that are matched to no group and no enrollment.
CREATE OR ALTER PROCEDURE [Uni].[LessonClear] @CompanyId int, @FacultyId int, @UnitId int
AS
BEGIN
    SET NOCOUNT OFF;
    DELETE FROM [Uni].[Lesson] WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId) AND GroupId IS NULL
        AND NOT EXISTS (SELECT 1 FROM [Course].[Enrollment] e WHERE e.LessonId = [Uni].[Lesson].LessonId);
END
