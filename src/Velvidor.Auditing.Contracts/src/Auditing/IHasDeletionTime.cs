namespace Velvidor.Auditing
{
    using System;

    /// <summary>
    /// This interface is implemented by entities that is wanted to store deletion information (who and when deleted).
    /// </summary>
    public interface IHasDeletionTime:ISoftDelete
    {
        /// <summary>
        /// Deletion time of this entity.
        /// </summary>
        DateTime? DeletionTime { get; set; }
    }
}
