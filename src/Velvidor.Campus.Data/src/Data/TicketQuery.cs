/*
 * Returns a query for the ticket with the given id, kept only when its CompanyId matches.
 */
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public static class TicketQuery
    {
        public static IQueryable<Ticket> TicketFind(this TDb Db, int CompanyId, int TicketId)
        {
            return Db.Ticket
                .Where(t => t.TicketId == TicketId && t.CompanyId == CompanyId);
        }

    }
}
