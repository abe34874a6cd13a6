namespace Velvidor.Campus.Student
{
    /// <summary>ContentEnrollment.Status values: 1 opened at least once, 2 completed.</summary>
    public static class ContentEnrollmentStatusConstants
    {
        public const byte Progress = 1;
        public const byte Completed = 2;
    }
}
