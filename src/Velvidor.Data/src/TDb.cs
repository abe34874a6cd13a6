using Microsoft.EntityFrameworkCore;

#pragma warning disable 1591

namespace Velvidor.Data;

/// <summary>
/// TDb, A context for "elms database".
/// </summary>
public partial class TDb : DbContext,
    IAnnouncesContext,
    IDashboardContext,
    IMenuContext,
    IReportingDb,
    IStorageContext
{
    private TDbProcedures _procedures;

    /// <summary>
    /// Takes options typed to TDb so dependency injection supplies this context's own provider and
    /// connection settings.
    /// </summary>
    public TDb(DbContextOptions<TDb> options) : base(options)
    {
    }
}
