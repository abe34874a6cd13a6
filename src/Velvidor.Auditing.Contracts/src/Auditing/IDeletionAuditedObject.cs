namespace Velvidor.Auditing
{
    /// <summary>
    /// A shortcut of <see cref="IAuditedObject"/> for common scenarios.
    /// </summary>
    public interface IDeletionAuditedObject: IHasDeletionTime, ISoftDelete
    {
        /// <summary>
        /// Which deleter is delete the entity.
        /// </summary>
        int? DeleterId { get; set; }

        /// <summary>
        /// Normalized Deleter name.
        /// </summary>
        string DeleterName { get; set; }

    }
}
