/*
 * Sends a signed-in user from a virtual class to its details page on the controller named by the
 * class provider's key. Enroll finds the user's VClassEnroll row for the class and course
 * enrollment. On first entry it creates a VClassEnrollment, then redirects to that controller's
 * Details action. Details without a provider key looks the key up through the enrollment's class
 * provider, then redirects the same way.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Velvidor.App.Campus;
using Velvidor.Campus.Student.Models;
using Velvidor.Data;
using Velvidor.Services;
using Velvidor.Web;

namespace Velvidor.Campus.Student.Controllers
{
    [Authorize(Roles = "Admin,Reseller,Manager,UManager,Supporter,Student")]
    public class VClassController : BaseController<VClassController>
    {
        public VClassController(WebServices<VClassController> services, TDb db, ITenancyOptions<ModuleOptions> modules) : base(services, db, modules) { }

        public IActionResult Index()
        {
            return this.RedirectIndex("Home");
        }
        public IActionResult Enroll(int id, int ceid)
        {
            // Matching on UserId limits the lookup to the caller's own rows, so another user's ids
            // lead to the not-found branch.
            var e = base.Db.VClassEnroll.Where(v => v.VClassId == id && v.CEnrollmentId == ceid && v.UserId == UserId).FirstOrDefault();
            if (e != null)
            {
                // A missing EnrollmentId means no VClassEnrollment exists yet; the new record
                // starts with zero counters and both attendance times set to now.
                if (!e.EnrollmentId.HasValue)
                {
                    var m = new VClassEnrollment()
                    {
                        CourseId = e.CourseId,
                        GroupId = e.GroupId,
                        UserId = UserId.Value,
                        VClassId = e.VClassId,
                        CEId = e.CEnrollmentId,
                        AttFirst = DateTime.Now,
                        AttLast = DateTime.Now,
                        LiveCount = 0,
                        ReplayCount = 0,
                        Status = 0,
                        Duration = 0,
                        DurationCam = 0,
                        DurationMic = 0,
                        UniqueKey = Guid.NewGuid(),
                    };
                    Db.VClassEnrollment.Add(m);
                    Db.SaveChanges();
                    // m.EnrollmentId is not set in the initializer, so it is read only after
                    // SaveChanges.
                    return RedirectToAction("Details", e.PKey, new { id = m.EnrollmentId });
                }
                else
                {
                    return RedirectToAction("Details", e.PKey, new { id = e.EnrollmentId });
                }
            }
            else
            {
                this.RecordNotFound();
                return this.RedirectIndex("Home");
            }
        }
        public ActionResult Details(int id, string p = null)
        {
            if (p is null)
            {
                // Only rows owned by the user whose class is not deleted and has Publish equal to
                // 1 match; anything else shows the error.
                var data = Db.VClassEnrollment.Where(ve => ve.EnrollmentId == id && ve.UserId == UserId && !ve.VClass.Deleted && ve.VClass.Publish == 1)
                    .Select(ve => new { ve.EnrollmentId, ve.VClass.Provider.PKey }).FirstOrDefault();
                if (data != null)
                {
                    return RedirectToAction("Details", data.PKey, new { id = data.EnrollmentId });
                }
                this.Error("Sanal sınıf bulunamadı !", "Hata Oluştu");
                return this.RedirectIndex("Home");
            }
            else
            {
                // A supplied p is used directly as the controller name, without a database query.
                return RedirectToAction("Details", p, new { id = id });
            }
        }
    }
}
