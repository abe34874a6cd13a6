-- [Exam].[ExamSessionsBatch]: opens a session for up to Top enrollments of the exam whose course enrollment is not canceled and that have none, and returns the sessions still without answers (the caller adds the questions).
CREATE OR ALTER PROCEDURE [Exam].[ExamSessionsBatch] @ExamId int, @Top int
AS
BEGIN
    SET NOCOUNT OFF;
    INSERT INTO [Exam].[ExamSession] (ExamId, UserId, CEId, EnrollmentId, Status, StartDate, EndAuto, EndType, QCount, RCount, WCount, CCount, NCount, Score, Deleted, ClientBrowser, ClientIP, Archived, Scored, SEndDate, SDuration, LogsArchived)
    SELECT TOP (@Top) ee.ExamId, ee.UserId, ee.CEId, ee.EnrollmentId, 0, ISNULL(x.DateStart, GETDATE()), 0, 0, 0, 0, 0, 0, 0, 0, 0, '', '', 0, 0,
           ISNULL(x.DateEnd, DATEADD(minute, ISNULL(x.Duration, 0), ISNULL(x.DateStart, GETDATE()))), ISNULL(x.Duration, 0), 0
    FROM [Exam].[ExamEnrollment] ee JOIN [Exam].[Exam] x ON x.ExamId = ee.ExamId JOIN [Course].[Enrollment] ce ON ce.EnrollmentId = ee.CEId
    WHERE ee.ExamId = @ExamId AND ce.Canceled = 0 AND NOT EXISTS (SELECT 1 FROM [Exam].[ExamSession] s WHERE s.EnrollmentId = ee.EnrollmentId AND s.Deleted = 0);
    UPDATE ee SET SessionId = s.SessionId, AttCount = ee.AttCount + 1, AttFirst = ISNULL(ee.AttFirst, s.StartDate), AttLast = s.StartDate
    FROM [Exam].[ExamEnrollment] ee JOIN [Exam].[ExamSession] s ON s.EnrollmentId = ee.EnrollmentId AND s.Deleted = 0
    WHERE ee.ExamId = @ExamId AND ee.SessionId IS NULL;
    SELECT s.ExamId, s.UserId, s.EnrollmentId, s.SessionId, s.StartDate AS DateStart, x.QuestionsCount, x.QuestionsShuffle, x.ViewQuestionsMix
    FROM [Exam].[ExamSession] s JOIN [Exam].[Exam] x ON x.ExamId = s.ExamId
    WHERE s.ExamId = @ExamId AND s.Deleted = 0 AND NOT EXISTS (SELECT 1 FROM [Exam].[QuestionAnswer] a WHERE a.SessionId = s.SessionId);
END
