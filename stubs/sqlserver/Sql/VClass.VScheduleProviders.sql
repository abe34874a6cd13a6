-- SQLite form of [VClass].[VScheduleProviders] (stand-in for SQL Server).
-- params: 
UPDATE "VClass" SET ProviderId = (SELECT s.ProviderId FROM "VClassSchedule" s WHERE s.ScheduleId = "VClass".ScheduleId)
WHERE Deleted = 0 AND StartDate > getdate()
  AND EXISTS (SELECT 1 FROM "VClassSchedule" s WHERE s.ScheduleId = "VClass".ScheduleId AND s.ProviderId IS NOT NULL AND s.ProviderId <> "VClass".ProviderId);
