-- [Calendar].[TermWeeksUpdate]: adds the missing weeks of every weekly term (week i starts 7*(i-1) days after the term) and points each term at its current week.
CREATE OR ALTER PROCEDURE [Calendar].[TermWeeksUpdate] 
AS
BEGIN
    SET NOCOUNT OFF;
    WITH n AS (SELECT 1 AS i UNION ALL SELECT i + 1 FROM n WHERE i < 60)
    INSERT INTO [Calendar].[TermWeek] (TermId, WeekStart, WeekEnd, WeekOfYear, ScoreEnable, DateStart, DateEnd)
    SELECT t.TermId, n.i, n.i, DATEPART(ISO_WEEK, DATEADD(day, 7 * (n.i - 1), t.StartDate)), 1, DATEADD(day, 7 * (n.i - 1), t.StartDate), DATEADD(day, 7 * (n.i - 1) + 6, t.StartDate)
    FROM [Calendar].[Term] t JOIN n ON n.i <= t.WeeksCount
    WHERE t.Weekly = 1 AND NOT EXISTS (SELECT 1 FROM [Calendar].[TermWeek] w WHERE w.TermId = t.TermId AND w.WeekStart = n.i);
    UPDATE t SET WeekId = (SELECT TOP 1 w.WeekId FROM [Calendar].[TermWeek] w WHERE w.TermId = t.TermId AND w.DateStart <= GETDATE() ORDER BY w.DateStart DESC)
    FROM [Calendar].[Term] t;
END
