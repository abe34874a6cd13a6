/*
 * Two abstract bases hold the same course fields with Turkish display labels. One derives from
 * MenuBase and one from MenuTable<T>, and both implement ICourseBase. Both fill a caller's URL
 * format string with the course id, group id and course name. Both show the course code and name
 * together. They differ in menu filtering: the MenuBase variant allows every item, while the table
 * variant hides Edit unless Coordinator is set.
 */
using System.ComponentModel.DataAnnotations;
using Velvidor.Models;
namespace Velvidor.Campus
{
    public abstract class CourseBase : MenuBase, ICourseBase
    {
        [Display(Name = "Fakülte", Description = "Fakülte Seçin")]
        public virtual int? FacultyId { get; set; }
        [Display(Name = "Fakülte")]
        public string FacultyName { get; set; }
        [Display(Name = "Bölüm", Description = "Bölüm Seçin")]
        public int? DepartmentId { get; set; }
        [Display(Name = "Bölüm")]
        public string DepartmentName { get; set; }
        [Display(Name = "Birim", Description = "Birim Seçin")]
        public virtual int? UnitId { get; set; }
        [Display(Name = "Birim")]
        public virtual string UnitName { get; set; }
        public virtual int? CourseId { get; set; }
        [Display(Name = "Eğitim Adı", Prompt = "Eğitim adını girin")]
        public virtual string CourseName { get; set; }
        [Display(Name = "Eğitim Kodu", Prompt = "Eğitim kodunu girin")]
        public virtual string CourseCode { get; set; }
        [Display(Name = "Görünüm", Prompt = "Haftaları ilkten sona doğru sırala")]
        public virtual bool WeekOrder { get; set; }
        /// <summary>
        /// Placeholder {0} takes CourseId, {1} GroupId and {2} CourseName. For example,
        /// "/c/{0}/g/{1}" with CourseId 7 and GroupId 3 gives "/c/7/g/3". Null ids print as empty
        /// text, and a placeholder above {2} throws FormatException.
        /// </summary>
        public override string UrlFormat(string url)
        {
            return string.Format(url, CourseId, GroupId, CourseName);
        }
        [Display(Name = "Sorumlu")]
        public virtual bool Coordinator { get; set; }
        /// <summary>
        /// This filter lets every menu item through, whatever the Coordinator flag says.
        /// </summary>
        public override bool Filter(SMenuItemView item)
        {
            return true;
        }
        /// <summary>
        /// With CourseCode "MAT101" and CourseName "Calculus" this gives "MAT101 - Calculus". With
        /// a null or empty code it gives only the name.
        /// </summary>
        public virtual string CourseNameFormat
        {
            get
            {
                if (!string.IsNullOrEmpty(CourseCode))
                    return string.Format("{0} - {1}", CourseCode, CourseName);
                return CourseName;
            }
        }

        public virtual int? GroupId { get; set; }
    }

    public abstract class ICourseTable<T> : MenuTable<T>, ICourseBase
    {
        [Display(Name = "Fakülte", Description = "Fakülte Seçin")]
        public int? FacultyId { get; set; }
        public string FacultyName { get; set; }
        [Display(Name = "Bölüm", Description = "Bölüm Seçin")]
        public int? DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        [Display(Name = "Birim", Description = "Birim Seçin")]
        public virtual int? UnitId { get; set; }
        public virtual string UnitName { get; set; }
        public virtual int? CourseId { get; set; }
        [Display(Name = "Eğitim Kodu", Prompt = "Eğitim kodunu girin")]
        public virtual string CourseCode { get; set; }
        [Display(Name = "Eğitim Adı", Prompt = "Eğitim adını girin")]
        public virtual string CourseName { get; set; }
        public override string UrlFormat(string url)
        {
            return string.Format(url, CourseId, GroupId, CourseName);
        }
        public virtual int? GroupId { get; set; }
        public virtual string CourseNameFormat
        {
            get
            {
                if (!string.IsNullOrEmpty(CourseCode))
                    return string.Format("{0} - {1}", CourseCode, CourseName);
                return CourseName;
            }
        }
        [Display(Name = "Sorumlu")]
        public virtual bool Coordinator { get; set; }
        [Display(Name = "Sorumlular")]
        public virtual string Coordinators { get; set; }
        /// <summary>
        /// Only the item named "Edit" is hidden, and only when Coordinator is false; every other
        /// item stays visible.
        /// </summary>
        public override bool Filter(SMenuItemView item)
        {
            if (item.Name == "Edit" && !Coordinator)
                return false;
            return true;
        }
    }
}
