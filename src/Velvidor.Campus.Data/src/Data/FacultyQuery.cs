/*
 * Extension methods on TDb that look up, toggle, clear and delete faculty rows, with every lookup
 * filtered by company id. Lookups return composable IQueryable values. The single enable and
 * delete helpers load tracked entities, change them and call SaveChanges themselves. Bulk clear
 * and enable-all run stored procedures in the Uni schema, and only the clear is followed by a
 * stats resync. ToCore projects enabled faculties into FacultyCore sorted by name, and UserFilter
 * narrows faculties by the caller's role.
 */
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public static class FacultyQuery
    {
        /// <summary>
        /// track decides whether EF change tracking stays on. Callers that will edit and save the
        /// result must pass true, because the no-tracking branch returns detached entities whose
        /// edits SaveChanges would not see.
        /// </summary>
        public static IQueryable<Faculty> FacultyFind(this TDb Db, int CompanyId, int FacultyId, bool track = false)
        {
            if (track)
            {
                return Db.Faculty
                    .Where(t => t.FacultyId == FacultyId && t.CompanyId == CompanyId);
            }

            return Db.Faculty
                .AsNoTracking()
                .Where(t => t.FacultyId == FacultyId && t.CompanyId == CompanyId);
        }

        public static bool FacultyEnable(this TDb Db, int CompanyId, int id, bool enable)
        {
            // The entity is loaded tracked so that setting Enable is picked up by SaveChanges. An
            // unknown id, or an id owned by another company, returns false and saves nothing.
            var q = Db.Faculty.FirstOrDefault(t => t.FacultyId == id && t.CompanyId == CompanyId);

            if (q is not null)
            {
                q.Enable = enable;
                Db.SaveChanges();
                return true;
            }
            return false;
        }

        public static int FacultyClear(this TDb Db, int CompanyId)
        {
            string sql = $"EXEC [Uni].[FacultyClear] {CompanyId}";
            #pragma warning disable EF1002 
            // Returns the affected row count reported by ExecuteSqlRaw.
            var res = Db.Database.ExecuteSqlRaw(sql);
            #pragma warning restore EF1002
            // Stats are resynchronised after the clear. Any failure there is swallowed inside
            // SyncStatsUpdate, so the row count is still returned.
            Db.SyncStatsUpdate();
            return res;
        }

        public static int FacultyEnableAll(this TDb Db, int CompanyId, bool enable)
        {
            // Unlike FacultyClear, no stats resync follows this procedure.
            string sql = $"EXEC [Uni].[FacultyEnableAll] {CompanyId},{enable.TParam()}";
            #pragma warning disable EF1002 
            return Db.Database.ExecuteSqlRaw(sql);
            #pragma warning restore EF1002
        }

        public static bool FacultyDelete(this TDb Db, int CompanyId, int id)
        {
            // FacultyStats and Department are loaded together with the faculty, so the child check
            // and the stats removal below work on data already in memory.
            var q = Db.Faculty
                .Include(i => i.FacultyStats)
                .Include(i => i.Department)
                .FirstOrDefault(t => t.FacultyId == id && t.CompanyId == CompanyId);

            if (q is not null)
            {
                try
                {
                    // A faculty that still has departments is kept and the method returns false. A
                    // faculty without departments is removed together with its stats row in a
                    // single SaveChanges.
                    if (!q.Department.Any())
                    {
                        Db.FacultyStats.Remove(q.FacultyStats);
                        Db.Faculty.Remove(q);
                        Db.SaveChanges();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // Database errors go to ExceptionHandler and are reported as false instead of
                    // being thrown.
                    ExceptionHandler.Catch(ex);
                }              
            }
            return false;
        }

        public static bool FacultyDeleteAll(this TDb Db, int CompanyId, List<int> Selected)
        {
            try
            {
                // Ids that are not in Selected, or that belong to another company, are left out.
                // An empty Selected matches nothing, and the method still returns true.
                var q = Db.Faculty
                    .Include(i => i.FacultyStats)
                    .Include(i => i.Department)
                    .Where(t => Selected.Any(s => s == t.FacultyId) && t.CompanyId == CompanyId);

                // Faculties that still have departments are skipped silently, so true means the
                // save succeeded, not that every id was deleted. For example, Selected {1, 2}
                // where faculty 2 has a department removes only faculty 1 and still returns true.
                foreach (var u in q)
                {
                    if (!u.Department.Any())
                    {
                        Db.FacultyStats.Remove(u.FacultyStats);
                        Db.Faculty.Remove(u);               
                    }
                }
                // A single SaveChanges commits every removal together, so a failure leaves none of
                // them applied and returns false.
                Db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Catch(ex);
            }
            return false;
        }

        public static IQueryable<FacultyCore> ToCore(this IQueryable<Faculty> dbSet, int CompanyId, FilterMode mode = FilterMode.All)
        {
            // Disabled faculties are excluded whatever the mode.
            IQueryable<Faculty> q = dbSet.Where(t => t.CompanyId == CompanyId && t.Enable);

            // Each mode keeps only faculties whose stats count at least one child at that level.
            // Modes without a branch here, such as Company or Exam, behave like All.
            if (mode == FilterMode.Department)
                q = q.Where(t => t.FacultyStats.DepartmentCount > 0);
            if (mode == FilterMode.Unit)
                q = q.Where(t => t.FacultyStats.UnitCount > 0);
            if (mode == FilterMode.Course)
                q = q.Where(t => t.FacultyStats.CourseCount > 0);
            if (mode == FilterMode.Group)
                q = q.Where(t => t.FacultyStats.GroupCount > 0);

            return q
                .Select(t => new FacultyCore
                {
                    CompanyId = t.CompanyId,
                    CalendarId = t.CalendarId,
                    FacultyId = t.FacultyId,
                    FacultyCode = t.FacultyCode,
                    FacultyName = t.FacultyName,
                    ImportKey = t.ImportKey
                })
                .OrderBy(o => o.FacultyName);
        }

        public static IQueryable<Faculty> UserFilter(this IQueryable<Faculty> query, IUserFilter filter)
        {
            query = query.Where(d => d.CompanyId == filter.CompanyId && d.Enable);

            // RoleId values of 2 or less, and 5, see faculties holding a unit they manage, unless
            // UnitsAll lifts that limit. Role 3 sees faculties containing a group they teach.
            // Every other role sees faculties where they have a non-canceled enrollment in a group
            // with Status 2.
            if (filter.RoleId <= 2 || filter.RoleId == 5)
            {
                if (!filter.UnitsAll)
                    query = query.Where(f => f.Unit.Any(u => u.UnitManager.Any(c => c.UserId == filter.UserId!.Value)));
            }
            else if (filter.RoleId == 3)
            { 
                query = query.Where(f => f.Unit.Any(u => u.Course.Any(c => c.Group.Any(g => g.GroupTeacher.Any(gt => gt.UserId == filter.UserId!.Value)))));
            }
            else
            {
                query = query.Where(f => f.Unit.Any(u => u.Course.Any(c => c.Enrollment.Any(e => e.Group.Status == 2 && e.UserId == filter.UserId!.Value && !e.Canceled))));
            }

            return query;
        }


    }
}
