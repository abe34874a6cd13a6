/*
 * Table counterpart of the single virtual class base, built on MenuTable<T>. It has the same
 * faculty, unit and course fields, permission and coordinator flags, enrollment count, link
 * formatting and submenu 103. It adds a session count and an optional group id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus;

namespace Velvidor.Live.ViewModels
{
    public abstract class VClassTable<T> : MenuTable<T>, IVClassBase
    {
        public virtual int? FacultyId { get; set; }
        [Display(Name = "Birim", Description = "Birim Seçin")]
        public virtual int? UnitId { get; set; }
        [Display(Name="Birim")]
        public virtual string UnitName { get; set; }
        public virtual int? CourseId { get; set; }
        [Display(Name = "Eğitim Adı", Prompt = "Eğitim adını girin")]
        public virtual string CourseName { get; set; }
        [Display(Name = "Eğitim Kodu", Prompt = "Eğitim kodunu girin")]
        public virtual string CourseCode { get; set; }
        /// <summary>
        /// Link templates take VClassId as {0} and CourseId as {1}. For example, "{0}/{1}" with
        /// VClassId 4 and a null CourseId gives "4/".
        /// </summary>
        public override string UrlFormat(string url) => String.Format(url, this.VClassId, this.CourseId);
        [Display(Name = "Yetkili")]
        public virtual bool HasPermssion { get; set; }
        /// <summary>
        /// Returning true for every item means no menu entry is hidden for this model.
        /// </summary>
        public override bool Filter(SMenuItemView item) => true;
        public int VClassId { get; set; }
        public override int SubMenuId => 103;

        [Display(Name = "Sanal Sınıf")]
        public virtual string Name { get; set; }
        [Display(Name = "Oturum")]
        public virtual int SessionCount { get; set; }
        [Display(Name = "Soumlu")]
        public bool Coordinator { get; set; }
        public virtual int? GroupId { get; set; }
        public int EnrollmentsCount { get; set; }
    }
}
