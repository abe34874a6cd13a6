/*
 * Renders the signed-in student's courses that are in progress for a dashboard widget. In Html
 * mode it joins the student's enrollments to their groups. It keeps enabled courses of the current
 * company whose group has started and whose enrollment is not canceled. Each row, with its
 * progress counters, becomes a CourseView, and the rows also yield the unit list. Any other mode
 * skips the database and renders the Scripts view with an empty model.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.EntityFrameworkCore;

using Velvidor.Data;
using Velvidor.Services;
using Velvidor.Models;
using Velvidor.Services.Dashboard;
using Velvidor.Campus.Student.Models;
using Velvidor.Campus.Student.ViewModels;
using Velvidor.Platform.Components;

namespace Velvidor.Campus.Student.Components
{
    /// <summary>
    /// Uses the CompanyId and UserId exposed by its base component to scope the query to the
    /// current tenant and user.
    /// </summary>
    public class CourseList: TComponent
    {
        private TDb Db;
        public CourseList(ComponentServices services, TDb db) : base(services)
        {
            Db = db;
        }

        public async Task<IViewComponentResult> InvokeAsync(WidgetView w)
        {
            var m = new CourseIndex();

            // The comparison is exact and case-sensitive, so "html" or any other value falls
            // through to the Scripts branch.
            if (w.Mode=="Html")
            {

                // The inner join on GroupId drops enrollments with no matching group, and ToList
                // runs the query synchronously. The filter keeps only Started groups, so ordering
                // by status leaves the order unchanged and rows end up sorted by course code, then
                // group name.
                m.Items = Db.Enrollment
                                .Join(Db.Group,
                                e => e.GroupId,
                                g => g.GroupId,
                                (e,g) => new {e,g})
                                .Where(
                                t => t.g.Course.CompanyId == CompanyId &&
                                t.e.Course.Enable.Value &&
                                (t.g.Status == (int)GroupState.Started && t.e.UserId == UserId && !t.e.Canceled)
                                )
                                .OrderBy(a => a.g.Status).ThenBy(a => a.g.Course.Code).ThenBy(a => a.g.Name).Select(s => new CourseView
                                {
                                    UnitId = s.g.Course.UnitId,
                                    UnitName = s.g.Course.Unit.UnitName,

                                    CourseId = s.g.Course.CourseId,
                                    Code = s.g.Course.Code,
                                    CourseName = s.g.Course.Name,

                                    GroupId = s.g.GroupId,
                                    GroupName = s.g.Name,
                                    DateStart = s.g.Term.StartDate,
                                    DateEnd = s.g.Term.EndDate,

                                    Status = s.g.Status,


                                    
                                    AssignmentCount = s.e.EnrollmentStats.AssignmentCount,
                                    AssignmentOK = s.e.EnrollmentStats.AssignmentOK,
                                    ExamCount = s.e.EnrollmentStats.ExamCount,
                                    ExamOK = s.e.EnrollmentStats.ExamOK,
                                    VClassCount = s.e.EnrollmentStats.VClassCount,
                                    VClassOK = s.e.EnrollmentStats.VClassOK,
                                    ContentCount = s.e.EnrollmentStats.ContentCount,
                                    ContentOK = s.e.EnrollmentStats.ContentOK,
                                    EnrollPercent = s.e.EnrollmentStats.EnrollPercent,


                                    
                                    EnrollmentId = s.e.EnrollmentId,
                                    Completed = s.e.Completed,
                                    Canceled = s.e.Canceled,
                                    Score = s.e.Score,
                                    Control = s.e.Control,
                                    EnrollDate = s.e.EnrollDate,
                                    ScheduleNames = s.g.GroupStats.ScheduleNames
                                }).ToList();

                    // Built from the rows already loaded, one entry per row. A unit with three
                    // courses appears three times, and the list is empty when the student has no
                    // started courses.
                    m.Units = m.Items.Select(s => new UnitCore { UnitId = s.UnitId, UnitName = s.UnitName }).ToList();
                    return await Task.FromResult(View(m));
            }
            else
            {
                // The model is an untouched CourseIndex, so this view receives no course rows.
                return await Task.FromResult(View("Scripts", m));
            }
            
        }
    }
}
