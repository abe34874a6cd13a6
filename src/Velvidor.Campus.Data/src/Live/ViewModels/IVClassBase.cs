/*
 * Shape shared by view models that carry a VClass id, together with optional unit and course ids,
 * their names, a course code and a permission flag.
 */
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Live.ViewModels
{
    public interface IVClassBase
    {
        public int? UnitId { get; set; }

        public string? UnitName { get; set; }

        public int? CourseId { get; set; }

        public string? CourseName { get; set; }

        public string? CourseCode { get; set; }

        public bool HasPermssion { get; set; }

        public int VClassId { get; set; }
    }
}
