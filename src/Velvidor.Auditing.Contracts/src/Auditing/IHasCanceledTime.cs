namespace Velvidor.Auditing;
using System;

/// <summary>
/// This interface is implemented by entities which wanted to store cancellation time information.
/// </summary>
public interface IHasCanceledTime : IsCanceled
{
    /// <summary>
    /// Cancellation time of this entity.
    /// </summary>
    DateTime? CancellationTime { get; set; }
}
