/*
 * Builds Entity Framework queries and updates for departments, always scoped to one company.
 * Single-row lookups match both DepartmentId and CompanyId, so an id from another company finds
 * nothing. Enable and delete load the tracked entity, change it and save at once. Bulk clear and
 * enable-all run stored procedures from SQL text, and clear then calls SyncStatsUpdate. ToCore
 * turns filtered departments into DepartmentCore rows sorted by name, and UserFilter narrows
 * departments by the user's role.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using Velvidor.Data.Entities.Campus;
using Velvidor.Data.Entities.Campus.Models;
using Velvidor.Data.Entities.Uni;
using Velvidor.Models;

namespace Velvidor.Data
{
    /// <summary>
    /// Department lookups, bulk procedures and visibility rules.
    /// </summary>
    public static class DepartmentQuery
    {
        /// <summary>
        /// Returns a deferred query, so nothing reaches the database until the caller enumerates
        /// it.
        /// </summary>
        public static IQueryable<Department> DepartmentFind(this TDb Db, int CompanyId, int DepartmentId)
            => Db.Department.Where(t => t.DepartmentId == DepartmentId && t.CompanyId == CompanyId);

        public static bool DepartmentEnable(this TDb Db, int CompanyId, int id, bool enable)
        {
            // When no department with this id belongs to the company, the method returns false
            // without saving.
            Department val = Db.Department.FirstOrDefault(t => t.DepartmentId == id && t.CompanyId == CompanyId);
            if (val != null)
            {
                val.Enable = enable;
                // SaveChanges also commits any other pending changes tracked by this context, not
                // only the Enable flag.
                Db.SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The third procedure argument is always 0 here.
        /// </summary>
        public static int DepartmentClear(this TDb Db, int CompanyId, int? FacultyId)
        {
            string sql = $"EXEC [Uni].[DepartmentClear] {CompanyId},{FacultyId.TParam()},0";
            int eR = Db.Database.ExecuteSqlRaw(sql);
            // SyncStatsUpdate runs only after the procedure has finished, and the procedure's
            // affected-row count is what the method returns.
            Db.SyncStatsUpdate();
            return eR;
        }
        public static int DepartmentEnableAll(this TDb Db, int CompanyId, int? FacultyId, bool enable)
        {
            // FacultyId and the bool are formatted by TParam into the SQL text, and
            // ExecuteSqlRaw's row count is returned as is.
            string sql = $"EXEC [Uni].[DepartmentEnableAll] {CompanyId},{FacultyId.TParam()},{enable.TParam()}";
            return Db.Database.ExecuteSqlRaw(sql);
        }
        /// <summary>
        /// Deletes only when no unit refers to the department; returns false otherwise, and also
        /// when not found or when saving throws.
        /// </summary>
        public static bool DepartmentDelete(this TDb Db, int CompanyId, int id)
        {
            // Unit is included for the reference check below, and DepartmentStats is included so
            // that the stats entity is loaded and can be removed in the same save.
            Department val = Db.Department.Include(i => i.DepartmentStats).Include(i => i.Unit).FirstOrDefault(t => t.DepartmentId == id && t.CompanyId == CompanyId);
            if (val != null)
                try
                {
                    // When units exist, control falls through to return false and nothing is
                    // changed.
                    if (!val.Unit.Any())
                    {
                        // The stats row is removed together with the department.
                        Db.DepartmentStats.Remove(val.DepartmentStats);
                        Db.Department.Remove(val);
                        Db.SaveChanges();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.Catch(ex);
                }
            return false;
        }
        /// <summary>
        /// mode narrows to departments whose stats show at least one unit, course or group; All
        /// adds no extra condition.
        /// </summary>
        public static IQueryable<DepartmentCore> ToCore(this IQueryable<Department> dbSet, int CompanyId, int FacultyId, FilterMode mode = FilterMode.All)
        {
            // Disabled departments are excluded in every mode. For example, with mode Course an
            // enabled department of this faculty stays only if its stats CourseCount is 1 or more.
            var q = dbSet.Where(t => t.CompanyId == CompanyId && t.FacultyId == FacultyId && t.Enable);
            if (mode == FilterMode.Unit)
                q = q.Where(t => t.DepartmentStats.UnitCount > 0);
            if (mode == FilterMode.Course)
                q = q.Where(t => t.DepartmentStats.CourseCount > 0);
            if (mode == FilterMode.Group)
                q = q.Where(t => t.DepartmentStats.GroupCount > 0);
            return q.ToCore();
        }
        /// <summary>
        /// Sorting happens after the projection, so rows are ordered by
        /// DepartmentCore.DepartmentName.
        /// </summary>
        public static IQueryable<DepartmentCore> ToCore(this IQueryable<Department> query)
            => query.Select(t => new DepartmentCore
            {
                CompanyId = t.CompanyId,
                FacultyId = t.FacultyId,
                CalendarId = t.CalendarId,
                DepartmentId = t.DepartmentId,
                DepartmentName = t.DepartmentName,
                DepartmentCode = t.DepartmentCode,
            })
            .OrderBy(o => o.DepartmentName);

        /// <summary>
        /// Only enabled departments are visible, for every role.
        /// </summary>
        public static IQueryable<Department> UserFilter(this IQueryable<Department> query, IUserFilter filter)
        {
            query = query.Where(d => d.CompanyId == filter.CompanyId && d.Enable);
            // Role ids up to 2 and role 5 see every company department when UnitsAll is set.
            // Otherwise they see only departments that have a unit the user manages.
            if (filter.RoleId <= 2 || filter.RoleId == 5) // Admin, Manager & Report
            {
                if (!filter.UnitsAll)
                    query = query.Where(f => f.Unit.Any(u => u.UnitManager.Any(c => c.UserId == filter.UserId.Value)));
            }
            else if (filter.RoleId == 3) // Teacher
                query = query.Where(f => f.Unit.Any(u => u.Course.Any(c => c.Group.Any(g => g.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value)))));
            else // Student
                query = query.Where(f => f.Unit.Any(u => u.Course.Any(c => c.Enrollment.Any(e => e.Group.Status == (int)CampusStatus.Active && e.UserId == filter.UserId.Value && !e.Canceled))));
            // Any role other than 1, 2, 3 or 5 takes the student branch. There a department shows
            // only if the user has a non-canceled enrollment in an active group of one of its
            // courses.
            return query;
        }

    }
}
