-- SQLite form of [Live].[StatsAll] (stand-in for SQL Server).
-- params: 
INSERT INTO "ServerStats" (ServerId)
SELECT v.ServerId FROM "Server" v WHERE NOT EXISTS (SELECT 1 FROM "ServerStats" x WHERE x.ServerId = v.ServerId);
UPDATE "SessionStats" SET Duration = CAST((julianday('now', 'localtime') - julianday(SDateStart)) * 1440 AS INTEGER),
    ModeratorsAtt = max(ModeratorsCount, ModeratorsAtt), ViewerAtt = max(ViewerCount, ViewerAtt)
WHERE SDateStart IS NOT NULL AND SessionId IN (SELECT SessionId FROM "Session" WHERE Status = 3);
