-- [Exam].[ExamEnrollmentsClear]: deletes the exam's enrollments that have no session.
CREATE OR ALTER PROCEDURE [Exam].[ExamEnrollmentsClear] @ExamId int
AS
BEGIN
    SET NOCOUNT OFF;
    DELETE FROM [Exam].[ExamEnrollment] WHERE ExamId = @ExamId AND NOT EXISTS (SELECT 1 FROM [Exam].[ExamSession] s WHERE s.EnrollmentId = [Exam].[ExamEnrollment].EnrollmentId);
END
