-- [Exam].[ExamSessionEnd]: ends the session (status, end time, how it ended), scores it when Score is 1 and carries the status to the exam enrollment.
CREATE OR ALTER PROCEDURE [Exam].[ExamSessionEnd] @ExamId int, @EnrollmentId int, @SessionId int, @EndAuto bit, @EndType tinyint, @Score bit, @Status int
AS
BEGIN
    SET NOCOUNT OFF;
    UPDATE [Exam].[ExamSession] SET Status = @Status, EndDate = GETDATE(), EndAuto = @EndAuto, EndType = @EndType
    WHERE SessionId = @SessionId AND EnrollmentId = @EnrollmentId AND ExamId = @ExamId;
    IF @Score = 1 EXEC [Exam].[ExamSessionScore] @ExamId, @EnrollmentId, @SessionId;
    UPDATE [Exam].[ExamEnrollment] SET Status = @Status, SessionId = @SessionId, AttLast = GETDATE() WHERE EnrollmentId = @EnrollmentId AND ExamId = @ExamId;
END
