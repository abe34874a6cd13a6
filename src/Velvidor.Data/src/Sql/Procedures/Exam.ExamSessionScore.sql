-- [Exam].[ExamSessionScore]: marks each answer right or wrong (a choice question when exactly its right choices are the ones picked,
-- any other when its text is the question's answer), gives each the points it earned (its points in the exam when right, none when wrong),
-- then counts the session's answers (right, wrong, empty) and sums the score of the right ones.
CREATE OR ALTER PROCEDURE [Exam].[ExamSessionScore] @ExamId int, @EnrollmentId int, @SessionId int
AS
BEGIN
    SET NOCOUNT OFF;
    UPDATE a SET IsRight = CASE WHEN EXISTS (SELECT 1 FROM [Exam].[QuestionChoice] c WHERE c.QuestionId = a.QuestionId)
        THEN CASE WHEN ISNULL(a.ChoiceIds, '') <> '' AND EXISTS (SELECT 1 FROM [Exam].[QuestionChoice] c WHERE c.QuestionId = a.QuestionId AND c.IsRight = 1)
            AND NOT EXISTS (SELECT 1 FROM [Exam].[QuestionChoice] c WHERE c.QuestionId = a.QuestionId
                AND (CASE WHEN CHARINDEX(',' + CAST(c.ChoiceId AS varchar(12)) + ',', ',' + REPLACE(a.ChoiceIds, ' ', '') + ',') > 0 THEN 1 ELSE 0 END) <> c.IsRight)
            THEN 1 ELSE 0 END
        ELSE CASE WHEN ISNULL(a.AnswerText, '') <> '' AND LTRIM(RTRIM(a.AnswerText)) = LTRIM(RTRIM(q.Answer)) THEN 1 ELSE 0 END END
    FROM [Exam].[QuestionAnswer] a JOIN [Exam].[Question] q ON q.QuestionId = a.QuestionId
    WHERE a.SessionId = @SessionId AND a.Canceled = 0;
    UPDATE a SET Score = CASE WHEN a.IsRight = 1 THEN eq.Score ELSE 0 END
    FROM [Exam].[QuestionAnswer] a JOIN [Exam].[EQuestion] eq ON eq.EQuesionId = a.EQuesionId
    WHERE a.SessionId = @SessionId AND a.Canceled = 0;
    UPDATE [Exam].[ExamSession] SET QCount = (SELECT COUNT(*) FROM [Exam].[QuestionAnswer] a WHERE a.SessionId = [Exam].[ExamSession].SessionId AND a.Canceled = 0),
        RCount = (SELECT COUNT(*) FROM [Exam].[QuestionAnswer] a WHERE a.SessionId = [Exam].[ExamSession].SessionId AND a.Canceled = 0 AND a.IsRight = 1),
        WCount = (SELECT COUNT(*) FROM [Exam].[QuestionAnswer] a WHERE a.SessionId = [Exam].[ExamSession].SessionId AND a.Canceled = 0 AND a.IsRight = 0 AND a.AnswerDate IS NOT NULL),
        NCount = (SELECT COUNT(*) FROM [Exam].[QuestionAnswer] a WHERE a.SessionId = [Exam].[ExamSession].SessionId AND a.Canceled = 0 AND a.AnswerDate IS NULL),
        Score = ISNULL((SELECT SUM(a.Score) FROM [Exam].[QuestionAnswer] a WHERE a.SessionId = [Exam].[ExamSession].SessionId AND a.Canceled = 0 AND a.IsRight = 1), 0), Scored = 1
    WHERE SessionId = @SessionId AND EnrollmentId = @EnrollmentId AND ExamId = @ExamId;
    UPDATE [Exam].[QuestionAnswer] SET Scored = 1 WHERE SessionId = @SessionId AND Canceled = 0;
END
