/*
 * Enrolls users into course groups and toggles the cancel flag on existing enrollments, always
 * scoped to the inherited CompanyId. Both Add overloads first use GroupExists to confirm the group
 * belongs to the course in this company. They then find the user and look for an enrollment with
 * the same user and group: if there is none, a row is created; a canceled one is revived; an
 * active one is refused. Cancel and Return flip the same flag and hand back the user id. Every
 * method catches all exceptions, logs them and returns a failed TResult instead of throwing.
 */
using System.Security.Claims;
using Microsoft.Extensions.Logging;
using Velvidor.Data;
using Velvidor.Models;
using Velvidor.Services;
using Velvidor.Web.TagHelpers;

namespace Velvidor.Campus
{
    public class EnrollmentService : DataService<EnrollmentService>, ITenantService
    {

        public EnrollmentService(TenantServices<EnrollmentService> services, TDb db) : base(services, db)
        {
        }
        /// <summary>
        /// Resolves the user by UName inside the company. FirstOrDefault has no ordering, so
        /// duplicate names in one company resolve to whichever row the database returns first.
        /// </summary>
        public TResult Add(int ECourseId, int EGroupId, string UName, ClaimsPrincipal user)
        {
            TResult q = new();
            try
            {
                if (!GroupExists(ECourseId, EGroupId))
                {
                    q.Set(false, "Şube bulunamadı !");
                    return q;
                }
                var u = Db.User.Where(t => t.CompanyId == CompanyId && t.UName == UName).FirstOrDefault();
                if (u != null)
                {
                    // Enrollment is filtered by tenant through its User navigation. The duplicate
                    // check uses only user and group, not course.
                    var s = Db.Enrollment.Where(t => t.User.CompanyId == CompanyId && t.UserId == u.Id && t.GroupId == EGroupId).FirstOrDefault();
                    if (s == null)
                    {
                        // A new enrollment starts active and uncanceled, with zero price, payment
                        // and score. It is stamped with the current local time and the acting
                        // user's id.
                        Db.Enrollment.Add(new Enrollment()
                        {
                            CourseId = ECourseId,
                            UserId = u.Id,
                            GroupId = EGroupId,
                            Changed = false,
                            Completed = false,
                            Control = false,
                            Active = true,
                            Canceled = false,
                            PaymentConfirm = false,
                            CDate = DateTime.Now,
                            CUId = user.UserId2().Value,
                            EnrollDate = DateTime.Now,
                            Price = 0,
                            Payment = 0,
                            Score = 0
                        });
                        Db.SaveChanges();
                        q.Set(true, "Öğrenci kaydı eklendi");
                    }
                    else if (s.Canceled)
                    {
                        // Revival only clears Canceled. EnrollDate, CDate and CUId keep their
                        // earlier values.
                        s.Canceled = false;
                        Db.SaveChanges();
                        q.Set(true, "Öğrenci kaydı geri alındı");
                    }
                    else
                    {
                        q.Set(false, "Öğrenci kaydı zaten var !");
                    }
                }
                else
                {
                    q.Set(false, "Öğrenci kaydı bulunamadı !");
                }
            } catch (Exception exc)
            {
                // Any exception, including one from SaveChanges, is logged under a fixed event
                // text and turned into a failed result. Callers must check the result rather than
                // catch exceptions.
                Logger.LogError(exc, "enrollment.add.error");
                q.Set(false, "Öğrenci kaydı eklenirken hata oluştu, lütfen daha sonra tekrar deneyin !");
            }
            return q;
        }
        /// <summary>
        /// Same flow as the UName overload, but it takes the user id directly and checks it with
        /// Any instead of loading the user.
        /// </summary>
        public TResult Add(int ECourseId, int EGroupId,int EUserId, ClaimsPrincipal user)
        {
            TResult q = new();
            try
            {
                if (!GroupExists(ECourseId, EGroupId))
                {
                    q.Set(false, "Şube bulunamadı !");
                    return q;
                }
                // The new Enrollment row is built from EUserId alone, so this check is what ties
                // the user to the current company.
                if (!Db.User.Any(t => t.CompanyId == CompanyId && t.Id == EUserId))
                {
                    q.Set(false, "Öğrenci kaydı bulunamadı !");
                    return q;
                }
                var s = Db.Enrollment.Where(t => t.User.CompanyId == CompanyId && t.UserId == EUserId && t.GroupId == EGroupId).FirstOrDefault();
                if (s == null)
                {
                    Db.Enrollment.Add(new Enrollment()
                    {
                        CourseId = ECourseId,
                        UserId = EUserId,
                        GroupId = EGroupId,
                        Changed = false,
                        Completed = false,
                        Control = false,
                        Active = true,
                        Canceled = false,
                        PaymentConfirm = false,
                        CDate = DateTime.Now,
                        CUId = user.UserId2().Value,
                        EnrollDate = DateTime.Now,
                        Price = 0,
                        Payment = 0,
                        Score = 0
                    });
                    Db.SaveChanges();
                    q.Set(true, "Öğrenci kaydı eklendi");
                }
                else if (s.Canceled)
                {
                    s.Canceled = false;
                    Db.SaveChanges();
                    q.Set(true, "Öğrenci kaydı geri alındı");
                }
                else
                {
                    // Reached when an active enrollment already exists; nothing changes and
                    // failure is returned.
                    q.Set(false, "Öğrenci kaydı bulunamadı !");
                }

            }
            catch (Exception exc)
            {
                Logger.LogError(exc, "enrollment.add.error");
                q.Set(false, "Öğrenci kaydı eklenirken hata oluştu, lütfen daha sonra tekrar deneyin !");
            }
            return q;
        }

        /// <summary>
        /// True only when a group with this id exists in the current company and is attached to the
        /// given course. A valid group id paired with a different course counts as missing.
        /// </summary>
        private bool GroupExists(int courseId, int groupId)
        {
            return Db.Group.Any(t => t.CompanyId == CompanyId && t.GroupId == groupId && t.CourseId == courseId);
        }

        /// <summary>
        /// Marks an enrollment canceled by id within the company. Canceling one that is already
        /// canceled still saves and reports success.
        /// </summary>
        public TResult<int?> Cancel(int id)
        {
            TResult<int?> q = new ();
            try
            {
                var s = Db.Enrollment.Where(t=>t.EnrollmentId == id && t.User.CompanyId == CompanyId).FirstOrDefault();
                if (s != null)
                {
                    // Data is set before saving, so a failed save still returns the user id
                    // alongside the failure.
                    q.Data = s.UserId;
                    s.Canceled = true;
                    Db.SaveChanges();
                    q.Set(true, "Öğrenci kaydı iptal edildi !");
                }
                else
                {
                    q.Set(false,"Öğrenci kaydı bulunamadı !");
                }
            }
            catch (Exception exc)
            {
                Logger.LogError(exc, "enrollment.cancel.error");
                q.Set(false, "Öğrenci kaydı iptal edilirken hata oluştu, lütfen daha sonra tekrar deneyin !");
            }
            return q;
        }

        /// <summary>
        /// Mirrors Cancel: it clears the flag and returns the user id, and it succeeds even when
        /// the enrollment was not canceled.
        /// </summary>
        public TResult<int?> Return(int id)
        {
            TResult<int?> q = new();
            try
            {
                var s = Db.Enrollment.Where(t => t.EnrollmentId == id && t.User.CompanyId == CompanyId).FirstOrDefault();
                if (s != null)
                {
                    q.Data = s.UserId;
                    s.Canceled = false;
                    Db.SaveChanges();
                    q.Set(true, "Öğrenci kaydı  geri alındı!");
                }
                else
                {
                    q.Set(false, "Öğrenci kaydı bulunamadı !");
                }
            }
            catch (Exception exc)
            {
                Logger.LogError(exc, "enrollment.return.error");
                q.Set(false, "Öğrenci kaydı geri alınırken hata oluştu, lütfen daha sonra tekrar deneyin !");
            }
            return q;
        }

    }
}
