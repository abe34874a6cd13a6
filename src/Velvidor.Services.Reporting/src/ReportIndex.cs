/*
 * Index model of report items whose constructor gives each new instance an empty Items list rather
 * than null.
 */
using System.Collections.Generic;
using Velvidor.ViewModels;

namespace Velvidor.Services.Reporting
{
    public class ReportIndex : IndexModel<ReportItem>
    {
        public ReportIndex()
        {
            Items = new List<ReportItem>();
        }
    }
}
