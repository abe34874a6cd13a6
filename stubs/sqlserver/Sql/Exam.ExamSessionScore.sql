-- SQLite form of [Exam].[ExamSessionScore] (stand-in for SQL Server).
-- params: @ExamId, @EnrollmentId, @SessionId
UPDATE "QuestionAnswer" SET IsRight = CASE WHEN EXISTS (SELECT 1 FROM "QuestionChoice" c WHERE c.QuestionId = "QuestionAnswer".QuestionId)
    THEN (COALESCE(ChoiceIds, '') <> '' AND EXISTS (SELECT 1 FROM "QuestionChoice" c WHERE c.QuestionId = "QuestionAnswer".QuestionId AND c.IsRight = 1)
        AND NOT EXISTS (SELECT 1 FROM "QuestionChoice" c WHERE c.QuestionId = "QuestionAnswer".QuestionId
            AND (instr(',' || replace(ChoiceIds, ' ', '') || ',', ',' || c.ChoiceId || ',') > 0) <> c.IsRight))
    ELSE (COALESCE(AnswerText, '') <> '' AND trim(AnswerText) = trim((SELECT q.Answer FROM "Question" q WHERE q.QuestionId = "QuestionAnswer".QuestionId))) END
WHERE SessionId = @SessionId AND Canceled = 0;
UPDATE "QuestionAnswer" SET Score = CASE WHEN IsRight = 1 THEN (SELECT eq.Score FROM "EQuestion" eq WHERE eq.EQuesionId = "QuestionAnswer".EQuesionId) ELSE 0 END
WHERE SessionId = @SessionId AND Canceled = 0;
UPDATE "ExamSession" SET QCount = (SELECT COUNT(*) FROM "QuestionAnswer" a WHERE a.SessionId = "ExamSession".SessionId AND a.Canceled = 0),
    RCount = (SELECT COUNT(*) FROM "QuestionAnswer" a WHERE a.SessionId = "ExamSession".SessionId AND a.Canceled = 0 AND a.IsRight = 1),
    WCount = (SELECT COUNT(*) FROM "QuestionAnswer" a WHERE a.SessionId = "ExamSession".SessionId AND a.Canceled = 0 AND a.IsRight = 0 AND a.AnswerDate IS NOT NULL),
    NCount = (SELECT COUNT(*) FROM "QuestionAnswer" a WHERE a.SessionId = "ExamSession".SessionId AND a.Canceled = 0 AND a.AnswerDate IS NULL),
    Score = COALESCE((SELECT SUM(a.Score) FROM "QuestionAnswer" a WHERE a.SessionId = "ExamSession".SessionId AND a.Canceled = 0 AND a.IsRight = 1), 0), Scored = 1
WHERE SessionId = @SessionId AND EnrollmentId = @EnrollmentId AND ExamId = @ExamId;
UPDATE "QuestionAnswer" SET Scored = 1 WHERE SessionId = @SessionId AND Canceled = 0;
