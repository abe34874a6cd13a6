/*
 * Sends a signed-in user to a virtual class session or its recording, or shows why that is not
 * possible. Details loads the user's enrollment and uses the service's time check to hand off to
 * Live during the class or Replay after it. Replay goes through Pack to Register, and both Live
 * and Register get or reuse an attendee URL for the enrollment. The helpers return nothing: they
 * write into the same VClassDetails model and save status changes on the class and the enrollment
 * through Db. Details redirects only when the model ends with a URL and no status message, and
 * otherwise renders the view with the message.
 */
using System;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Velvidor.Campus;
using Velvidor.Campus.Student.ViewModels;
using Velvidor.Data;
using Velvidor.Live.Perculus3;
using Velvidor.Services;

namespace Velvidor.Campus.Student.Controllers
{
    [Authorize(Roles = "Admin,Reseller,Manager,UManager,Supporter,Student")]

    public class Perculus3Controller : BaseController<Perculus3Controller>
    {
        /// <summary>
        /// Read once in the constructor. AlwaysLive lets users join before the scheduled start, and
        /// StudentWait stops a student visit from creating the provider session.
        /// </summary>
        private VClassOptions Options;
        IPerculus3Service Service;

        public Perculus3Controller(WebServices<Perculus3Controller> services, TDb db, IPerculus3Service service, ITenancyOptions<VClassOptions> options, ITenancyOptions<ModuleOptions> modules) : base(services, db, modules)
        {
            Service = service;
            Options = options.Value;
        }

        /// <summary>
        /// id is an enrollment id. The query also requires the enrollment to belong to the current
        /// user, so another user's id finds nothing, just like a deleted or unpublished class.
        /// </summary>
        public ActionResult Details(int id)
        {
            var classEnroll = Db.VClassEnrollment
                                .Include(i => i.VClass)
                                .Include(i => i.Course)
                                .Where(t => t.EnrollmentId == id &&
                                            t.UserId == UserId &&
                                            t.VClass.Deleted == false &&
                                            t.VClass.Publish == 1)
                                .FirstOrDefault();

            if (classEnroll == null)
            {
                return View(new VClassDetails
                {
                    StatusMessage = "Kayıt bulunamadı"
                });
            }

            var vclass = classEnroll.VClass;
            var model = new VClassDetails
            {
                Name = vclass.Name,
                VClassId = vclass.VClassId
            };

            // Status 4 marks a class that was never held. Replay sets it when a finished class has
            // no provider session, so later visits stop here without asking the service.
            if (vclass.Status != 4)
            {
                var gtime = Service.CheckTime(vclass.ProviderId, vclass.StartDate, vclass.Duration);
                // The code treats 1 as after the class, 0 as during it and -1 as before it. Any
                // other value leaves the model with no message and no URL, so the empty view is
                // shown.
                switch ((int)gtime)
                {
                    case 1:
                        Replay(classEnroll, vclass, model);
                        break;
                    case 0:
                        Live(classEnroll, vclass, model);
                        break;
                    case -1:
                        if (Options.AlwaysLive)
                        {
                            Live(classEnroll, vclass, model);
                        }
                        else
                        {
                            model.StatusMessage = "Sanal Sınıf henüz başlamadı ";
                        }

                        break;
                }
            }
            else
            {
                model.StatusMessage = "Sanal Sınıf Yapılmadı !";
            }

            // A failing helper always sets a message, so the redirect only follows a successful
            // join. For example, Register clears the message and sets the decoded URL.
            if (string.IsNullOrEmpty(model.StatusMessage) && !string.IsNullOrEmpty(model.Url))
            {
                return new RedirectResult(model.Url);
            }

            return View(model);
        }


        // vclass bitmiş ise
        public void Replay(VClassEnrollment e, VClass v, VClassDetails model)
        {
            // ImportGuid holds the provider session id. Without it, the class ended and no session
            // was ever created.
            if (v.ImportGuid.HasValue)
            {
                // Statuses 0 and 1 become 2 and go straight on to Pack. The waiting message set
                // here is then replaced by whatever Register sets.
                if (v.Status < 2)
                {
                    v.Status = 2;
                    Db.SaveChanges();

                    // This change is not saved here. It depends on the later SaveChanges calls in
                    // Pack and Register.
                    e.Status = 2;
                    model.StatusMessage = "Sanal Sınıf tamamlandı, sonradan izlemek için paketlenmesi bekleniyor !";
                    Pack(e, v, model);
                }
                else if (v.Status == 2)
                {
                    e.Status = 2;
                    model.StatusMessage = "Sanal Sınıf tamamlandı, sonradan izlenmek üzere paketlenmesi bekleniyor !";
                    Pack(e, v, model);
                }
                else if (v.Status == 3)
                {
                    Register(e, v, model);
                }
                else
                {
                    model.StatusMessage = "Sanal sınıf yapılmadı";
                }

            }
            else
            {
                // Setting status 4 makes Details skip the time check on every later visit.
                v.Status = 4;
                Db.SaveChanges();

                model.StatusMessage = "Sanal sınıf yapılmadı";
            }
        }

        // Canlı
        public void Live(VClassEnrollment e, VClass v, VClassDetails model)
        {
            if (!v.ImportGuid.HasValue)
            {
                if (!Options.StudentWait)
                {
                    var session = Service.SessionCreate(v);
                    if (session.Success)
                    {
                        // new Guid throws a FormatException if session_id is not in GUID form.
                        v.ImportGuid = new Guid(session.Data.session_id);
                        v.Status = 1;
                        Db.Entry(v).State = EntityState.Modified;
                        Db.SaveChanges();

                    }
                    else
                    {
                        model.StatusMessage = "Sanal Sınıf oluşturulamadı !";
                        Log(session, v.ProviderId.ToString(), session.Message);
                    }
                }
                else
                {
                    // Returning early skips attendee registration because no session exists yet.
                    model.StatusMessage = "Yetkili bekleniyor !";
                    return;
                }
            }

            // This is checked again because the branch above may have just filled it in. If
            // creation failed it is still empty, and the message below replaces the one set there.
            if (v.ImportGuid.HasValue)
            {
                // A null Code means the user has not yet registered with the provider for this
                // session. Registration happens once, and the stored URL is reused afterwards.
                if (e.Code == null)
                {
                    // UserId.Value throws if there is no current user id. Name and surname come
                    // from the database, and the email comes from the user's claims.
                    var user = Db.User.Where(t => t.Id == UserId.Value).FirstOrDefault();
                    var attendee = Service.AttendeeUser(v.ProviderId.ToString(), v.ImportGuid.Value, "u", user.Name, user.Surname, User.Email());
                    if (attendee.Success)
                    {
                        e.Code = attendee.Data.Code.ToString();
                        e.Url = attendee.Data.Url;
                        e.Status = 1;
                        // LiveCount goes up on every live join, both on first registration and
                        // when the stored URL is reused.
                        e.LiveCount = e.LiveCount + 1;
                        Db.SaveChanges();
                        // The URL is stored encoded and decoded for each redirect, so %3A becomes
                        // a colon.
                        model.Url = System.Net.WebUtility.UrlDecode(e.Url);
                    }
                    else
                    {
                        // Only an enrollment still at status 0 is marked 5, so a failed attempt
                        // does not erase an earlier status.
                        if (e.Status == 0)
                        {
                            e.Status = 5;
                            Db.SaveChanges();
                        }
                        model.StatusMessage = "Sanal Sınıf kaydınız yapılamadı !";
                        Log(attendee, v.ProviderId.ToString(), attendee.Message);
                    }
                }
                else
                {
                    e.LiveCount = e.LiveCount + 1;
                    Db.SaveChanges();
                    model.Url = System.Net.WebUtility.UrlDecode(e.Url);
                }
            }
            else
            {
                model.StatusMessage = "Sanal Sınıf Oluşturulamadı !";
            }
        }


        // Dosyaların paketlenmesi
        public void Pack(VClassEnrollment e, VClass v, VClassDetails model)
        {
            // Status 3 is saved before registration. If Register then fails, the class stays
            // packed and the next visit goes straight to Register.
            v.Status = 3;
            Db.SaveChanges();
            Register(e, v, model);
        }

        //Kayıtlı
        public void Register(VClassEnrollment e, VClass v, VClassDetails model)
        {
            if (e.Code == null)
            {
                var user = Db.User.Where(t => t.Id == UserId.Value).FirstOrDefault();
                var attendee = Service.AttendeeUser(v.ProviderId.ToString(), v.ImportGuid.Value, "u", user.Name, user.Surname, User.Email());
                if (attendee.Success)
                {
                    e.Code = attendee.Data.Code;
                    e.Url = attendee.Data.Url;
                    // Status 1 is kept, so a user who joined live is not changed to replay-only
                    // status.
                    if (e.Status != 1)
                    {
                        e.Status = 2;
                    }
                    // ReplayCount goes up on every replay access, both on first registration and
                    // on reuse.
                    e.ReplayCount = e.ReplayCount + 1;
                    Db.SaveChanges();
                    model.StatusMessage = null;
                    model.Url = System.Net.WebUtility.UrlDecode(e.Url);
                }
                else
                {
                    // Unlike Live, a failure here always sets status 5, whatever the earlier
                    // status was.
                    e.Status = 5;
                    Db.SaveChanges();
                    model.StatusMessage = "Sanal Sınıf kaydınız yapılamadı ! : " + attendee.Message;
                    Log(attendee, v.ProviderId.ToString(), attendee.Message);
                }
            }
            else
            {
                model.StatusMessage = null;
                model.Url = System.Net.WebUtility.UrlDecode(e.Url);
                e.ReplayCount = e.ReplayCount + 1;
                Db.SaveChanges();
            }
        }

        /// <summary>
        /// Does nothing unless the provider result carries an error. Otherwise it resets the
        /// provider when an id is given, then logs the error.
        /// </summary>
        public void Log(APResult result, string providerid = null, string message = null)
        {
            if (result.Error != null)
            {
                if (providerid != null)
                {
                    Service.ResetProvider(providerid);
                }

                if (result.Error != null)
                {
                    Logger.LogError(result.Error, "Perculus3.Log.Error");
                }
            }
        }
    }
}
