namespace Velvidor.Auditing;

/// <summary>
/// Standard interface which indicates an entity state has changed to inactive.
/// </summary>
public interface IsEnabled
{
    /// <summary>
    /// Did this entity is Active.
    /// </summary>
    bool IsEnabled { get; }
}
