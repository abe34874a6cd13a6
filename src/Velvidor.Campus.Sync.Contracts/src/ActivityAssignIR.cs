/*
 * Holds the outcome of an activity-assignment import and the rows it reads. ActivityAssignIR
 * carries the per-run totals, the uploader, the upload time and the faculty, department, unit,
 * course and activity the run was for, with Turkish Display labels for showing them.
 * ActivityAssignIV is one row: a student, identified by number and name, who is to be assigned to
 * an activity of a course. Its Validate checks the six text columns in turn and records a message
 * for each empty one, so a single call reports every missing column, not just the first.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Campus
{
    public class ActivityAssignIR : ImportVMBase<ActivityAssignIV>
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

        public int? DepartmentId { get; set; }
        [Display(Name = "Bölüm")]
        public string DepartmentName { get; set; }
        public int? UnitId { get; set; }
        [Display(Name = "Birim")]
        public string UnitName { get; set; }

        public int? CourseId { get; set; }
        [Display(Name = "Eğitim")]
        public string CourseName { get; set; }
        public int? ActivityId { get; set; }
        [Display(Name = "Aktivite")]
        public string ActivityName { get; set; }
    }

    public class ActivityAssignIV : UImportBase
    {
        /// <summary>
        /// These identifiers have no TImport attribute, and Validate does not touch them.
        /// </summary>
        public int? ActivityId { get; set; }
        public int? UserId { get; set; }
        public int? CEId { get; set; }
        public int? EnrollmentId { get; set; }
        [TImport("Numara")]
        public string StudentNo { get; set; }
        [TImport("Ad")]
        public string Name { get; set; }
        [TImport("Soyad")]
        public string Surname { get; set; }

        public int? CourseId { get; set; }
        [TImport("Kod")]
        public string CourseCode { get; set; }
        [TImport("Eğitim")]
        public string CourseName { get; set; }
        [TImport("Aktivite")]
        public string Activity { get; set; }
        public override void Validate()
        {
            if (string.IsNullOrEmpty(CourseCode))
                OnMessage(nameof(CourseCode), "Kod alanı boş olamaz !");
            else
                CourseCode = CourseCode.Trim();

            if (string.IsNullOrEmpty(CourseName))
                OnMessage(nameof(CourseName), "Eğitim alanı boş olamaz !");
            else
                CourseName = CourseName.Trim();

            if (string.IsNullOrEmpty(Activity))
                OnMessage(nameof(Activity), "Aktivite alanı boş olamaz !");
            else
                Activity = Activity.Trim();

            if (string.IsNullOrEmpty(StudentNo))
                OnMessage(nameof(StudentNo), "Numara alanı boş olamaz !");
            else 
                StudentNo = StudentNo.Trim();

            if (string.IsNullOrEmpty(Name))
                OnMessage(nameof(Name), "Ad alanı boş olamaz !");
            else 
                Name = Name.Trim();

            if (string.IsNullOrEmpty(Surname))
                OnMessage(nameof(Surname), "Soyad alanı boş olamaz !");
            else
                Surname = Surname.Trim();
        }
    }
}
