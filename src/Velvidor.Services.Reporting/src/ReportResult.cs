/*
 * Report outcome built on TResult over row lists; the success flag, message and Data come from
 * that base.
 */
using System.Collections.Generic;

namespace Velvidor.Services.Reporting
{
    public class ReportResult :
        TResult<List<object[]>>, IReportResult
    {
        public int? ReportId { get; set; }
        public string Name { get; set; }
        public string FileName { get; set; }
        public int ReportType { get; set; }
        /// <summary>
        /// Explicit implementation forwards the interface's Data to the inherited Data, so both
        /// names read and write the same list.
        /// </summary>
        List<object[]> IReportResult.Data { get => Data; set => Data = value; }
    }
}
