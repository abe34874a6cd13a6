/*
 * Lists the current company's non-deleted rooms for the Admin and Manager roles. Index prepares
 * the filter page, and IndexData narrows Room rows by optional server, department, unit, course
 * and room-name search before ToTable turns them into RoomView rows.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Models;
using Velvidor.Services;

namespace Velvidor.Live.Manage.Controllers;

[Authorize(Roles = "Admin,Manager")]
public class RoomController : BaseController<RoomController>
{
    public RoomController(WebServices<RoomController> services, LiveDb db) : base(services, db)
    {
    }

    public IActionResult Index(RoomIndex model)
    {
        model.Enabled = true;
        LoadFilters(model);

        return View(model);
    }

    [HttpPost]
    public IActionResult IndexData(RoomIndex model)
    {
        var predicate = Db.Room.Where(t => t.Deleted == false && t.CompanyId == CompanyId);

        // Counted before the optional filters, so the total covers all of the company's
        // non-deleted rooms whatever filters are set.
        int totalResultsCount = predicate.Count();

        if (model.ServerId != null) predicate = predicate.Where(t => t.ServerId == model.ServerId.Value);
        if (model.DepartmentId != null) predicate = predicate.Where(t => t.DepartmentId == model.DepartmentId.Value);
        if (model.UnitId != null) predicate = predicate.Where(t => t.UnitId == model.UnitId.Value);
        if (model.CourseId != null) predicate = predicate.Where(t => t.CourseId == model.CourseId.Value);
        if (!string.IsNullOrEmpty(model.SearchBox)) predicate = predicate.Where(e => e.RoomName.Contains(model.SearchBox));

        return this.ToTable<Room, RoomView>(predicate, model, totalResultsCount, true).ToResult();
    }

   

   



}
