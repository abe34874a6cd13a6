-- [Live].[ServerToday]: every server with the number of its sessions that started today (0 when none did).
CREATE OR ALTER VIEW [Live].[ServerToday] AS
SELECT v.ServerId, COUNT(s.SessionId) AS SessionCount
FROM [Live].[Server] v
LEFT JOIN [Live].[Session] s ON s.ServerId = v.ServerId AND s.Deleted = 0 AND CAST(s.StartDate AS date) = CAST(GETDATE() AS date)
GROUP BY v.ServerId
