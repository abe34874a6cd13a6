/*
 * Group view model that inherits VMBase and implements IGroupBase. It holds nullable unit, course
 * and group ids with their names, sharing values, a mode and week settings.
 */
using System.ComponentModel;
using Velvidor.ViewModels;

namespace Velvidor.Models
{
    public class GroupBase : VMBase, IGroupBase
    {
        public int? UnitId { get; set; }
        [DisplayName("Bölüm")]
        public string UnitName { get; set; }
        public int? CourseId { get; set; }
        [DisplayName("Eğitim")]
        public string CourseName { get; set; }

        [DisplayName("Grup")]
        public virtual int? GroupId { get; set; }
        [DisplayName("Grup")]
        public string GroupName { get; set; }
        /// <summary>
        /// Shared and SharedNames use the same label and pair a numeric value with its text form.
        /// </summary>
        [DisplayName("Paylaşım")]
        public int Shared { get; set; }
        [DisplayName("Paylaşım")]
        public string SharedNames { get; set; }
        [DisplayName("Mod")]
        public int CMode { get; set; }
        public bool Weekly { get; set; }
        public int WeeksCount { get; set; }

    }
}
