/*
 * Gives course lookups, a role-based visibility filter and bulk course operations. Lookups come in
 * two kinds: one limited only by company id, and one passed through UserFilter so the caller sees
 * only what their role allows. ToCore turns course rows into CourseCore projections. The bulk
 * operations run stored procedures, with the optional faculty and unit ids formatted by TParam.
 * CourseClear also calls SyncStatsUpdate after its procedure, so that step follows every clear.
 */
using Microsoft.EntityFrameworkCore;
using Velvidor.Data.Entities.Campus;
using System.Linq;
using Velvidor.Data.Entities.Campus.Models;
using Velvidor.Data.Entities.Website.Models;
using Velvidor.Models;

namespace Velvidor.Data
{
    public static class CourseQuery
    {
        public static IQueryable<Course> CourseFind(this TDb Db, int CompanyId, int CourseId)
            => Db.Course.Where(t => t.CourseId == CourseId && t.CompanyId == CompanyId);

        public static IQueryable<Course> CourseFind(this TDb Db, IUserFilter filter, int CourseId)
            => Db.Course.UserFilter(filter).Where(t => t.CourseId == CourseId);

        /// <summary>
        /// Keeps only courses that are not deleted and are enabled, in the given company and unit,
        /// before projecting.
        /// </summary>
        public static IQueryable<CourseCore> ToCore(this IQueryable<Course> query, int CompanyId, int UnitId)
            => query.Where(g => !g.Deleted && g.Enable.Value && g.CompanyId == CompanyId && g.UnitId == UnitId).ToCore();

        public static IQueryable<CourseCore> ToCore(this IQueryable<Course> query)
            => query.Select(t => new CourseCore
            {
                CompanyId = t.CompanyId,
                UnitId = t.UnitId,
                CourseId = t.CourseId,
                Code = t.Code,
                Name = t.Name,
                Enable = t.Enable.Value
            });

        /// <summary>
        /// Deleted courses are always excluded. RoleIds 1, 2 and 5 see the whole company when
        /// UnitsAll is set, or else only units they manage. RoleId 3 sees courses with a group they
        /// teach. Every other RoleId takes the student branch: courses where the user has an
        /// enrollment that is not canceled, in an Active group.
        /// </summary>
        public static IQueryable<Course> UserFilter(this IQueryable<Course> query, IUserFilter filter)
        {
            query = query.Where(d => d.CompanyId == filter.CompanyId && !d.Deleted);
            if (filter.RoleId <= 2 || filter.RoleId == 5) // Admin, Manager & Report
            {
                if (!filter.UnitsAll)
                    query = query.Where(f => f.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
            }
            else if (filter.RoleId == 3) // Teacher
                query = query.Where(f => f.Group.Any(g => g.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value)));
            else // Student
                query = query.Where(g => g.Enrollment.Any(e => e.Group.Status == (int)CampusStatus.Active && e.UserId == filter.UserId.Value && !e.Canceled));
            return query;
        }

        public static bool CourseEnable(this TDb Db, int CompanyId, int id, bool enable)
        {
            // The entity is loaded with tracking, so setting Enable and calling SaveChanges writes
            // it back. SaveChanges also writes any other changes pending in the same context.
            Course val = Db.Course.FirstOrDefault(t => t.CourseId == id && t.CompanyId == CompanyId);
            if (val != null)
            {
                val.Enable = enable;
                Db.SaveChanges();
                return true;
            }
            // A course id that is missing or belongs to another company returns false and changes
            // nothing.
            return false;
        }
        public static int CourseClear(this TDb Db, int CompanyId, int? FacultyId, int? UnitId)
        {
            string sql = $"EXEC [Course].[CourseClear] {CompanyId},{FacultyId.TParam()},{UnitId.TParam()}";
            // The affected-row count is captured before SyncStatsUpdate runs, so it reflects the
            // procedure alone.
            int eR = Db.Database.ExecuteSqlRaw(sql);
            Db.SyncStatsUpdate();
            return eR;
        }
        public static int CourseEnableAll(this TDb Db, int CompanyId, int? FacultyId, int? UnitId, bool enable)
        {
            string sql = $"EXEC [Course].[CourseEnableAll] {CompanyId},{FacultyId.TParam()},{UnitId.TParam()},{enable.TParam()}";
            return Db.Database.ExecuteSqlRaw(sql);
        }
    }
}
