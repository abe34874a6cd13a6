-- SQLite form of [Exam].[ExamSessionChanged] (stand-in for SQL Server).
-- params: @ExamId, @EnrollmentId
UPDATE "ExamEnrollment" SET AttCount = (SELECT COUNT(*) FROM "ExamSession" s WHERE s.EnrollmentId = @EnrollmentId AND s.Deleted = 0), AttFirst = (SELECT MIN(s.StartDate) FROM "ExamSession" s WHERE s.EnrollmentId = @EnrollmentId AND s.Deleted = 0), AttLast = (SELECT MAX(s.StartDate) FROM "ExamSession" s WHERE s.EnrollmentId = @EnrollmentId AND s.Deleted = 0),
    SessionId = (SELECT s.SessionId FROM "ExamSession" s WHERE s.EnrollmentId = @EnrollmentId AND s.Deleted = 0 ORDER BY s.StartDate DESC, s.SessionId DESC LIMIT 1)
WHERE EnrollmentId = @EnrollmentId AND ExamId = @ExamId;
