/*
 * A keyless EF Core shape that links a course, group, assignment and user to their enrollment ids;
 * EnrollmentId may be null.
 */
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Keyless]
    public class AssignmentEnroll
    {
        public int CourseId { get; set; }
        public int GroupId { get; set; }
        public int AssignmentId { get; set; }
        public int UserId { get; set; }
        public int CEnrollmentId { get; set; }
        public int? EnrollmentId { get; set; }
    }
}
