/*
 * Summarises one VScheduleIV import for display: the added, updated, unchanged and invalid counts,
 * the date and uploader, and the faculty, department, unit and course it refers to. Each of these
 * four has a nullable id and a labelled name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Campus.Sync
{
    public class VScheduleIR : ImportVMBase<VScheduleIV>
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

        /// <summary>
        /// Recomputed from Date through ToFDate on every read, and shares its label with Date.
        /// </summary>
        [Display(Name = "Tarih")]
        public string DateFormat => Date.ToFDate();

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
    }
}
