-- SQLite form of [Live].[ServerToday] (stand-in for SQL Server).
CREATE VIEW "ServerToday" AS
SELECT v.ServerId, COUNT(s.SessionId) AS SessionCount
FROM "Server" v
LEFT JOIN "Session" s ON s.ServerId = v.ServerId AND s.Deleted = 0 AND date(s.StartDate) = date('now', 'localtime')
GROUP BY v.ServerId
