/*
 * Limits enrollment queries by company and user role. Visibility goes through each enrollment's
 * course: company, deleted flag and unit managers. The teacher and student branches also go
 * through its group.
 */
using System.Linq;
using Velvidor.Data.Entities.Campus;

namespace Velvidor.Data
{
    public static class EnrollmentQuery
    {
        public static IQueryable<Enrollment> UserFilter(this IQueryable<Enrollment> query, IUserFilter filter)
        {
            query = query.Where(d => d.Course.CompanyId == filter.CompanyId && !d.Course.Deleted);
            // A teacher also sees every enrollment in a course where they coordinate any group. A
            // student sees all enrollments in Active groups where they have an enrollment that is
            // not canceled, including the enrollments of classmates.
            if (filter.RoleId <= 2 || filter.RoleId == 5) // Admin, Manager & Report
            {
                if (!filter.UnitsAll)
                    query = query.Where(f => f.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
            }
            else if (filter.RoleId == 3) // Teacher
                query = query.Where(g => g.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value) || g.Course.Group.Any(gt => gt.GroupTeacher.Any(t =>t.UserId == filter.UserId && t.Coordinator)));
            else // Student
                query = query.Where(g => g.Group.Status == (int)CampusStatus.Active && g.Group.Enrollment.Any(e => e.UserId == filter.UserId.Value && !e.Canceled));
            return query;
        }
    }
}
