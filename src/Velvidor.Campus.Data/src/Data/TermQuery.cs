/*
 * Term queries scoped to a company through CalendarNavigation, because the company is checked on
 * the calendar and not on the term itself. The filtering ToCore keeps one company and calendar and
 * delegates to the plain ToCore, which sorts and projects to TermCore.
 */
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public static class TermQuery
    {
        public static IQueryable<Term> TermFind(this TDb Db, int CompanyId, int TermId)
        {
            return Db.Term
                .Where(t => t.TermId == TermId && t.CalendarNavigation.CompanyId == CompanyId);
        }


        public static IQueryable<TermCore> ToCore(this IQueryable<Term> query, int CompanyId, int CalendarId)
        {
            return query
                .Where(w => w.CalendarNavigation.CompanyId == CompanyId && w.CalendarId == CalendarId)
                .ToCore();
        }

        public static IQueryable<TermCore> ToCore(this IQueryable<Term> query)
        {

            return query
                .OrderByDescending(o => o.Year)
                .ThenByDescending(t => t.TermNo)
                .Select(t => new TermCore
                {
                    CompanyId = t.CalendarNavigation.CompanyId,
                    CalendarId = t.CalendarId,
                    TermId = t.TermId,
                    Year = t.Year,
                    Name = t.Name,
                    Weekly = t.Weekly!.Value,
                    WeeksCount = t.WeeksCount,
                    IsActive = t.IsActive,
                });
        }
    }
}
