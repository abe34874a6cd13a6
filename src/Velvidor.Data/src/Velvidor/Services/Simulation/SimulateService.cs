/*
 * Keeps a log of simulation sessions for the current company and user, where each session names a
 * target user and has a start time and an optional end time. Add opens a session and returns its
 * id, End stamps its end, Delete removes it, and List shows the recent ones. Every lookup is
 * filtered by the CompanyId and UserId from the base class, so one user never sees or changes
 * another user's sessions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velvidor.Data;
using Velvidor.Services.Simulation;
using Velvidor.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Velvidor.Services.Simulation
{
    public class SimulateService : DataService<SimulateService>, ISimulateService
    {
        public SimulateService(TenantServices<SimulateService> services, TDb db) : base(services, db) { }
        /// <summary>
        /// Returns only the five most recent sessions by DateStart, newest first, with the target
        /// name taken from TUserName.
        /// </summary>
        public List<Velvidor.Services.Simulation.Simulate> List()
        {
            return Db.UserSimulate.Where(u => u.CompanyId == this.CompanyId && u.UserId == this.UserId)
                .OrderByDescending(u => u.DateStart).Select(u => new Velvidor.Services.Simulation.Simulate()
                {
                    SimulateId = u.SimulateId,
                    TUId = u.TUId,
                    TUserName = u.TUserName,
                    DateStart = u.DateStart
                }).Take(5).ToList();
        }

        /// <summary>
        /// The caller's UName and UserName are copied from their User row. When UserId is null or
        /// the row is missing, the exception lands in the catch and the result carries the error
        /// instead of an id.
        /// </summary>
        public TResult<int?> Add(int TUserId, string TUserName, int? TicketId)
        {
            var result = new TResult<int?>();

            try
            {
                var user = Db.User.FirstOrDefault(t => t.Id == this.UserId.Value);

                var userSim = new UserSimulate()
                {
                    CompanyId = this.CompanyId,
                    DateStart = DateTime.Now,
                    TUId = TUserId,
                    TUName = TUserName,
                    TUserName = TUserName,

                    UName = user.UName,
                    UserId = this.UserId.Value,
                    UserName = user.UserName,
                    TicketId = TicketId
                };


                Db.UserSimulate.Add(userSim);
                Db.SaveChanges();

                // SimulateId is read after SaveChanges, once the database has assigned it.
                result.Data = userSim.SimulateId;
            }
            catch (Exception ex)
            {
                result.SetError(ex);
                Logger.LogError(ex, "velvidor.simulate.add.error:{0}", TUserName);
            }

            return result;
        }

        public TResult End(int SimulateId)
        {
            var result = new TResult();

            try
            {
                // The match uses company and user as well as id, so another user's session id gets
                // the not-found message rather than an update.
                var userSim = Db.UserSimulate.FirstOrDefault(t => t.SimulateId == SimulateId && t.CompanyId == this.CompanyId && t.UserId == this.UserId);
                if (userSim != null)
                {
                    // The row is kept, and calling End again just overwrites DateEnd with the new
                    // time.
                    userSim.DateEnd = DateTime.Now;
                    Db.SaveChanges();

                    result.Set(true, "Simülasyon bitirildi");
                }
                else
                {
                    result.Set(false, "Kayıt bulunamadı !");
                }

            }
            catch (Exception ex)
            {
                result.SetError(ex);
                Logger.LogError(ex, "velvidor.simulate.end.error:{0}", SimulateId);
            }

            return result;
        }

        public TResult Delete(int SimulateId)
        {
            var result = new TResult();

            try
            {
                // Same scoping as End: the row is removed only if it belongs to the current
                // company and user.
                var userSim = Db.UserSimulate.FirstOrDefault(t => t.SimulateId == SimulateId && t.CompanyId == this.CompanyId && t.UserId == this.UserId);
                if (userSim != null)
                {
                    Db.UserSimulate.Remove(userSim);
                    Db.SaveChanges();

                    result.Set(true, "Kayıt silindi");
                }
                else
                {
                    result.Set(false, "Kayıt bulunamadı !");
                }

            }
            catch (Exception ex)
            {
                result.SetError(ex);
                Logger.LogError(ex, "velvidor.simulate.delete.error:{0}", SimulateId);
            }

            return result;
        }
    }
}
