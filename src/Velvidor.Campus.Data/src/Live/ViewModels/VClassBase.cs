/*
 * Shared base for page models about a single virtual class, tied to submenu 103. It holds the
 * faculty, unit and course the class belongs to, its name, permission and coordinator flags, and
 * the enrollment count. Filter accepts every menu item.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus;

namespace Velvidor.Live.ViewModels
{
    public abstract class VClassBase : MenuBase, IVClassBase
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
        /// Fills menu link templates with VClassId as {0} and CourseId as {1}. For example,
        /// "/vc/{0}/c/{1}" with VClassId 7 and CourseId 12 gives "/vc/7/c/12". A null CourseId
        /// formats as an empty string.
        /// </summary>
        public override string UrlFormat(string url) => String.Format(url, this.VClassId, this.CourseId);
        [Display(Name = "Yetkili")]
        public virtual bool HasPermssion { get; set; }
        public override bool Filter(SMenuItemView item) => true;
        public int VClassId { get; set; }
        public override int SubMenuId => 103;

        [Display(Name = "Sanal Sınıf")]
        public virtual string Name { get; set; }
        [Display(Name = "Sorumlu")]
        public bool Coordinator { get; set; }
        public int EnrollmentsCount { get; set; }
    }
}
