/*
 * Holds one page of query results with its paging numbers. ToPagedList runs two queries on the
 * source, first a count and then Skip/Take for the page, and passes both results to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Velvidor.Data
{
    public class TPagedList<T> : List<T>
    {
        public int CurrentPage { get; private set; }
        public int TotalPages { get; private set; }
        public int PageSize { get; private set; }
        public int TotalCount { get; private set; }

        public bool HasPrevious => CurrentPage > 1;
        public bool HasNext => CurrentPage < TotalPages;

        public TPagedList(List<T> items, int count, int pageNumber, int pageSize)
        {
            TotalCount = count;
            PageSize = pageSize;
            CurrentPage = pageNumber;
            // Rounds up so a partial last page counts: 45 rows at 10 per page gives 5 pages. With
            // 0 rows there are 0 pages, so HasNext is false.
            TotalPages = (int)Math.Ceiling(count / (double)pageSize);

            AddRange(items);
        }
    }

    public static class TPagedListExtensions
    {
        public static TPagedList<T> ToPagedList<T>(this IQueryable<T> source, int pageNumber, int pageSize)
        {
            var count = source.Count();
            // pageNumber is one-based: page 3 at size 10 skips 20 rows and takes 10.
            var items = source.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
            return new TPagedList<T>(items, count, pageNumber, pageSize);
        }
    }
}
