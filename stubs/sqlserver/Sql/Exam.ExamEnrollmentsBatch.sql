-- SQLite form of [Exam].[ExamEnrollmentsBatch] (stand-in for SQL Server).
-- params: @ExamId
INSERT INTO "ExamEnrollment" (CEId, UserId, ExamId, CourseId, GroupId, Status, Assigned, AttCount, ExcuseAccepted, ExcuseRequest)
SELECT CEnrollmentId, UserId, ExamId, CourseId, GroupId, 0, 1, 0, 0, 0 FROM "ExamEnroll" WHERE ExamId = @ExamId AND EnrollmentId IS NULL;
