/*
 * Declares a query surface over entity types: Query with two flags, Where, Any with or without a
 * predicate, and Count.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Velvidor;

public interface IRepository
{
    IQueryable<T> Query<T>(bool includeDeleted = false, bool cancelTenant = false) where T : class;

    bool Any<T>(Expression<Func<T, bool>> predicate) where T : class;

    IQueryable<T> Where<T>(Expression<Func<T, bool>> predicate) where T : class;

    bool Any<T>() where T : class;

    int Count<T>() where T : class;
}
