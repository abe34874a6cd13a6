/*
 * Finds or creates a user's assignment enrollment within one course enrollment and returns its id.
 * The AssignmentEnroll lookup row supplies the course and group. A null EnrollmentId on that row
 * means no AssignmentEnrollment exists yet.
 */
using System.Data.SqlTypes;
using System.Linq;
using Velvidor.Data;

namespace Velvidor.Campus.Student
{
    /// <summary>
    /// Ödevler
    /// </summary>
    public static partial class AssignmentQuery
    {
        public static int? AssignmentEnroll(this TDb Db, int AssignmentId, int UserId, int ceid)
        {
            var enroll = Db.AssignmentEnroll.Where(v => v.AssignmentId == AssignmentId && v.CEnrollmentId == ceid && v.UserId == UserId).FirstOrDefault();
            if (enroll != null)
            {
                // A new row starts unassigned, with no excuse requested or accepted. Its id is
                // read after SaveChanges so the generated key is filled in.
                if (!enroll.EnrollmentId.HasValue)
                {
                    var enrollment = new AssignmentEnrollment
                    {
                        CourseId = enroll.CourseId,
                        GroupId = enroll.GroupId,
                        UserId = UserId,
                        AssignmentId = AssignmentId,
                        CEId = ceid,
                        Assigned = false,
                        ExcuseAccepted = false,
                        ExcuseRequest = false
                    };
                    Db.AssignmentEnrollment.Add(enrollment);
                    Db.SaveChanges();
                    return enrollment.EnrollmentId;
                }
                else
                {
                    return enroll.EnrollmentId;
                }
            }
            // Null when the lookup has no row for this assignment, course enrollment and user.
            return null;
        }
    }
}
