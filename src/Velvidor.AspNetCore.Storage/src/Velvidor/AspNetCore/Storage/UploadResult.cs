namespace Velvidor.AspNetCore.Storage;

/// <summary>Outcome of storing one file: its id, original and stored names, path and address.</summary>
public class UploadResult : TResult
{
    public Guid UploadId { get; set; }
    public string OriginalName { get; set; }
    public string FileName { get; set; }
    public string FilePath { get; set; }
    public string FileUrl { get; set; }

    public static UploadResult UploadError(Exception exception)
    {
        var result = new UploadResult();
        result.OnError(exception);
        return result;
    }
}
