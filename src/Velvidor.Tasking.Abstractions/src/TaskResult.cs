/*
 * Records one run of a task. The TaskModel constructor copies the task's identity, then starts
 * timing. End stops the timer and stamps completion. Update copies the model's counters as they
 * stand at that moment. The generic form adds a typed Items list for per-item output.
 */
using System.Diagnostics;
using Velvidor.Tasking;

namespace Velvidor;

public class TaskResult : TResult
{
    public TaskResult() { }
    public TaskResult(TaskModel task)
    {
        // The inherited Name is set from TaskId, not from TaskName.
        base.Name = task.TaskId;
        TaskId = task.TaskId;
        TaskName = task.TaskName;
        Parameter = task.Parameter;
        Id = task.Id;
        // Building from a model starts the run at once, so StartDate and the stopwatch begin at
        // construction.
        Start();
    }

    public Guid Id { get; private set; }
    public string TaskId { get; set; }
    public string TaskName { get; set; }
    public string Parameter { get; set; }
    public string Tags { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? CompletedDate { get; set; }
    public TimeSpan? Elapsed { get; set; }
    public TaskStatus TaskStatus { get; set; } = TaskStatus.Pending;

    /// <summary>
    /// Elapsed comes from this stopwatch, not from the difference between the two DateTime.Now
    /// stamps.
    /// </summary>
    private readonly Stopwatch Sw = new Stopwatch();

    public void Start()
    {
        StartDate = DateTime.Now;
        TaskStatus = TaskStatus.Running;
        Sw.Start();
    }

    public void End()
    {
        Sw.Stop();
        CompletedDate = DateTime.Now;
        Elapsed = Sw.Elapsed;
        // End always sets Completed, whatever ErrorCount or WarningCount hold.
        TaskStatus = TaskStatus.Completed;
    }

    public virtual void End(TaskModel task)
    {
        End();
        Update(task);
    }

    public virtual void Update(TaskModel task)
    {
        // These are copied once, so later changes to the model show up only after another Update
        // or End(task). TotalCount is the model's derived sum.
        TotalCount = task.TotalCount;
        ErrorCount = task.ErrorCount;
        WarningCount = task.WarningCount;
        AddedCount = task.AddedCount;
        UpdatedCount = task.UpdatedCount;
        DeletedCount = task.DeletedCount;
        SameCount = task.SameCount;
    }

    public int TotalCount { get; set; }
    public int ErrorCount { get; set; }
    public int WarningCount { get; set; }
    public int AddedCount { get; set; }
    public int UpdatedCount { get; set; }
    public int DeletedCount { get; set; }
    public int SameCount { get; set; }
}

public class TaskResult<T> : TaskResult
{
    public TaskResult()
    {
        // Both constructors start with an empty list, so Items is not null unless a caller assigns
        // null.
        Items = new List<T>();
    }

    public TaskResult(TaskModel task) : base(task)
    {
        Items = new List<T>();
    }

    public List<T> Items { get; set; }
}
