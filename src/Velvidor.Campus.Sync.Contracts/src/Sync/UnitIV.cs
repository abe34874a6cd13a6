/*
 * Holds one imported unit row under a faculty and department, with TImport labels on the key, name
 * and code columns and unlabelled ids beside them.
 */
namespace Velvidor.Campus.Sync
{
    public class UnitIV : UImportBase
    {
        public int? FacultyId { get; set; }
        [TImport("F.Anahtar")]
        public string FacultyKey { get; set; }
        [TImport("Fakülte")]
        public string FacultyName { get; set; }

        public int? DepartmentId { get; set; }
        [TImport("B.Anahtar")]
        public string DepartmentKey { get; set; }
        [TImport("Bölüm")]
        public string DepartmentName { get; set; }

        public int? UnitId { get; set; }
        [TImport("Anahtar")]
        public string ImportKey { get; set; }

        [TImport("Kod")]
        public string UnitCode { get; set; }

        [TImport("Birim")]
        public string UnitName { get; set; }

        /// <summary>
        /// Faculty and department names are required only when their ids are null, and UnitName is
        /// always required. ImportKey and UnitCode may be empty here, unlike in OrgIV.
        /// </summary>
        public override void Validate()
        {
            if (!FacultyId.HasValue && string.IsNullOrEmpty(FacultyName))
            {
                OnMessage(nameof(FacultyName), $"Fakülte alanı boş olamaz !");
            }

            if (!DepartmentId.HasValue && string.IsNullOrEmpty(DepartmentName))
            {
                OnMessage(nameof(DepartmentName), $"Bölüm alanı boş olamaz !");
            }

            if (string.IsNullOrEmpty(UnitName))
            {
                OnMessage(nameof(UnitName), $"Birim alanı boş olamaz !");
            }
        }
    }
}
