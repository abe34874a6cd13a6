using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    /// <summary>The report catalogue tables a context offers to the report pages.</summary>
    public interface IReportingDb
    {
        DbSet<Report> Report { get; set; }
        DbSet<ReportContext> ReportContext { get; set; }
    }
}
