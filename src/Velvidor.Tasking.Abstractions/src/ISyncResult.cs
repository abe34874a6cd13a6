/*
 * Holds the output of sync tasks. Each SyncItem keeps an old value, a new value and its changes,
 * and SyncResult collects these items in Items.
 */
using System.Text.Json.Serialization;
using Velvidor.Tasking;

namespace Velvidor;

public class SyncItem<T> : TResult
{
    /// <summary>
    /// OldValue is not written to JSON, so only NewValue and Changes are serialized.
    /// </summary>
    [JsonIgnore]public T OldValue { get; set; }
    public T NewValue { get; set; }
    public List<Tuple<string, string, string>> Changes { get; set; }
}

public class SyncResult<T> : TaskResult<SyncItem<T>>
{
    public SyncResult(TaskModel task) : base(task)
    {
    }
}
