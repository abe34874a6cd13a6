/*
 * Runs a report's stored SQL against the TDb connection string, either in full for an Excel export
 * or one page at a time as JSON for a table view. Both paths bind every entry of report.Parameters
 * as an @-prefixed SQL parameter, so Parameters must be filled before either is called. Both paths
 * also turn any exception into an error state on the returned object instead of throwing.
 */
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Velvidor.Services.Reporting
{
    public class ReportService : IReportService
    {
        /// <summary>
        /// Accepts only a comma-separated list of identifiers, which may be dotted, each with an
        /// optional ASC or DESC; "Name DESC, d.Total" matches, while "LEN(Name)" fails on its
        /// parentheses.
        /// </summary>
        private static readonly Regex SafeOrder = new Regex(@"^\s*[\w\.]+(\s+(ASC|DESC))?\s*(,\s*[\w\.]+(\s+(ASC|DESC))?\s*)*$", RegexOptions.IgnoreCase);

        public string ConnectionString { get; set; }

        public ReportService(IConfiguration Configuration)
        {
            ConnectionString = Configuration.GetConnectionString("TDb");

        }

        public IReportResult Execute(ReportView report)
        {
            report.Query = report.Query;
            var result = new ReportResult()
            {
                IsSuccess = true,
                Message = "ok",
                ReportId = report.ReportId,
                Name = report.Name,
                ReportType = report.ReportType,
                FileName = report.CategoryName + "_" + report.Name + ".xlsx"
            };
            try
            {
                result.Data = new List<object[]>();
                using (var cn = new SqlConnection(ConnectionString))
                {
                    using (var cm = new SqlCommand(report.Query, cn))
                    {
                        cn.Open();
                        // Each key in the NameValueCollection becomes a parameter named with @
                        // plus the key, so the query must refer to names such as @CompanyId.
                        foreach (string par in report.Parameters)
                        {
                            cm.Parameters.Add(new SqlParameter("@" + par, report.Parameters[par]));
                        }
                        using (var dr = cm.ExecuteReader())
                        {
                            //Kolon Başlıkları 
                            var header = new List<object>();
                            // Every row starts with a marker, Header here and Value for data rows,
                            // and Export writes that marker into the first column of the sheet.
                            header.Add("Header");
                            for (var i = 0; i < dr.FieldCount; i++)
                            {
                                header.Add(dr.GetName(i));
                            }
                            result.Data.Add(header.ToArray());
                            //Datalar
                            while (dr.Read())
                            {
                                var row = new List<object>();
                                row.Add("Value");
                                for (var i = 0; i < dr.FieldCount; i++)
                                {
                                    row.Add(dr.GetValue(i));
                                }
                                result.Data.Add(row.ToArray());
                            }

                        }
                        if (cn.State == System.Data.ConnectionState.Open)
                        {
                            cn.Close();
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // Rows read before a failure stay in Data, and the result is returned with its
                // error set.
                result.SetError(ex);
            }
            return result;
        }

        public TableJson TableJson(ReportView report,ReportRequest req)
        {
            var result = new TableJson();

            try
            {
                // DOrder is the report's Description field as loaded by ToView; it is used when no
                // acceptable sort order arrives.
                string Order = report.DOrder;
                if(!string.IsNullOrWhiteSpace(req.SortOrder) && SafeOrder.IsMatch(req.SortOrder))
                {
                    Order = req.SortOrder;
                }

                // Wrapping the stored query as a derived table lets the count and the page run
                // over the same rows, and SET LANGUAGE changes how the session reads and formats
                // dates.
                var queryCount = @"SET LANGUAGE Turkish; SELECT COUNT(*) FROM ( " + report.Query + " ) AS d ";

                // OFFSET and FETCH require an ORDER BY, which is why Order falls back to DOrder;
                // for example, Start 20 and Length 10 return rows 21 to 30 of the sorted set.
                var queryJson = $"SET LANGUAGE Turkish; SELECT * FROM ( {report.Query} ) AS d ORDER BY {Order} OFFSET {req.Start} ROWS FETCH NEXT {req.Length} ROWS ONLY FOR JSON AUTO ";


            
                using (var cn = new SqlConnection(ConnectionString))
                {
                    cn.Open();
                    //Toplam Kayıt Sayısı
                    using (var cm = new SqlCommand(queryCount, cn))
                    {
                        foreach (string par in report.Parameters)
                        {
                            // Each command gets its own SqlParameter objects, because a parameter
                            // can belong to only one command's collection.
                            cm.Parameters.Add(new SqlParameter("@" + par, report.Parameters[par]));
                        }
                        result.RecordsTotal = cm.ExecuteScalar().ToInt();
                        // No filtering step exists here, so the filtered count equals the total.
                        result.RecordsFiltered = result.RecordsTotal;
                    }



                    //Json Çıktısı için Sorgu
                    using (var cm = new SqlCommand(queryJson, cn))
                    {
                        foreach (string par in report.Parameters)
                        {
                            cm.Parameters.Add(new SqlParameter("@" + par, report.Parameters[par]));
                        }
                        var js = new StringBuilder();
                        using (var dr = cm.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // SQL Server may split FOR JSON output across several rows of one
                                // column, so all rows are joined to rebuild the JSON text.
                                js.Append(dr.GetValue(0).ToString());
                            }
                        }
                        if (cn.State == System.Data.ConnectionState.Open)
                        {
                            cn.Close();
                        }
                        result.RawData = js.ToString();
                    }

                }





                return result;
            }
            catch (Exception ex)
            {
                result.SetError(ex);
            }
            return result;
        }

    }
}
