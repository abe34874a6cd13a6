-- SQLite form of [Exam].[ExamSessionScoreArchive] (stand-in for SQL Server).
-- params: @ExamId, @EnrollmentId, @SessionId
UPDATE "ExamSession" SET QCount = (SELECT COUNT(*) FROM "QuestionAnswerArchive" a WHERE a.SessionId = "ExamSession".SessionId AND a.Canceled = 0),
    RCount = (SELECT COUNT(*) FROM "QuestionAnswerArchive" a WHERE a.SessionId = "ExamSession".SessionId AND a.Canceled = 0 AND a.IsRight = 1),
    WCount = (SELECT COUNT(*) FROM "QuestionAnswerArchive" a WHERE a.SessionId = "ExamSession".SessionId AND a.Canceled = 0 AND a.IsRight = 0 AND a.AnswerDate IS NOT NULL),
    NCount = (SELECT COUNT(*) FROM "QuestionAnswerArchive" a WHERE a.SessionId = "ExamSession".SessionId AND a.Canceled = 0 AND a.AnswerDate IS NULL),
    Score = COALESCE((SELECT SUM(a.Score) FROM "QuestionAnswerArchive" a WHERE a.SessionId = "ExamSession".SessionId AND a.Canceled = 0 AND a.IsRight = 1), 0), Scored = 1
WHERE SessionId = @SessionId AND EnrollmentId = @EnrollmentId AND ExamId = @ExamId;
UPDATE "QuestionAnswerArchive" SET Scored = 1 WHERE SessionId = @SessionId AND Canceled = 0;
