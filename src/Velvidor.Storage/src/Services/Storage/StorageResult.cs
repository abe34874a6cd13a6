/*
 * Carries the outcome of storage operations, either as one file's metadata or as a list of such
 * results.
 */
namespace Velvidor.Services.Storage;

public class StorageResult : TResult
{
    /// <summary>
    /// A new result starts as a failure with the message "none", so it reports success only after
    /// code sets IsSuccess.
    /// </summary>
    public StorageResult()
    {
        IsSuccess = false;
        Message = "none";
    }

    public int Code { get; set; }
    public int? FileId { get; set; }
    public int? TypeId { get; set; }
    public int? Duration { get; set; }
    public int? PageCount { get; set; }
    public int? Size { get; set; }
    public Guid UniqueKey { get; set; }
    public string Url { get; set; }
    public string Name { get; set; }
}

public class StorageResultList : TResult
{
    public List<StorageResult> Files { get; set; }
}
