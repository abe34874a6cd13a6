/*
 * Abstract base for the import results of any row type that implements IValidImport. The labeled
 * properties describe the run for display. The Id and key fields, the year, the term number and
 * the Iteration and Next flags carry its scope without Display labels.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus.Sync;
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Campus.Sync
{
    public abstract class CampusIR<T> : ImportVMBase<T> where T:IValidImport
    {
        #region Display

        [Display(Name = "Tarih")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Recomputed from Date on each read, so it cannot drift from Date.
        /// </summary>
        [Display(Name = "Tarih")]
        public string DateFormat => Date.ToFDate(true);

        [Display(Name = "Yükleyen")]
        public string User { get; set; }

        [Display(Name = "Fakülte")]
        public string FacultyName { get; set; }

        [Display(Name = "Birim")]
        public string UnitName { get; set; }

        [Display(Name = "Dönem")]
        public string TermName { get; set; }

        #endregion
        public int? FacultyId { get; set; }
        public int? UnitId { get; set; }
        public int? TermId { get; set; }
        public int Year { get; set; }
        public int TermNo { get; set; }
        public bool Iteration { get; set; }
        public bool Next { get; set; }
        public string FacultyKey { get; set; }
        public string UnitKey { get; set; }
    }
}
