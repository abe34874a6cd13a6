/*
 * Reads company announcements for the signed-in user or the public, caches them, builds badge
 * markup for listings and records reads. NotifyCache and PublicCache wrap NotifyGet and
 * PublicList, keeping results in the session and in Services.Cache under fixed keys, and
 * NotifyClear and PublicClear drop those entries so the next call queries again. Queries use the
 * context passed in together with CompanyId, User and UserId from the tenant base class. Most
 * failures are logged and turned into false or an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using System.Linq.Dynamic.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

using Velvidor.Services;
using Velvidor.Services.Announces;
using Velvidor.Data;

namespace Velvidor.Services.Announces;

public class AnnounceService : TenantService<AnnounceService>, IAnnounceService
{
    private IAnnouncesContext Db;
    public AnnounceService(TenantServices<AnnounceService> services, IAnnouncesContext db) : base(services)
    {
        Db = db;
    }

    /// <summary>
    /// Bildirimleri oturumdan getirir, yoksa bildirimleri getirir.
    /// </summary>
    /// <returns>Bildirimleri getirir</returns>
    public AnnounceNotify NotifyCache()
    {
        try
        {
            // Signed-in users get their own session key from UserId, e.g. user 42 reads
            // "42_announces"; everyone else shares "public_announces". If Session is null the else
            // branch throws, and the catch turns that into an empty result.
            if (User != null && UserAuthenticated && Services.Session != null)
                return Services.Session.Get($"{UserId}_announces", () => NotifyGet());
            else
                return Services.Session.Get("public_announces", () => NotifyGet());
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "velvidor.announce.notifycache.error");
        }
        return new AnnounceNotify { Total = 0, Items = new List<AnnounceView>() };
    }

    /// <summary>
    /// Bildirimleri kullanıcıya ait olmalıdır.
    /// </summary>
    /// <returns>Bildirimleri getirir</returns>
    public AnnounceNotify NotifyGet()
    {
        var model = new AnnounceNotify();
        // Without a user, a context or a UserId the model is returned as constructed, with nothing
        // loaded.
        if (User != null && Db != null)
        {
            if (UserId != null)
            {
                var query = Db.UserAnnounces(CompanyId, User);
                // Total counts every match before the Take, so with 12 matches Total is 12 while
                // Items holds at most 5.
                model.Total = query.Count();

                // false sorts before true, so announcements without a date limit come first, then
                // those ending and starting later.
                query = query
                    .OrderBy(o => o.DateLimit)
                    .ThenByDescending(o => o.DateEnd)
                    .ThenByDescending(o => o.DateStart)
                    .Take(5);

                model.Items = query.SelectViews(UserId.Value);
            }
        }
        return model;
    }

    /// <summary>
    /// Bildirimleri oturumdan kaldırır
    /// </summary>
    /// <returns>Bildirimleri oturumdan kaldırır</returns>
    public bool NotifyClear()
    {
        // Removes only the per-user session entry; when UserId is null the key becomes
        // "_announces".
        return Services.Session.Remove($"{UserId.ToString()}_announces");
    }

    /// <summary>
    /// Herkese açık duyuruları oturumdan getirir, yoksa getirir
    /// </summary>
    /// <returns>Herkese açık duyuruları döndürür</returns>
    public List<AnnounceView> PublicCache()
    {
        try
        {
            // Uses Services.Cache rather than the session, so this "public_announces" entry is
            // separate from the session entry of the same name in NotifyCache.
            return Services.Cache.TryGet("public_announces", () => PublicList());
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "velvidor.announce.publiccache.error");
        }
        return new List<AnnounceView>();
    }

    /// <summary>
    /// Herkes erişebilir duyuruları getirir.
    /// </summary>
    /// <returns>Duyurular</returns>
    public List<AnnounceView> PublicList()
    {
        // Keeps the company's enabled, undeleted public announcements that either have no date
        // limit or whose start and end strictly surround the current time.
        var query = Db.Announce.AsNoTracking().Where(t => t.CompanyId == CompanyId && t.TargetType == (int)AnnounceTargetType.Public && !t.Deleted
            && t.Enable
            && ((!t.DateLimit) || (t.DateStart < DateTime.Now && t.DateEnd > DateTime.Now)));
        // ProjectTo applies the AnnouncesProfiles mapping inside the query, so the joined names
        // and file count are read in the same database query.
        return Mapper.ProjectTo<AnnounceView>(query).ToList();
    }

    /// <summary>
    /// Herkese açık duyurları oturumdan kaldırır
    /// </summary>
    /// <returns>Herkese açık duyuruları oturumdan kaldırır</returns>
    public bool PublicClear()
    {
        // Does not touch the session entries used by NotifyCache, and always reports true.
        Services.Cache.Remove("public_announces");
        return true;
    }

    #region List

    /// <summary>
    /// Kullanıcıya ait duyuruları getirir
    /// </summary>
    /// <param name="model">Duyuru listeleme için oluşturulmuş model</param>
    public void List(AnnounceList model)
    {
        // There is no try block here; UserId.Value below throws InvalidOperationException when
        // UserId is null.
        var query = Db.UserAnnounces(CompanyId, User, true);
        model.Total = query.Count();
        // Sorted by DateLimit, then newest start, then newest end, and capped at 100 items, while
        // Total still counts all matches.
        query = query.OrderBy(o => o.DateLimit).ThenByDescending(o => o.DateStart).ThenByDescending(o => o.DateEnd).Take(100);
        model.Items = query.SelectViews(UserId.Value);

        var roles = Db.Role.ToList();
        foreach (var r in model.Items)
        {
            // TargetRoles is replaced with HTML badge markup; role items with an empty value and
            // items of other target types keep it unchanged.
            if (r.TargetType == (int)AnnounceTargetType.Public)
            {
                // Herkes erişebilir
                r.TargetRoles = "<span class='badge border border-success text-success' title='Herkes erişebilir'><i class='fa fa-check'></i>Açık</span>";
            }
            else if (r.TargetType == (int)AnnounceTargetType.All)
            {
                // Sacece kayıtlı kullanıcıları erişebilir
                r.TargetRoles = "<span class='badge border border-primary text-primary' title='Sacece kayıtlı kullanıcılar erişebilir'>Kullanıcılar</span>";
            }
            else if (r.TargetType == (int)AnnounceTargetType.Role && !string.IsNullOrEmpty(r.TargetRoles))
            {
                // TargetRoles holds comma-separated role ids: "3,7" yields badges for roles 3 and
                // 7 in role Order, ids without a matching role add nothing, and no match leaves an
                // empty string.
                var troles = r.TargetRoles.Split(',');
                r.TargetRoles = "";
                foreach (var role in roles.Where(t => troles.Any(r => r == t.Id.ToString())).OrderBy(r => r.Order).ToList())
                {
                    r.TargetRoles += $"<span class='badge border border-{role.Color} text-{role.Color}' title='{role.Description} rolüne sahip kullanıcılar erişebilir'>{role.Description}</span>";
                }
            }
        }
    }

    #endregion List

    /// <summary>
    /// Kullanıcı okudu olarak akaydediyor.
    /// </summary>
    /// <param name="AnnounceId">Duyuru</param>
    /// <returns>Kayıt durumu</returns>
    public bool Read(int AnnounceId)
    {
        try
        {
            if (UserId != null)
            {
                // A row is inserted only on the first read; an existing row keeps its ReadCount
                // and LastRead, and the method still returns true.
                if (Db.AnnounceRead.FirstOrDefault(t => t.AnnounceId == AnnounceId && t.UserId == UserId) == null)
                {
                    Db.AnnounceRead.Add(new Velvidor.Data.AnnounceRead { AnnounceId = AnnounceId, UserId = UserId.Value, LastRead = DateTime.Now, ReadDate = DateTime.Now, ReadCount = 1 });
                }

                Db.SaveChanges();

                return true;
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "velvidor.announce.read.error");
        }
        return false;
    }

    /// <summary>
    /// 10 duyuruyu kullanıcı okudu olarak kaydediyor.
    /// </summary>
    /// <returns>Kayıt durumu</returns>
    public bool ReadAll()
    {
        try
        {
            if (UserId != null)
            {
                // Only the 10 earliest-starting announcements are marked, with no check for
                // existing read rows before inserting.
                var announces = Db.UserAnnounces(CompanyId, User).OrderBy(o => o.DateStart).Take(10).ToList();

                foreach (var a in announces)
                {
                    Velvidor.Data.AnnounceRead read = null;
                    try
                    {
                        read = new Velvidor.Data.AnnounceRead { AnnounceId = a.AnnounceId, UserId = UserId.Value, LastRead = DateTime.Now, ReadDate = DateTime.Now, ReadCount = 1 };
                        Db.AnnounceRead.Add(read);
                        // Each row is saved on its own, so one failing insert does not stop the
                        // rest.
                        Db.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        // An unsaved row is detached so later saves do not retry it.
                        if (read != null)
                            Db.AnnounceRead.Remove(read);
                        Logger.LogError(ex, "velvidor.announce.readall.error");
                    }
                }
                // true is returned even when some inserts failed and were only logged.
                return true;
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "velvidor.announce.readall.error");
        }
        return false;
    }
}
