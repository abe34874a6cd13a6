/*
 * Flattens a TaskResult into a display row for a UI grid. It keeps the raw dates, status and whole
 * elapsed seconds, and adds formatted string properties that render them. Each TColumn attribute
 * points sorting back at the raw property, so rows sort by value rather than by text.
 */
using System.ComponentModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using Velvidor.UI;

namespace Velvidor;

public class TaskResultView
{
    public Guid Id { get; set; }
    public string? TaskId { get; set; }
    public string? Name { get; set; }
    public string? TaskName { get; set; }
    /// <summary>
    /// True when Parameter passes StringValidations.HasValue.
    /// </summary>
    public bool HasParameter => StringValidations.HasValue(Parameter);
    public string? Parameter { get; set; }
    public string? Tags { get; set; }
    public DateTime? StartDate { get; set; }
    [TColumn(SortProperty = nameof(StartDate))]
    public string? StartDateFormat
    {
        get
        {
            // Returns null when there is no start date; otherwise the date formatted by
            // ToFDate(true).
            if (StartDate.HasValue) return StartDate.Value.ToFDate(true);
            else return null;
        }
    }
    public DateTime? EndDate { get; set; }
    [TColumn(SortProperty = nameof(EndDate))]
    public string? EndDateFormat
    {
        get
        {
            if (EndDate.HasValue) return EndDate.Value.ToFDate(true);
            else return null;
        }
    }
    public TaskStatus Status { get; set; }
    [TColumn(SortProperty = nameof(Status))]
    public string StatusFormat
    {
        get
        {
            var color = Status.GetColor().GetColorInfo();
            // Builds HTML for a badge. The CSS classes come from the colour on the status member
            // and the text from its Description; for example, Completed gives the success colour
            // and "Tamamlandı".
            return @$"<span class='badge border {color.BorderCssClass} {color.TextCssClass}'>{Status.Description()}</span>";
        }
    }
    /// <summary>
    /// Whole seconds taken from the result's TimeSpan.
    /// </summary>
    public int? Elapsed { get; set; }

    public string ElapsedFormat
    {
        get
        {
            // Turns the seconds back into a TimeSpan for readable text. Returns null when no
            // elapsed value was recorded.
            if (Elapsed.HasValue) return TimeSpan.FromSeconds(Elapsed.Value).ToReadableString();
            else return null;
        }
    }

    public int TotalCount { get; set; }
    public int ErrorCount { get; set; }
    public int WarningCount { get; set; }
    public int AddedCount { get; set; }
    public int UpdatedCount { get; set; }
    public int DeletedCount { get; set; }
    public int SameCount { get; set; }

    public TaskResultView() { }

    public TaskResultView(TaskResult result)
    {
        Id = result.Id;
        TaskId = result.TaskId;
        // The copied Name is the base Name, which TaskResult's constructor sets to TaskId.
        // TaskName and Tags are not copied by this constructor.
        Name = result.Name;
        Parameter = result.Parameter;
        StartDate = result.StartDate;
        EndDate = result.CompletedDate;
        Status = result.TaskStatus;
        // Stays null if the result never ended. The int cast drops the fraction, so 90.7 seconds
        // becomes 90.
        Elapsed = (int?)result.Elapsed?.TotalSeconds;
        TotalCount = result.TotalCount;
        ErrorCount = result.ErrorCount;
        WarningCount = result.WarningCount;
        AddedCount = result.AddedCount;
        UpdatedCount = result.UpdatedCount;
        DeletedCount = result.DeletedCount;
        SameCount = result.SameCount;
    }
}
