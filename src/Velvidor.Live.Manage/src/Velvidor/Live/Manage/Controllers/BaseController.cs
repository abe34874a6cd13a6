/*
 * Supplies the shared base for the management controllers. It requires the Admin or Manager role,
 * keeps the LiveDb context that each subclass passes in, and fills the cascading dropdowns of a
 * filter model. Every list is limited to the current CompanyId. Each deeper list is built only
 * when the level above it has a selected value.
 */
using Microsoft.AspNetCore.Authorization;
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Manage.ViewModels;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Velvidor.Live.Manage.Controllers
{
    [Authorize(Roles = "Admin,Manager")]
    public abstract class BaseController<TController> : Velvidor.TController<TController> where TController : Microsoft.AspNetCore.Mvc.Controller
    {
        protected readonly LiveDb Db;

        public BaseController(Velvidor.Services.WebServices<TController> services, LiveDb db) : base(services)
        {
            this.Db = db;
        }

        /// <summary>
        /// Unit choices need a selected DepartmentId, and course choices need a selected UnitId.
        /// When a parent is unset, its child list is left as it was on the model.
        /// </summary>
        public void LoadFilters<T>(FilterIndex<T> model)
        {
            model.ServerList = new SelectList(Db.Server.OrderBy(o => o.Order).Where(t => t.CompanyId == CompanyId).ToList(), "ServerId", "Name");
            model.DepartmentList = new SelectList(Db.Department.OrderBy(o => o.DepartmentName).Where(t => t.CompanyId == CompanyId && t.Enable.Value).ToList(), "DepartmentId", nameof(Department.DepartmentName));
            if (model.DepartmentId.HasValue)
            {
                model.UnitList = new SelectList(Db.Unit.OrderBy(o => o.UnitName).Where(t => t.CompanyId == CompanyId && t.DepartmentId == model.DepartmentId && t.Enable.Value).ToList(), "UnitId", nameof(Unit.UnitName));
                if (model.UnitId.HasValue)
                {
                    model.CourseList = new SelectList(Db.Course.OrderBy(o => o.CourseName).Where(t => t.CompanyId == CompanyId && t.UnitId == model.UnitId && t.Enable).ToList(), "CourseId", nameof(Course.CourseName));

                }
            }
        }
    }
}
