/*
 * Role helpers: ToCore runs the query at once and returns RoleCore items sorted by Order, while
 * RoleFind returns a query filtered by id that runs only when enumerated.
 */
namespace Velvidor.Data
{
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.EntityFrameworkCore;
    using Velvidor;

    /// <summary>
    /// Query
    /// </summary>
    public static class RoleQuery
    {
        /// <summary>
        /// To role list.
        /// </summary>
        /// <param name="roles"></param>
        /// <returns></returns>
        public static List<RoleCore> ToCore(this IQueryable<Role> roles)
        {
            // ToList executes the query here, so any further filtering on the result happens in
            // memory.
            return roles.OrderBy(o => o.Order).Select(s => new RoleCore() { Id = s.Id, Name = s.Name, Description = s.Description }).ToList();
        }

        public static IQueryable<Role> RoleFind(this TDb Db, int RoleId)
        {
            return Db.Role.Where(t => t.Id == RoleId);
        }
    }
}
