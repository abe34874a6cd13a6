-- [Us].[UserEnableAll]: turns the teachers and students (roles 3 and 4; UserQuery treats 1, 2 and 5 as managers), of the faculty and unit when given, on or off.
CREATE OR ALTER PROCEDURE [Us].[UserEnableAll] @CompanyId int, @FacultyId int, @UnitId int, @Enable bit
AS
BEGIN
    SET NOCOUNT OFF;
    UPDATE [Us].[User] SET Enable = @Enable WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId) AND RoleId IN (3, 4);
END
