/*
 * One point in a task's counter time series, keyed by Interval; TaskChart turns a list of these
 * into series and labels.
 */
namespace Velvidor.Tasking;

public class TaskSerie
{
    public string? TaskId { get; set; }
    public string? TaskName { get; set; }
    public DateTime Interval { get; set; }
    /// <summary>
    /// Counters are doubles, matching chart values. TaskChart does not chart this total.
    /// </summary>
    public double TotalCount { get; set; }
    public double ErrorCount { get; set; }
    public double WarningCount { get; set; }
    public double AddedCount { get; set; }
    public double UpdatedCount { get; set; }
    public double DeletedCount { get; set; }
    public double SameCount { get; set; }
}
