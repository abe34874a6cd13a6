/*
 * Declares what a report view model exposes: category and report identity, query text with its
 * parameter and column strings, the parsed parameters, and a success flag with message.
 */
using System.Collections.Specialized;

namespace Velvidor.Services.Reporting
{
    /// <summary>
    /// The view model for a report
    /// </summary>
    public interface IReport
    {
        string ExportUrl { get; set; }

        int? CategoryId { get; set; }
        string CategoryName { get; set; }
        string QueryParams { get; set; }
        string QueryColumns { get; set; }
        int? ReportId { get; set; }
        int ReportType { get; set; }
        string Name { get; set; }
        bool Success { get; set; }
        string Message { get; set; }
        string Query { get; set; }
        /// <summary>
        /// A NameValueCollection can hold several values under one name.
        /// </summary>
        NameValueCollection Parameters { get; set; }
    }
}
