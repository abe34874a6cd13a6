-- [VClass].[VClassEnroll]: each vclass a student's course enrollment reaches (the group's own, one linked to the
-- group, or a course-wide one with no group), with the VClassEnrollment row once the student has one.
CREATE OR ALTER VIEW [VClass].[VClassEnroll] AS
SELECT e.CourseId, e.GroupId, x.VClassId, e.UserId, e.EnrollmentId AS CEnrollmentId, ee.EnrollmentId, p.PKey
FROM [Course].[Enrollment] e
JOIN [VClass].[VClass] x ON x.CourseId = e.CourseId AND x.Deleted = 0
JOIN [VClass].[VClassProvider] p ON p.ProviderId = x.ProviderId
LEFT JOIN [VClass].[VClassEnrollment] ee ON ee.VClassId = x.VClassId AND ee.CEId = e.EnrollmentId
WHERE e.Canceled = 0
  AND (x.GroupId = e.GroupId
    OR EXISTS (SELECT 1 FROM [VClass].[VClassGroup] l WHERE l.VClassId = x.VClassId AND l.GroupId = e.GroupId)
    OR (x.GroupId IS NULL AND NOT EXISTS (SELECT 1 FROM [VClass].[VClassGroup] l WHERE l.VClassId = x.VClassId)))
