/*
 * Declares the query operations an EF service exposes: a per-entity IQueryable taking
 * includeDeleted and cancelTenant flags, plus Any checks with or without a predicate and a Count.
 */
using Velvidor.DependencyInjection;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Velvidor.Ef;

public interface IEfService : ICynoLorervice
{
    public IQueryable<T> Query<T>(bool includeDeleted = false, bool cancelTenant = false)
        where T : class;

    public bool Any<T>(Expression<Func<T, bool>> predicate)
        where T : class;

    public bool Any<T>() where T : class;

    public int Count<T>() where T : class;
}
