/*
 * Department record tied to a faculty, with an optional calendar, an import key and a bracketed
 * display name.
 */
namespace Velvidor.Models
{
    public class DepartmentCore
    {
        public virtual int CompanyId { get; set; }
        public virtual int? CalendarId { get; set; }
        public virtual int FacultyId { get; set; }
        public virtual string FacultyName { get; set; }
        public virtual int DepartmentId { get; set; }
        public virtual string DepartmentName { get; set; }
        public virtual string DepartmentCode { get; set; }
        public virtual string ImportKey { get; set; }
        public string FullName
        {
            get
            {
                // Example: "Physics" with code "PHY" gives "Physics [PHY]". The brackets still
                // appear when the code is null or empty.
                return DepartmentName + " [" + DepartmentCode + "]";
            }
        }
    }
}
