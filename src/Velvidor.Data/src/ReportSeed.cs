/*
 * Plain holder for one report category, context and report, with no base class or database access.
 */
namespace Velvidor.Data
{
    /// <summary>
    /// Report Seed Implementation
    /// </summary>
    public class ReportSeed
    {
        public ReportCategory ReportCategory { get; set; }
        public ReportContext ReportContext { get; set; }
        public Report Report { get; set; }
    }
}
