/*
 * Turns a task's time series of counters into a chart. Six counters each become one series, and
 * each TaskSerie's Interval becomes an HH:mm label. Series values and labels line up by position
 * in Items.
 */
using Velvidor.Charts;

namespace Velvidor.Tasking;

public class TaskChart
{
    public string? TaskId { get; set; }
    public string? TaskName { get; set; }
    public List<TaskSerie>? Items { get; set; }

    public Chart ToChart()
    {
        // Items must be non-null because every Select reads it directly; an empty list gives empty
        // series and labels. Labels show only hour and minute, so points at 14:30 on different
        // days get the same label. TotalCount is not charted.
        var chart = new Chart
        {
            Id = TaskId,
            Title = TaskName,
            Series = new()
            {
                new()
                {
                    // Only this series sets a Color; the other five leave it unset.
                    Title = "Eklenen",
                    Items = Items.Select(log => (double)log.AddedCount).ToList(),
                    Color = "green"
                },
                new()
                {
                    Title = "Değişen",
                    Items = Items.Select(log => (double)log.UpdatedCount).ToList()
                },
                new()
                {
                    Title = "Silinen",
                    Items = Items.Select(log => (double)log.DeletedCount).ToList()
                },
                new()
                {
                    Title = "Hatalı",
                    Items = Items.Select(log => (double)log.ErrorCount).ToList()
                },
                new()
                {
                    Title = "Geçersiz",
                    Items = Items.Select(log => (double)log.WarningCount).ToList()
                },
                new()
                {
                    Title = "Aynı",
                    Items = Items.Select(log => (double)log.SameCount).ToList()
                }
            },
            Labels = Items.Select(log => log.Interval.ToString("HH:mm")).ToList()
        };
        return chart;
    }
}
