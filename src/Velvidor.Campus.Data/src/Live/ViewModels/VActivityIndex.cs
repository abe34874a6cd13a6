/*
 * Base for activity list pages. It adds faculty, department, unit, course and group filter lists
 * with a selected id for each, search, date and time range text, a copy target, a sort order, and
 * a DataModel instance of the row type. The constructor gives every list an empty SelectList, so
 * views can render the drop-downs before any options are loaded, and it sets Enabled to true.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Velvidor.Campus;
using Velvidor.Models;

namespace Velvidor.Live.ViewModels
{
    public abstract class VActivityIndex<T> : TIndex<T>, IGroupFilter, ICourseFilter, IUnitFilter, IFacultyFilter
    {
        public int? CopyTo { get; set; }
        public T DataModel { get; set; }
        public DTOrder[] Order { get; set; }
        public VActivityIndex()
        {

            // SelectList looks up the value and text field names by reflection when it renders. If
            // a list is later replaced with real data, these names must match that data's
            // properties.
            FacultyList = new SelectList(new List<FacultyCore>(), "FacultyId", "Name");
            DepartmentList = new SelectList(new List<DepartmentCore>(), "DepartmentId", "Name");
            UnitList = new SelectList(new List<UnitCore>(), "UnitId", "UnitName");
            CourseList = new SelectList(new List<CourseCore>(), "CourseId", "Name");
            GroupList = new SelectList(new List<GroupCore>(), "GroupId", "Name");

            Enabled = true;
        }

        public string ReturUrl { get; set; }
        public string SearchBox { get; set; }
        public string DateRange { get; set; }
        public string TimeRange { get; set; }
        public bool Enabled { get; set; }
        public SelectList FacultyList { get; set; }

        public int? FacultyId { get; set; }

        public SelectList DepartmentList { get; set; }

        public int? DepartmentId { get; set; }

        public SelectList UnitList { get; set; }

        public int? UnitId { get; set; }

        public SelectList CourseList { get; set; }

        public int? CourseId { get; set; }

        public SelectList GroupList { get; set; }

        public int? GroupId { get; set; }
    }
}
