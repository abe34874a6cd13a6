-- [Uni].[LessonEnableAll]: takes the lessons (of the faculty and unit when given) into the sync (Enable 1) or leaves them out (Ignored).
CREATE OR ALTER PROCEDURE [Uni].[LessonEnableAll] @CompanyId int, @FacultyId int, @UnitId int, @Enable bit
AS
BEGIN
    SET NOCOUNT OFF;
    UPDATE [Uni].[Lesson] SET Ignored = CASE WHEN @Enable = 1 THEN 0 ELSE 1 END WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId);
END
