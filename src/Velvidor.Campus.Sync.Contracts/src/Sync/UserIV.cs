/*
 * Holds one imported user row: role text, login name, personal and contact data, faculty,
 * department and program keys and names, import key, password and id. Each of these has matching
 * TExport, TImport and DisplayName labels. Unlabelled FacultyId, DepartmentId, UnitId and an
 * integer RoleList sit beside them. Validate reports missing required fields through OnMessage and
 * changes no value.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Velvidor.Campus.Sync
{
    public class UserIV : UImportBase
    {
        /// <summary>
        /// Starts RoleList empty so it can be added to without a null check; nothing in this type
        /// fills it from Roles.
        /// </summary>
        public UserIV()
        {
            RoleList = new List<int>();
        }

        [TExport(1, "Roller")]
        [TImport("Roller")]
        [DisplayName("Roller")]
        public string Roles { get; set; }
        public List<int> RoleList { get; set; }

        [TExport(2, "Kullanıcı")]
        [TImport("Kullanıcı")]
        [DisplayName("Kullanıcı")]
        public string UName { get; set; }

        [TExport(3, "Ad")]
        [TImport("Ad")]
        [DisplayName("Ad")]
        public string Name { get; set; }

        [TExport(4, "Soyad")]
        [TImport("Soyad")]
        [DisplayName("Soyad")]
        public string Surname { get; set; }

        [TExport(5, "Eposta")]
        [TImport("Eposta")]
        [DisplayName("Eposta")]
        public string Email2 { get; set; }

        [TExport(6, "Cinsiyet")]
        [TImport("Cinsiyet")]
        [DisplayName("Cinsiyet")]
        public string GenderName { get; set; }

        [TExport(7, "Kimlik")]
        [TImport("Kimlik")]
        [DisplayName("Kimlik")]
        public string IdentityNo { get; set; }

        [TExport(8, "Numara")]
        [TImport("Numara")]
        [DisplayName("Numara")]
        public string StudentNo { get; set; }

        [TExport(9, "Telefon")]
        [TImport("Telefon")]
        [DisplayName("Telefon")]
        public string PhoneNumber { get; set; }

        public int? FacultyId { get; set; }
        [TExport(11, "FAnahtar")]
        [TImport("FAnahtar")]
        [DisplayName("FAnahtar")]
        public string FacultyKey { get; set; }

        [TExport(12, "Fakülte")]
        [TImport("Fakülte")]
        [DisplayName("Fakülte")]
        public string FacultyName { get; set; }

        public int? DepartmentId { get; set; }
        [TExport(13, "BAnahtar")]
        [TImport("BAnahtar")]
        [DisplayName("BAnahtar")]
        public string DepartmentKey { get; set; }

        [TExport(14, "Bölüm")]
        [TImport("Bölüm")]
        [DisplayName("Bölüm")]
        public string DepartmentName { get; set; }
        

        public int? UnitId { get; set; }
        [TExport(15, "PAnahtar")]
        [TImport("PAnahtar")]
        [DisplayName("PAnahtar")]
        public string UnitKey { get; set; }


        [TExport(16, "Program")]
        [TImport("Program")]
        [DisplayName("Program")]
        public string UnitName { get; set; }


        /// <summary>
        /// Numbered 17 here, where UserEV uses 17 for a teacher score and 31 for its import key, so
        /// the two types number their columns differently.
        /// </summary>
        [TExport(17, "KAnahtar")]
        [TImport("KAnahtar")]
        [DisplayName("KAnahtar")]
        public string ImportKey { get; set; }

        /// <summary>
        /// Exported and imported like any other text column, and Validate does not check it.
        /// </summary>
        [TExport(18, "Parola")]
        [TImport("Parola")]
        [DisplayName("Parola")]
        public string Password { get; set; }

        [TExport(19, "Id")]
        [TImport("Id")]
        [DisplayName("Id")]
        public string Id { get; set; }

        /// <summary>
        /// Requires role text, login name, first name, surname, e-mail and gender, with one message
        /// per empty field. Keys, ids, password, phone and identity number may be empty, and Roles
        /// is only checked for being non-empty, not parsed into RoleList.
        /// </summary>
        public override void Validate()
        {
            if (string.IsNullOrEmpty(Roles))
            {
                OnMessage(nameof(Roles), $"Roller alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(UName))
            {
                OnMessage(nameof(UName), $"Kullanıcı alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(Name))
            {
                OnMessage(nameof(Name), $"Ad alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(Surname))
            {
                OnMessage(nameof(Surname), $"Soyad alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(Email2))
            {
                OnMessage(nameof(Email2), $"Eposta alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(GenderName))
            {
                OnMessage(nameof(GenderName), $"Cinsiyet alanı boş olamaz !");
            }
        }
    }
}
