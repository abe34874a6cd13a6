/*
 * Limits virtual-class, session-stats and session-audit queries by company, deleted flag and user
 * role. The three UserFilter overloads use the same role rules. The last two reach the class
 * through Meeting and test its VClassGroup and Course links. VClassFind either checks the company
 * alone or reuses the VClass filter. The results stay IQueryable, so callers can compose further
 * before execution.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq;
using Velvidor.Data.Entities.Campus;
using Velvidor.Data.Entities.Campus.Models;
using Velvidor.Data.Entities.Campus.Menus;
using Velvidor.Data.Entities.Menu;

namespace Velvidor.Data
{
    public static class VClassQuery
    {
        /// <summary>
        /// This lookup checks only the company of the course, so deleted classes are returned too.
        /// </summary>
        public static IQueryable<VClass> VClassFind(this TDb Db, int CompanyId, int id)
            => Db.VClass.Where(t => t.VClassId == id && t.Course.CompanyId == CompanyId);

        public static IQueryable<VClass> VClassFind(this TDb Db, IUserFilter filter, int id)
            => Db.VClass.UserFilter(filter).Where(t => t.VClassId == id);

        /// <summary>
        /// The deleted flag is matched exactly: false, the default, returns only live classes, and
        /// true returns only deleted ones. A teacher sees a class linked to one of their groups, or
        /// any class in a course where they coordinate a group. Students see classes linked to an
        /// Active group in which they hold an enrollment that is not canceled.
        /// </summary>
        public static IQueryable<VClass> UserFilter(this IQueryable<VClass> query, IUserFilter filter, bool deleted = false)
        {
            query = query.Where(d => d.Course.CompanyId == filter.CompanyId && d.Deleted == deleted);
            if (filter.RoleId <= 2 || filter.RoleId == 5) // Admin, Manager & Report
            {
                if (!filter.UnitsAll) 
                    query = query.Where(v => v.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
            }
            else if (filter.RoleId == 3) // Teacher
                query = query.Where(v => 
                    v.VClassGroup.Any(vg => vg.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value)) ||
                    v.Course.Group.Any(g => g.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value && gt.Coordinator))
                );
            else // Student
                query = query.Where(v => v.VClassGroup.Any(vg => vg.Group.Enrollment.Any(e => e.Group.Status == (int)CampusStatus.Active && e.UserId == filter.UserId.Value && !e.Canceled)));
            return query;
        }
        public static IQueryable<SessionStats> UserFilter(this IQueryable<SessionStats> query, IUserFilter filter, bool deleted = false)
        {
            // Company and deleted state are both taken from the row's Meeting.
            query = query.Where(d => d.Meeting.Course.CompanyId == filter.CompanyId && d.Meeting.Deleted == deleted);
            if (filter.RoleId <= 2 || filter.RoleId == 5) // Admin, Manager & Report
            {
                if (!filter.UnitsAll)
                    query = query.Where(v => v.Meeting.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
            }
            else if (filter.RoleId == 3) // Teacher
                query = query.Where(v =>
                    v.Meeting.VClassGroup.Any(vg => vg.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value)) ||
                    v.Meeting.Course.Group.Any(g => g.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value && gt.Coordinator))
                );
            else // Student
                query = query.Where(v => v.Meeting.VClassGroup.Any(vg => vg.Group.Enrollment.Any(e => e.Group.Status == (int)CampusStatus.Active && e.UserId == filter.UserId.Value && !e.Canceled)));
            return query;
        }
        public static IQueryable<SessionAudit> UserFilter(this IQueryable<SessionAudit> query, IUserFilter filter, bool deleted = false)
        {
            // Company comes from the audit row's own CompanyId, and the deleted test goes through
            // Session.VClass. The unit and role checks go through Meeting.
            query = query.Where(d => d.CompanyId == filter.CompanyId && d.Session.VClass.Deleted == deleted);
            if (filter.RoleId <= 2 || filter.RoleId == 5) // Admin, Manager & Report
            {
                if (!filter.UnitsAll)
                    query = query.Where(v => v.Meeting.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
            }
            else if (filter.RoleId == 3) // Teacher
                query = query.Where(v =>
                    v.Meeting.VClassGroup.Any(vg => vg.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value)) ||
                    v.Meeting.Course.Group.Any(g => g.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value && gt.Coordinator))
                );
            else // Student
                query = query.Where(v => v.Meeting.VClassGroup.Any(vg => vg.Group.Enrollment.Any(e => e.Group.Status == (int)CampusStatus.Active && e.UserId == filter.UserId.Value && !e.Canceled)));
            return query;
        }
    }
}
