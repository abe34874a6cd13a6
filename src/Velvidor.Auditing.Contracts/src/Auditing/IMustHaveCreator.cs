namespace Velvidor.Auditing
{
    using System;

    /// <summary>
    /// Implement this interface for an entity which must have creator.
    /// </summary>
    public interface IMustHaveCreator
    {
        /// <summary>
        /// Reference to the creator.
        /// </summary>
        int CreatorId { get; }

        /// <summary>
        /// Normalized creator name.
        /// </summary>
        string CreatorName { get; }
    }


    /// <summary>
    /// Implement this interface for an entity which must have creator.
    /// </summary>
    /// <typeparam name="TCreator">Type of the creator</typeparam>
    public interface IMustHaveCreator<TCreator> : IMustHaveCreator
    {
        /// <summary>
        /// Reference to the creator.
        /// </summary>
        TCreator Creator { get; }
    }
}
