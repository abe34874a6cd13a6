/*
 * Shows one of the current user's course enrollments with teachers, units, activities and
 * contents, plus a reduced syllabus page. Both actions first load the enrollment with the same
 * filter: it must belong to the user, must not be canceled, and its course must be enabled. If no
 * row matches, the user is sent home with a not-found notice. Details then adds assignments,
 * exams, contents and virtual classes, each only when the tenant's module flag for it is on. It
 * also fills the grouping and filter choices the view offers.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Campus.Models;
using Velvidor.Campus.Student.Models;
using Velvidor.Campus.Student.Queries;
using Velvidor.Extensions.Multitenancy;
using Velvidor.Platform.Data.Exceptions;
using Velvidor.Services;
using Velvidor.Data;

namespace Velvidor.Campus.Student.Controllers
{
    [Authorize(Roles = "Admin,Reseller,Manager,UManager,Supporter,Student")]
    public class CourseController : BaseController<CourseController>
    {
        /// <summary>
        /// The exam options value is read once in the constructor and passed to every StudentExams
        /// call.
        /// </summary>
        private ExamOptions ExamOptions;
        public CourseController(WebServices<CourseController> services, TDb db, ITenancyOptions<ModuleOptions> modules, ITenancyOptions<ExamOptions> examOptions) : base(services, db, modules) 
        {
            ExamOptions = examOptions.Value;
        }
        public IActionResult Index()
        {
            return RedirectIndex("Home");
        }
        public IActionResult Details(int id)
        {
            // FirstOrDefault yields null when the id belongs to another user, is canceled or
            // points to a disabled course, and that leads to the redirect below.
            var course = Db.Enrollment
                .Where(t => t.Course.Enable.Value && !t.Canceled && t.EnrollmentId == id && t.UserId == UserId)
                .Select(t => new ViewModels.CourseDetails
                {
                    Code = t.Group.Course.Code,
                    CourseId = t.Group.CourseId,
                    CourseName = t.Group.Course.Name,
                    ScheduleNames = t.Group.GroupStats.ScheduleNames,
                    GroupId = t.GroupId,
                    GroupName = t.Group.Name,
                    EnrollmentId = t.EnrollmentId,
                    CModeId = t.Group.Course.CModeId,
                    WeekStart = t.Group.Term.Week.WeekStart,
                    WeekEnd = t.Group.Term.Week.WeekEnd,
                    SyllabusData = t.Course.Syllabus
                }).FirstOrDefault();
            if (course != null)
            {
var teachers = Db.GroupTeacher
                    .Where(g => g.GroupId == course.GroupId)
                    .Select(t => new ViewModels.GTeacher
                    {
                        TeacherId = t.TeacherId,
                        UserId = t.UserId,
                        Name = t.User.Name,
                        Surname = t.User.Surname
                    }).ToList();
                course.Teachers = teachers;
                // All containers of the course are kept for the view. The one with the latest
                // DateStart becomes ContainerId, and ContainerId stays unset when the course has
                // none.
                var containers = Db.Container.Where(c => c.CourseId == course.CourseId).ToList();
                course.Containers = containers;
                var container = containers.OrderBy(t => t.DateStart).LastOrDefault();
                if (container != null)
                {
                    course.ContainerId = container.ContainerId;
                }
                // Starts empty, so the view gets an empty list when both the assignment and exam
                // modules are off.
                course.Activities = new List<Models.StudentActivity>();
                if (Modules.AssignmentEnable)
                {
                    course.Activities.AddRange(AssignmentQuery.StudentAssignments(Db, UserId.Value, id, course.CourseId.Value, course.GroupId.Value));
                }
                if (Modules.ExamEnable)
                {
                    course.Activities.AddRange(ExamQuery.StudentExams(Db, UserId.Value, id, course.CourseId.Value, course.GroupId.Value, ExamOptions, this.IP()));
                }
                // Content items and virtual classes share one list, both limited by the group's
                // term WeekEnd.
                course.Contents = new List<Models.StudentContent>();
                if (Modules.ContentEnable)
                {
                    course.Contents.AddRange(ContentQuery.StudentContents(Db, UserId.Value, id, course.CourseId.Value, course.GroupId.Value, course.WeekEnd));
                }
                if (Modules.VClassEnable)
                {
                    course.Contents.AddRange(VClassQuery.StudentVClass(Db, UserId.Value, id, course.CourseId.Value, course.GroupId.Value, course.WeekEnd));
                }
                // Weekly grouping (value 1) is the default among the three choices.
                course.Grouping = 1;
                course.GroupingList = new List<ViewModels.LItem>();
                course.GroupingList.Add(new ViewModels.LItem
                {
                    Value = 1,
                    Text = "Haftalara Göre"
                });
                course.GroupingList.Add(new ViewModels.LItem
                {
                    Value = 2,
                    Text = "Ünitelere Göre"
                });
                course.GroupingList.Add(new ViewModels.LItem
                {
                    Value = 3,
                    Text = "Türlere Göre"
                });
                // Filter 1 matches the one item marked Selected.
                course.Filter = 1;
                course.FilterList = new List<ViewModels.LItem>();
                course.FilterList.Add(new ViewModels.LItem
                {
                    Value = 1,
                    Text = "Tüm İçerikler",
                    Selected = true
                });
                course.FilterList.Add(new ViewModels.LItem
                {
                    Value = 2,
                    Text = "Sanal Sınıf",
                    Selected = false
                });
                course.FilterList.Add(new ViewModels.LItem
                {
                    Value = 3,
                    Text = "Video",
                });
                course.FilterList.Add(new ViewModels.LItem
                {
                    Value = 4,
                    Text = "Doküman",
                });

                // Only course code MST22 turns on WeekOrder.
                if (course.Code == "MST22") course.WeekOrder = true;
                return View(course);
            }
            RecordNotFound();
            return RedirectIndex("Home");
        }

        /// <summary>
        /// Uses the same enrollment filter as Details but loads only header fields and teachers,
        /// without activities or contents.
        /// </summary>
        public IActionResult Syllabus(int id)
        {
            var course = Db.Enrollment
                .Where(t => t.Course.Enable.Value && !t.Canceled && t.EnrollmentId == id && t.UserId == UserId)
                .Select(t => new ViewModels.Syllabus
                {
                    Code = t.Group.Course.Code,
                    CourseId = t.Group.CourseId,
                    CourseName = t.Group.Course.Name,
                    ScheduleNames = t.Group.GroupStats.ScheduleNames,
                    GroupId = t.GroupId,
                    GroupName = t.Group.Name,
                    EnrollmentId = t.EnrollmentId,
                    WeekStart = t.Group.Term.Week.WeekStart,
                    WeekEnd = t.Group.Term.Week.WeekEnd,
                    SyllabusData = t.Course.Syllabus
                }).FirstOrDefault();
            if (course != null)
            {
                // Teachers
                var teachers = Db.GroupTeacher
                      .Where(g => g.GroupId == course.GroupId)
                      .Select(t => new ViewModels.GTeacher
                      {
                          TeacherId = t.TeacherId,
                          UserId = t.UserId,
                          Name = t.User.Name,
                          Surname = t.User.Surname
                      }).ToList();
                course.Teachers = teachers;
                return View(course);
            }
            RecordNotFound();
            return RedirectIndex("Home");
        }
    }
}
