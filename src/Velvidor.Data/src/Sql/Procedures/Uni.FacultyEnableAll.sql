-- [Uni].[FacultyEnableAll]: turns every faculty of the company on or off.
CREATE OR ALTER PROCEDURE [Uni].[FacultyEnableAll] @CompanyId int, @Enable bit
AS
BEGIN
    SET NOCOUNT OFF;
    UPDATE [Uni].[Faculty] SET Enable = @Enable WHERE CompanyId = @CompanyId;
END
