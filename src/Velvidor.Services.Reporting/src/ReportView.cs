/*
 * Combines the inherited ReportCore fields with the IReport members. IReport's ReportId,
 * ReportType, Name and QueryParams are met by the ReportCore properties, and the rest are declared
 * here.
 */
using System.Collections.Specialized;

namespace Velvidor.Services.Reporting
{
    public class ReportView : ReportCore, IReport
    {
        public NameValueCollection Parameters { get; set; }
        public string ExportUrl { get; set; }

        public int? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string QueryColumns { get; set; }
        public string Query { get; set; }

        public bool Success { get; set; }
        public string Message { get; set; }

        public void LoadModel()
        {
        }
    }
}
