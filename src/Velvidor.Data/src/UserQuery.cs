/*
 * User queries scoped to one company. Filters and text searches compose onto IQueryable<User>, so
 * the database runs them when the result is enumerated. Projections produce UserCore items, role
 * views and checkbox list items for role editing. UserClear and UserEnableAll pass a company, an
 * optional faculty and an optional unit to stored procedures, and VClassProviderLoad2Async reads
 * an output value from another procedure. ExecuteSqlRaw, SaveChanges, ToList and the procedure
 * call run at once; the other methods only build queries.
 */
namespace Velvidor.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using Microsoft.EntityFrameworkCore;
    using static Velvidor.TParameterExtensions;

    /// <summary>
    ///  UserQuery
    /// </summary>
    public static class UserQuery
    {
        #region Admin

        /// <summary>
        /// Filters the specified filter.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public static IQueryable<User> UserFilter(this IQueryable<User> query, IUserFilter filter)
        {
            // Every result is first limited to the filter's company and to users whose Enable flag
            // is true, before any narrowing by role.
            query = query.Where(d => d.CompanyId == filter.CompanyId && d.Enable.Value);
            // The branch depends on filter.RoleId: ids up to 2 and id 5 take the first branch, 3
            // takes the second, and any other id keeps only the company and Enable filter. For
            // example, RoleId 4 returns all enabled users of the company.
            if (filter.RoleId <= 2 || filter.RoleId == 5)
            {
                // With UnitsAll false, a user is kept if enrolled in a course whose unit lists
                // filter.UserId as a UnitManager, or if teaching a group in such a unit. With
                // UnitsAll true, no unit narrowing happens.
                if (filter.UnitsAll == false)
                    query = query.Where(f => f.Enrollment.Any(t => t.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value)) || f.GroupTeacher.Any(t => t.Group.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value)));
            }
            else if (filter.RoleId == 3) //ogretmense sadece ait oldugu gruplari listeler
            {
                // The path runs Enrollment, then Group, then GroupTeacher, so a user is kept only
                // if some enrollment's group lists filter.UserId as a teacher.
                query = query.Where(f => f.Enrollment.Any(u => u.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value)));
            }
            return query;
        }

        public static IQueryable<UserCore> ToCore(this DbSet<User> dbSet, int CompanyId, string role = null)
        {
            // Deleted users are excluded here as well as disabled ones, whereas UserFilter checks
            // only Enable.
            var query = dbSet.Where(t => t.CompanyId == CompanyId && t.Enable.Value && !t.Deleted);
            // The role filter matches Role.Name through UserRoles, but the Role field in the
            // output is taken from the user's RoleId, not from the name passed here.
            if (role != null)
                query = query.Where(t => t.UserRoles.Any(r => r.Role.Name == role));

            // Ordering is applied after the projection, by UserCore.Name, which is copied from
            // User.Name; UserName is filled from UName.
            return query.Select(t => new UserCore() { UserId = t.Id, CompanyId = t.CompanyId, Role = t.RoleId.ToString(), Name = t.Name, Surname = t.Surname, UserName = t.UName }).OrderBy(o => o.Name);
        }

        /// <summary>
        /// Query of the specified set.
        /// </summary>
        /// <param name="set">The set.</param>
        /// <param name="CompanyId">The company identifier.</param>
        /// <returns></returns>
        public static IQueryable<User> Query(this DbSet<User> set, int CompanyId)
        {
            // Unlike ToCore, this keeps disabled users; only Deleted rows and other companies are
            // excluded.
            return set.Where(r => r.CompanyId == CompanyId && !r.Deleted);
        }

        /// <summary>
        /// Users the search.
        /// </summary>
        /// <param name="CompanyId">The company identifier.</param>
        /// <param name="searchBy">The search by.</param>
        /// <returns></returns>
        public static Expression<Func<User, bool>> UserSearch(int CompanyId, string searchBy)
        {
            // A null or empty searchBy gives a predicate on company and Deleted only, so every
            // non-deleted user of the company matches.
            if (!string.IsNullOrEmpty(searchBy))
            {
                searchBy = searchBy.ToLower();
                // The lowercased searchBy is captured by the lambda and each column is lowercased
                // too, so matching ignores case. A user matches if any of the five columns
                // contains the text, and null columns are skipped. For example, "abc" matches a
                // StudentNo of "ABC123".
                return u => u.CompanyId == CompanyId && !u.Deleted && (
                   (u.Name != null && u.Name.ToLower().Contains(searchBy))
                   || (u.Surname != null && u.Surname.ToLower().Contains(searchBy))
                   || (u.UserName != null && u.UserName.ToLower().Contains(searchBy))
                   || (u.StudentNo != null && u.StudentNo.ToLower().Contains(searchBy))
                   || (u.IdentityNo != null && u.IdentityNo.ToLower().Contains(searchBy))
               );
            }

            return u => u.CompanyId == CompanyId && !u.Deleted;
        }

        /// <summary>
        /// Search of the specified set.
        /// </summary>
        /// <param name="set">The set.</param>
        /// <param name="CompanyId">The company identifier.</param>
        /// <param name="searchBy">The search by.</param>
        /// <returns></returns>
        public static IQueryable<User> Search(this DbSet<User> set, int CompanyId, string searchBy)
        {
            // searchBy is lowercased here and compared to lowercased columns, so matching ignores
            // case.
            var query = set.Where(r => r.CompanyId == CompanyId && !r.Deleted);
            if (!string.IsNullOrEmpty(searchBy))
            {
                searchBy = searchBy.ToLower();
                // This Where adds to the company and Deleted filter with AND, so the text
                // condition only applies among the company's non-deleted users.
                query = query.Where(r =>
                   (r.Name != null && r.Name.ToLower().Contains(searchBy))
                   || (r.Surname != null && r.Surname.ToLower().Contains(searchBy))
                   || (r.UserName != null && r.UserName.ToLower().Contains(searchBy))
                   || (r.StudentNo != null && r.StudentNo.ToLower().Contains(searchBy))
                   || (r.IdentityNo != null && r.IdentityNo.ToLower().Contains(searchBy))
               );
            }
            return query;
        }

        public static IQueryable<User> UserFind(this TDb Db, int CompanyId, int UserId)
        {
            // Both the id and the company must match, so an id that belongs to another company
            // yields an empty query.
            return Db.User.Where(t => t.Id == UserId && t.CompanyId == CompanyId);
        }

        public static int UserClear(this TDb Db, int CompanyId, int? FacultyId, int? UnitId)
        {
            // Arguments go into the command text in the order company, faculty, unit. Null ids
            // pass through TParam, and its output is placed in the text as is.
            string where = $"EXEC [Us].[UserClear] {CompanyId},{FacultyId.TParam()},{UnitId.TParam()}";
            // The int returned is the rows-affected value reported by ExecuteSqlRaw.
            return Db.Database.ExecuteSqlRaw(where);
        }

        public static int UserEnableAll(this TDb Db, int CompanyId, int? FacultyId, int? UnitId, bool enable)
        {
            // Same pattern as UserClear, with the enable flag converted by TParam as a fourth
            // argument.
            string where = $"EXEC [Us].[UserEnableAll] {CompanyId},{FacultyId.TParam()},{UnitId.TParam()},{enable.TParam()}";
            return Db.Database.ExecuteSqlRaw(where);
        }

        #endregion

        #region VClass

        /// <summary>
        /// Loads the virtual class provider asynchronously.
        /// </summary>
        /// <param name="Db">The database.</param>
        /// <param name="StartDate">The start date.</param>
        /// <param name="Duration">The duration.</param>
        /// <returns></returns>
        public static async Task<int> VClassProviderLoad2Async(this TDb Db, DateTime? StartDate, int? Duration)
        {
            // The procedure must set this output: its nullable int is unwrapped with .Value below,
            // which throws InvalidOperationException if it is null.
            var sp = new OutputParameter<int?>();
            // StartDate and Duration are forwarded as given, nulls included; a new
            // OutputParameter<int> fills the procedure's second output slot.
            await Db.Procedures.VClassProviderLoadAsync(StartDate, Duration,
                sp, new OutputParameter<int>());

            return sp.Value.Value;
        }

        #endregion

        #region Role

        public static bool UserUpdatePassword(this TDb Db, int UserId, string PasswordHash)
        {
            // The user is found by id alone, with no company check. The new hash is saved at once
            // and true is returned, or false when no user has that id.
            var item = Db.User.FirstOrDefault(t => t.Id == UserId);
            if (item != null)
            {
                item.PasswordHash = PasswordHash;
                Db.SaveChanges();
                return true;
            }
            return false;
        }

        public static List<RoleView> UserRolesView(this TDb Db, int CompanyId, int UserId)
        {
            // The company is checked through the UserRole's User, so a UserId from another company
            // gives an empty list.
            return Db.UserRoles.Where(u => u.User.CompanyId == CompanyId && u.UserId == UserId).Select(s => new RoleView()
            {
                Id = s.RoleId,
                Name = s.Role.Name,
                Description = s.Role.Description,
                Order = s.Role.Order,
                Color = s.Role.Color
            }).ToList();
        }

        public static List<ListItem> UserRolesEdit(this TDb Db, int? id)
        {
            // Role id 1 is never offered. A role is checked when id is not null and the role has a
            // UserRoles row for that user; with id null, every item is unchecked.
            return Db.Role.Where(t => t.Id != 1).Select(t => new ListItem()
            {
                ItemId = t.Id.ToString(),
                ItemText = t.Description,
                IsChecked = id != null && t.UserRoles.Any(u => u.UserId == id)
            }).ToList();
        }

        public static List<ListItem> UserRolesCreate(this TDb Db, string TargetRoles = null)
        {
            var roles = new List<string>();
            // A null or empty TargetRoles leaves the list empty, so no item comes back checked.
            if (!string.IsNullOrEmpty(TargetRoles))
            {
                // TargetRoles holds role ids separated by commas, compared as strings with each
                // Role.Id.ToString(). For example, "2,4" checks roles 2 and 4, but "2, 4" misses 4
                // because " 4" keeps its leading space.
                roles = TargetRoles.Split(",").ToList();
            }

            return Db.Role.Where(t => t.Id != 1).Select(t => new ListItem()
            {
                ItemId = t.Id.ToString(),
                ItemText = t.Description,
                IsChecked = roles.Contains(t.Id.ToString())
            }).ToList();
        }
        #endregion
    }
}
