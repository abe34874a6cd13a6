/*
 * Base report fields that ReportView inherits: category and its sort order, report type and
 * optional id, name, ordering values and the query parameter string.
 */
namespace Velvidor.Services.Reporting
{
    public class ReportCore
    {
        public string Category { get; set; }
        public int CategoryOrder { get; set; }
        public int ReportType { get; set; }
        public int? ReportId { get; set; }
        public string Name { get; set; }
        public string DOrder { get; set; }
        public int OrderIndex { get; set; }
        public string QueryParams { get; set; }
    }
}
