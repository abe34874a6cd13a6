-- [Exam].[ExamSessionScoreArchive]: scores the session as ExamSessionScore does, from its archived answers.
CREATE OR ALTER PROCEDURE [Exam].[ExamSessionScoreArchive] @ExamId int, @EnrollmentId int, @SessionId int
AS
BEGIN
    SET NOCOUNT OFF;
    UPDATE [Exam].[ExamSession] SET QCount = (SELECT COUNT(*) FROM [Exam].[QuestionAnswerArchive] a WHERE a.SessionId = [Exam].[ExamSession].SessionId AND a.Canceled = 0),
        RCount = (SELECT COUNT(*) FROM [Exam].[QuestionAnswerArchive] a WHERE a.SessionId = [Exam].[ExamSession].SessionId AND a.Canceled = 0 AND a.IsRight = 1),
        WCount = (SELECT COUNT(*) FROM [Exam].[QuestionAnswerArchive] a WHERE a.SessionId = [Exam].[ExamSession].SessionId AND a.Canceled = 0 AND a.IsRight = 0 AND a.AnswerDate IS NOT NULL),
        NCount = (SELECT COUNT(*) FROM [Exam].[QuestionAnswerArchive] a WHERE a.SessionId = [Exam].[ExamSession].SessionId AND a.Canceled = 0 AND a.AnswerDate IS NULL),
        Score = ISNULL((SELECT SUM(a.Score) FROM [Exam].[QuestionAnswerArchive] a WHERE a.SessionId = [Exam].[ExamSession].SessionId AND a.Canceled = 0 AND a.IsRight = 1), 0), Scored = 1
    WHERE SessionId = @SessionId AND EnrollmentId = @EnrollmentId AND ExamId = @ExamId;
    UPDATE [Exam].[QuestionAnswerArchive] SET Scored = 1 WHERE SessionId = @SessionId AND Canceled = 0;
END
