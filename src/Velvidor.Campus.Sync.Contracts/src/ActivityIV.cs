/*
 * Defines the shared shape for importing course activities. ActivityIR<T> is the result of one
 * import run for any row type T that implements IValidImport. It holds the totals, the uploader,
 * the upload time and the faculty, unit, course and group the run was scoped to. ActivityIV is the
 * abstract row that specific activity rows extend. It maps spreadsheet headers to properties
 * through TImport and validates the columns every activity needs, and the derived rows call its
 * Validate before adding their own checks.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Campus
{
    public class ActivityIR<T> : ImportVMBase<T> where T : IValidImport
    {
        [Display(Name = "Eklenen")]
        public int AddedCount { get; set; }

        [Display(Name = "Güncellenen")]
        public int UpdatedCount { get; set; }
        [Display(Name = "Değişmeyen")]
        public int SameCount { get; set; }

        [Display(Name = "Geçersiz")]
        public int WarningCount { get; set; }
        [Display(Name = "Tarih")]
        public DateTime Date { get; set; }
        [Display(Name = "Tarih")]
        public string DateFormat => Date.ToFDate(true);
        [Display(Name = "Yükleyen")]
        public string User { get; set; }

        public int? FacultyId { get; set; }
        [Display(Name = "Fakülte")]
        public string FacultyName { get; set; }
        public int? UnitId { get; set; }
        [Display(Name = "Birim")]
        public string UnitName { get; set; }

        public int? CourseId { get; set; }
        [Display(Name = "Eğitim")]
        public string CourseName { get; set; }
        public int? GroupId { get; set; }
        [Display(Name = "Şube")]
        public string GroupName { get; set; }
    }
    public abstract class ActivityIV : UImportBase
    {
        public int? FacultyId { get; set; }
        [TImport("Fakülte")]
        public string? FacultyName { get; set; }
        public int? UnitId { get; set; }
        [TImport("Birim")]
        public string? UnitName { get; set; }
        public int? CourseId { get; set; }
        [TImport("Kod")]
        public string? CourseCode { get; set; }
        [TImport("Eğitim")]
        public string? CourseName { get; set; }
        [TImport("Şubeler")]
        public string? GroupNames { get; set; }
        [TImport("Hafta")]
        public int? Week { get; set; }
        [TImport("Başlık")]
        public string Name { get; set; }
        public int? ContainerId { get; set; }
        [TImport("Konu")]
        public string Container { get; set; }
        [TImport("Açıklama")]
        public string Description { get; set; }
        public int? TeacherId { get; set; }
        /// <summary>
        /// The blank line below does not detach this attribute; it still applies to Teacher.
        /// </summary>
        [TImport("Eğitmen")]

        public string? Teacher { get; set; }
        [TImport("Yayınla")]
        public string? PublishedText { get; set; }

        /// <summary>
        /// Both are computed from PublishedText on every read and neither has a setter. Published
        /// is a bool with false as the fallback argument, and Publish is a byte with 0.
        /// </summary>
        public bool Published => ImportHelper.ParseBoolean(PublishedText, false);
        public byte Publish => ImportHelper.ParseBooleanByte(PublishedText, 0);

        [TImport("Anahtar")]
        public int? ImportKey { get; set; }
        /// <summary>
        /// TermId, Shared, GroupId and Added carry no TImport attribute, and Validate does not
        /// check them.
        /// </summary>
        public int? TermId { get; set; }
        public int Shared { get; set; }
        public int? GroupId { get; set; }
        public object Added { get; set; }

        public override void Validate()
        {
            // The faculty name is required only while FacultyId is null. A row whose FacultyId is
            // already set skips this check and keeps its name untrimmed. The unit check below
            // follows the same rule with UnitId.
            if (FacultyId == null)
            {
                if (string.IsNullOrEmpty(FacultyName))
                    OnMessage(nameof(FacultyName), "Fakülte alanı boş olamaz !");
                else
                    FacultyName = FacultyName.Trim();
            }

            if (UnitId == null)
            {
                if (string.IsNullOrEmpty(UnitName))
                    OnMessage(nameof(UnitName), "Birim alanı boş olamaz !");
                else
                    UnitName = UnitName.Trim();
            }

            // The remaining text columns are always required. Each empty one adds its own message,
            // and each non-empty one is trimmed in place.
            if (string.IsNullOrEmpty(CourseCode))
                OnMessage(nameof(CourseCode), "Kod alanı boş olamaz !");
            else
                CourseCode = CourseCode.Trim();

            if (string.IsNullOrEmpty(CourseName))
                OnMessage(nameof(CourseName), "Eğitim alanı boş olamaz !");
            else
                CourseName = CourseName.Trim();

            if (string.IsNullOrEmpty(GroupNames))
                OnMessage(nameof(GroupNames), "Şubeler alanı boş olamaz");
            else
                GroupNames = GroupNames.Trim();

            if (string.IsNullOrEmpty(Name))
                OnMessage(nameof(Name), "Başlık alanı boş olamaz !");
            else
                Name = Name.Trim();

            // Week is an int?, so only a missing value is reported; zero or negative weeks pass.
            if (Week == null)
                OnMessage(nameof(Week), "Hafta alanı boş olamaz");
        }
    }
}
