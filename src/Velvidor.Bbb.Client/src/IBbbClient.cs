namespace Velvidor.Bbb
{
    /// <summary>The client of the Velvidor BBB extended API (implemented by BbbClient).</summary>
    public interface IBbbClient
    {
    }
}
