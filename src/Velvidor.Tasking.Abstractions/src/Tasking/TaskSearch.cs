/*
 * Filter for tasks by name and an enabled flag.
 */
namespace Velvidor.Tasking;

public class TaskSearch : SearchBase
{
    public string? TaskName { get; set; }
    public bool IsEnabled { get; set; }
}
