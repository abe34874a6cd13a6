/*
 * Row for enrollment lists with course, group, term and user fields. Computed properties give
 * formatted date text and an HTML status badge, and TColumn paths map columns to entity paths for
 * sorting.
 */
using System;
using Velvidor;
using Velvidor.Data;

namespace Velvidor.Campus
{
    public class TeacherView2
    {
        [TColumn(SortProperty = nameof(Data.Group) + "." + nameof(Data.Term) + "." + nameof(Data.Term.Name))]
        public string TermName { get; set; }

        public int CourseId { get; set; }

        public int GroupId { get; set; }

        public int UserId { get; set; }

        public int EnrollmentId { get; set; }

        [TColumn(SortProperty = nameof(Data.Group) + "." + nameof(Data.Group.Name))]
        public string GroupName { get; set; }

        [TColumn(SortProperty = nameof(Data.Course) + "." + nameof(Data.Course.Name))]
        public virtual string CourseName { get; set; }

        [TColumn(SortProperty = nameof(User) + "." + nameof(User.UName))]
        public string UName { get; set; }

        [TColumn(SortProperty = nameof(User) + "." + nameof(User.StudentNo))]
        public string StudentNo { get; set; }

        [TColumn(SortProperty = nameof(User) + "." + nameof(User.Name))]
        public string Name { get; set; }

        [TColumn(SortProperty = nameof(User) + "." + nameof(User.Surname))]
        public string Surname { get; set; }

        [TColumn(SortProperty = nameof(User) + "." + nameof(User.Name))]
        public string PhotoUrl { get; set; }

        public bool Canceled { get; set; }

        public DateTime CDate { get; set; }

        /// <summary>
        /// Sorting this text column uses CDate, so rows are ordered by date rather than by the
        /// formatted string.
        /// </summary>
        [TColumn(SortProperty = nameof(CDate))]
        public string CDateFormat { get => CDate.ToFDate(); }

        public bool Control { get; set; }

        public bool Completed { get; set; }

        public int EnrollPercent { get; set; }

        /// <summary>
        /// This column sorts by the enrollment percent only; the cancel, control and completed
        /// flags do not affect the order.
        /// </summary>
        [TColumn(SortProperty = nameof(Data.EnrollmentStats) + "." + nameof(Data.EnrollmentStats.EnrollPercent))]
        public string StatusFormat
        {
            get
            {
                // Flags are checked in priority order: Canceled, Control (test user), Completed,
                // then percent. For example, Canceled with EnrollPercent 100 shows the cancel
                // badge. A percent of 100 or more shows a check icon, 0 shows a dash, and 45 shows
                // a badge reading 45%. Negative values fall to the last branch.
                if (Canceled)
                    return $"<div class='badge border border-danger text-danger ml-1'>İptal</div>";
                else if (Control)
                    return $"<div class='badge border border-warning text-warning'>Test Kullanıcısı</div>";
                else if (Completed)
                    return $"<div class='badge border border-success text-success'>Tamamlandı</div>";
                else if (EnrollPercent >= 100)
                    return $"<i class='fa fa-check text-success'></i>";
                else if (EnrollPercent == 0)
                    return $"<span class='badge border border-default text-default'>-</span>";
                else
                    return $"<span class='badge border border-info text-info'><b>{EnrollPercent}</b>%</span>";
            }
        }

    }
}
