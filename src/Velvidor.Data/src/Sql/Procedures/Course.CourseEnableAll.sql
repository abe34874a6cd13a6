-- [Course].[CourseEnableAll]: turns the courses (of the faculty and unit when given) on or off.
CREATE OR ALTER PROCEDURE [Course].[CourseEnableAll] @CompanyId int, @FacultyId int, @UnitId int, @Enable bit
AS
BEGIN
    SET NOCOUNT OFF;
    UPDATE [Course].[Course] SET Enable = @Enable WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId);
END
