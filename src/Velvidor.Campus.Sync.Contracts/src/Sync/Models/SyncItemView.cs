/*
 * A flat view of one sync: its id, an integer state with a message, and a title.
 */
namespace Velvidor.Campus.Sync.Models;

public class SyncItemView
{
    public int SyncId { get; set; }
    public int State { get; set; }
    public string StateMessage { get; set; }
    public string Title { get; set; }
}
