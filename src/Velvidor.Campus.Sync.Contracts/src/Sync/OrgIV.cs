/*
 * Holds one imported row of the faculty, department and unit hierarchy. Each level carries an
 * optional database id, a key, a name and an integer status. Validate reports missing values
 * through the inherited OnMessage, keyed by field name. It changes no value and never checks the
 * three status fields.
 */
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Campus.Sync
{
    public class OrgIV : UImportBase
    {
        public int? FacultyId { get; set; }

        public string FacultyKey { get; set; }

        public string FacultyName { get; set; }

        public int FacultyStatus { get; set; }

        public int? DepartmentId { get; set; }
        public string DepartmentKey { get; set; }

        public string DepartmentName { get; set; }

        public int DepartmentStatus { get; set; }

        public int? UnitId { get; set; }

        public string ImportKey { get; set; }

        public string UnitCode { get; set; }

        public string UnitName { get; set; }

        public int UnitStatus { get; set; }
        /// <summary>
        /// A faculty or department name is required only when its id is null: FacultyId = 5 with
        /// FacultyName null passes, but both null gives a message. ImportKey, UnitCode and UnitName
        /// are always required, and each empty one adds its own message.
        /// </summary>
        public override void Validate()
        {
            if (!FacultyId.HasValue && string.IsNullOrEmpty(FacultyName))
            {
                OnMessage(nameof(FacultyName), $"FacultyName (Fakülte Adı) alanı boş olamaz !");
            }

            if (!DepartmentId.HasValue && string.IsNullOrEmpty(DepartmentName))
            {
                OnMessage(nameof(DepartmentName), $"DepartmentName (Bölüm Adı) alanı boş olamaz !");
            }

            if (string.IsNullOrEmpty(ImportKey))
            {
                // The message key is the literal "UnitKey", not nameof(ImportKey), so renaming the
                // property leaves this key unchanged.
                OnMessage("UnitKey", $"UnitKey (Program ID) alanı boş olamaz !");
            }

            if (string.IsNullOrEmpty(UnitCode))
            {
                OnMessage(nameof(UnitCode), $"UnitCode (Program Kodu) alanı boş olamaz !");
            }

            if (string.IsNullOrEmpty(UnitName))
            {
                OnMessage(nameof(UnitName), $"UnitName (Program Adı) alanı boş olamaz !");
            }
        }
    }
}
