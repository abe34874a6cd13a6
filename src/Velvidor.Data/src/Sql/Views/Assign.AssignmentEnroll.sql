-- [Assign].[AssignmentEnroll]: each assignment a student's course enrollment reaches (the group's own, one linked to the
-- group, or a course-wide one with no group), with the AssignmentEnrollment row once the student has one.
CREATE OR ALTER VIEW [Assign].[AssignmentEnroll] AS
SELECT e.CourseId, e.GroupId, x.AssignmentId, e.UserId, e.EnrollmentId AS CEnrollmentId, ee.EnrollmentId
FROM [Course].[Enrollment] e
JOIN [Assign].[Assignment] x ON x.CourseId = e.CourseId AND x.Deleted = 0
LEFT JOIN [Assign].[AssignmentEnrollment] ee ON ee.AssignmentId = x.AssignmentId AND ee.CEId = e.EnrollmentId
WHERE e.Canceled = 0
  AND (x.GroupId = e.GroupId
    OR EXISTS (SELECT 1 FROM [Assign].[AssignmentGroup] l WHERE l.AssignmentId = x.AssignmentId AND l.GroupId = e.GroupId)
    OR (x.GroupId IS NULL AND NOT EXISTS (SELECT 1 FROM [Assign].[AssignmentGroup] l WHERE l.AssignmentId = x.AssignmentId)))
