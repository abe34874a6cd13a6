namespace Velvidor.Campus.Student.Models
{
    /// <summary>ContentEnrollment.Status as the content row template reads it (the values of ContentEnrollmentStatusConstants).</summary>
    public enum ContentStatusEnum : byte
    {
        OnProcess = ContentEnrollmentStatusConstants.Progress,
        Completed = ContentEnrollmentStatusConstants.Completed
    }
}
