/*
 * Adds paging to any queryable from an ISearch by skipping Skip rows and taking PageSize rows,
 * with a dynamic ordering applied first when OrderBy is set.
 */
using System.Linq;
using System.Linq.Dynamic.Core;

namespace Velvidor
{
    public static class EfServiceExtensions
    {
        public static IQueryable<TEntity> QuerySearch<TEntity, TSearch>(this IQueryable<TEntity> query, TSearch search) where TSearch : ISearch
        {
            if (string.IsNullOrEmpty(search.OrderBy))
            {
                query = query.Skip(search.Skip).Take(search.PageSize);
            }
            else
            {
                // Dynamic LINQ parses the OrderBy text at runtime, so a string such as "Name desc"
                // becomes the sort.
                query = query.OrderBy(search.OrderBy).Skip(search.Skip).Take(search.PageSize);
            }
            return query;
        }
    }
}
