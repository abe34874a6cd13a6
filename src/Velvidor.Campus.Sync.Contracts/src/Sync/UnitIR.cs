/*
 * Summarises one unit import for display: its date, formatted date and uploader, plus the faculty
 * and department it refers to by id and name, with Display labels on the shown columns.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Campus.Sync
{
    public class UnitIR : ImportVMBase<UnitIV>
    {
        [Display(Name = "Tarih")]
        public DateTime Date { get; set; }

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
    }
}
