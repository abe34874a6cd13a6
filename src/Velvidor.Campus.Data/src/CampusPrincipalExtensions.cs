/*
 * Reads campus values out of the signed-in user's claims: the numeric unit, faculty and department
 * ids, their names, and a course view value. It also offers two role checks. The id readers return
 * null when the claim is missing or is not an integer, while the name readers return the raw claim
 * text.
 */
using System.Security.Claims;
using Velvidor;

namespace Velvidor
{
    public static class CampusPrincipalExtensions
    {
        /// <summary>
        /// For example, a "unit_id" claim of "42" gives 42, and "abc" or a missing claim gives
        /// default, which is null for int?.
        /// </summary>
        public static int? UnitId(this ClaimsPrincipal user)
        {
            var value = user.FindFirstValue("unit_id");
            if (value != null && int.TryParse(value, out var id))
            {
                return id;
            }
            return default;
        }

        public static string UnitName(this ClaimsPrincipal user)
        {
            return user.FindFirstValue("unit_name");
        }

        public static int? FacultyId(this ClaimsPrincipal user)
        {
            var value = user.FindFirstValue("faculty_id");
            if (value != null && int.TryParse(value, out var id))
            {
                return id;
            }
            return default;
        }

        public static string FacultyName(this ClaimsPrincipal user)
        {
            return user.FindFirstValue("faculty_name");
        }

        public static int? DepartmentId(this ClaimsPrincipal user)
        {
            var value = user.FindFirstValue("department_id");
            if (value != null && int.TryParse(value, out var id))
            {
                return id;
            }
            return default;
        }

        public static string DepartmentName(this ClaimsPrincipal user)
        {
            return user.FindFirstValue("department_name");
        }

        /// <summary>
        /// Passes the four staff role names to IsInRoles and returns its answer.
        /// </summary>
        public static bool IsPresenter(this ClaimsPrincipal user)
        {
            return user.IsInRoles("Admin", "Reseller", "Manager", "Teacher");
        }

        /// <summary>
        /// Checks only the single role "UManager" through the same IsInRoles helper.
        /// </summary>
        public static bool UManager(this ClaimsPrincipal user)
        {
            return user.IsInRoles("UManager");
        }

        /// <summary>
        /// Returns the "CourseView" claim text without parsing it.
        /// </summary>
        public static string CourseView(this ClaimsPrincipal user)
        {
            return user.FindFirstValue("CourseView");
        }

    }
}
