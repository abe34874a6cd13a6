/*
 * Implements IReportContext with settable properties, so ContextId can be assigned even though the
 * interface only exposes a getter; it also carries category, name and report type.
 */
namespace Velvidor.Services.Reporting
{
    public class ReportDetails : IReportContext
    {
        /// <summary>
        /// Every property starts at its default until a caller sets it.
        /// </summary>
        public ReportDetails()
        {
        }

        public int? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int? ReportId { get; set; }
        public string Name { get; set; }
        public int ContextId { get; set; }
        public int ReportType { get; set; }
        public string Parameters { get; set; }
        public ReportVM VM { get; set; }
    }
}
