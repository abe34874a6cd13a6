/*
 * Builds IQueryable filters for course content, scoping first by company and Deleted flag and then
 * by the user's role, with the same role rules as the assignment filter but going through
 * ContentGroup links.
 */
using System.Linq;
using Velvidor;

namespace Velvidor.Data
{
    public static class ContentQuery
    {
        /// <summary>
        /// Checks only the company through the content's course, so deleted content is matched too.
        /// </summary>
        public static IQueryable<Content> ContentFind(this TDb Db, int CompanyId, int id)
        {
            return Db.Content.Where(t => t.ContentId == id && t.Course.CompanyId == CompanyId);
        }
        public static IQueryable<Content> ContentFind(this TDb Db, IUserFilter filter, int id)
        {
            return Db.Content.UserFilter(filter).Where(t => t.ContentId == id);
        }


        public static IQueryable<Content> UserFilter(this IQueryable<Content> query, IUserFilter filter, bool deleted = false)
        {
            query = query.Where(d => d.Course.CompanyId == filter.CompanyId && d.Deleted == deleted);

            // Filtering
            if (filter.RoleId <= 2 || filter.RoleId == 5)
            {
                if (!filter.UnitsAll) // Filter by user units only
                    query = query.Where(v => v.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
            }
            else if (filter.RoleId == 3) // TEACHER
            {
                // Teachers see content linked to a group they teach, or any content of a course
                // where they coordinate a group; other roles past 3 need an uncanceled enrollment
                // in a linked group with Status 2.
                query = query.Where(v => v.ContentGroup.Any(vg => vg.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value))
                                    || v.Course.Group.Any(g => g.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value && gt.Coordinator)));
            }
            else // Studant 
            {
                query = query.Where(v => v.ContentGroup.Any(vg => vg.Group.Enrollment.Any(e => e.Group.Status == 2 && e.UserId == filter.UserId.Value && e.Canceled != true)));
            }

            return query;
        }
    }
}
