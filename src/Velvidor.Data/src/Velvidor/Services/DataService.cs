/*
 * This is the base class for tenant services that read from TDb and answer paged table requests.
 * Each ToTable overload may sort the query by the request's sort text and counts the rows that
 * remain. It then skips Start rows, takes Length rows and projects the page to R through Mapper.
 * One overload also passes projection parameters, and another runs each projected row through a
 * template service. Sort text is applied only when IsSortExpression finds real properties of T for
 * it.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using Velvidor.Data;
using Velvidor.Extensions.Template;
using Velvidor.Services;

namespace Velvidor.Services;

public abstract class DataService<TService>: TenantService<TService> where TService: ITenantService
{
    /// <summary>
    /// The database context given to the constructor; derived services query through it.
    /// </summary>
    public readonly TDb Db;
    public DataService(TenantServices<TService> services, TDb db): base(services)
    {
        Db = db;
    }

    /// <summary>
    /// Runs the plain overload with sorting turned on, then passes each projected row to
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
        // Sorting is skipped when orderRun is false or when SortOrder is null or empty.
        if(orderRun && string.IsNullOrEmpty(req.SortOrder)==false)
        {
            var s = req.SortOrder;
            // n is the column name with the direction removed, so "Name DESC" gives "Name". cn is
            // the request column with that name.
            var n = req.SortOrder.Replace("ASC", "").Replace("DESC", "").Trim();
            var cn =  req.ColumnsData.FirstOrDefault(t=>t.Name==n);
             
            // When the column sorts by some other property, that name is put in its place. For
            // example, "Name DESC" with SortProperty "Customer.Name" becomes "Customer.Name DESC".
            if (cn != null && cn.SortProperty != null && cn.SortProperty!=n)
            {
                s = s.Replace(n, cn.SortProperty);
            }
            // Sort text that fails the property check is dropped, and the query is then returned
            // in its existing order.
            if (IsSortExpression(typeof(T), s))
                query = query.OrderBy(s);
        }
        // The count is taken before Skip and Take, so RecordsFiltered counts every matching row,
        // not only the page.
        var Count = query.Count();
        query = query.Skip(req.Start);
        // A Length of -1 asks for all rows; it is capped at 1000 and written back into req.
        if (req.Length == -1)
        {
            req.Length = 1000;
        }

        query = query.Take(req.Length);

        // ProjectTo builds the R projection into the query, so ToList materializes only the
        // requested page.
        var data = Mapper.ProjectTo<R>(query)
            .ToList();

        // Draw is echoed from the request. RecordsTotal is the unfiltered count the caller
        // supplies.
        return new TableResult<R>
        {
            Draw = req.Draw,
            Data = data,
            RecordsFiltered = Count,
            RecordsTotal = total
        };
    }
    
    /// <summary>
    /// Same steps as the overload above, except that prms is passed to ProjectTo as projection
    /// parameters.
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

        var data = Mapper.ProjectTo<R>(query, prms)
            .ToList();

        return new TableResult<R>
        {
            Draw = req.Draw,
            Data = data,
            RecordsFiltered = Count,
            RecordsTotal = total
        };
    }
    /// <summary>
    /// Projects an untyped query to T and returns the first result, or default when nothing
    /// matches.
    /// </summary>
    public T? Project<T>(IQueryable query, object? parameters = null)
    {
        return Mapper.ProjectTo<T>(query, parameters).FirstOrDefault();
    }

    /// <summary>
    /// Every comma-separated part must be a property path, optionally followed by ASC, DESC,
    /// ASCENDING or DESCENDING in any case. "Customer.Name desc, Id" passes when T has both paths.
    /// An empty part, such as one left by a trailing comma, fails.
    /// </summary>
    private static bool IsSortExpression(Type type, string sort)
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
                // Each dotted segment is looked up case-insensitively on the type of the previous
                // property, and one missing segment rejects the whole text.
                var prop = current.GetProperty(segment, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (prop == null)
                    return false;
                current = prop.PropertyType;
            }
        }
        return true;
    }

    
}
