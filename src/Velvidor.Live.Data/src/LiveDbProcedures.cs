using Microsoft.EntityFrameworkCore;

namespace Velvidor.Live.Data;

/// <summary>The stored procedures of LiveDb that the workers call.</summary>
public class LiveDbProcedures
{
    private readonly LiveDb _context;

    public LiveDbProcedures(LiveDb context) => _context = context;

    /// <summary>[Live].[SyncAll]: brings the campus rows (companies, units, courses, meetings) over to LiveDb.</summary>
    public virtual Task<int> SyncAllAsync(CancellationToken cancellationToken = default)
        => _context.Database.ExecuteSqlRawAsync("EXEC [Live].[SyncAll]", cancellationToken);

    /// <summary>[Live].[StatsAll]: recomputes the server and session statistics.</summary>
    public virtual Task<int> StatsAllAsync(CancellationToken cancellationToken = default)
        => _context.Database.ExecuteSqlRawAsync("EXEC [Live].[StatsAll]", cancellationToken);
}
