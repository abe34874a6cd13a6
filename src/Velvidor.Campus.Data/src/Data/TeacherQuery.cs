/*
 * Narrows GroupTeacher rows to those the caller may see. Rows must first belong to a group whose
 * course is in the caller's company and is not deleted. Manager roles without UnitsAll then see
 * rows under units they manage. Role 3 sees rows of groups they teach, or of courses where they
 * coordinate. Other roles see rows of active-term groups in which they hold a non-canceled
 * enrollment.
 */
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public static class TeacherQuery
    {
        public static IQueryable<GroupTeacher> UserFilter(this IQueryable<GroupTeacher> query, IUserFilter filter)
        {
            query = query.Where(d => d.Group.Course.CompanyId == filter.CompanyId && !d.Group.Course.Deleted);

            if (filter.RoleId <= 2 || filter.RoleId == 5)
            {
                if (!filter.UnitsAll)
                    query = query.Where(f => f.Group.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId!.Value));
            }
            else if (filter.RoleId == 3)
            {
                query = query.Where(g => g.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value) ||
                        g.Group.Course.Group.Any(gt => gt.GroupTeacher.Any(t => t.UserId == filter.UserId && t.Coordinator)));
            }
            else
            {
                query = query.Where(g => g.Group.Term.IsActive && g.Group.Enrollment.Any(e => e.UserId == filter.UserId!.Value && !e.Canceled));
            }

            return query;
        }
    }
}
