namespace Velvidor.Auditing;

/// <summary>
/// A shortcut of <see cref="IAuditedObject"/> for common scenarios,
/// see also <see cref="IAuditedAggregateRoot"/>.
/// </summary>
public interface ICancelationAuditedObject : IHasCanceledTime, IsCanceled
{
    /// <summary>
    /// Which canceler canceled the entity.
    /// </summary>
    int? CancelerId { get; set; }

    /// <summary>
    /// Normalized Canceler name.
    /// </summary>
    string CancelerName { get; set; }
}
