/*
 * Limits virtual-class schedule queries and schedule-group links by company, deleted flag and user
 * role, and runs two schedule stored procedures. A schedule can name one group through GroupId and
 * more groups through VClassScheduleGroup. The student rules combine these, so a schedule with no
 * GroupId reaches every active student of the course. VScheduleFind either checks the company
 * alone or applies the schedule filter.
 */
using Microsoft.EntityFrameworkCore;
using System.Data;
using System.Linq;
using Velvidor.Data.Entities.Campus;

namespace Velvidor.Data
{
    public static class VScheduleQuery
    {
        public static IQueryable<VClassSchedule> VScheduleFind(this TDb Db, int CompanyId, int id)
            => Db.VClassSchedule.Where(t => t.ScheduleId == id && t.Course.CompanyId == CompanyId);

        public static IQueryable<VClassSchedule> VScheduleFind(this TDb Db, IUserFilter filter, int id)
            => Db.VClassSchedule.UserFilter(filter).Where(t => t.ScheduleId == id);

        /// <summary>
        /// In the student branch &amp;&amp; binds tighter than ||, so the first two conditions form
        /// one alternative. Example: a schedule with GroupId null is visible to any student with an
        /// Active, uncanceled enrollment in the course. With GroupId 7 that alternative fails, and
        /// the student needs an enrollment in group 7, or in a group linked through
        /// VClassScheduleGroup. A teacher sees schedules linked to a group they teach, or any
        /// schedule in a course where they coordinate a group.
        /// </summary>
        public static IQueryable<VClassSchedule> UserFilter(this IQueryable<VClassSchedule> query, IUserFilter filter, bool deleted = false)
        {
            query = query.Where(d => d.Course.CompanyId == filter.CompanyId && d.Deleted == deleted);
            // Eğer Grup atanmamışsa programa ait her katılımciya görünür.
            if (filter.RoleId <= 2 || filter.RoleId == 5) // Admin, Manager & Report
            {
                if (!filter.UnitsAll)
                    query = query.Where(v => v.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
            }
            else if (filter.RoleId == 3) // Teacher
                query = query.Where(v => 
                    v.VClassScheduleGroup.Any(vg => vg.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value)) ||
                    v.Course.Group.Any(g => g.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value && gt.Coordinator))
                );
            else // Student
                query = query.Where(v => 
                        !v.GroupId.HasValue && 
                        // Student ise, view'daki GroupId NULL ve kurstaki aktif gruplarındaki öğrenci
                        v.Course.Enrollment.Any(e => e.Group.Status == (int)CampusStatus.Active && e.UserId == filter.UserId.Value && !e.Canceled) ||
                        // veya programın kendi grubundaki (GroupId) aktif öğrenci ise
                        v.Course.Enrollment.Any(e => e.GroupId == v.GroupId && e.Group.Status == (int)CampusStatus.Active && e.UserId == filter.UserId.Value && !e.Canceled) ||
                        // veya schedulegrouptaki aktif gruplarındaki öğrenci ise
                        v.VClassScheduleGroup.Any(vg => vg.Group.Enrollment.Any(e => e.Group.Status == (int)CampusStatus.Active && e.UserId == filter.UserId.Value && !e.Canceled)));
            return query;
        }
        /// <summary>
        /// This overload keeps only rows whose schedule matches the given deleted flag.
        /// </summary>
        public static IQueryable<VClassScheduleGroup> UserFilter(this IQueryable<VClassScheduleGroup> query, IUserFilter filter, bool deleted = false)
        {
            // Company and deleted state come from the linked schedule, not from the group link
            // row.
            query = query.Where(d => d.Schedule.Course.CompanyId == filter.CompanyId && d.Schedule.Deleted == deleted);
            // Eğer Grup atanmamışsa programa ait her katılımciya görünür.
            if (filter.RoleId <= 2 || filter.RoleId == 5) // Admin, Manager & Report
            {
                // Teachers see every link whose schedule has no GroupId, and links to groups they
                // teach. Students see links in a course where they are enrolled, if the schedule
                // has no GroupId. They also see links to their own Active group where their
                // enrollment is not canceled.
                if (!filter.UnitsAll)
                    query = query.Where(v => v.Schedule.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
            }
            else if (filter.RoleId == 3) // Teacher
                query = query.Where(v => !v.Schedule.GroupId.HasValue || v.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value) || (v.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value && gt.Coordinator)));
            else // Student
                query = query.Where(v =>
                        !v.Schedule.GroupId.HasValue &&
                        // Student ise, view'daki GroupId NULL ve kurstaki aktif gruplarındaki öğrenci
                        v.Schedule.Course.Enrollment.Any(e => e.Group.Status == (int)CampusStatus.Active && e.UserId == filter.UserId.Value && !e.Canceled) ||
                        // veya schedulegrouptaki aktif gruplarındaki öğrenci ise
                        v.Group.Enrollment.Any(e => e.Group.Status == (int)CampusStatus.Active && e.UserId == filter.UserId.Value && !e.Canceled)
                );
            return query;
        }
        public static int VScheduleApply(this TDb Db, int CompanyId, int? FacultyId, int? UnitId, int? CourseId)
        {
            // CourseId narrows the batch in the same way as the faculty and unit ids. The method
            // returns the affected-row count from ExecuteSqlRaw.
            string sql = $"EXEC [VClass].[VScheduleBatch] {CompanyId},{FacultyId.TParam()},{UnitId.TParam()},{CourseId.TParam()}";
            return Db.Database.ExecuteSqlRaw(sql);
        }
        public static int VScheduleProviders(this TDb Db, int CompanyId)
        {
            // The procedure runs with no arguments, and the result is the affected-row count from
            // ExecuteSqlRaw.
            string sql = "EXEC [VClass].[VScheduleProviders]";
            return Db.Database.ExecuteSqlRaw(sql);
        }
    }
}
