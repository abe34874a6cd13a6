/*
 * Unit record placed under an optional faculty and department, with a code, an import key and a
 * display name. UnitTerm extends it.
 */
namespace Velvidor.Models
{
    public class UnitCore
    {
        public virtual int CompanyId { get; set; }
        public virtual int? CalendarId { get; set; }
        public virtual int? FacultyId { get; set; }
        public virtual string FacultyName { get; set; }
        public virtual int? DepartmentId { get; set; }
        public virtual string DepartmentName { get; set; }
        public virtual int UnitId { get; set; }
        public virtual string UnitCode { get; set; }
        public virtual string ImportKey { get; set; }

        public virtual string UnitName { get; set; }
        /// <summary>
        /// Example: UnitName "Lab" with ImportKey "K7" gives "Lab [K7]". A null or empty key leaves
        /// just UnitName.
        /// </summary>
        public string FullName { get => UnitName + (!string.IsNullOrEmpty(ImportKey) ? " [" + ImportKey + "]" : ""); }
    }
}
