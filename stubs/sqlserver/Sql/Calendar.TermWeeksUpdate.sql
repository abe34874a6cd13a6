-- SQLite form of [Calendar].[TermWeeksUpdate] (stand-in for SQL Server).
-- params: 
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 60)
INSERT INTO "TermWeek" (TermId, WeekStart, WeekEnd, WeekOfYear, ScoreEnable, DateStart, DateEnd)
SELECT t.TermId, n.i, n.i, CAST(strftime('%V', t.StartDate, '+' || (7 * (n.i - 1)) || ' days') AS INTEGER), 1,
       datetime(t.StartDate, '+' || (7 * (n.i - 1)) || ' days'), datetime(t.StartDate, '+' || (7 * (n.i - 1) + 6) || ' days')
FROM "Term" t JOIN n ON n.i <= t.WeeksCount
WHERE t.Weekly = 1 AND NOT EXISTS (SELECT 1 FROM "TermWeek" w WHERE w.TermId = t.TermId AND w.WeekStart = n.i);
UPDATE "Term" SET WeekId = (SELECT w.WeekId FROM "TermWeek" w WHERE w.TermId = "Term".TermId AND w.DateStart <= getdate() ORDER BY w.DateStart DESC LIMIT 1);
