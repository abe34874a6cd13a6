/*
 * Query helpers for groups that combine company filters, role-based visibility and a projection to
 * GroupCore. The two filtering ToCore overloads add course, term, status and deletion conditions,
 * then hand off to the plain ToCore, so all three produce the same GroupCore shape. GroupFind
 * loads one group, tracked or not, and IsCoordinator checks GroupTeacher rows.
 */
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public static class GroupQuery
    {
        public static IQueryable<GroupCore> ToCore(this IQueryable<Group> dbSet, int CompanyId, int CourseId)
        {
            // Keeps only groups in an active term with Status 2 that are not deleted. The overload
            // below swaps the active-term test for one exact TermId.
            return dbSet
                .Where(g => g.CompanyId == CompanyId && g.CourseId == CourseId && g.Term.IsActive && g.Status == 2 && !g.Deleted)
                .ToCore();
        }

        public static IQueryable<GroupCore> ToCore(this IQueryable<Group> dbSet, int CompanyId, int CourseId, int TermId)
        {
            return dbSet
                .Where(g => g.CompanyId == CompanyId && g.CourseId == CourseId && g.TermId == TermId && g.Status == 2 && !g.Deleted)
                .ToCore();
        }

        public static IQueryable<GroupCore> ToCore(this IQueryable<Group> query)
        {
            // Applies no filter or ordering; the result keeps whatever order the incoming query
            // has.
            return query
                .Select(t => new GroupCore
                {
                    CompanyId = t.CompanyId,
                    UnitId = t.UnitId,
                    CourseId = t.CourseId,
                    GroupId = t.GroupId,
                    Name = t.Name,
                    Status = t.Status
                });
        }

        public static IQueryable<Group> UserFilter(this IQueryable<Group> query, IUserFilter filter)
        {
            query = query.Where(d => d.CompanyId == filter.CompanyId && !d.Deleted);

            if (filter.RoleId <= 2 || filter.RoleId == 5)
            {
                if (!filter.UnitsAll)
                    query = query.Where(f => f.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId!.Value));
            }
            else if (filter.RoleId == 3)
            {
                // A role 3 user sees the groups they teach. If they are a coordinator in any group
                // of a course, they see every group of that course.
                query = query.Where(g => g.Course.Group.Any(cg => cg.GroupTeacher.Any(cgt => cgt.UserId == filter.UserId!.Value && cgt.Coordinator)) ||
                    g.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value));
            }
            else
            {
                // Roles outside 1, 2, 3 and 5 see only Status 2 groups in which they hold a
                // non-canceled enrollment.
                query = query.Where(g => g.Status == 2 && g.Enrollment.Any(e => e.UserId == filter.UserId!.Value  && !e.Canceled));
            }

            return query;
        }

        public static IQueryable<Group> GroupFind(this TDb Db, int CompanyId, int GroupId, bool track = false)
        {
            if (track)
            {
                return Db.Group
                    .Where(t => t.GroupId == GroupId && t.CompanyId == CompanyId);
            }

            return Db.Group
                .AsNoTracking()
                .Where(t => t.GroupId == GroupId && t.CompanyId == CompanyId);
        }

        public static bool IsCoordinator(this TDb Db, int CompanyId, int CourseId, int UserId)
        {
            // Returns true when any GroupTeacher row for this course and user carries the
            // Coordinator flag.
            return Db.GroupTeacher.Any(t => t.CourseId == CourseId && t.UserId == UserId && t.Coordinator);
        }
    }
}
