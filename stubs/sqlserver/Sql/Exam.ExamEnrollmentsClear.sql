-- SQLite form of [Exam].[ExamEnrollmentsClear] (stand-in for SQL Server).
-- params: @ExamId
DELETE FROM "ExamEnrollment" WHERE ExamId = @ExamId AND NOT EXISTS (SELECT 1 FROM "ExamSession" s WHERE s.EnrollmentId = "ExamEnrollment".EnrollmentId);
