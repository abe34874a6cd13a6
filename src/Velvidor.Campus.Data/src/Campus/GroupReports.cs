/*
 * Report page model for a group: it reports context id 5 through IReportContext and holds the
 * chosen report, its view model and parameters.
 */
using Velvidor.Services.Reporting;

namespace Velvidor.Campus
{
    public class GroupReports : GroupBase, IReportContext
    {
        public override string Mode { get => "Reports"; }

        public int ContextId { get => 5; }

        public int? ReportId { get; set; }

        public ReportVM VM { get; set; }

        public string Parameters { get; set; }

    }
}
