/*
 * Extension methods that read reports through Entity Framework Core for a reporting view model.
 * LoadReports resolves the report id, builds a ReportVM, fills its list through ToCore with the
 * reports visible to a company and role, and then copies matching request parameters into it.
 * ToView loads one report with its category name as a ReportView for execution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Velvidor.Services.Reporting;


namespace Velvidor.Data
{
    public static class DbReportExtensions
    {
        public static void LoadReports(this IReportingDb Db, int CompanyId, int RoleId, IReportContext model, IQueryCollection query)
        {
            //ReportId Gönderilmemiş ise 
            if (!model.ReportId.HasValue)
            {
                //Contexte göre varsa Id al

                var t = Db.ReportContext.FirstOrDefault(t => t.ContextId == model.ContextId);

                // If no ReportId was given, the first ReportContext row for this ContextId
                // supplies a default; if no such row exists or its ReportId is null, ReportId
                // stays empty.
                if (t != null)
                {
                    if (t.ReportId.HasValue)
                    {
                        model.ReportId = t.ReportId;
                    }
                }
            }

            model.VM = new ReportVM(model.ContextId, model.ReportId);

            // A report is shown only if its CompanyId is null or matches, and its Roles is empty or
            // holds this role as a whole comma-separated entry.
            var roleToken = "," + RoleId.ToString() + ",";
            // For example, Roles "1, 12,5" becomes ",1,12,5," and contains ",12," for role 12,
            // while role 2 gives ",2," and does not match.
            model.VM.Reports = Db.Report.Where(t => (!t.CompanyId.HasValue || t.CompanyId == CompanyId) && (string.IsNullOrEmpty(t.Roles) || ("," + t.Roles.Replace(" ", "") + ",").Contains(roleToken))).ToCore(model.ContextId);

            // This must run after Reports is assigned, because the accepted parameter names come
            // from those reports.
            model.VM.LoadParameters(query);
        }

        public static ReportView ToView(this DbSet<Report> Reports, int id)
        {
            var t = Reports.Where(r => r.ReportId == id).Select(r => new ReportView()
            {
                ReportType = r.ReportType,
                ReportId = r.ReportId,
                CategoryId = r.CategoryId,
                CategoryName = r.Category.Name,
                Name = r.Name,
                Success = true,
                Message = "ok",
                Query = r.Query,
                QueryParams = r.QueryParams,
                QueryColumns = r.QueryColumns,
                DOrder = r.Description

            }).FirstOrDefault();

            // An unknown id yields a ReportView with Success false rather than null, so callers
            // check Success.
            if (t == null)
            {
                return new ReportView() { Success = false, Message = "Rapor bulunamadı !" };
            }
            else
            {
                return t;
            }
        }
        public static List<ReportCore> ToCore(this IQueryable<Report> reports, int ContextId)
        {
            // Only reports of the given context are kept; they are projected to ReportCore with
            // their category's name and order, and the query runs at once through ToList.
            return reports.Include(i => i.Category).Where(t => t.ContextId == ContextId).Select(s => new ReportCore
            {
                ReportId = s.ReportId,
                Name = s.Name,
                Category = s.Category.Name,
                CategoryOrder = s.Category.OrderIndex,
                OrderIndex = s.OrderIndex,
                QueryParams = s.QueryParams,
                ReportType = s.ReportType,
                DOrder = s.Description

            }).ToList();
        }


    }

}
