-- SQLite form of [Exam].[ExamEnroll] (stand-in for SQL Server).
CREATE VIEW "ExamEnroll" AS
SELECT e.CourseId, e.GroupId, x.ExamId, e.UserId, e.EnrollmentId AS CEnrollmentId, ee.EnrollmentId
FROM "Enrollment" e
JOIN "Exam" x ON x.CourseId = e.CourseId AND x.Deleted = 0
LEFT JOIN "ExamEnrollment" ee ON ee.ExamId = x.ExamId AND ee.CEId = e.EnrollmentId
WHERE e.Canceled = 0
  AND (x.GroupId = e.GroupId
    OR EXISTS (SELECT 1 FROM "ExamGroup" l WHERE l.ExamId = x.ExamId AND l.GroupId = e.GroupId)
    OR (x.GroupId IS NULL AND NOT EXISTS (SELECT 1 FROM "ExamGroup" l WHERE l.ExamId = x.ExamId)))
