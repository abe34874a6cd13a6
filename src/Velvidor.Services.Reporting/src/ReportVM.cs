/*
 * View model for report pages, holding a context id, an optional report id, the list of reports,
 * parameter data, a URL template and a view name.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Velvidor.Services.Reporting
{
    public class ReportVM
    {
        /// <summary>
        /// Private, so callers cannot read it; in this class only the constructor sets it.
        /// </summary>
        int? ReportId { get; set; }
        public string ReportName { get; set; }
        public int ContextId { get; set; }
        public string QueryParams { get; set; }
        public string QueryColumns { get; set; }
        public List<ReportCore> Reports { get; set; }
        public NameValueCollection Parameters { get; set; }
        public string ReportUrl { get; set; }
        public string ViewName { get; set; }
        public ReportVM(int ContextId, int? ReportId = null)
        {
            this.ContextId = ContextId;
            this.ReportId = ReportId;
            // A template with bracketed placeholders; the trailing question mark lets query
            // parameters be appended.
            ReportUrl = "/Report/[View]/[ReportId]?";
        }
    }
}
