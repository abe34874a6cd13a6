/*
 * Runs a set-based UPDATE from a chain of property assignments. Each method creates a fresh
 * SetPropertyBuilder, lets the caller's callback add assignments to it, then hands the accumulated
 * expression to EF Core's ExecuteUpdate or ExecuteUpdateAsync.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Ef;

public static class QueryableExecutePatchUpdateExtensions
{
    public static Task<int> ExecutePatchUpdateAsync<TSource>(this IQueryable<TSource> source,
        Action<SetPropertyBuilder<TSource>> setPropertyBuilder, CancellationToken ct = default)
    {
        SetPropertyBuilder<TSource> b = new();
        setPropertyBuilder.Invoke(b);

        // The result is the number of affected rows. Because ExecuteUpdate goes straight to the
        // database rather than through SaveChanges, the audit stamping done in
        // VelvidorDbContextBase's SaveChanges override does not run here.
        return source.ExecuteUpdateAsync(b.SetPropertyCalls, ct);
    }

    public static int ExecutePatchUpdate<TSource>(this IQueryable<TSource> source,
        Action<SetPropertyBuilder<TSource>> setPropertyBuilder)
    {
        SetPropertyBuilder<TSource> b = new();
        setPropertyBuilder.Invoke(b);

        return source.ExecuteUpdate(b.SetPropertyCalls);
    }
}
