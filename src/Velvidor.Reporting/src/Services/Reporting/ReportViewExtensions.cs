/*
 * Extension methods that fill report parameters from the request and write report results to
 * Excel. QueryString fills a ReportView's Parameters from the names in its QueryParams.
 * LoadParameters does the same for a ReportVM across all its reports and builds a URL fragment.
 * Export turns the rows produced by ReportService.Execute into a downloadable worksheet.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Velvidor.Services.Reporting
{
    public static class ReportViewExtensions
    {
        public static void QueryString(this ReportView report, int CompanyId, int CUserId, IQueryCollection values)
        {
            //Rapor Paramterelerini Yükle 
            report.Parameters = new System.Collections.Specialized.NameValueCollection();

            // Names are taken from QueryParams as written, so a request key must match an entry
            // exactly; each found name is removed from pars, and any names left at the end are
            // reported as missing.
            var pars = report.QueryParams.Split(',').ToList();

            // CompanyId and CUserId come from the caller's arguments, not from the query string.
            if (pars.Contains("CompanyId"))
            {
                //CompanyId 
                report.Parameters.Add("CompanyId", CompanyId.ToString());
                pars.Remove("CompanyId");
            }
            if (pars.Contains("CUserId"))
            {
                //CUserId 
                report.Parameters.Add("CUserId", CUserId.ToString());
                pars.Remove("CUserId");
            }

            //Raporun Çalışır Hali 
            foreach (var item in values)
            {
                if (pars.Contains(item.Key))
                {
                    report.Parameters.Add(item.Key, item.Value);
                    pars.Remove(item.Key);
                }
            }
            // A missing name only sets Success to false and fills Message; Parameters keeps the
            // values already found.
            if (pars.Count > 0)
            {
                report.Success = false;
                report.Message = "Eksik parametre :" + string.Join(",", pars);
            }

        }

        public static void QueryString(this ReportView report, int CompanyId, IQueryCollection values)
        {
            // Any CUserId parameter gets the value 0.
            report.QueryString(CompanyId, 0, values);

        }

        public static void LoadParameters(this ReportVM report, IQueryCollection values)
        {
            report.Parameters = new System.Collections.Specialized.NameValueCollection();

            var pars = report.Reports.Where(t => t.QueryParams != null).SelectMany(t => t.QueryParams.Split(',')).ToList().Distinct();
            foreach (var item in values)
            {
                if (pars.Contains(item.Key))
                {
                    report.Parameters.Add(item.Key, item.Value);
                }
            }
            foreach (string item in report.Parameters)
            {
                // For example, parameters Year 5 and Branch 7 append "Year=5&Branch=7&" to
                // ReportUrl, trailing ampersand included.
                report.ReportUrl += item + "=" + report.Parameters[item] + "&";
            }

        }

        public static IActionResult Export(this IReportResult result)
        {

            using (ExcelPackage package = new ExcelPackage())
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add(result.Name);

                // EPPlus cells are 1-based, so rows and columns start at 1.
                var i = 1;
                foreach (var item in result.Data)
                {
                    var j = 1;
                    foreach (var row in item)
                    {

                        sheet.Cells[i, j].Value = row;
                        j++;
                    }
                    i++;
                }

                // The bytes are taken before the package is disposed at the end of the using
                // block.
                return new FileContentResult(package.GetAsByteArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet") { FileDownloadName = result.FileName };

            }


        }
    }
}
