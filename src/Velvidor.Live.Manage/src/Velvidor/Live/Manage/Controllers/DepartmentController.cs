/*
 * Lists the current company's departments. Index renders the page with Enabled set to true, and
 * the POST IndexData returns the table data for that page.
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
    public class DepartmentController : BaseController<DepartmentController>
    {
        public DepartmentController(Velvidor.Services.WebServices<DepartmentController> services, LiveDb db) : base(services, db) { }
        public IActionResult Index(DepartmentIndex model)
        {
            model.Enabled = true;
            return View(model);
        }

        [HttpPost]
        public IActionResult IndexData(DepartmentIndex model)
        {
            IQueryable<Department> queryable = Db.Department.Where(t => t.CompanyId == CompanyId);
            // The count is taken before the name search, so the total covers every department of
            // the company while the query passed on may be narrower. A null or empty SearchBox
            // adds no filter.
            var totalCount = queryable.Count();
            if (!string.IsNullOrEmpty(model.SearchBox))
                queryable = queryable.Where(e => e.DepartmentName.Contains(model.SearchBox));
            return this
                .ToTable<Department, DepartmentView>(queryable, model, totalCount, true).ToResult();
        }
    }
}
