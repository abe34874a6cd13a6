namespace Velvidor.Live.ViewModels
{
    /// <summary>Where a session stands against the clock.</summary>
    public enum VTimeStatus
    {
        Past,
        Current,
        Future
    }
}
