namespace Velvidor.Auditing;


/// <summary>
/// A shortcut of <see cref="IAuditedObject"/> for common scenarios.
/// </summary>
public interface IDeletionAuditedObject<TUser> : IDeletionAuditedObject, IHasDeletionTime, ISoftDelete
{
    /// <summary>
    /// The deleter as an object, alongside the DeleterId and DeleterName it inherits.
    /// </summary>
    TUser Deleter { get; set; }
}
