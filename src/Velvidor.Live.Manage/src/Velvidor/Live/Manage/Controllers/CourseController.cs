/*
 * Serves the course management page and the POST endpoint that feeds its table. Index prepares the
 * filter form. IndexData builds a course query scoped to the company, narrows it by the form's
 * department, unit and search text, and then hands it to ToTable for shaping.
 */
using Microsoft.AspNetCore.Mvc;
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Live.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Velvidor.Live.Manage.Controllers
{
    [Authorize(Roles = "Admin,Manager")]
    public class CourseController : BaseController<CourseController>
    {
        public CourseController(Velvidor.Services.WebServices<CourseController> services, LiveDb db) : base(services, db) { }
        public IActionResult Index(CourseIndex model)
        {
            // Index sets Enabled to true before rendering, whatever the request sent. The unit
            // list is filled only when a department is already chosen.
            model.Enabled = true;
            model.DepartmentList = new SelectList(Db.Department.OrderBy(o => o.DepartmentName).Where(t => t.CompanyId == CompanyId && t.Enable.Value).ToList(), "DepartmentId", nameof(Department.DepartmentName));
            if (model.DepartmentId.HasValue) model.UnitList = new SelectList(Db.Unit.OrderBy(o => o.UnitName).Where(t => t.CompanyId == CompanyId && t.DepartmentId == model.DepartmentId && t.Enable.Value).ToList(), "UnitId", nameof(Unit.UnitName));
            return View(model);
        }

        [HttpPost]
        public IActionResult IndexData(CourseIndex model)
        {
            IQueryable<Course> queryable = Db.Course.Where(t => t.CompanyId == CompanyId);
            // The total is counted before any filter is applied, so it is the company's whole
            // course count. ToTable receives this total together with the narrowed query.
            var totalCount = queryable.Count();
            if (model.DepartmentId.HasValue)
                queryable = queryable.Where(e => e.DepartmentId == model.DepartmentId.Value);
            if (model.UnitId.HasValue)
                queryable = queryable.Where(e => e.UnitId == model.UnitId.Value);
            if (!string.IsNullOrEmpty(model.SearchBox))
                queryable = queryable.Where(e => e.CourseName.Contains(model.SearchBox));
            return this
                .ToTable<Course, CourseView>(queryable, model, totalCount, true).ToResult();
        }
    }
}
