/*
 * Contract for a named service whose work runs when RunAsync is awaited.
 */
namespace Velvidor.Live.Manage
{
    public interface IHubService
    {
        string Name { get; }
        System.Threading.Tasks.Task RunAsync();
    }
}
