/*
 * Unit helpers on TDb and IQueryable<Unit>: lookup, single and bulk enable, bulk clear, role
 * filtering and two projections to UnitCore. Every query filters by company, and the projections
 * and UserFilter also require Enable. UnitClear runs its procedure and then resyncs stats, while
 * UnitEnableAll only runs its procedure. ToCore narrows by faculty and an optional department and
 * can require courses or groups in UnitStats; ToCoreD selects by department alone.
 */
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public static class UnitQuery
    {

        public static IQueryable<Unit> UnitFind(this TDb Db, int CompanyId, int UnitId)
        {
            return Db.Unit
                .Where(t => t.UnitId == UnitId && t.CompanyId == CompanyId);
        }

        public static bool UnitEnable(this TDb Db, int CompanyId, int id, bool enable)
        {
            // The unit is loaded tracked so that SaveChanges persists Enable. Returns false when
            // no unit matches both id and company.
            var q = Db.Unit.FirstOrDefault(t => t.UnitId == id && t.CompanyId == CompanyId);

            if (q is not null)
            {
                q.Enable = enable;

                Db.SaveChanges();
                return true;
            }
            return false;
        }

        public static IQueryable<UnitCore> ToCore(this IQueryable<Unit> query, int CompanyId, int FacultyId, int? DepartmentId = null, FilterMode mode = FilterMode.All)
        {
            // A null DepartmentId keeps units of every department in the faculty, while a value
            // keeps only that department. For example, FacultyId 4 with DepartmentId null returns
            // all enabled units of faculty 4.
            query = query.Where(w => w.CompanyId == CompanyId && w.Enable.Value && w.FacultyId == FacultyId && (DepartmentId == null || w.DepartmentId  == DepartmentId));

            // Only the Course and Group modes filter here; All and every other mode return the set
            // unchanged.
            if (mode == FilterMode.Course)
                query = query.Where(t => t.UnitStats.CourseCount > 0);

            if (mode == FilterMode.Group)
                query = query.Where(t => t.UnitStats.GroupCount > 0);

            // Unlike the faculty ToCore, no ordering is applied.
            return query
                .Select(t => new UnitCore
                {
                    CompanyId = t.CompanyId,
                    CalendarId = t.CalendarId,
                    FacultyId = t.FacultyId,
                    DepartmentId = t.DepartmentId,
                    UnitId = t.UnitId,
                    UnitCode = t.UnitCode,
                    UnitName = t.UnitName,
                    ImportKey = t.ImportKey
                });
        }

        public static IQueryable<UnitCore> ToCoreD(this IQueryable<Unit> query, int CompanyId,  int DepartmentId)
        {
            // Faculty is not checked and no mode filter exists; only company, Enable and
            // DepartmentId decide the result.
            return query
                .Where(w => w.CompanyId == CompanyId && w.Enable.Value && w.DepartmentId == DepartmentId)
                .Select(t => new UnitCore
                {
                    CompanyId = t.CompanyId,
                    CalendarId = t.CalendarId,
                    FacultyId = t.FacultyId,
                    DepartmentId = t.DepartmentId,
                    UnitId = t.UnitId,
                    UnitCode = t.UnitCode,
                    UnitName = t.UnitName,
                    ImportKey = t.ImportKey
                });
        }

        public static IQueryable<Unit> UserFilter(this IQueryable<Unit> query, IUserFilter filter)
        {
            query = query.Where(d => d.CompanyId == filter.CompanyId && d.Enable.Value);

            // Role values of 2 or less, and 5, see units they manage unless UnitsAll is set. Role
            // 3 sees units with a group they teach. Other roles see units with a course where they
            // hold a non-canceled enrollment in a Status 2 group.
            if (filter.RoleId <= 2 || filter.RoleId == 5)
            {
                if (!filter.UnitsAll)
                    query = query.Where(f => f.UnitManager.Any(c => c.UserId == filter.UserId!.Value));
            }
            else if (filter.RoleId == 3)
            {
                query = query.Where(f => f.Course.Any(c => c.Group.Any(g => g.GroupTeacher.Any(gt => gt.UserId == filter.UserId!.Value))));
            }
            else
            {
                query = query.Where(f => f.Course.Any(c => c.Enrollment.Any(e => e.Group.Status == 2 && e.UserId == filter.UserId!.Value && !e.Canceled)));
            }

            return query;
        }

        public static int UnitClear(this TDb Db, int CompanyId, int? FacultyId, int? DepartmentId)
        {
            string sql = $"EXEC [Uni].[UnitClear] {CompanyId},{FacultyId.TParam()},{DepartmentId.TParam()}";
            #pragma warning disable EF1002 
            var res = Db.Database.ExecuteSqlRaw(sql);
            #pragma warning restore EF1002 
            // Stats are resynchronised after the clear, and failures there are swallowed, so the
            // row count is still returned.
            Db.SyncStatsUpdate();
            return res;
        }

        public static int UnitEnableAll(this TDb Db, int CompanyId, int? FacultyId, int? DepartmentId, bool enable)
        {
            // Unlike UnitClear, no stats resync follows this procedure.
            string sql = $"EXEC [Uni].[UnitEnableAll] {CompanyId},{FacultyId.TParam()},{DepartmentId.TParam()},{enable.TParam()}";
            #pragma warning disable EF1002 
            return Db.Database.ExecuteSqlRaw(sql);
            #pragma warning restore EF1002
        }
    }
}
