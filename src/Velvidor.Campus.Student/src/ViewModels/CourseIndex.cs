/*
 * Model for the course list page: an optional selected unit id, the unit list, and the CourseView
 * rows to show.
 */
using System.Collections.Generic;
using Velvidor.Campus.Models;
using Velvidor.Campus.Student.Models;
using Velvidor.Models;

namespace Velvidor.Campus.Student.ViewModels
{
    public class CourseIndex
    {
        public int? UnitId { get; set; }
        public List<UnitCore> Units { get; set; }
        public List<CourseView> Items { get; set; }
    }
}
