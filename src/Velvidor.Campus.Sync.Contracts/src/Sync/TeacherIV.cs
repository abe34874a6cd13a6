/*
 * Holds one imported row that ties an instructor to a faculty, unit, course, group and lesson,
 * along with the instructor's personal and contact columns. Each text column carries a TImport
 * label, while the nullable ids beside them carry none. Validate checks the placement columns and
 * marks the row to be skipped when the inherited Valid flag is false afterwards. ValidateUser
 * checks only the name fields and returns Valid.
 */
namespace Velvidor.Campus.Sync
{
    public class TeacherIV : UImportBase
    {
        public int? FacultyId { get; set; }
        [TImport("F.Anahtar")]
        public string FacultyKey { get; set; }
        [TImport("Fakülte")]
        public string FacultyName { get; set; }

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
        [TImport("Şube")]
        public string GroupName { get; set; }

        [TImport("D.Anahtar")]
        public string LessonKey { get; set; }

        [TImport("D.Kod")]
        public string LessonCode { get; set; }

        [TImport("Ders")]
        public string LessonName { get; set; }

        [TImport("KId")]
        public int? UserId { get; set; }

        [TImport("KAnahtar")]
        public string UserKey { get; set; }

        [TImport("Eğitmen")]
        public string UName { get; set; }

        [TImport("Kimlik")]
        public string IdentityNo { get; set; }

        [TImport("Numara")]
        public string StudentNo { get; set; }

        [TImport("Ad")]
        public string Name { get; set; }

        [TImport("Soyad")]
        public string Surname { get; set; }

        [TImport("Cinsiyet")]
        public string Gender { get; set; }

        [TImport("Eposta")]
        public string Email { get; set; }

        [TImport("Fotoğraf")]
        public string PhotoUrl { get; set; }

        [TImport("Telefon")]
        public string PhoneNumber { get; set; }

        [TImport("Parola")]
        public string Password { get; set; }

        /// <summary>
        /// Requires the faculty, unit, course code, course name, group and instructor columns;
        /// keys, lesson columns and personal fields are not checked here.
        /// </summary>
        public override void Validate()
        {
            if (string.IsNullOrEmpty(FacultyName))
            {
                OnMessage(nameof(FacultyName), $"Fakülte alanı boş olamaz !");
            }

            if (string.IsNullOrEmpty(UnitName))
            {
                OnMessage(nameof(UnitName), $"Birim alanı boş olamaz !");
            }

            if (string.IsNullOrEmpty(CourseCode))
            {
                OnMessage(nameof(CourseCode), $"Kod alanı boş olamaz !");
            }

            if (string.IsNullOrEmpty(CourseName))
            {
                OnMessage(nameof(CourseName), $"Eğitim alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(GroupName))
            {
                OnMessage(nameof(GroupName), $"Şube alanı boş olamaz !");
            }
            if (string.IsNullOrEmpty(UName))
            {
                OnMessage(nameof(UName), $"Eğitmen alanı boş olamaz !");
            }
            // Valid is read only after all six checks, so every empty field gets its own message
            // before Import becomes ImportMode.SKIP. A valid row keeps whatever Import it had.
            if (!Valid)
            {
                Import = ImportMode.SKIP;
            }
        }

        /// <summary>
        /// Checks UName again with a different message, plus Name and Surname, and returns Valid as
        /// it stands. Unlike Validate, it never changes Import.
        /// </summary>
        public bool ValidateUser()
        {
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
            return Valid;
        }
    }
}
