/*
 * Carries one course's summary for a student's course list. It holds the course's identity, group,
 * unit and enrollment dates, plus done-versus-total counts for contents, assignments, exams and
 * VClass items. RequestCourseModel is a small row made of a course id, a name and a checked flag.
 * Each percentage except EnrollPercent is recomputed from its count pair on every read, so callers
 * only set the counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus.Models;
using Velvidor.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.Models
{
    public class RequestCourseModel
    {
        public int? CourseId { get; set; }
        public string CourseName {get;set;}
        public bool IsChecked {get; set;}
    }
    public class CourseView
    {
        #region Course

        public int? GroupId { get; set; }
        public int? CourseId { get; set; }
        public string CourseName { get; set; }

        /// <summary>
        /// Groups is typed as GroupItem, the class with the same course fields, and not as
        /// CourseView.
        /// </summary>
        public IEnumerable<GroupItem> Groups { get; set; }
        public string GroupName { get; set; }

        public int ContentCount { get; set; }
        public int ContentOK { get; set; }
        /// <summary>
        /// Gives an integer percentage and multiplies before dividing, so 2 of 3 gives 200 / 3 =
        /// 66, truncated rather than rounded. A count of 0 or less returns 0 instead of dividing by
        /// zero. An OK value above the count gives more than 100, for example 5 of 4 gives 125.
        /// </summary>
        public int ContentPercent
        {
            get
            {
                if (ContentCount > 0)
                    return ContentOK * 100 / ContentCount;
                return 0;
            }
        }


        public int AssignmentCount { get; set; }
        /// <summary>
        /// Follows the same rule as ContentPercent but reads AssignmentOK, which is declared below
        /// this property. For example, 1 of 4 gives 25.
        /// </summary>
        public int AssignmentPercent
        {
            get
            {
                if (AssignmentCount > 0)
                    return AssignmentOK * 100 / AssignmentCount;
                return 0;
            }
        }
        public int AssignmentOK { get; set; }

        public int ExamCount { get; set; }
        public int ExamOK { get; set; }
        /// <summary>
        /// Follows the same rule for exams: an ExamCount of 0 gives 0, and 7 of 8 gives 87.
        /// </summary>
        public int ExamPercent
        {
            get
            {
                if (ExamCount > 0)
                    return ExamOK * 100 / ExamCount;
                return 0;
            }
        }

        public int VClassCount { get; set; }
        public int VClassOK { get; set; }
        /// <summary>
        /// Follows the same truncating rule for the VClass counts.
        /// </summary>
        public int VClassPercent
        {
            get
            {
                if (VClassCount > 0)
                    return VClassOK * 100 / VClassCount;
                return 0;
            }
        }

        /// <summary>
        /// Unlike the other percentages, this one is stored, so it holds whatever the caller set
        /// and is never recomputed from any count.
        /// </summary>
        public int EnrollPercent { get; set; }

        #endregion

        
        #region Unit
        /// <summary>
        /// Ünite Bilgileri
        /// </summary>
        public string UnitName { get; set; }
        public string TermTheme { get; set; }
        public int UnitId { get; set; }

        #endregion

        public string Code { get; set; }
        public int? EnrollmentId { get; set; }
        public DateTime? DateStart { get; set; }

        public DateTime? DateEnd { get; set; }

        public int Status { get; set; }

        public bool Canceled { get; set; }
        public bool Completed { get; set; }
        /// <summary>
        /// EnrollDate is not nullable, so an unset value is DateTime.MinValue, while DateStart and
        /// DateEnd can be null.
        /// </summary>
        public DateTime EnrollDate { get; set; }
        public decimal Score { get; set; }
        public bool Control { get; set; }
        public string ScheduleNames { get; set; }
    }
}
