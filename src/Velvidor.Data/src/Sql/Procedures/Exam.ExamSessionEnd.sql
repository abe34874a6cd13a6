-- [Exam].[ExamSessionEnd]: ends the session (status 3, completed; end time, how it ended), scores it when Score is 1 and marks the exam enrollment completed (3); @Status (the status the caller last saw) is not needed.
CREATE OR ALTER PROCEDURE [Exam].[ExamSessionEnd] @ExamId int, @EnrollmentId int, @SessionId int, @EndAuto bit, @EndType tinyint, @Score bit, @Status int
AS
BEGIN
    SET NOCOUNT OFF;
    UPDATE [Exam].[ExamSession] SET Status = 3, EndDate = GETDATE(), EndAuto = @EndAuto, EndType = @EndType
    WHERE SessionId = @SessionId AND EnrollmentId = @EnrollmentId AND ExamId = @ExamId;
    IF @Score = 1 EXEC [Exam].[ExamSessionScore] @ExamId, @EnrollmentId, @SessionId;
    UPDATE [Exam].[ExamEnrollment] SET Status = 3, SessionId = @SessionId, AttLast = GETDATE() WHERE EnrollmentId = @EnrollmentId AND ExamId = @ExamId;
END
