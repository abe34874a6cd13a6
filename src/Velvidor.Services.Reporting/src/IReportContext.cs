/*
 * Links a read-only context id to an optional report, its raw parameter string and view model.
 */
using Velvidor.ViewModels;

namespace Velvidor.Services.Reporting
{
    public interface IReportContext
    {
        int ContextId { get; }
        int? ReportId { get; set; }

        string Parameters { get; set; }
        ReportVM VM { get; set; }
    }
}
