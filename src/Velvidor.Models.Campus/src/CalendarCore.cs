/*
 * Plain record of a company calendar: its ids, name, weekly flag and week count.
 */
namespace Velvidor
{
    public class CalendarCore
    {
        public int CompanyId { get; set; }
        public int CalendarId { get; set; }
        public string Name { get; set; }
        public bool Weekly { get; set; }
        public int WeeksCount { get; set; }
    }
}
