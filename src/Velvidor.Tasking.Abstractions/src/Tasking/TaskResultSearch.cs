/*
 * Filter for stored task results by task id, name, enabled flag and a date range.
 */
namespace Velvidor.Tasking;

public class TaskResultSearch : SearchBase
{
    public string? TaskId { get; set; }
    public string? TaskName { get; set; }
    public bool IsEnabled { get; set; }
    public DateTime? BeginDate { get; set; }
    public DateTime? EndDate { get; set; }
}
