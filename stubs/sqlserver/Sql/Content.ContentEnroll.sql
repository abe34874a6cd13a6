-- SQLite form of [Content].[ContentEnroll] (stand-in for SQL Server).
CREATE VIEW "ContentEnroll" AS
SELECT e.CourseId, e.GroupId, x.ContentId, e.UserId, e.EnrollmentId AS CEnrollmentId, ee.EnrollmentId
FROM "Enrollment" e
JOIN "Content" x ON x.CourseId = e.CourseId AND x.Deleted = 0
LEFT JOIN "ContentEnrollment" ee ON ee.ContentId = x.ContentId AND ee.CEId = e.EnrollmentId
WHERE e.Canceled = 0
  AND (x.GroupId = e.GroupId
    OR EXISTS (SELECT 1 FROM "ContentGroup" l WHERE l.ContentId = x.ContentId AND l.GroupId = e.GroupId)
    OR (x.GroupId IS NULL AND NOT EXISTS (SELECT 1 FROM "ContentGroup" l WHERE l.ContentId = x.ContentId)))
