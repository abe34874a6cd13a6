/*
 * Row model for enrollment grids. Plain fields come from the enrollment and its user, course,
 * group and term, and computed properties turn dates, scores and progress into display text or
 * HTML. TColumn gives each sortable column the entity path used for ordering, which can differ
 * from the value shown.
 */
using Velvidor.Data;
using Velvidor.Models;
using Velvidor.Web.TagHelpers;

namespace Velvidor.Campus;

public class EnrollmentView
{

    [TColumn(SortProperty = "Group.Term.Name")]
    public string TermName { get; set; }
    public int CourseId { get; set; }
    public int GroupId { get; set; }
    public int UserId { get; set; }
    public int EnrollmentId { get; set; }
    [TColumn(SortProperty = "Group.Name")]
    public string GroupName { get; set; }
    [TColumn(SortProperty = "Course.Name")]
    public virtual string CourseName { get; set; }
    [TColumn(SortProperty = "User.UName")]
    public string UName { get; set; }
    [TColumn(SortProperty = "User.StudentNo")]
    public string StudentNo { get; set; }
    [TColumn(SortProperty = "User.Name")]
    public string Name { get; set; }
    [TColumn(SortProperty = "User.Surname")]
    public string Surname { get; set; }
    /// <summary>
    /// The photo column sorts by the user's first name.
    /// </summary>
    [TColumn(SortProperty = "User.Name")]
    public string PhotoUrl { get; set; }
    public bool Canceled { get; set; }
    public DateTime CDate { get; set; }
    /// <summary>
    /// Displayed as formatted text but sorted on the raw CDate, so ordering is chronological rather
    /// than alphabetical.
    /// </summary>
    [TColumn(SortProperty = "CDate")]
    public string CDateFormat
    {
        get
        {   
             return CDate.ToFDate(false);
        }
    }
    public bool Control { get; set; }
    public bool Completed { get; set; }
    public int EnrollPercent { get; set; }
    public decimal Score { get; set; }
    public string ScoreColor
    {
        get
        {
            return Score.ToPColorText();
        }
    }
    /// <summary>
    /// Checks run in this order: canceled, test user (Control), completed, then progress. 100 or
    /// more shows a check and 0 shows a dash. Any other value, for example 45, gives a badge
    /// coloured by ToPColorText around "&lt;b&gt;45&lt;/b&gt;%". Negative values also land in that
    /// last branch.
    /// </summary>
    [TColumn(SortProperty = "EnrollmentStats.EnrollPercent")]
    public string StatusFormat
    {
        get
        {
            if(Canceled)
            {
                return $"<div class='badge border border-danger text-danger ml-1'>İptal</div>";
            }
            else if (Control)
            {
                return $"<div class='badge border border-warning text-warning'>Test Kullanıcısı</div>";
            }
            else if (Completed)
            {
                return $"<div class='badge border border-success text-success'>Tamamlandı</div>";
            }
            else if (EnrollPercent >= 100)
            {
                return $"<i class='fa fa-check text-success'></i>";
            }
            else if (EnrollPercent == 0)
            {
                return $"<span class='badge border border-default text-default'>-</span>";
            }
            else
            {
                return $"<span class='badge border border-{EnrollPercent.ToPColorText()} text-{EnrollPercent.ToPColorText()}'><b>{EnrollPercent}</b>%</span>";
            }
        }
    }
}
