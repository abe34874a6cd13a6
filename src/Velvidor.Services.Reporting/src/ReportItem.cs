/*
 * Flat record for one report as listed in an index: category and report ids, ordering, name and
 * description, query text with its column and parameter strings, a deleted flag and a roles
 * string.
 */
namespace Velvidor.Services.Reporting
{
    public class ReportItem
    {
        public int? CategoryId { get; set; }
        public int? ReportId { get; set; }
        public int? OrderIndex { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int ContextId { get; set; }
        public string Query { get; set; }
        public string QueryColumns { get; set; }
        public string QueryParams { get; set; }
        public bool Deleted { get; set; }
        public string CategoryName { get; set; }
        public string Roles { get; set; }
    }
}
