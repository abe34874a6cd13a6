/*
 * Pairs a TaskId with two strings named Completed and Ready.
 */
namespace Velvidor;

public class TaskScript
{
    public string TaskId { get; set; }
    public string Completed { get; set; }
    public string Ready { get; set; }
}
