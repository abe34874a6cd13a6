/*
 * Holds the live state of one task run: identity, parameter, user and tenant, result counters, and
 * two progress percentages. ITaskModel declares the shape and a default Progress. TaskModel gives
 * its own Progress with the same formula and adds a second pair for step progress. The counters
 * feed the derived SuccessCount and TotalCount, which TaskResult.Update copies.
 */
namespace Velvidor.Tasking;

public interface ITaskModel
{
    Guid Id { get; set; }
    string TaskId { get; set; }
    string TaskName { get; set; }
    string Title { get; set; }
    bool Started { get; set; }
    bool Ended { get; set; }
    bool IsSuccess { get; set; }
    string Message { get; set; }
    string Parameter { get; set; }
    bool HasProgress { get; set; }
    int Total { get; set; }
    int Index { get; set; }

    /// <summary>
    /// Default body. TaskModel's public Progress implements this member, so this body runs only for
    /// implementers that define none.
    /// </summary>
    public int Progress
    {
        get
        {
            // Both values must be positive. A Total of 0 would divide by zero, so it yields 0
            // instead.
            if (Total > 0 && Index > 0)
            {
                // Decimal keeps the fraction so Ceiling can round up. Index 1 of Total 3 gives 34,
                // and 3 of 3 gives 100. Index above Total gives more than 100.
                var value = Math.Ceiling(((Decimal)Index * 100) / Total);
                return value.ToInt().Value;
            }

            return 0;
        }
    }
    int SuccessCount { get; }
    int ErrorCount { get; set; }
    string? UserId { get; set; }
    string? UserName { get; set; }
    string? User { get; set; }
    string? TenantId { get; set; }
}

public class TaskModel : ITaskModel
{
    public Guid Id { get; set; }
    public string TaskId { get; set; }
    public string TaskName { get; set; }
    public string Title { get; set; }
    public bool Started { get; set; }
    public bool Ended { get; set; }
    public bool IsSuccess { get; set; }
    public string Message { get; set; }
    public string Parameter { get; set; }
    public bool HasProgress { get; set; }
    public int Total { get; set; }
    public int Index { get; set; }
    /// <summary>
    /// Added, updated, same and deleted counts summed; for example 5 + 2 + 10 + 1 = 18.
    /// </summary>
    public int SuccessCount => (AddedCount + UpdatedCount + SameCount + DeletedCount);
    /// <summary>
    /// Adds errors and warnings to SuccessCount, so 18 + 3 + 1 = 22. This is separate from Total,
    /// which only drives Progress.
    /// </summary>
    public int TotalCount => (SuccessCount + ErrorCount + WarningCount);

    public int AddedCount { get; set; }
    public int UpdatedCount { get; set; }
    public int DeletedCount { get; set; }
    public int SameCount { get; set; }
    public int ErrorCount { get; set; }
    public int WarningCount { get; set; }
    public string? UserId { get; set; }
    public string? UserName { get; set; }
    public string? User { get; set; }
    public string? TenantId { get; set; }

    public int Progress
    {
        get
        {
            if (Total > 0 && Index > 0)
            {
                var value = Math.Ceiling(((Decimal)Index * 100) / Total);
                return value.ToInt().Value;
            }

            return 0;
        }
    }
    /// <summary>
    /// A second counter pair, independent of Total and Index, that feeds StepProgress.
    /// </summary>
    public int StepTotal { get; set; }
    public int StepIndex { get; set; }

    public int StepProgress
    {
        get
        {
            // Same rounding-up rule as Progress; StepIndex 2 of 8 gives 25.
            if (StepTotal > 0 && StepIndex > 0)
            {
                var value = Math.Ceiling(((Decimal)StepIndex * 100) / StepTotal);
                return value.ToInt().Value;
            }

            return 0;
        }
    }
}
