namespace Velvidor.Auditing
{
    using System;

    /// <summary>
    /// Implement this interface for an entity which may optionally have creator.
    /// </summary>
    public interface IMayHaveCreator
    {
        /// <summary>
        /// Reference to the creator.
        /// </summary>
        int? CreatorId { get;set; }

        /// <summary>
        /// Normalized creator name, held beside the optional CreatorId.
        /// </summary>
        string CreatorName { get; set; }
    }

    /// <summary>
    /// Implement this interface for an entity which may optionally have creator.
    /// </summary>
    /// <typeparam name="TCreator">Type of the creator</typeparam>
    public interface IMayHaveCreator<TCreator> 
    {
        /// <summary>
        /// Reference to the creator.
        /// </summary>
        TCreator Creator { get; }
    }
}
