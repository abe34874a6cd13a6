/*
 * Faculty record with an optional calendar, an import key and a display name.
 */
namespace Velvidor.Models
{
    public class FacultyCore
    {
        public virtual int CompanyId { get; set; }
        public virtual int? CalendarId { get; set; }
        public virtual int FacultyId { get; set; }
        public virtual string FacultyName { get; set; }
        public virtual string FacultyCode { get; set; }

        public virtual string ImportKey { get; set; }
        /// <summary>
        /// Adds the ImportKey in brackets only when it is non-empty, as in "Law [L1]". Otherwise
        /// FullName is just FacultyName.
        /// </summary>
        public string FullName { get => FacultyName + (!string.IsNullOrEmpty(ImportKey) ? " [" + ImportKey + "]" : ""); }


    }
}
