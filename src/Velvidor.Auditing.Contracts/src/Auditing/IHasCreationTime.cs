namespace Velvidor.Auditing
{
    using System;
    /// <summary>
    /// This interface is implemented by entities which wanted to store CreationTime information (who and when created).
    /// Creation time and creator user are automatically set when saving <see cref="IHasCreationTime"/> objects.
    /// </summary>
    public interface IHasCreationTime
    {
        /// <summary>
        /// Creation time of this entity.
        /// </summary>
        DateTime CreationTime { get; set; }
    }
}
