/*
 * Holds filter choices for a listing of UserIV items, and derives from TIndex<UserIV>. Unlike the
 * other listing classes it has no outcome counters and no department filter. It adds a term
 * drop-down and keeps faculty and unit names beside their ids.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Velvidor.Campus.Sync;
using System;
using System.ComponentModel.DataAnnotations;


namespace Velvidor.Campus.Sync
{
    public class UserIM : TIndex<UserIV>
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
        /// <summary>
        /// Set separately from FacultyId; nothing here keeps the two in step, and the same holds
        /// for UnitName and UnitId.
        /// </summary>
        public string FacultyName { get; set; }

        public SelectList UnitList { get; set; }

        [Display(Name = "Birim")]
        public int? UnitId { get; set; }
        public string UnitName { get; set; }


        public SelectList CourseList { get; set; }

        [Display(Name = "Eğitim")]
        public int? CourseId { get; set; }


        public SelectList TermList { get; set; }

        [Display(Name = "Dönem")]
        public int? TermId { get; set; }


        public SelectList StatusList { get; set; }

        [Display(Name = "Durum")]
        public int? Status { get; set; }
        /// <summary>
        /// A null Status gives null; any other int is cast to ImportMode without checking that it
        /// names a member.
        /// </summary>
        public ImportMode? StatusEnum => Status == null ? null : (ImportMode)Status;

        public string SearchBox { get; set; }
        public override string BatchTitle => "Kullanıcı Yüklemeleri";
    }
}
