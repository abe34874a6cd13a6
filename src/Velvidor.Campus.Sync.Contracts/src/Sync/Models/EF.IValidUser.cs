/*
 * Defines validated import rows for users and for student uploads. Each imported property carries
 * a TImport attribute with a column label, and some also carry a Display name. Validate runs every
 * required-field check in turn and calls the inherited OnMessage with the property name and a
 * message for each field that is null or empty, so one row can collect several messages in a
 * single pass. UploadStudent extends the user checks with its organization, course, group and
 * student-number fields.
 */
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus.Sync;

namespace Velvidor.Campus.Sync.Models
{
    /// <summary>
    /// Only UName, Email, Name, Surname and Gender are required here; the keys, photo, phone,
    /// password, birth date and identity number may stay empty.
    /// </summary>
    public abstract class IValidUser : IValidImport
    {
        [TImport("KId")]
        public int? UserId { get; set; }

        [TImport("Anahtar")]
        public string UserKey { get; set; }

        [TImport("Kullanıcı")]
        public string UName { get; set; }

        [Display(Name = "Ad")]
        [TImport("Ad")]
        public string Name { get; set; }

        [Display(Name = "Soyad")]
        [TImport("Soyad")]
        public string Surname { get; set; }

        [Display(Name = "Eposta")]
        [TImport("Eposta")]
        public string Email { get; set; }

        [Display(Name = "Cinsiyet")]
        [TImport("Cinsiyet")]
        public string Gender { get; set; }

        [TImport("Fotoğraf")]
        public string PhotoUrl { get; set; }

        [TImport("Tel")]
        public string PhoneNumber { get; set; }

        [TImport("Parola")]
        public string Password { get; set; }

        [TImport("D.Tarih")]
        public DateTime? BirthDate { get; set; }

        [TImport("Kimlik")]
        public string IdentityNo { get; set; }

        public override void Validate()
        {
            // string.IsNullOrEmpty accepts whitespace, so a single space passes. For example, a
            // row with empty Email and Gender triggers two OnMessage calls, first for Email and
            // then for Gender.
            if (string.IsNullOrEmpty(UName))
            {
                OnMessage(nameof(UName), "Kullanıcı alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(Email))
            {
                OnMessage(nameof(Email), "Eposta alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(Name))
            {
                OnMessage(nameof(Name), "Ad alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(Surname))
            {
                OnMessage(nameof(Surname), "Soyad alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(Gender))
            {
                OnMessage(nameof(Gender), "Cinsiyet alanı boş olamaz !");
            }
        }
    }
}

namespace Velvidor.Campus.Sync.Models
{
    public class UploadStudent : IValidUser
    {
        /// <summary>
        /// FacultyId, DepartmentId, UnitId, CourseId and GroupId have no TImport attribute, unlike
        /// the key and name fields beside them.
        /// </summary>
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
        [TImport("Birim.Anahtar")]
        public string UnitKey { get; set; }

        [TImport("Birim")]
        public string UnitName { get; set; }

        public int? CourseId { get; set; }
        [TImport("E.Anahtar")]
        public string CourseKey { get; set; }

        [TImport("Kod")]
        public string CourseCode { get; set; }

        [TImport("Eğitim")]
        public string CourseName { get; set; }

        public int? GroupId { get; set; }
        [TImport("Ş.Anahtar")]
        public string GroupKey { get; set; }

        [TImport("Şube")]
        public string GroupName { get; set; }

        [TImport("Numara")]
        public string StudentNo { get; set; }
        /// <summary>
        /// ImportNo has no TImport attribute and is not validated.
        /// </summary>
        public string ImportNo { get; set; }

        public override void Validate()
        {
            // base.Validate runs first, so user-field messages come before the organization and
            // student-number ones.
            base.Validate();
            if (string.IsNullOrEmpty(FacultyName))
            {
                OnMessage(nameof(FacultyName), "Fakülte alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(DepartmentName))
            {
                OnMessage(nameof(DepartmentName), "Bölüm alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(UnitName))
            {
                OnMessage(nameof(UnitName), "Birim alanı boş olamaz !");
            }
            // Keys and CourseCode are not checked; only the names and StudentNo are required.
            if (string.IsNullOrEmpty(CourseName))
            {
                OnMessage(nameof(CourseName), "Eğitim alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(GroupName))
            {
                OnMessage(nameof(GroupName), "Şube alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(StudentNo))
            {
                OnMessage(nameof(StudentNo), "Numara alanı boş olamaz !");
            }
        }
    }
}
