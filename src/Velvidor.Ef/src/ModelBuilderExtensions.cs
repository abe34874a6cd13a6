using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Velvidor.Data;
using System.Linq.Expressions;

namespace Velvidor;

/// <summary>Query filters for tenant-owned and soft-deleted entities, added to every entity type of the model that implements the interface.</summary>
public static class VelvidorModelBuilderExtensions
{
    /// <summary>Only the rows of the tenant that <paramref name="tenantId"/> reads when a query runs (null: the host's rows).</summary>
    public static ModelBuilder UseIMultiTenant(this ModelBuilder builder, Expression<Func<int?>> tenantId)
    {
        Expression<Func<IMultiTenant, int?>> tenant = e => e.TenantId;
        return builder.AddQueryFilter(Expression.Lambda<Func<IMultiTenant, bool>>(Expression.Equal(tenant.Body, tenantId.Body), tenant.Parameters));
    }

    /// <summary>Only the rows not marked deleted.</summary>
    public static ModelBuilder UseISoftDelete(this ModelBuilder builder)
        => builder.AddQueryFilter<ISoftDelete>(e => !e.IsDeleted);

    /// <summary>Ands the filter to the filter each root entity type already has (a type keeps one filter).</summary>
    private static ModelBuilder AddQueryFilter<TInterface>(this ModelBuilder builder, Expression<Func<TInterface, bool>> filter)
    {
        foreach (var type in builder.Model.GetEntityTypes().Where(t => t.BaseType == null && typeof(TInterface).IsAssignableFrom(t.ClrType)))
        {
            var entity = Expression.Parameter(type.ClrType, "e");
            var body = ReplacingExpressionVisitor.Replace(filter.Parameters[0], Expression.Convert(entity, typeof(TInterface)), filter.Body);
            if (type.GetQueryFilter() is { } existing)
                body = Expression.AndAlso(ReplacingExpressionVisitor.Replace(existing.Parameters[0], entity, existing.Body), body);
            type.SetQueryFilter(Expression.Lambda(body, entity));
        }
        return builder;
    }
}
