/*
 * Builds EF Core queries over calendars, scoped to a company, and runs a stored procedure that
 * updates term weeks. The query methods return IQueryable, so callers can add more filters before
 * the database runs them.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq;
using Velvidor.Data.Entities.Calendars;

namespace Velvidor.Data
{
    public static class CalendarQuery
    {
        /// <summary>
        /// With track false the query uses AsNoTracking, so edits to the returned rows are not
        /// saved by SaveChanges; pass true when the caller will change and save them.
        /// </summary>
        public static IQueryable<Calendar> CalendarFind(this TDb Db, int CompanyId, int CalendarId, bool track = false)
            => track ?
                Db.Calendar.Where(t => t.CalendarId == CalendarId && t.CompanyId == CompanyId) :
                Db.Calendar.AsNoTracking().Where(t => t.CalendarId == CalendarId && t.CompanyId == CompanyId);

        /// <summary>
        /// Only active calendars are kept. A weekly calendar named "Fall" with WeeksCount 14 gets
        /// the display name "Fall [14 Hafta]", and rows are sorted by this composed name.
        /// </summary>
        public static IQueryable<CalendarCore> ToCore(this DbSet<Calendar> dbSet)
            => dbSet.Where(t => t.IsActive.Value)
                .Select(t => new CalendarCore { CompanyId = t.CompanyId, CalendarId = t.CalendarId, Weekly = t.Weekly.Value, WeeksCount = t.WeeksCount, Name = t.Name + (t.Weekly.Value?" ["+t.WeeksCount+ " Hafta]":"") })
                .OrderBy(o => o.Name);
        public static IQueryable<CalendarCore> ToCore(this DbSet<Calendar> dbSet, int CompanyId)
            => dbSet.ToCore().Where(t => t.CompanyId == CompanyId);

        public static int TermWeeksUpdate(this TDb Db)
        {
            string sql = "EXEC [Calendar].[TermWeeksUpdate]";
            // The procedure takes no arguments; the result is the affected-row count that
            // ExecuteSqlRaw reports.
            return Db.Database.ExecuteSqlRaw(sql);
        }
    }
}
