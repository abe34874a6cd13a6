/*
 * Runs a report view into a result, or builds table JSON for a request.
 */
namespace Velvidor.Services.Reporting
{
    public interface IReportService
    {
        IReportResult Execute(ReportView report);
        TableJson TableJson(ReportView report, ReportRequest req);
    }
}
