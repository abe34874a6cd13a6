-- SQLite form of [Assign].[AssignmentEnroll] (stand-in for SQL Server).
CREATE VIEW "AssignmentEnroll" AS
SELECT e.CourseId, e.GroupId, x.AssignmentId, e.UserId, e.EnrollmentId AS CEnrollmentId, ee.EnrollmentId
FROM "Enrollment" e
JOIN "Assignment" x ON x.CourseId = e.CourseId AND x.Deleted = 0
LEFT JOIN "AssignmentEnrollment" ee ON ee.AssignmentId = x.AssignmentId AND ee.CEId = e.EnrollmentId
WHERE e.Canceled = 0
  AND (x.GroupId = e.GroupId
    OR EXISTS (SELECT 1 FROM "AssignmentGroup" l WHERE l.AssignmentId = x.AssignmentId AND l.GroupId = e.GroupId)
    OR (x.GroupId IS NULL AND NOT EXISTS (SELECT 1 FROM "AssignmentGroup" l WHERE l.AssignmentId = x.AssignmentId)))
