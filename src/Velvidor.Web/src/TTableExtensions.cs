/*
 * Turns a query into one page of table data. The query-taking methods may first reorder it by the
 * request's sort text, then count the rows, skip and take one page, and either project the rows
 * through the controller's mapper or keep them as they are. The result carries the draw counter,
 * the page rows, the count before paging and a total the caller supplies, and some overloads wrap
 * it in a JsonResult. The sort step maps a column name to its SortProperty and is applied through
 * Dynamic LINQ only when DataService2.IsSortExpression accepts it for T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Server.IIS.Core;
using Microsoft.EntityFrameworkCore;
using Velvidor.Extensions.Template;
using Velvidor.Services.Context;

namespace Velvidor
{
    public static class TTableExtensions
    {
        /// <summary>
        /// Answers a table request that has nothing to show: no rows, both counts zero, and draw
        /// fixed at 1 rather than taken from a request.
        /// </summary>
        public static IActionResult ToTableEmpty<R>(this TController controller)
        {
            TableResult<R> tr = new TableResult<R>()
            {
                Draw = 1, Data = (new List<R>()), RecordsFiltered = 0, RecordsTotal = 0
            };
            return new JsonResult(tr);
        }
        
        /// <summary>
        /// Pages without a TableRequest, so one count over the whole query serves as both total and
        /// filtered count: start 20 and length 10 over 57 rows gives rows 21 to 30, with both
        /// counts 57.
        /// </summary>
        public static IActionResult ToResult<T, R>(this TController controller, IQueryable<T> query, int start = 0, int length = 10)
        {
            int RecordsTotal = query.Count();
            query = query.Skip(start);
            query = query.Take(length);
            int RecordsFiltered = RecordsTotal;
            var list = controller.ProjectTo<R>(query).ToList();
            return ToResult(new TableResult<R>()
            {
                Draw = 1, Data = list, RecordsFiltered = RecordsFiltered, RecordsTotal = RecordsTotal
            });
        }
        
        public static IActionResult ToResult<T>(this TableResult<T> result) 
        {
            return new JsonResult(result);
        }

        /// <summary>
        /// Sorts, pages and projects through the overload below, then hands each projected row to
        /// razorHelper.Load, so only the page's rows are loaded.
        /// </summary>
        public static TableResult<R> ToTable<T, R>(this TController controller, IQueryable<T> query, 
            TableRequest req, int total, ITemplateService razorHelper, bool orderRun = true)
        {
            var result = ToTable<T, R>(controller, query, req, total, true);
            foreach (R row in result.Data)
            {
                razorHelper.Load(row);
            }
            return result;
        }

        /// <summary>
        /// Unlike the other request-driven overloads, this one corrects Start and Length first, and
        /// the corrected values are written back into req, where the caller sees them.
        /// </summary>
        public static TableResult<R> ToTable<T, R>(this TController controller, IQueryable<T> query, 
            TableRequest req, int total, bool orderRun = true)
        {
            if (req.Length <= 0) req.Length = 10;
            if (req.Start < 0) req.Start = 0;
            
            int RecordsFiltered;
            List<R> Data;
            if (orderRun && !string.IsNullOrEmpty(req.SortOrder))
            {
                string q = req.SortOrder;
                // Strips the direction words to get the column name: "Name DESC" gives "Name".
                var sPorp = req.SortOrder.Replace("ASC", "").Replace("DESC", "").Trim();
                
                var colData = req.ColumnsData.FirstOrDefault(t => t.Name == sPorp);
                if (colData != null && colData.SortProperty != null && colData.SortProperty != sPorp)
                {
                    // Only the column name is swapped and the direction kept: with SortProperty
                    // "Person.Name", "Name DESC" becomes "Person.Name DESC".
                    q = q.Replace(sPorp, colData.SortProperty);
                }
                // Sort text that IsSortExpression rejects for T is dropped, and the rows keep the
                // query's own order.
                if (Velvidor.Services.DataService2.IsSortExpression(typeof(T), q))
                    query = query.OrderBy(q);
            }

            // Counted after sorting but before paging, so RecordsFiltered is every row the
            // caller's filters left, while RecordsTotal is the caller's total; the count runs as a
            // query separate from the page query.
            RecordsFiltered = query.Count();
            query = query.Skip(req.Start);
            if (req.Length == -1)
            {
                req.Length = 1000;
            }
            query = query.Take(req.Length);

            // Projection runs on the paged query, so only the page's rows are mapped to R.
            Data = controller.ProjectTo<R>(query).ToList();
            
            return new TableResult<R> {
                Draw = req.Draw,
                Data = Data,
                RecordsFiltered = RecordsFiltered,
                RecordsTotal = total
            };
        }

        /// <summary>
        /// Same steps as the overload above, except that Start and Length are not corrected and
        /// prms goes to ProjectTo as the mapping's parameters.
        /// </summary>
        public static TableResult<R> ToTable<T, R>(this TController controller,
            IQueryable<T> query, TableRequest req, int total, object prms, bool orderRun = true)
        {
            int RecordsFiltered;
            List<R> Data;
            if (orderRun && !string.IsNullOrEmpty(req.SortOrder))
            {
                string q = req.SortOrder;
                var sPorp = req.SortOrder.Replace("ASC", "").Replace("DESC", "").Trim();
                var colData = req.ColumnsData.FirstOrDefault(t => t.Name == sPorp);
                if (colData != null && colData.SortProperty != null && colData.SortProperty != sPorp)
                {
                    q = q.Replace(sPorp, colData.SortProperty);
                }
                if (Velvidor.Services.DataService2.IsSortExpression(typeof(T), q))
                    query = query.OrderBy(q);
            }

            RecordsFiltered = query.Count();
            query = query.Skip(req.Start);
            // A length of -1 is read as a page of 1000 rows, and that value stays in req for the
            // caller.
            if (req.Length == -1)
            {
                req.Length = 1000;
            }
            query = query.Take(req.Length);
            Data = controller.ProjectTo<R>(query, prms).ToList();

            return new TableResult<R> {
                Draw = req.Draw,
                Data = Data,
                RecordsFiltered = RecordsFiltered,
                RecordsTotal = total
            };
        }

        /// <summary>
        /// Pages the entities themselves, with no projection, and returns them as JSON; sorting and
        /// counting are the same as in the controller overloads.
        /// </summary>
        public static IActionResult ToTableResult<T>(this IQueryable<T> query, TableRequest req, int total, bool orderRun = true)
        {
            int RecordsFiltered;
            List<T> Data;
            if (orderRun && !string.IsNullOrEmpty(req.SortOrder))
            {
                string q = req.SortOrder;
                var sPorp = req.SortOrder.Replace("ASC", "").Replace("DESC", "").Trim();
                var colData = req.ColumnsData.FirstOrDefault(t => t.Name == sPorp);
                if (colData != null && colData.SortProperty != null && colData.SortProperty != sPorp)
                {
                    q = q.Replace(sPorp, colData.SortProperty);
                }
                if (Velvidor.Services.DataService2.IsSortExpression(typeof(T), q))
                    query = query.OrderBy(q);
            }

            RecordsFiltered = query.Count();
            query = query.Skip(req.Start);
            if (req.Length == -1)
            {
                req.Length = 1000;
            }
            query = query.Take(req.Length);
            Data = query.ToList();

            return new JsonResult(new TableResult<T>
            {
                Draw = req.Draw,
                Data = Data,
                RecordsFiltered = RecordsFiltered,
                RecordsTotal = total
            });
        }

        /// <summary>
        /// Same steps as ToTableResult, but returns the TableResult itself, so a caller can merge
        /// it with AddTable before answering.
        /// </summary>
        public static TableResult<T> ToTable<T>(this IQueryable<T> query, TableRequest req, int total, bool orderRun = true)
        {
            int RecordsFiltered;
            List<T> Data;
            if (orderRun && !string.IsNullOrEmpty(req.SortOrder))
            {
                string q = req.SortOrder;
                var sPorp = req.SortOrder.Replace("ASC", "").Replace("DESC", "").Trim();
                var colData = req.ColumnsData.FirstOrDefault(t => t.Name == sPorp);
                if (colData != null && colData.SortProperty != null && colData.SortProperty != sPorp)
                {
                    q = q.Replace(sPorp, colData.SortProperty);
                }
                if (Velvidor.Services.DataService2.IsSortExpression(typeof(T), q))
                    query = query.OrderBy(q);
            }

            RecordsFiltered = query.Count();
            query = query.Skip(req.Start);
            if (req.Length == -1)
            {
                req.Length = 1000;
            }
            query = query.Take(req.Length);
            Data = query.ToList();

            return new TableResult<T>
            {
                Draw = req.Draw,
                Data = Data,
                RecordsFiltered = RecordsFiltered,
                RecordsTotal = total
            };
        }

        /// <summary>
        /// Merges add into table: both counts are summed and add's rows are appended after table's,
        /// so totals of 40 and 15 give 55.
        /// </summary>
        public static void AddTable<T>(this TableResult<T> table, TableResult<T> add)
        {
            table.RecordsTotal += add.RecordsTotal;
            table.RecordsFiltered += add.RecordsFiltered;
            // Rows are copied into a new list before appending, so the list that table held before
            // is left unchanged.
            var rows = table.Data.ToList();
            rows.AddRange(add.Data);
            table.Data = rows;
        }
    }
}
