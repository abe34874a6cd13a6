/*
 * Has the same fields as CourseView and is used for group entries. Its Groups property is a
 * sequence of GroupItem, so items can nest inside each other. The four percentages are recomputed
 * from their count pairs on each read, while EnrollPercent is stored as given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus.Models;
using Velvidor.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.Models
{
    
    public class GroupItem
    {
        #region Course

        public int? GroupId { get; set; }
        public int? CourseId { get; set; }
        public string CourseName { get; set; }

        /// <summary>
        /// Refers back to its own type. A null value means no child items are attached.
        /// </summary>
        public IEnumerable<GroupItem> Groups { get; set; }
        public string GroupName { get; set; }

        public int ContentCount { get; set; }
        public int ContentOK { get; set; }
        /// <summary>
        /// Gives an integer percentage and multiplies before dividing, so 1 of 3 gives 33. It
        /// returns 0 when ContentCount is 0 or negative, which avoids dividing by zero.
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
        /// Uses the same computation on AssignmentOK and AssignmentCount; for example, 3 of 4 gives
        /// 75.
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
        /// Uses the same computation for exams: 0 of 5 gives 0, and so does any ExamCount of 0.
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
        /// Uses the same truncating computation for the VClass counts.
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
        /// Not nullable, so it is DateTime.MinValue unless assigned.
        /// </summary>
        public DateTime EnrollDate { get; set; }
        public decimal Score { get; set; }
        public bool Control { get; set; }
        public string ScheduleNames { get; set; }
    }
}
