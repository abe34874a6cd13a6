-- [Exam].[ExamSessionChanged]: brings the exam enrollment's attempt count, first and last attempt and latest session up to date with its sessions.
CREATE OR ALTER PROCEDURE [Exam].[ExamSessionChanged] @ExamId int, @EnrollmentId int
AS
BEGIN
    SET NOCOUNT OFF;
    UPDATE [Exam].[ExamEnrollment] SET AttCount = (SELECT COUNT(*) FROM [Exam].[ExamSession] s WHERE s.EnrollmentId = @EnrollmentId AND s.Deleted = 0), AttFirst = (SELECT MIN(s.StartDate) FROM [Exam].[ExamSession] s WHERE s.EnrollmentId = @EnrollmentId AND s.Deleted = 0), AttLast = (SELECT MAX(s.StartDate) FROM [Exam].[ExamSession] s WHERE s.EnrollmentId = @EnrollmentId AND s.Deleted = 0),
        SessionId = (SELECT TOP 1 s.SessionId FROM [Exam].[ExamSession] s WHERE s.EnrollmentId = @EnrollmentId AND s.Deleted = 0 ORDER BY s.StartDate DESC, s.SessionId DESC)
    WHERE EnrollmentId = @EnrollmentId AND ExamId = @ExamId;
END
