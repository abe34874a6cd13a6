-- [Uni].[DepartmentEnableAll]: turns the departments of the company (of the faculty when given) on or off.
CREATE OR ALTER PROCEDURE [Uni].[DepartmentEnableAll] @CompanyId int, @FacultyId int, @Enable bit
AS
BEGIN
    SET NOCOUNT OFF;
    UPDATE [Uni].[Department] SET Enable = @Enable WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId);
END
