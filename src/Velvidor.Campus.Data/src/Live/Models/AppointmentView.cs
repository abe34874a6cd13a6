namespace Velvidor.Live.Models
{
    /// <summary>A row of the appointment list: a requested live class session and where it stands.</summary>
    public class AppointmentView
    {
        public int VClassId { get; set; }
        public string Name { get; set; }
        public string CourseName { get; set; }
        public string GroupName { get; set; }
        public string ProviderName { get; set; }
        public DateTime? StartDate { get; set; }
        public int? Duration { get; set; }
        public int Status { get; set; }
        public string CUName { get; set; }
    }
}
