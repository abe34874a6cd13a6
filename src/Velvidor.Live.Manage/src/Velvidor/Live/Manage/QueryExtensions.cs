using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;
using Velvidor.Live.Manage.Models;

namespace Velvidor.Live.Manage
{
	public static class QueryExtensions
	{
		// The admin site's maps (BbbProfile), for projections made without a controller's mapper.
		static readonly MapperConfiguration Maps = new(c => c.AddProfile<BbbProfile>());

		/// <summary>Projects the query to T and returns the first row, or null.</summary>
		public static Task<T> ProjectAsync<T>(this IQueryable query) => query.ProjectTo<T>(Maps).FirstOrDefaultAsync();

		/// <summary>One page of the table (query-first form of TController.ToTable); enabled runs the requested ordering.</summary>
		public static TableResult<R> ToTable<T, R>(this IQueryable<T> query, TController controller, TableRequest req, int total, bool enabled)
			=> controller.ToTable<T, R>(query, req, total, enabled);
	}
}
