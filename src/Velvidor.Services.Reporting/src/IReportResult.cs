/*
 * Contract for an executed report's outcome: identity, output file name, type, success flag with
 * message, and result data held as object arrays.
 */
using System.Collections.Generic;

namespace Velvidor.Services.Reporting
{
    public interface IReportResult
    {
        int? ReportId { get; set; }
        string Name { get; set; }
        string FileName { get; set; }
        int ReportType { get; set; }
        bool IsSuccess { get; set; }
        string Message { get; set; }
        List<object[]> Data { get; set; }
    }
}
