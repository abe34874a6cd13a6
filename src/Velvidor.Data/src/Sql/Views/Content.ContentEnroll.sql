-- [Content].[ContentEnroll]: each content a student's course enrollment reaches (the group's own, one linked to the
-- group, or a course-wide one with no group), with the ContentEnrollment row once the student has one.
CREATE OR ALTER VIEW [Content].[ContentEnroll] AS
SELECT e.CourseId, e.GroupId, x.ContentId, e.UserId, e.EnrollmentId AS CEnrollmentId, ee.EnrollmentId
FROM [Course].[Enrollment] e
JOIN [Content].[Content] x ON x.CourseId = e.CourseId AND x.Deleted = 0
LEFT JOIN [Content].[ContentEnrollment] ee ON ee.ContentId = x.ContentId AND ee.CEId = e.EnrollmentId
WHERE e.Canceled = 0
  AND (x.GroupId = e.GroupId
    OR EXISTS (SELECT 1 FROM [Content].[ContentGroup] l WHERE l.ContentId = x.ContentId AND l.GroupId = e.GroupId)
    OR (x.GroupId IS NULL AND NOT EXISTS (SELECT 1 FROM [Content].[ContentGroup] l WHERE l.ContentId = x.ContentId)))
