/*
 * Describes one user row for export and import: roles, login name, personal and contact data,
 * faculty, department and program keys and names, two score columns, the import key and the id,
 * all as strings. Most properties carry matching TExport, TImport and DisplayName labels, but the
 * two scores carry no TImport label.
 */
using System.ComponentModel;
using System.Linq;

namespace Velvidor.Campus.Sync
{
    public class UserEV
    {
        /// <summary>
        /// Joins RoleList with commas, so ["a", "b"] gives "a,b", while a null or empty array gives
        /// null. It has no setter and is derived only from RoleList.
        /// </summary>
        [Velvidor.TExport(1, "Roller")]
        [Velvidor.TImport("Roller")]
        [DisplayName("Roller")]
        public string Roles => RoleList?.Any() == true ? string.Join(",", RoleList) : null;
        /// <summary>
        /// Carries no label of its own; only Roles presents this array as a column.
        /// </summary>
        public string[] RoleList { get; set; }

        [Velvidor.TExport(2, "Kullanıcı")]
        [Velvidor.TImport("Kullanıcı")]
        [DisplayName("Kullanıcı")]
        public string UName { get; set; }

        [Velvidor.TExport(3, "Ad")]
        [Velvidor.TImport("Ad")]
        [DisplayName("Ad")]
        public string Name { get; set; }

        [Velvidor.TExport(4, "Soyad")]
        [Velvidor.TImport("Soyad")]
        [DisplayName("Soyad")]
        public string Surname { get; set; }

        [Velvidor.TExport(5, "Eposta")]
        [Velvidor.TImport("Eposta")]
        [DisplayName("Eposta")]
        public string Email2 { get; set; }

        [Velvidor.TExport(6, "Cinsiyet")]
        [Velvidor.TImport("Cinsiyet")]
        [DisplayName("Cinsiyet")]
        public string GenderName { get; set; }

        [Velvidor.TExport(7, "Kimlik")]
        [Velvidor.TImport("Kimlik")]
        [DisplayName("Kimlik")]
        public string IdentityNo { get; set; }

        [Velvidor.TExport(8, "Numara")]
        [Velvidor.TImport("Numara")]
        [DisplayName("Numara")]
        public string StudentNo { get; set; }

        [Velvidor.TExport(9, "Telefon")]
        [Velvidor.TImport("Telefon")]
        [DisplayName("Telefon")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// The TExport numbers skip 10 here, and later skip 19 to 30 before ImportKey.
        /// </summary>
        [Velvidor.TExport(11, "FAnahtar")]
        [Velvidor.TImport("FAnahtar")]
        [DisplayName("FAnahtar")]
        public string FacultyKey { get; set; }

        [Velvidor.TExport(12, "Fakülte")]
        [Velvidor.TImport("Fakülte")]
        [DisplayName("Fakülte")]
        public string FacultyName { get; set; }

        [Velvidor.TExport(13, "BAnahtar")]
        [Velvidor.TImport("BAnahtar")]
        [DisplayName("BAnahtar")]
        public string DepartmentKey { get; set; }

        [Velvidor.TExport(14, "Bölüm")]
        [Velvidor.TImport("Bölüm")]
        [DisplayName("Bölüm")]
        public string DepartmentName { get; set; }
        

        [Velvidor.TExport(15, "PAnahtar")]
        [Velvidor.TImport("PAnahtar")]
        [DisplayName("PAnahtar")]
        public string UnitKey { get; set; }


        [Velvidor.TExport(16, "Program")]
        [Velvidor.TImport("Program")]
        [DisplayName("Program")]
        public string UnitName { get; set; }

        [Velvidor.TExport(17, "Eğitmen Skoru")]
        [DisplayName("Eğitmen Skoru")]
        public string TeacherScore { get; set; }

        [Velvidor.TExport(18, "Öğrenci Skoru")]
        [DisplayName("Öğrenci Skoru")]
        public string StudentScore { get; set; }

        /// <summary>
        /// ImportKey and Id take numbers 31 and 32, whereas UserIV numbers its import key and id 17
        /// and 19.
        /// </summary>
        [Velvidor.TExport(31, "KAnahtar")]
        [Velvidor.TImport("KAnahtar")]
        [DisplayName("KAnahtar")]
        public string ImportKey { get; set; }

        [Velvidor.TExport(32, "Id")]
        [Velvidor.TImport("Id")]
        [DisplayName("Id")]
        public string Id { get; set; }
    }
}
