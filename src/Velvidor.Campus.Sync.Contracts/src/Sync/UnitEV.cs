/*
 * Describes one row of a unit export: faculty, department and unit keys and names plus the unit
 * code, all strings. Each TExport label matches its DisplayName, and the TExport numbers run 1 to
 * 7 in declaration order.
 */
using System.ComponentModel;

namespace Velvidor.Campus.Sync
{
    public class UnitEV
    {
        [Velvidor.TExport(1, "F.Anahtar")]
        [DisplayName("F.Anahtar")]
        public string FacultyKey { get; set; }

        [Velvidor.TExport(2, "Fakülte")]
        [DisplayName("Fakülte")]
        [Velvidor.TColumn(SortProperty = "Faculty.FacultyName")]
        public string FacultyName { get; set; }

        [Velvidor.TExport(3, "B.Anahtar")]
        [DisplayName("B.Anahtar")]
        public string DepartmentKey { get; set; }

        [Velvidor.TExport(4, "Bölüm")]
        [DisplayName("Bölüm")]
        [Velvidor.TColumn(SortProperty = "Department.DepartmentName")]
        public string DepartmentName { get; set; }

        [Velvidor.TExport(5, "Anahtar")]
        [DisplayName("Anahtar")]
        public string ImportKey { get; set; }

        [Velvidor.TExport(6, "Kod")]
        [DisplayName("Kod")]
        public string UnitCode { get; set; }

        [Velvidor.TExport(7, "Birim")]
        [DisplayName("Birim")]
        public string UnitName { get; set; }
    }
}
