namespace Velvidor.Repositories;

/// <summary>Marks a repository of records keyed by <typeparamref name="TKey"/>.</summary>
public interface IEntityRepository<TKey>
{
}
