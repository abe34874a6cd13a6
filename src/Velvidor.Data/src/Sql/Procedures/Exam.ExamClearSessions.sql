-- [Exam].[ExamClearSessions]: deletes the exam's sessions with their answers, archived ones too (Delete 1) or marks them deleted (Delete 0), and resets the enrollments' attempts.
CREATE OR ALTER PROCEDURE [Exam].[ExamClearSessions] @ExamId int, @Delete bit
AS
BEGIN
    SET NOCOUNT OFF;
    IF @Delete = 1
    BEGIN
        DELETE FROM [Exam].[QuestionAnswer] WHERE ExamId = @ExamId;
        DELETE FROM [Exam].[QuestionAnswerArchive] WHERE ExamId = @ExamId;
        UPDATE [Exam].[ExamEnrollment] SET SessionId = NULL WHERE ExamId = @ExamId;
        DELETE FROM [Exam].[ExamSession] WHERE ExamId = @ExamId;
    END
    ELSE
        UPDATE [Exam].[ExamSession] SET Deleted = 1 WHERE ExamId = @ExamId;
    UPDATE [Exam].[ExamEnrollment] SET AttCount = 0, AttFirst = NULL, AttLast = NULL, SessionId = NULL WHERE ExamId = @ExamId;
END
