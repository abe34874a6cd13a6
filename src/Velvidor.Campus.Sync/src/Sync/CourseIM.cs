/*
 * Holds filter choices and summary figures for a listing of CourseIV items, and derives from
 * TIndex<CourseIV> with its own BatchTitle. Four counters tally an import's outcomes, and Date and
 * User describe that import. Each drop-down SelectList is paired with a nullable id that holds the
 * chosen value.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Velvidor.Campus.Sync;
using System;
using System.ComponentModel.DataAnnotations;


namespace Velvidor.Campus.Sync
{
    public class CourseIM : TIndex<CourseIV>
    {
        [Display(Name = "Eklenen")]
        public int AddedCount { get; set; }
        [Display(Name = "Güncellenen")]
        public int UpdatedCount { get; set; }
        [Display(Name = "Değişmeyen")]
        public int SameCount { get; set; }
        [Display(Name = "Geçersiz")]
        public int WarningCount { get; set; }

        public override string BatchTitle => "Eğitim Yüklemeleri";

        public int? ImportId { get; set; }

        [Display(Name = "Tarih")]
        public DateTime Date { get; set; }

        [Display(Name = "Tarih")]
        public string DateFormat => Date.ToFDate();

        [Display(Name = "Yükleyen")]
        public string User { get; set; }

        public SelectList FacultyList { get; set; }
        [Display(Name = "Fakülte")]
        public int? FacultyId { get; set; }
        public SelectList DepartmentList { get; set; }
        [Display(Name = "Bölüm")]
        public int? DepartmentId { get; set; }

        public SelectList UnitList { get; set; }
        [Display(Name = "Birim")]
        public int? UnitId { get; set; }

        public SelectList StatusList { get; set; }
        [Display(Name = "Durum")]
        public int? Status { get; set; }

        /// <summary>
        /// A null Status gives null; any other int is cast to ImportMode unchecked, so 7 yields
        /// (ImportMode)7 even when no member has that value.
        /// </summary>
        public ImportMode? StatusEnum => Status == null ? null : (ImportMode)Status;

        public string SearchBox { get; set; }
    }
}
