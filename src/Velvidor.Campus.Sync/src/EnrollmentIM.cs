/*
 * Filter and display model for a list of enrollment uploads, built on TIndex<EnrollmentIV> and
 * implementing IUnitFilter and IFacultyFilter. Each nullable id pairs with a SelectList for its
 * dropdown, and a null id leaves that filter unset. Status is kept as an int and read back through
 * StatusEnum. Date, User and the four counters describe one upload.
 */
using System;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Logging;
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus.Sync;

namespace Velvidor.Campus
{
    public class EnrollmentIM : TIndex<EnrollmentIV>, IUnitFilter, IFacultyFilter
    {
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
        public SelectList CourseList { get; set; }
        [Display(Name = "Eğitim")]
        public int? CourseId { get; set; }
        public SelectList StatusList { get; set; }
        [Display(Name = "Durum")]
        public int? Status { get; set; }
        /// <summary>
        /// Casts Status straight to ImportMode, so any int converts even without a named member; a
        /// null Status gives null.
        /// </summary>
        public ImportMode? StatusEnum => Status != null ? (ImportMode)Status : null;
        public string SearchBox { get; set; }

        public override string BatchTitle => "Öğrenci Yüklemeleri";


        [Display(Name = "Eklenen")]
        public int AddedCount { get; set; }
        [Display(Name = "Güncellenen")]
        public int UpdatedCount { get; set; }
        [Display(Name = "Değişmeyen")]
        public int SameCount { get; set; }
        [Display(Name = "Geçersiz")]
        public int WarningCount { get; set; }
    }
}
