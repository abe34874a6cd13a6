-- SQLite form of [Exam].[ExamSessionsBatch] (stand-in for SQL Server).
-- params: @ExamId, @Top
INSERT INTO "ExamSession" (ExamId, UserId, CEId, EnrollmentId, Status, StartDate, EndAuto, EndType, QCount, RCount, WCount, CCount, NCount, Score, Deleted, ClientBrowser, ClientIP, Archived, Scored, SEndDate, SDuration, LogsArchived)
SELECT ee.ExamId, ee.UserId, ee.CEId, ee.EnrollmentId, 0, COALESCE(x.DateStart, getdate()), 0, 0, 0, 0, 0, 0, 0, 0, 0, '', '', 0, 0,
       COALESCE(x.DateEnd, datetime(COALESCE(x.DateStart, getdate()), '+' || COALESCE(x.Duration, 0) || ' minutes')), COALESCE(x.Duration, 0), 0
FROM "ExamEnrollment" ee JOIN "Exam" x ON x.ExamId = ee.ExamId JOIN "Enrollment" ce ON ce.EnrollmentId = ee.CEId
WHERE ee.ExamId = @ExamId AND ce.Canceled = 0 AND NOT EXISTS (SELECT 1 FROM "ExamSession" s WHERE s.EnrollmentId = ee.EnrollmentId AND s.Deleted = 0)
LIMIT @Top;
UPDATE "ExamEnrollment" SET SessionId = s.SessionId, AttCount = AttCount + 1, AttFirst = COALESCE(AttFirst, s.StartDate), AttLast = s.StartDate
FROM "ExamSession" s WHERE s.EnrollmentId = "ExamEnrollment".EnrollmentId AND s.Deleted = 0 AND "ExamEnrollment".ExamId = @ExamId AND "ExamEnrollment".SessionId IS NULL;
SELECT s.ExamId, s.UserId, s.EnrollmentId, s.SessionId, s.StartDate AS DateStart, x.QuestionsCount, x.QuestionsShuffle, x.ViewQuestionsMix
FROM "ExamSession" s JOIN "Exam" x ON x.ExamId = s.ExamId
WHERE s.ExamId = @ExamId AND s.Deleted = 0 AND NOT EXISTS (SELECT 1 FROM "QuestionAnswer" a WHERE a.SessionId = s.SessionId);
