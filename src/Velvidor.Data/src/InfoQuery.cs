/*
 * Reads InfoItem rows for one InfoId: ToCore builds an ordered, not yet executed projection of the
 * enabled items into InfoCore, while GetValue runs a query at once and returns the value stored
 * under one item key.
 */
namespace Velvidor.Data
{
    using System.Linq;
    using Microsoft.EntityFrameworkCore;
    using Velvidor;

    /// <summary>
    /// Query
    /// </summary>
    public static class InfoQuery
    {
        /// <summary>
        /// Query to core.
        /// </summary>
        /// <param name="dbSet"></param>
        /// <param name="InfoId"></param>
        /// <param name="orderkey"></param>
        /// <returns></returns>
        public static IQueryable<InfoCore> ToCore(this IQueryable<InfoItem> dbSet, int InfoId, bool orderkey = true)
        {
            // With orderkey true, rows are sorted by ItemKey alone; otherwise by InfoOrder first,
            // with ItemKey breaking ties.
            if (orderkey)
                return dbSet.Where(t => t.InfoId == InfoId && t.Enable.Value).OrderBy(o => o.ItemKey).Select(t => new InfoCore() { InfoId = t.InfoId, ItemKey = t.ItemKey, Value = t.Value });
            else
                return dbSet.Where(t => t.InfoId == InfoId && t.Enable.Value).OrderBy(o => o.InfoOrder).ThenBy(t => t.ItemKey).Select(t => new InfoCore() { InfoId = t.InfoId, ItemKey = t.ItemKey, Value = t.Value });
        }

        public static string GetValue(this DbSet<InfoItem> dbSet, int InfoId, string ItemKey)
        {
            var item = dbSet.FirstOrDefault(ii => ii.InfoId == InfoId && ii.ItemKey == ItemKey);
            // Null comes back both when no row matches and when the matched row's Value is null,
            // so a caller cannot tell the two apart.
            if (item != null)
            {
                return item.Value;
            }
            return null;
        }
    }
}
