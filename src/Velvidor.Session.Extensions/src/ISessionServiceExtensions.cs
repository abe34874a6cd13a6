/*
 * Keeps a login id and a per-user active role number in the session store, and answers permission
 * questions from them. The parameterless RoleId reads the number stored under the user id plus
 * "_RoleId". On first use it derives that number from the principal's roles and caches it. The
 * overload that takes a role writes the same key, but only when the principal holds the matching
 * role. IsManager, CourseManage and CoursePermission pair a role-membership check with this cached
 * number, so switching role through the overload changes their answers.
 */
using System.Security.Claims;
using System.Security.Principal;
using Velvidor.Web;

namespace Velvidor
{
    public static class ISessionServiceExtensions
    {

        #region LoginId

        /// <summary>
        /// Returns 0 when no login id has been stored, through the default factory.
        /// </summary>
        public static int LoginIdGet(this ISessionService session)
            => session.Get<int>("LoginId", () => 0);

        public static void LoginIdSet(this ISessionService session, int LoginId)
            => session.Set<int>("LoginId", LoginId);

        #endregion

        public static int RoleId(this ISessionService session)
        {

            var UserId = session.Principal.UserId();

            if (UserId != null)
            {

                // A null result means no role has been chosen or derived yet for this user in this
                // session.
                var RoleId = session.Get<int?>($"{UserId}_RoleId");

                if (RoleId == null)
                {

                    // The checks run in order and the first match wins, so a principal in both
                    // Manager and Teacher gets 2.
                    if (session.Principal.IsInRoles("Admin", "Reseller", "Manager"))
                    {

                        RoleId = 2;

                    }
                    else if (session.Principal.IsInRoles("UManager"))
                    {

                        RoleId = 5;

                    }
                    else if (session.Principal.IsInRoles("Teacher"))
                    {

                        RoleId = 3;

                    }
                    else
                    {

                        RoleId = 4;

                    }

                    // Caching the derived number lets later calls skip the role checks until the
                    // overload replaces it.
                    session.Set($"{UserId}_RoleId", RoleId);

                }


                return RoleId.Value;

            }

            // Without a user id nothing is read or cached, and the Teacher value is returned.
            return (int)Roles.Teacher;

        }

        public static bool IsManager(this ISessionService session)
        {

            // Both conditions must hold: membership in one of the three roles, and an active role
            // number equal to Manager.
            return session.Principal.IsInRoles("Admin", "Reseller", "Manager") && session.RoleId() == (int)Roles.Manager;

        }

        public static bool CourseManage(this ISessionService session)
        {

            return session.Principal.IsInRoles("Admin", "Reseller", "Manager", "UManager") && (session.RoleId() is (int)Roles.Manager or (int)Roles.UManager);

        }

        public static bool CoursePermission(this ISessionService session, string Coordinators, string permission)
        {

            return session.Principal.IsInRoles("Admin", "Reseller", "Manager", "UManager") && (session.RoleId() is (int)Roles.Manager or (int)Roles.UManager);

        }

        public static int RoleId(this ISessionService session, int RoleId)
        {

            var UserId = session.Principal.UserId();

            if (UserId != null)
            {

                // A request is stored only if the principal holds that role; otherwise the cached
                // value stays as it was.
                if (RoleId == (int)Roles.Admin && session.Principal.IsInRole("Admin"))
                {

                    session.Set($"{UserId}_RoleId", (int)Roles.Admin);

                }

                if (RoleId == (int)Roles.Manager && session.Principal.IsInRole("Manager"))
                {

                    session.Set($"{UserId}_RoleId", (int)Roles.Manager);

                }
                else if (RoleId == (int)Roles.Teacher && session.Principal.IsInRole("Teacher"))
                {

                    session.Set($"{UserId}_RoleId", (int)Roles.Teacher);

                }
                else if (RoleId == (int)Roles.Student && session.Principal.IsInRole("Student"))
                {

                    session.Set($"{UserId}_RoleId", (int)Roles.Student);

                }
                else if (RoleId == (int)Roles.UManager && session.Principal.IsInRole("UManager"))
                {

                    session.Set($"{UserId}_RoleId", (int)Roles.UManager);

                }

            }

            // The argument comes back unchanged whether or not it was stored.
            return RoleId;

        }

    }
}
