-- [Us].[UserClear]: deletes the teachers and students (roles 3 and 4; UserQuery treats 1, 2 and 5 as managers), of the faculty and unit when given, that hold no enrollment and teach no group.
CREATE OR ALTER PROCEDURE [Us].[UserClear] @CompanyId int, @FacultyId int, @UnitId int
AS
BEGIN
    SET NOCOUNT OFF;
    DELETE FROM [Us].[UserRoles] WHERE UserId IN (SELECT Id FROM [Us].[User] WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId) AND RoleId IN (3, 4)
        AND NOT EXISTS (SELECT 1 FROM [Course].[Enrollment] e WHERE e.UserId = [Us].[User].Id) AND NOT EXISTS (SELECT 1 FROM [Course].[GroupTeacher] t WHERE t.UserId = [Us].[User].Id));
    DELETE FROM [Us].[User] WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@UnitId IS NULL OR UnitId = @UnitId) AND RoleId IN (3, 4)
        AND NOT EXISTS (SELECT 1 FROM [Course].[Enrollment] e WHERE e.UserId = [Us].[User].Id) AND NOT EXISTS (SELECT 1 FROM [Course].[GroupTeacher] t WHERE t.UserId = [Us].[User].Id);
END
