/*
 * Row for teacher assignment lists, filled by the GroupTeacher mapping. Its TColumn paths give the
 * navigation used to sort by term, group, course and user fields.
 */
using System;
using Velvidor.Data;

namespace Velvidor.Campus
{
    public class TeacherView
    {
        [TColumn(SortProperty = nameof(Data.Group) + "." + nameof(Data.Group.Term) + "." + nameof(Data.Term.Name))]
        public string TermName { get; set; }

        public int CourseId { get; set; }

        public int GroupId { get; set; }

        public int UserId { get; set; }

        public int TeacherId { get; set; }

        [TColumn(SortProperty = "Group." + nameof(Data.Group.Name))]
        public string GroupName { get; set; }

        [TColumn(SortProperty = nameof(Data.Group) + "." + nameof(Data.Group.Course) + "." + nameof(Data.Course.Name))]
        public virtual string CourseName { get; set; }

        [TColumn(SortProperty = nameof(User) + "." + nameof(User.UName))]
        public string UName { get; set; }

        [TColumn(SortProperty = nameof(User) + "." + nameof(User.Name))]
        public string Name { get; set; }

        [TColumn(SortProperty = nameof(User) + "." + nameof(User.Surname))]
        public string Surname { get; set; }

        public bool Coordinator { get; set; }

        public DateTime CDate { get; set; }

        [TColumn(SortProperty = nameof(User) + "." + nameof(User.Name))]
        public string PhotoUrl { get; set; }

        public int? Score { get; set; }

        /// <summary>
        /// Text colour for the score, computed on each read by PercentColors.ToPColorText. Score is
        /// nullable, so rows without a score also pass through that call.
        /// </summary>
        public string ScoreColor { get => PercentColors.ToPColorText(Score); }

    }
}
