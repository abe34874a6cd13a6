namespace Velvidor
{
    /// <summary>
    /// Defines standard delete operations for the entities that are being soft-deleted.
    /// This interface is intended to be implemented by entities
    /// </summary>
    public interface ISoftDelete
    {
        /// <summary>
        /// Did this entity is Deleted?
        /// </summary>
        bool IsDeleted { get; set; }
    }
}
