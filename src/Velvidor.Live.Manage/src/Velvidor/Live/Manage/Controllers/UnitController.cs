/*
 * Lists the current company's units for admins and managers. Index prepares the page with a
 * name-sorted dropdown of the company's enabled departments. IndexData answers the table's post
 * with units filtered by department and name search, then projected to UnitView.
 */
using Velvidor.Data.DataTable;
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Live.Models;
using Velvidor.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Linq;
using Velvidor.Web.Mvc;

namespace Velvidor.Live.Manage.Controllers
{
    [Authorize(Roles = ("Admin,Manager"))]
    public class UnitController : BaseController<UnitController>
    {
        public UnitController(WebServices<UnitController> services, LiveDb db) : base(services, db)
        {
        }

        public IActionResult Index(UnitIndex model)
        {
            model.Enabled = true;
            model.DepartmentList = new SelectList(Db.Department.OrderBy(o => o.DepartmentName).Where(t => t.CompanyId == CompanyId && t.Enable.Value).ToList(), "DepartmentId", "DepartmentName");
            return View(model);
        }

        [HttpPost]
        public IActionResult IndexData(UnitIndex model)
        {
            var query = Db.Unit.Where(t => t.CompanyId == CompanyId);

            // Taken before the filters, so it is the company's total unit count whatever
            // department or search is chosen.
            var count = query.Count();

            #region filters

            if (model.DepartmentId.HasValue)
                query = query.Where(e => e.DepartmentId == model.DepartmentId.Value);

            if (!string.IsNullOrEmpty(model.SearchBox))
                query = query.Where(e => e.UnitName.Contains(model.SearchBox));

            #endregion

            return query.ToTable<Unit, UnitView>(this, model, count, enabled: true).ToResult();
        }
    }
}
