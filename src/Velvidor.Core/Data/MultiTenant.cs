namespace Velvidor.Data;

/// <summary>An entity that belongs to one tenant.</summary>
public interface IMultiTenant<T>
{
    T TenantId { get; set; }
}

/// <summary>An entity that belongs to one tenant; a null TenantId is the host.</summary>
public interface IMultiTenant : IMultiTenant<int?>
{
}
