/*
 * Creates and deletes course groups within the inherited CompanyId. Create copies faculty,
 * department and unit from the owning course so the group stays in that course's hierarchy. Delete
 * only removes a group with no enrollments and no virtual classes, and removes its stats row with
 * it. Both methods catch every exception, log it and return a failed TResult.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Velvidor.Data;
using Velvidor.Models;
using Velvidor.Services;
using Velvidor.Web.TagHelpers;

namespace Velvidor.Campus
{
    public class GroupService : DataService<GroupService>, IGroupService, ITenantService
    {
        public GroupService(TenantServices<GroupService> services, TDb db) : base(services, db)
        {
        }

        public TResult Create(IGroupCreate model)
        {
            TResult q = new();
            try
            {
                // The course must belong to this company; an unknown or foreign CourseId ends in
                // "Eğitim bulunamadı".
                var c = Db.Course.Where(t => t.CompanyId == CompanyId && t.CourseId == model.CourseId).FirstOrDefault();
                if (c != null)
                {
                    // The model's UnitId is not used; the unit always comes from the course.
                    // Published maps to Active status, otherwise New. CUName stores the creator's
                    // id as text.
                    Db.Group.Add(new Group()
                    {
                        CompanyId = CompanyId,
                        FacultyId = c.FacultyId,
                        DepartmentId = c.DepartmentId,
                        UnitId = c.UnitId,
                        CourseId = model.CourseId.Value,
                        Name = model.Name,
                        TermId = model.TermId.Value,
                        Status = (int)(model.Published ? GroupStatus.Active: GroupStatus.New),
                        CDate = DateTime.Now,
                        CUId = UserId.Value,
                        CUName = $"{UserId}"
                    }) ;
                    Db.SaveChanges();
                    q.Set(true, "Şube eklendi");
                }
                else
                {
                    q.Set(false, "Eğitim bulunamadı !");
                }
            }
            catch (Exception exc)
            {
                Logger.LogError(exc, "GroupService.Create.Error");
                q.SetError(exc);
            }
            return q;
        }

        public TResult<int?> Delete(int id)
        {
            TResult<int?> q = new();
            try
            {
                // Both Includes load the navigations the guard below reads, so its enrollment
                // count and stats reflect stored data.
                var s = Db.Group.Include(i => i.GroupStats).Include(i=>i.Enrollment).Where(t => t.CompanyId == CompanyId && t.GroupId == id).FirstOrDefault();
                if (s != null)
                {
                    // Set before the checks, so callers receive the course id even when deletion
                    // is refused.
                    q.Data = s.CourseId;
                    // Canceled enrollments also block deletion, and a missing stats row counts as
                    // zero virtual classes. The same refusal message is returned when only virtual
                    // classes block it.
                    if(s.Enrollment.Count == 0 && (s.GroupStats == null || s.GroupStats.VClassCount == 0))
                    {
                        if(s.GroupStats != null)
                        {
                            Db.GroupStats.Remove(s.GroupStats);
                        }
                        Db.Group.Remove(s);
                        Db.SaveChanges();
                        q.Set(true, "Şube silindi !");
                    }
                    else
                    {
                        q.Set(false, "Şubeye kayıtlı öğrenci olduğu için Şube silinemedi !");
                    }
                }
                else
                {
                    q.Set(false, "Şube bulunamadı !");
                }
            }
            catch (Exception exc)
            {
                Logger.LogError(exc, "GroupService.Delete.Error");
                q.Set(false, "Şube silinemedi !");
            }
            return q;
        }
    }
}
