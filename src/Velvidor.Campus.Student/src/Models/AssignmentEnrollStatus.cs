namespace Velvidor.Campus.Student.Models
{
    /// <summary>AssignmentEnrollment.Status: 1 once something is uploaded, 4 when the assignment is passed.</summary>
    public enum AssignmentEnrollStatus
    {
        None = 0,
        Progress = 1,
        Success = 4
    }
}
