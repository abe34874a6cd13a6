-- [VClass].[VClassProviderLoad]: the enabled provider with the fewest live classes overlapping [DateStart, DateStart + Duration minutes]; ties go by Order.
CREATE OR ALTER PROCEDURE [VClass].[VClassProviderLoad] @DateStart datetime, @Duration int, @ProviderId int OUTPUT
AS
BEGIN
    SET NOCOUNT OFF;
    SELECT TOP 1 @ProviderId = p.ProviderId FROM [VClass].[VClassProvider] p WHERE p.Enable = 1
    ORDER BY (SELECT COUNT(*) FROM [VClass].[VClass] v WHERE v.ProviderId = p.ProviderId AND v.Deleted = 0
              AND v.StartDate < DATEADD(minute, ISNULL(@Duration, 0), @DateStart) AND DATEADD(minute, v.Duration, v.StartDate) > @DateStart), p.[Order];
    RETURN 0;
END
