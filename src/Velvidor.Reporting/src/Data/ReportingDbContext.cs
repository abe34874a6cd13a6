using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Velvidor.Data.Configurations;

namespace Velvidor.Data
{
    public partial class ReportingDb : DbContext, IReportingDb
    {
    }
}
