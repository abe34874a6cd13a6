namespace Velvidor.Auditing
{
    /// <summary>
    /// A shortcut of <see cref="IAuditedObject"/> for common scenarios.
    /// </summary>
    public interface IModificationAuditedObject : IHasModificationTime
    {
        /// <summary>
        /// Last modifier user of this entity.
        /// </summary>
        int? LastModifierId { get; set; }

        /// <summary>
        /// Normalized last modifier name.
        /// </summary>
        string LastModifierName { get; set; }

    }
    /// <summary>
    /// A shortcut of <see cref="IAuditedObject"/> for common scenarios.
    /// </summary>
    public interface IModificationAuditedObject<TUser> : IModificationAuditedObject, IHasModificationTime
    {

        /// <summary>
        /// The last modifier as an object, alongside the LastModifierId and LastModifierName it
        /// inherits.
        /// </summary>
        TUser LastModifier { get; set; }
    }
}
