/*
 * Base view model for group pages. It fixes the submenu id to 4 and carries faculty, unit, course
 * and group keys with their names. Subclasses add only their Mode and the fields their page needs.
 */
using Velvidor.Data;
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Campus
{
    public abstract class GroupBase : MenuBase
    {
        public override int SubMenuId { get => 4; }

        [Display(Name = "Fakülte")]
        public int? FacultyId { get; set; }

        public string FacultyName { get; set; }

        [Display(Name = "Birim")]
        public virtual int? UnitId { get; set; }

        public virtual string UnitName { get; set; }

        public virtual int? CourseId { get; set; }

        [Display(Name = "Eğitim Adı")]
        public virtual string CourseName { get; set; }

        [Display(Name = "Eğitim Kodu")]
        public virtual string CourseCode { get; set; }

        public virtual int? GroupId { get; set; }

        [Display(Name = "Şube Adı", Prompt = "Şube adını girin")]
        public virtual string GroupName { get; set; }

        /// <summary>
        /// Puts GroupId in place of {0} in the URL pattern. A null GroupId formats as an empty
        /// string, so "/g/{0}" becomes "/g/".
        /// </summary>
        public override string UrlFormat(string url) => string.Format(url, GroupId);

        /// <summary>
        /// Every menu item passes, so no submenu entry is hidden for groups.
        /// </summary>
        public override bool Filter(SMenuItemView item) => true;

        public virtual string NameFormat
        {
            get
            {
                // With a code, CourseCode "M1", CourseName "Math" and GroupName "A" give "M1 -
                // Math / A". With a null or empty code only CourseName is returned, and the group
                // name is dropped.
                if (!string.IsNullOrEmpty(CourseCode))
                    return $"{CourseCode} - {CourseName} / {GroupName}";
                else
                    return CourseName;
            }
        }
    }
}
