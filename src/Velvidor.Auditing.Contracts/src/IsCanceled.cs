namespace Velvidor
{
    /// <summary>
    /// Standard interface which indicates an entity state has changed to canceled or rejected.
    /// </summary>
    public interface IsCanceled
    {
        /// <summary>
        /// Did this entity is Canceled.
        /// </summary>
        bool IsCanceled { get; set; }
    }
}
