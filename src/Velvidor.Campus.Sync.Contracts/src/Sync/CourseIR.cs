/*
 * Result of one course import run over CourseIV rows. It holds the upload time, the uploader and
 * the faculty and unit the run covered, with Turkish labels for display.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus.Sync;
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Campus.Sync
{
    public class CourseIR : ImportVMBase<CourseIV>
    {
        #region Display

        [Display(Name = "Tarih")]
        public DateTime Date { get; set; }

        [Display(Name = "Tarih")]
        public string DateFormat => Date.ToFDate(true);

        [Display(Name = "Yükleyen")]
        public string User { get; set; }

        /// <summary>
        /// The ids have no Display label; only the names beside them are shown.
        /// </summary>
        public int? FacultyId { get; set; }
        [Display(Name = "Fakülte")]
        public string FacultyName { get; set; }
        public int? UnitId { get; set; }
        [Display(Name = "Birim")]
        public string UnitName { get; set; }
        #endregion
    }
}
