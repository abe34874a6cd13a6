-- SQLite form of [VClass].[VClassProviderLoad] (stand-in for SQL Server).
-- params: @DateStart, @Duration, @ProviderId
-- output: @ProviderId
SELECT (SELECT p.ProviderId FROM "VClassProvider" p WHERE p.Enable = 1
        ORDER BY (SELECT COUNT(*) FROM "VClass" v WHERE v.ProviderId = p.ProviderId AND v.Deleted = 0
                  AND v.StartDate < datetime(@DateStart, '+' || COALESCE(@Duration, 0) || ' minutes') AND datetime(v.StartDate, '+' || v.Duration || ' minutes') > datetime(@DateStart)), p."Order"
        LIMIT 1) AS ProviderId;
