-- [Exam].[ExamEnrollmentsBatch]: gives every student the exam reaches (see [Exam].[ExamEnroll]) an exam enrollment.
CREATE OR ALTER PROCEDURE [Exam].[ExamEnrollmentsBatch] @ExamId int
AS
BEGIN
    SET NOCOUNT OFF;
    INSERT INTO [Exam].[ExamEnrollment] (CEId, UserId, ExamId, CourseId, GroupId, Status, Assigned, AttCount, ExcuseAccepted, ExcuseRequest)
    SELECT CEnrollmentId, UserId, ExamId, CourseId, GroupId, 0, 1, 0, 0, 0 FROM [Exam].[ExamEnroll] WHERE ExamId = @ExamId AND EnrollmentId IS NULL;
END
