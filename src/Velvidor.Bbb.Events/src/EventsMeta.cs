/*
 * Descriptive metadata for one recording, filled by EventsData.LoadMeta from attributes of the
 * recording root, its meeting element and its metadata element. String members are null when their
 * attribute is absent.
 */
namespace Velvidor.Bbb.Events
{
    using System;

    public class EventsMeta
    {

        public int? CompanyId { get; set; }
        public string? CompanyName { get; set; }

        public int? CourseId { get; set; }
        public string CourseName { get; set; }

        public int? VClassId { get; set; }

        public int? CUId { get; set; }
        public string? CUName { get; set; }
        public DateTime? CDate { get; set; }





        public string MeetingId { get; set; }
        public string MeetingKey { get; set; }
        public string MeetingName { get; set; }
        public bool IsBreakout { get; set; }





        public string? ReadyUrl { get; set; }
        public string? EndUrl { get; set; }





        public string BbbVersion { get; set; }

    }
}
