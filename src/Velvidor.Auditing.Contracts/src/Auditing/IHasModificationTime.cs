namespace Velvidor.Auditing;

using System;

/// <summary>
/// This interface is implemented by entities that is wanted to store modification information (who and when modified lastly).
/// <see cref="LastModificationTime"/> are automatically set when updating <see cref="IHasModificationTime"/> objects.
/// </summary>
public interface IHasModificationTime
{
    /// <summary>
    /// Last modification time of this entity.
    /// </summary>
    DateTime? LastModificationTime { get; set; }
}
