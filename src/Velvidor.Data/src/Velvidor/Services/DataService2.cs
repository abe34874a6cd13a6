/*
 * This is a base class for services that read from TDb; it takes the mapper and logger directly
 * instead of inheriting a tenant service base. Its ToTable overloads sort, count, page and project
 * a query into a TableResult the same way DataService does. IsSortExpression is public here, so
 * other code can check sort text before using it.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using AutoMapper;
using Microsoft.Extensions.Logging;
using Velvidor.Data;
using Velvidor.Extensions.Template;

namespace Velvidor.Services;

public abstract class DataService2
{
    /// <summary>
    /// The database context that derived services build their queries from.
    /// </summary>
    public readonly TDb Db;

    public readonly ILogger Logger;
    /// <summary>
    /// The mapper used by ToTable and Project to turn queries of T into R projections.
    /// </summary>
    public readonly IMapper Mapper;

    public DataService2(TDb db, IMapper mapper, ILogger logger)
    {
        Logger = logger;
        Mapper = mapper;
        Db = db;
    }
    

    /// <summary>
    /// Calls the plain overload with sorting enabled, then hands each projected row to
    /// razorHelper.Load.
    /// </summary>
    public TableResult<R> ToTable<T, R>(IQueryable<T> query, TableRequest req, int total, ITemplateService razorHelper, bool orderRun = true)
    {
        var r = ToTable<T, R>(query, req, total, true);
        foreach (var t in r.Data) 
            razorHelper.Load(t);
        return r;
    }
    
    public TableResult<R> ToTable<T, R>(IQueryable<T> query, TableRequest req, int total, bool orderRun = true)
    {
        // The request is sorted only when orderRun is true and SortOrder has text.
        if(orderRun && string.IsNullOrEmpty(req.SortOrder)==false)
        {
            var s = req.SortOrder;
            // Removes ASC and DESC to get the column name, so "Date ASC" gives "Date". It then
            // finds the request column with that name.
            var n = req.SortOrder.Replace("ASC", "").Replace("DESC", "").Trim();
            var cn =  req.ColumnsData.FirstOrDefault(t=>t.Name==n);
             
            // If that column names a different SortProperty, it replaces the column name in the
            // sort text, so "Date ASC" with SortProperty "CreatedAt" becomes "CreatedAt ASC".
            if (cn != null && cn.SortProperty != null && cn.SortProperty!=n)
            {
                s = s.Replace(n, cn.SortProperty);
            }
            // Text that does not match properties of T is ignored, and the query is left unsorted.
            if (IsSortExpression(typeof(T), s))
                query = query.OrderBy(s);
        }
        // Counted after sorting but before paging, so the total covers all matching rows.
        var Count = query.Count();
        query = query.Skip(req.Start);
        // Treats -1 as "all" but limits it to 1000 rows, and changes req itself.
        if (req.Length == -1)
        {
            req.Length = 1000;
        }

        query = query.Take(req.Length);

        // The projection runs inside the query, so only the paged rows are loaded.
        var data = Mapper.ProjectTo<R>(query).ToList();

        return new TableResult<R>
        {
            Draw = req.Draw,
            Data = data,
            RecordsFiltered = Count,
            RecordsTotal = total
        };
    }
    
    /// <summary>
    /// Same as the overload above, but prms supplies parameters to the projection.
    /// </summary>
    public TableResult<R> ToTable<T, R>(IQueryable<T> query, TableRequest req, int total, object? prms, bool orderRun = true)
    {
        if(orderRun && string.IsNullOrEmpty(req.SortOrder)==false)
        {
            var s = req.SortOrder;
            var n = req.SortOrder.Replace("ASC", "").Replace("DESC", "").Trim();
            var cn =  req.ColumnsData.FirstOrDefault(t=>t.Name==n);
             
            if (cn != null && cn.SortProperty != null && cn.SortProperty!=n)
            {
                s = s.Replace(n, cn.SortProperty);
            }
            if (IsSortExpression(typeof(T), s))
                query = query.OrderBy(s);
        }
        var Count = query.Count();
        query = query.Skip(req.Start);
        if (req.Length == -1)
        {
            req.Length = 1000;
        }

        query = query.Take(req.Length);

        var data = Mapper.ProjectTo<R>(query, prms).ToList();

        return new TableResult<R>
        {
            Draw = req.Draw,
            Data = data,
            RecordsFiltered = Count,
            RecordsTotal = total
        };
    }
    /// <summary>
    /// Returns the first item of the projected query, or default if it is empty.
    /// </summary>
    public T? Project<T>(IQueryable query, object? parameters = null)
    {
        return Mapper.ProjectTo<T>(query, parameters).FirstOrDefault();
    }

    /// <summary>
    /// Checks that each comma-separated part is a public property path on type, optionally followed
    /// by a direction word. Three or more tokens, an unknown direction or an empty part returns
    /// false.
    /// </summary>
    public static bool IsSortExpression(Type type, string sort)
    {
        foreach (var part in sort.Split(','))
        {
            var tokens = part.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length == 0 || tokens.Length > 2)
                return false;
            if (tokens.Length == 2 && !new[] { "ASC", "DESC", "ASCENDING", "DESCENDING" }.Contains(tokens[1], StringComparer.OrdinalIgnoreCase))
                return false;
            var current = type;
            foreach (var segment in tokens[0].Split('.'))
            {
                // The path is walked segment by segment through property types, ignoring case, so
                // "customer.name" resolves on a type with Customer.Name.
                var prop = current.GetProperty(segment, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (prop == null)
                    return false;
                current = prop.PropertyType;
            }
        }
        return true;
    }

    
}
