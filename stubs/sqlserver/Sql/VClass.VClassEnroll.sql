-- SQLite form of [VClass].[VClassEnroll] (stand-in for SQL Server).
CREATE VIEW "VClassEnroll" AS
SELECT e.CourseId, e.GroupId, x.VClassId, e.UserId, e.EnrollmentId AS CEnrollmentId, ee.EnrollmentId, p."PKey"
FROM "Enrollment" e
JOIN "VClass" x ON x.CourseId = e.CourseId AND x.Deleted = 0
JOIN "VClassProvider" p ON p.ProviderId = x.ProviderId
LEFT JOIN "VClassEnrollment" ee ON ee.VClassId = x.VClassId AND ee.CEId = e.EnrollmentId
WHERE e.Canceled = 0
  AND (x.GroupId = e.GroupId
    OR EXISTS (SELECT 1 FROM "VClassGroup" l WHERE l.VClassId = x.VClassId AND l.GroupId = e.GroupId)
    OR (x.GroupId IS NULL AND NOT EXISTS (SELECT 1 FROM "VClassGroup" l WHERE l.VClassId = x.VClassId)))
