/*
 * Term record within a company calendar, with a year, week settings, an active flag and two
 * display names.
 */
namespace Velvidor
{
    public class TermCore
    {
        public int CompanyId { get; set; }
        public int CalendarId { get; set; }
        public int TermId { get; set; }
        public string Name { get; set; }
        public string FullName
        {
            get
            {
                // Example: Year 1 and Name "A" give "1 - A".
                return Year.ToString() + " - " + Name;
            }
        }

        public string NameStatus
        {
            get
            {
                // Appends "(Aktif)" directly to Name, with no space, only when IsActive is true.
                return Name + (IsActive ? "(Aktif)" : "");
            }
        }
        public int Year { get; set; }
        public bool Weekly { get; set; }
        public int WeeksCount { get; set; }
        public bool IsActive { get; set; }
    }
}
