-- [Exam].[ExamEnroll]: each exam a student's course enrollment reaches (the group's own, one linked to the
-- group, or a course-wide one with no group), with the ExamEnrollment row once the student has one.
CREATE OR ALTER VIEW [Exam].[ExamEnroll] AS
SELECT e.CourseId, e.GroupId, x.ExamId, e.UserId, e.EnrollmentId AS CEnrollmentId, ee.EnrollmentId
FROM [Course].[Enrollment] e
JOIN [Exam].[Exam] x ON x.CourseId = e.CourseId AND x.Deleted = 0
LEFT JOIN [Exam].[ExamEnrollment] ee ON ee.ExamId = x.ExamId AND ee.CEId = e.EnrollmentId
WHERE e.Canceled = 0
  AND (x.GroupId = e.GroupId
    OR EXISTS (SELECT 1 FROM [Exam].[ExamGroup] l WHERE l.ExamId = x.ExamId AND l.GroupId = e.GroupId)
    OR (x.GroupId IS NULL AND NOT EXISTS (SELECT 1 FROM [Exam].[ExamGroup] l WHERE l.ExamId = x.ExamId)))
