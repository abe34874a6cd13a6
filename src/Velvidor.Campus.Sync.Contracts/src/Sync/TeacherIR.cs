/*
 * Summarises one teacher-assignment import for display: when it ran, who uploaded it, and the
 * faculty, unit and term names. It also holds the ids, keys, year, term number and two flags of
 * the import context, and only the Display-labelled members get column labels.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Campus.Sync
{
    public class TeacherIR : ImportVMBase<TeacherIV>
    {
        [Display(Name = "Tarih")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Recomputed from Date through ToFDate on every read.
        /// </summary>
        [Display(Name = "Tarih")]
        public string DateFormat => Date.ToFDate();

        [Display(Name = "Yükleyen")]
        public string User { get; set; }

        [Display(Name = "Fakülte")]
        public string FacultyName { get; set; }

        [Display(Name = "Birim")]
        public string UnitName { get; set; }

        [Display(Name = "Dönem")]
        public string TermName { get; set; }

        public int? FacultyId { get; set; }
        public int? UnitId { get; set; }
        public int? TermId { get; set; }
        public int? CourseId { get; set; }
        public int? GroupId { get; set; }
        public int? LessonId { get; set; }
        public int Year { get; set; }
        public int TermNo { get; set; }
        public bool Iteration { get; set; }
        public bool Next { get; set; }

        public string FacultyKey { get; set; }
        public string DepartmentKey { get; set; }
        public string UnitKey { get; set; }
        public string LessonKey { get; set; }
    }
}
