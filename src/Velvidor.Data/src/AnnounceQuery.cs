/*
 * Builds Entity Framework queries over announcements, scoped to a company and narrowed by the
 * caller's role, then projects them into view objects. AnnounceFind and UserAnnounces start from
 * the context. UserFilter and the two CourseFilter overloads refine an existing IQueryable, and
 * SelectViews ends the chain by running it. The filters only compose Where clauses, so nothing
 * reaches the database until SelectViews or another materializing call. The scope checks follow
 * one ladder: an announcement with no unit, course or group matches every user of the role, and
 * each level that is filled in narrows who sees it.
 */
using System.Security.Claims;
using Microsoft.EntityFrameworkCore;
using Velvidor.Specifications;

namespace Velvidor.Data
{
    public static class AnnounceQuery
    {
        /// <summary>
        /// Matches by id within one company, so an id that belongs to another company yields an
        /// empty query.
        /// </summary>
        public static IQueryable<Announce> AnnounceFind(this IAnnouncesContext Db, int CompanyId, int id)
        {
            return Db.Announce.Where(t => t.AnnounceId == id && t.CompanyId == CompanyId);
        }

        /// <summary>
        /// Lists announcements for management screens. The deleted flag chooses between live rows
        /// (false) and deleted rows (true), and the remaining conditions depend on filter.RoleId.
        /// </summary>
        public static IQueryable<Announce> UserFilter(this IQueryable<Announce> query, IUserFilter filter, bool deleted = false)
        {
            query = query.Where(d => d.CompanyId == filter.CompanyId && d.Deleted == deleted);

            // Roles up to 2, and role 5, see every announcement of the company when UnitsAll is
            // set. Otherwise they see only announcements of units where the user is a unit
            // manager, and filter.UserId must then have a value.
            if (filter.RoleId <= 2 || filter.RoleId == 5)
            {
                if (!filter.UnitsAll)
                {
                    query = query.Where(v => v.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
                }
            }
            else if (filter.RoleId == 3)
            {
                // Role 3 sees announcements with no date limit or whose end is still ahead,
                // including ones that have not started yet.
                query = query.Where(t => !t.DateLimit || t.DateEnd > System.DateTime.Now);
                // Role 3 scope: with no unit, course or group the announcement matches. With a
                // unit only, the user must teach some group of a course in that unit. With a unit
                // and a course, the user must teach a group of that course. With a group set,
                // coordinating any group of the course or teaching that group is enough.
                query = query.Where(t => !t.UnitId.HasValue && !t.CourseId.HasValue && !t.GroupId.HasValue
                    || t.UnitId.HasValue && !t.CourseId.HasValue && !t.GroupId.HasValue && t.Unit.Course.Any(c => c.Group.SelectMany(g => g.GroupTeacher).Any(e => e.UserId == filter.UserId))
                    || t.UnitId.HasValue && t.CourseId.HasValue && !t.GroupId.HasValue && t.Course.Group.Any(g => g.GroupTeacher.Any(e => e.UserId == filter.UserId))
                    || t.UnitId.HasValue && t.CourseId.HasValue && t.GroupId.HasValue && t.Course.Group.Any(g => g.GroupTeacher.Any(e => e.UserId == filter.UserId && e.Coordinator))
                    || t.UnitId.HasValue && t.CourseId.HasValue && t.GroupId.HasValue && t.Group.GroupTeacher.Any(e => e.UserId == filter.UserId)
                    );
            }
            else if (filter.RoleId == 4)
            {
                // Role 4 sees only enabled announcements whose TargetType is below 3 or whose
                // TargetRoles contains "4", and only inside their date window.
                query = query.Where(t => t.Enable && (t.TargetType < 3 || t.TargetRoles.Contains("4")));
                query = query.Where(t => !t.DateLimit || (t.DateStart < System.DateTime.Now && t.DateEnd > System.DateTime.Now));
                // Uses the same scope ladder as role 3 but checks enrollment instead of teaching.
                // A group-level announcement needs enrollment in that exact group.
                query = query.Where(t => !t.UnitId.HasValue && !t.CourseId.HasValue && !t.GroupId.HasValue
                    || t.UnitId.HasValue && !t.CourseId.HasValue && !t.GroupId.HasValue && t.Unit.Course.Any(c => c.Group.SelectMany(g => g.Enrollment).Any(e => e.UserId == filter.UserId))
                    || t.UnitId.HasValue && t.CourseId.HasValue && !t.GroupId.HasValue && t.Course.Group.SelectMany(g => g.Enrollment).Any(e => e.UserId == filter.UserId)
                    || t.UnitId.HasValue && t.CourseId.HasValue && t.GroupId.HasValue && t.Group.Enrollment.Any(e => e.UserId == filter.UserId));
            }
            else
            {
                // Any other role gets only enabled, in-window announcements with TargetType 1,
                // with no scope check.
                query = query.Where(t => !t.Deleted && t.Enable
                    && (!t.DateLimit || (t.DateStart < System.DateTime.Now && t.DateEnd > System.DateTime.Now))
                    && t.TargetType == 1
                    );
            }



            return query;
        }

        /// <summary>
        /// Returns the live announcements of one course. The manager roles are checked against the
        /// unit of the course, not the announcement's own unit.
        /// </summary>
        public static IQueryable<Announce> CourseFilter(this IQueryable<Announce> query, IUserFilter filter, int CourseId)
        {
            query = query.Where(d => d.CompanyId == filter.CompanyId && !d.Deleted && d.CourseId == CourseId);

            if (filter.RoleId <= 2 || filter.RoleId == 5)
            {
                if (!filter.UnitsAll)
                {
                    query = query.Where(f => f.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
                }
            }
            else if (filter.RoleId == 3)
            {
                // Role 3 sees course-wide announcements. It sees group announcements when the user
                // coordinates any group of the course or teaches that group.
                query = query.Where(g => !g.GroupId.HasValue || g.GroupId.HasValue && g.Course.Group.Any(cg => cg.GroupTeacher.Any(cgt => cgt.UserId == filter.UserId.Value && cgt.Coordinator)) || g.GroupId.HasValue && g.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value));
            }
            else
            {
                // Every other role, role 4 included, needs an enrollment that is not canceled. For
                // a course-wide announcement that is an enrollment in the course. For a group
                // announcement it is an enrollment in the group, and the group's term must also be
                // active.
                query = query.Where(g => !g.GroupId.HasValue && g.Course.Enrollment.Any(e => e.UserId == filter.UserId.Value && !e.Canceled) || g.GroupId.HasValue && g.Group.Term.IsActive && g.Group.Enrollment.Any(e => e.UserId == filter.UserId.Value && !e.Canceled));
            }



            return query;
        }

        /// <summary>
        /// Applies the same role rules as the overload above but without restricting to a single
        /// course.
        /// </summary>
        public static IQueryable<Announce> CourseFilter(this IQueryable<Announce> query, IUserFilter filter)
        {
            query = query.Where(d => d.CompanyId == filter.CompanyId && !d.Deleted);

            if (filter.RoleId <= 2 || filter.RoleId == 5)
            {
                if (!filter.UnitsAll)
                {
                    query = query.Where(f => f.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
                }
            }
            else if (filter.RoleId == 3)
            {
                query = query.Where(g => !g.GroupId.HasValue || g.GroupId.HasValue && g.Course.Group.Any(cg => cg.GroupTeacher.Any(cgt => cgt.UserId == filter.UserId.Value && cgt.Coordinator)) || g.GroupId.HasValue && g.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value));
            }
            else
            {
                query = query.Where(g => !g.GroupId.HasValue && g.Course.Enrollment.Any(e => e.UserId == filter.UserId.Value && !e.Canceled) || g.GroupId.HasValue && g.Group.Term.IsActive && g.Group.Enrollment.Any(e => e.UserId == filter.UserId.Value && !e.Canceled));
            }



            return query;
        }

        /// <summary>
        /// Builds the announcements to show a signed-in or anonymous user. The audience predicate
        /// is ORed together by role: anonymous users get only TargetType 1, and authenticated users
        /// add TargetType 2. Each role then adds TargetType 3 rows whose TargetRoles carries its
        /// code ("2" Manager, "5" UManager, "3" Teacher, "4" Student), plus a scope check where one
        /// is given.
        /// </summary>
        public static IQueryable<Announce> UserAnnounces(this IAnnouncesContext Db, int CompanyId, ClaimsPrincipal user, bool all = false)
        {
            var UserId = user.FindUserId();
            System.Linq.Expressions.Expression<System.Func<Announce, bool>> predicate = (a) => a.TargetType == 1;
            if (user.Identity.IsAuthenticated)
            {
                predicate = predicate.Or(x => x.TargetType == 2);
                if (user.IsInRole("Manager"))
                {
                    predicate = predicate.Or(x => x.TargetType == 3 && x.TargetRoles.Contains("2"));
                }
                if (user.IsInRole("UManager"))
                {
                    // UManager needs a unit-manager link to the announcement's unit, and UserId
                    // must have a value.
                    predicate = predicate.Or(x => x.TargetType == 3 && x.TargetRoles.Contains("5")
                        && x.Unit.UnitManager.Any(c => c.UserId == UserId.Value));
                }
                if (user.IsInRole("Teacher"))
                {
                    // Teacher scope: an announcement with no unit matches; otherwise the teaching
                    // ladder from UserFilter applies.
                    predicate = predicate.Or(t => t.TargetType == 3
                        && t.TargetRoles.Contains("3")
                        && (!t.UnitId.HasValue
                        || t.UnitId.HasValue && !t.CourseId.HasValue && t.Unit.Course.Any(c => c.Group.SelectMany(g => g.GroupTeacher).Any(e => e.UserId == UserId))
                        || t.UnitId.HasValue && t.CourseId.HasValue && !t.GroupId.HasValue && t.Course.Group.Any(g => g.GroupTeacher.Any(e => e.UserId == UserId))
                        || t.UnitId.HasValue && t.CourseId.HasValue && t.GroupId.HasValue && t.Course.Group.Any(g => g.GroupTeacher.Any(e => e.UserId == UserId && e.Coordinator))
                        || t.UnitId.HasValue && t.CourseId.HasValue && t.GroupId.HasValue && t.Group.GroupTeacher.Any(e => e.UserId == UserId))
                        );
                }
                if (user.IsInRole("Student"))
                {
                    // Student scope counts only enrollments that are not canceled. For example, a
                    // group-level announcement reaches only students with a live enrollment in
                    // that group.
                    predicate = predicate.Or(t => t.TargetType == 3
                       && t.TargetRoles.Contains("4")
                       && (!t.UnitId.HasValue
                       || t.UnitId.HasValue && !t.CourseId.HasValue && t.Unit.Course.Any(c => c.Group.SelectMany(g => g.Enrollment).Any(e => e.UserId == UserId && !e.Canceled))
                       || t.UnitId.HasValue && t.CourseId.HasValue && !t.GroupId.HasValue && t.Course.Group.SelectMany(g => g.Enrollment).Any(e => e.UserId == UserId && !e.Canceled)
                       || t.UnitId.HasValue && t.CourseId.HasValue && t.GroupId.HasValue && t.Group.Enrollment.Any(e => e.UserId == UserId && !e.Canceled))
                       );
                }
            }

            // Base conditions for every user are company, not deleted, enabled and inside the date
            // window. AsNoTracking keeps the returned entities out of the change tracker.
            var Query = Db.Announce
                .AsNoTracking()
                .Where(t => t.CompanyId == CompanyId && !t.Deleted
                && t.Enable
                && (!t.DateLimit || (t.DateStart < System.DateTime.Now && t.DateEnd > System.DateTime.Now))
            );

            // Unless all is true, a known positive user id hides the announcements that user has
            // already read. Anonymous callers and calls with all=true also get read ones.
            if (!all && UserId.HasValue && UserId.Value > 0)
            {
                //Solo mostrar los anuncios qu eno he leido
                Query = Query.Where(t => !t.AnnounceRead.Any(a => a.UserId == UserId.Value));
            }

            // The audience predicate is added last as one Where, so it combines with the base and
            // unread conditions by AND.
            Query = Query.Where(predicate);

            return Query;
        }

        /// <summary>
        /// Runs the query and returns view rows. Readed tells whether UserId has a read record,
        /// Files lists only attachments that are not deleted, IsNotify is always false, and User
        /// joins the name and surname with a space.
        /// </summary>
        public static List<Velvidor.Services.Announces.AnnounceView> SelectViews(this IQueryable<Announce> query, int UserId)
        {
            return query.Select(t => new Velvidor.Services.Announces.AnnounceView
            {
                AnnounceId = t.AnnounceId,
                Body = t.Body,
                CDate = t.CDate,
                Readed = t.AnnounceRead.Any(r => r.UserId == UserId),
                UserId = t.UserId,
                CourseId = t.CourseId,
                CourseName = t.Course.Name,
                CUId = t.CUId,
                CUName = t.CUName,
                DateEnd = t.DateEnd,
                DateLimit = t.DateLimit,
                DateStart = t.DateStart,
                Enable = t.Enable,
                Files = t.AnnounceFile2.Where(a => !a.Deleted).Select(f => new Velvidor.Services.Announces.AnnounceFileItem
                {
                    AnnounceId = f.AnnounceId,
                    FileName = f.File.Name,
                    FileUrl = f.File.Url
                }).ToList(),
                GroupId = t.GroupId,
                GroupName = t.Group.Name,
                IsNotify = false,
                Notify = t.Notify,
                ShowConfirm = t.ShowConfirm,
                ShowStartup=t.ShowStartup,
                TargetRoles = t.TargetRoles,
                TargetType = t.TargetType,
                Title = t.Title,
                UDate = t.UDate,
                UnitId = t.UnitId,
                UnitName = t.Unit.UnitName,
                User = t.User.Name + " " + t.User.Surname,
                UUId = t.UUId,
                UUName = t.UUName
            }).ToList();
        }
    }
}
