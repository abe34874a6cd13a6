-- SQLite form of [VClass].[VScheduleBatch] (stand-in for SQL Server).
-- params: @CompanyId, @FacultyId, @UnitId, @CourseId
INSERT INTO "VClass" (CourseId, GroupId, ScheduleId, TermId, ProviderId, Name, StartDate, Duration, WeekStart, WeekEnd, ContentIndex, Publish, Status, Deleted)
SELECT c.CourseId, s.GroupId, s.ScheduleId, c.TermId, COALESCE(s.ProviderId, (SELECT p.ProviderId FROM "VClassProvider" p WHERE p.Enable = 1 ORDER BY p."Order" LIMIT 1)),
       s.Title, datetime(date(w.DateStart), '+' || (s.SDay - 1) || ' days', '+' || s.STime), s.Duration, w.WeekStart, w.WeekStart, w.WeekStart, 1, 1, 0
FROM "VClassSchedule" s JOIN "Course" c ON c.CourseId = s.CourseId JOIN "TermWeek" w ON w.TermId = c.TermId
WHERE s.Deleted = 0 AND c.CompanyId = @CompanyId AND (@FacultyId IS NULL OR c.FacultyId = @FacultyId) AND (@UnitId IS NULL OR c.UnitId = @UnitId) AND (@CourseId IS NULL OR c.CourseId = @CourseId)
  AND NOT EXISTS (SELECT 1 FROM "VClass" v WHERE v.ScheduleId = s.ScheduleId AND v.WeekStart = w.WeekStart);
