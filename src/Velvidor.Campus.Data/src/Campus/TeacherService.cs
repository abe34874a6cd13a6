/*
 * Tenant-scoped operations on teacher assignments: adding a teacher to a course group by user id
 * or by username, toggling the coordinator flag, and deleting an assignment. Each query filters by
 * CompanyId, so rows of another company come back as not found. Each method catches exceptions,
 * logs them and returns a failed TResult with a Turkish message, so callers never see a thrown
 * error.
 */
using Velvidor.Services;
using Velvidor.Data;
using System;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace Velvidor.Campus
{
    public class TeacherService : DataService<TeacherService>, ITenantService
    {
        public TeacherService(TenantServices<TeacherService> services, TDb db) : base(services, db)
        {
        }

        /// <summary>
        /// Assigns an existing user to a course group as a non-coordinator with score 0. Checks run
        /// in order: all ids positive, no existing assignment, user in this company, then course
        /// and group in this company. The first failing check sets its message and ends the call.
        /// </summary>
        public TResult Add(int TCourseId, int TGroupId, int TUserId, System.Security.Claims.ClaimsPrincipal user)
        {
            var re = new TResult();
            try
            {
                if (TCourseId > 0 && TGroupId > 0 && TUserId > 0)
                {
                    // The duplicate test matches all three ids, so one user may teach several
                    // groups. Repeating a call with the same ids returns the "already registered"
                    // message and writes nothing.
                    var t = Db.GroupTeacher.FirstOrDefault(t => t.User.CompanyId == CompanyId && t.CourseId == TCourseId && t.UserId == TUserId && t.GroupId == TGroupId);
                    if (t == null)
                    {
                        if (!Db.User.Any(u => u.Id == TUserId && u.CompanyId == CompanyId))
                        {
                            re.Set(false, "Eğitmen bulunamadı !");
                            return re;
                        }
                        // A missing course and a missing group give the same message, so the
                        // result does not say which one failed.
                        if (!Db.Course.Any(c => c.CourseId == TCourseId && c.CompanyId == CompanyId) || !Db.Group.Any(g => g.GroupId == TGroupId && g.CompanyId == CompanyId))
                        {
                            re.Set(false, "Şube bulunamadı !");
                            return re;
                        }
                        t = new GroupTeacher()
                        {
                            CourseId = TCourseId,
                            UserId = TUserId,
                            GroupId = TGroupId,
                            Coordinator = false,
                            Score = 0
                        };
                        Db.GroupTeacher.Add(t);
                        // The row is written here. If saving throws, the catch below logs the
                        // error and returns it through SetError.
                        Db.SaveChanges();

                        re.Set(true, "Eğitmen kaydı eklendi");
                    }
                    else
                    {
                        re.Set(false, "Eğitmen zaten kayıtlı !");
                    }
                }
                else
                {
                    re.Set(false, "Paremetreler eksik !");
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "TeacherService.Add.Error");
                re.SetError(ex);
            }
            return re;
        }

        /// <summary>
        /// Same flow as the id-based overload, but the teacher is found by UName within the company
        /// and must hold role 3. On success Data holds the new TeacherId; on every failure it stays
        /// null.
        /// </summary>
        public TResult<int?> Add(int TCourseId, int TGroupId, string UName, System.Security.Claims.ClaimsPrincipal user)
        {
            var re = new TResult<int?>();
            try
            {
                if (TCourseId > 0 && TGroupId > 0 && !string.IsNullOrEmpty(UName))
                {
                    // When no user of this company has this name and role, the result is "not
                    // found" and no course or group check runs.
                    var u = Db.User.FirstOrDefault(t => t.CompanyId == CompanyId && t.UName == UName && t.UserRoles.Any(r => r.RoleId == 3));
                    if (u != null)
                    {
                        var t = Db.GroupTeacher.FirstOrDefault(t => t.User.CompanyId == CompanyId && t.CourseId == TCourseId && t.UserId == u.Id && t.GroupId == TGroupId);
                        if (t == null)
                        {
                            if (!Db.Course.Any(c => c.CourseId == TCourseId && c.CompanyId == CompanyId) || !Db.Group.Any(g => g.GroupId == TGroupId && g.CompanyId == CompanyId))
                            {
                                re.Set(false, "Şube bulunamadı !");
                                return re;
                            }
                            t = new GroupTeacher()
                            {
                                CourseId = TCourseId,
                                UserId = u.Id,
                                GroupId = TGroupId,
                                Coordinator = false,
                                Score = 0
                            };
                            Db.GroupTeacher.Add(t);
                            Db.SaveChanges();
                            // Read after SaveChanges, so a key generated on insert is already
                            // present.
                            re.Data = t.TeacherId;

                            re.Set(true, "Eğitmen kaydı eklendi");
                        }
                        else
                        {
                            re.Set(false, "Eğitmen zaten kayıtlı !");
                        }
                    }
                    else
                    {
                        re.Set(false, "Eğitmen bulunamadı !");
                    }
                }
                else
                {
                    re.Set(false, "Paremetreler eksik !");
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "TeacherService.Add.Error");
                re.SetError(ex);
            }
            return re;
        }

        /// <summary>
        /// Flips one assignment's Coordinator flag, so two calls restore the first value. Data gets
        /// the UserId before saving, so it is still set if saving fails. Errors return a fixed
        /// failure message instead of SetError.
        /// </summary>
        public TResult<int?> Coordinator(int id)
        {
            var re = new TResult<int?>();

            try
            {
                // The company test goes through the assigned user, so an id from another company
                // is reported as not found.
                var t = Db.GroupTeacher.FirstOrDefault(t => t.TeacherId == id && t.User.CompanyId == CompanyId);
                if(t != null)
                {
                    re.Data = t.UserId;
                    t.Coordinator = !t.Coordinator;
                    Db.SaveChanges();

                    re.Set(true, "Eğitmen koordinatör kaydı güncellendi !");
                }
                else
                {
                    re.Set(false, "Kayıt bulunamadı !");
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "TeacherService.Coordinator.Error");
                re.Set(false, "Hata oluştu !");
            }
            return re;
        }

        /// <summary>
        /// Removes one assignment by TeacherId within the company and returns its UserId in Data.
        /// As in Coordinator, Data is already set if SaveChanges throws.
        /// </summary>
        public TResult<int?> Delete(int id)
        {
            var re = new TResult<int?>();
            try
            {
                var t = Db.GroupTeacher.FirstOrDefault(t => t.TeacherId == id && t.User.CompanyId == CompanyId);
                if(t != null)
                {
                    re.Data = t.UserId;
                    Db.GroupTeacher.Remove(t);
                    Db.SaveChanges();

                    re.Set(true, "Eğitmen kaydı silindi !");
                }
                else
                {
                    re.Set(false, "Eğitmen kaydı bulunamadı !");
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "TeacherService.Delete.Error");
                re.Set(false, "Eğitmen kaydı silinemedi !");
            }
            return re;
        }
    }
}
