/*
 * Meeting list page for admins and managers. Index prepares the filter form and a status
 * drop-down. The page then posts its filters to IndexData, which builds one query over the current
 * company's meetings and narrows it step by step. It hands the query to the shared ToTable helper
 * together with an unfiltered total.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Velvidor.Data;
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Live.Models;
using Velvidor.Services;

namespace Velvidor.Live.Manage.Controllers;

[Authorize(Roles = "Admin,Manager")]
public class MeetingController : BaseController<MeetingController>
{
    protected readonly TDb TDb;
    public MeetingController(WebServices<MeetingController> services, LiveDb db, TDb tdb) : base(services, db)
    {
        TDb = tdb;
    }

    public IActionResult Index(MeetingIndex model)
    {
        model.Enabled = true;
        LoadFilters(model);

        // Status
        model.StatusList = new SelectList(TDb.InfoItem.Where(t=>t.InfoId == 3).ToList(), "ItemKey", "Value");

        return View(model);
    }

    [HttpPost]
    public IActionResult IndexData(MeetingIndex model)
    {
        // Deleted meetings pass this first filter only when status 9 is requested; every other
        // status sees live rows alone.
        var predicate = Db.Meeting.Where(t => (t.Deleted == false || model.Status == 9) && t.CompanyId == CompanyId);

        // Counted before the server, department, unit, course, search and status filters, so this
        // is the company's total, not the filtered count.
        int totalResultsCount = predicate.Count();

        if (model.ServerId != null) predicate = predicate.Where(t => t.ServerId == model.ServerId.Value);
        if (model.DepartmentId != null) predicate = predicate.Where(t => t.DepartmentId == model.DepartmentId.Value);
        if (model.UnitId != null) predicate = predicate.Where(t => t.UnitId == model.UnitId.Value);
        if (model.CourseId != null) predicate = predicate.Where(t => t.CourseId == model.CourseId.Value);

        if (!string.IsNullOrEmpty(model.SearchBox))
        {
            // Matches text in either the meeting name or its course's name.
            predicate = predicate.Where(e => e.MeetingName.Contains(model.SearchBox) 
                                             || e.Course.CourseName.Contains(model.SearchBox));
        }

        // Status

        if (model.Status != null)
        {
            if (model.Status == 9) predicate = predicate.Where(t => t.Deleted);
            else if (model.Status == 0) predicate = predicate.Where(t => t.StartDate > DateTime.Now);
            else if (model.Status == 1) predicate = predicate.Where(t => t.StartDate <= DateTime.Now && t.StartDate.AddMinutes(t.Duration) > DateTime.Now);
            else if (model.Status == 4) predicate = predicate.Where(t => t.Status == 4
                                                                         || (t.Status == 0 && t.StartDate.AddMinutes(t.Duration) < DateTime.Now));
            else predicate = predicate.Where(t => t.Status == model.Status);
        }

        return this.ToTable<Meeting, MeetingView>(predicate, model, totalResultsCount, true).ToResult();
    }





}
