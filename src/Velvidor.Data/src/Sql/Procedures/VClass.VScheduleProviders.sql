-- [VClass].[VScheduleProviders]: moves the coming live classes of each schedule to the schedule's provider.
CREATE OR ALTER PROCEDURE [VClass].[VScheduleProviders] 
AS
BEGIN
    SET NOCOUNT OFF;
    UPDATE v SET ProviderId = s.ProviderId
    FROM [VClass].[VClass] v JOIN [VClass].[VClassSchedule] s ON s.ScheduleId = v.ScheduleId
    WHERE s.ProviderId IS NOT NULL AND v.ProviderId <> s.ProviderId AND v.StartDate > GETDATE() AND v.Deleted = 0;
END
