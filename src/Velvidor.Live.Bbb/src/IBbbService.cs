namespace Velvidor.Live.Bbb
{
    /// <summary>The virtual-class service on BigBlueButton (implemented by BbbService).</summary>
    public interface IBbbService
    {
    }
}
