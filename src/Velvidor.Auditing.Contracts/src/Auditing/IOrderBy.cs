namespace Velvidor.Auditing
{
    /// <summary>
    /// This interface is intended to sort an entity.
    /// </summary>
    public interface IOrderBy
    {
        /// <summary>
        /// The sort position of the entity.
        /// </summary>
        int OrderBy { get; }
    }
}
