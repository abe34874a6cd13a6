/*
 * Flat shape for query results that combine content, user, course and group IDs; EnrollmentId is
 * nullable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    /// <summary>
    /// Keyless, so EF Core can read these rows but never tracks or saves them.
    /// </summary>
    [Keyless]
    public class ContentEnroll
    {
        public int CEnrollmentId { get; set; }
        public int ContentId { get; set; }
        public int UserId { get; set; }
        public int CourseId { get; set; }
        public int? EnrollmentId { get; set; }
        public int GroupId { get; set; }
    }
}
