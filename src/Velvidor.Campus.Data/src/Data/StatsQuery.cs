/*
 * Runs the stats resync procedure. Any exception from the call is swallowed, so callers such as
 * the clear helpers never see it.
 */
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public static class StatsQuery
    {
        public static void SyncStatsUpdate(this TDb Db)
        {
            try
            {
                Db.SqlQuery<SqlEmptyResult>("EXEC [Stats].[SyncStatsUpdate]");
            }
            catch{}
        }
    }
}
