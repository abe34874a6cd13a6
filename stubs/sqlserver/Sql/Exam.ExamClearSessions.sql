-- SQLite form of [Exam].[ExamClearSessions] (stand-in for SQL Server).
-- params: @ExamId, @Delete
DELETE FROM "QuestionAnswer" WHERE @Delete = 1 AND ExamId = @ExamId;
DELETE FROM "QuestionAnswerArchive" WHERE @Delete = 1 AND ExamId = @ExamId;
UPDATE "ExamEnrollment" SET AttCount = 0, AttFirst = NULL, AttLast = NULL, SessionId = NULL WHERE ExamId = @ExamId;
DELETE FROM "ExamSession" WHERE @Delete = 1 AND ExamId = @ExamId;
UPDATE "ExamSession" SET Deleted = 1 WHERE @Delete = 0 AND ExamId = @ExamId;
