namespace Velvidor.Campus.Student.Models
{
    public enum UploadStatus
    {
        Success,
        Failed,
        Error
    }

    /// <summary>Outcome of an assignment upload or text submission, returned as JSON or shown as an alert.</summary>
    public class UploadResult : TResult
    {
        public new UploadStatus Status { get; set; }

        public void Set(bool success, string message)
        {
            IsSuccess = success;
            Status = success ? UploadStatus.Success : UploadStatus.Failed;
            Message = message;
        }
    }
}
