/*
 * Table request extended with the non-nullable id of the report it targets.
 */
namespace Velvidor.Services.Reporting
{
    public class ReportRequest : TableRequest
    {
        public int ReportId { get; set; }
    }
}
