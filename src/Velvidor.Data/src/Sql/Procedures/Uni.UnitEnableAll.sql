-- [Uni].[UnitEnableAll]: turns the units of the company (of the faculty and department when given) on or off.
CREATE OR ALTER PROCEDURE [Uni].[UnitEnableAll] @CompanyId int, @FacultyId int, @DepartmentId int, @Enable bit
AS
BEGIN
    SET NOCOUNT OFF;
    UPDATE [Uni].[Unit] SET Enable = @Enable WHERE CompanyId = @CompanyId AND (@FacultyId IS NULL OR FacultyId = @FacultyId) AND (@DepartmentId IS NULL OR DepartmentId = @DepartmentId);
END
