namespace Velvidor.Auditing;

/// <summary>
/// This interface is implemented by entities that is wanted to store entity version information (who and when modified lastly).
/// EntityVersion is automatically set when updating <see cref="IHasEntityVersion"/> objects.
/// </summary>
public interface IHasEntityVersion
{
    /// <summary>
    /// A version number which is increased by 1 whenever this entity is modified in the database by a user.
    /// It's also possible to manually increment by 1 to set a "modification" for the entity.
    /// It can not be negative, and initial value is zero.
    /// </summary>
    /// <remarks>
    /// This property is automatically increased by 1 whenever this entity is modified in the database by a user.
    /// It's also possible to manually increment by 1 to set a modification for the entity.
    /// It can not be negative, and initial value is zero.
    /// </remarks>
    int EntityVersion { get; }
}
