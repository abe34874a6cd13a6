-- [VClass].[VScheduleBatch]: makes the live classes of the weekly schedules (of the faculty, unit and course when given): one per schedule and week of the course's term, on the schedule's day (1 = the week's first day) and time.
CREATE OR ALTER PROCEDURE [VClass].[VScheduleBatch] @CompanyId int, @FacultyId int, @UnitId int, @CourseId int
AS
BEGIN
    SET NOCOUNT OFF;
    INSERT INTO [VClass].[VClass] (CourseId, GroupId, ScheduleId, TermId, ProviderId, Name, StartDate, Duration, WeekStart, WeekEnd, ContentIndex, Publish, Status, Deleted)
    SELECT c.CourseId, s.GroupId, s.ScheduleId, c.TermId, ISNULL(s.ProviderId, (SELECT TOP 1 p.ProviderId FROM [VClass].[VClassProvider] p WHERE p.Enable = 1 ORDER BY p.[Order])),
           s.Title, DATEADD(day, s.SDay - 1, w.DateStart) + CAST(s.STime AS datetime), s.Duration, w.WeekStart, w.WeekStart, w.WeekStart, 1, 1, 0
    FROM [VClass].[VClassSchedule] s JOIN [Course].[Course] c ON c.CourseId = s.CourseId JOIN [Calendar].[TermWeek] w ON w.TermId = c.TermId
    WHERE s.Deleted = 0 AND c.CompanyId = @CompanyId AND (@FacultyId IS NULL OR c.FacultyId = @FacultyId) AND (@UnitId IS NULL OR c.UnitId = @UnitId) AND (@CourseId IS NULL OR c.CourseId = @CourseId)
      AND NOT EXISTS (SELECT 1 FROM [VClass].[VClass] v WHERE v.ScheduleId = s.ScheduleId AND v.WeekStart = w.WeekStart);
END
