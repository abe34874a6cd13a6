/*
 * Builds role-filtered assignment queries and records, for each assignment and enrolled user,
 * whether the assignment was assigned and whether an excuse was accepted. The find methods and
 * UserFilter only compose IQueryable filters, so nothing runs until the caller enumerates. The
 * assign and excuse-confirm methods either update an existing AssignmentEnrollment row or create
 * one, then save at once. Their cancel counterparts reset the matching fields on an existing row
 * and save, and never delete it.
 */
using System;
using System.Linq;
using Velvidor;

namespace Velvidor.Data
{
    public static class AssignmentQuery
    {
        /// <summary>
        /// Scopes by company only, through the assignment's course; no role, unit or Deleted check
        /// is applied, so deleted assignments are found too.
        /// </summary>
        public static IQueryable<Assignment> AssignmentFind(this TDb Db, int CompanyId, int id)
        {
            return Db.Assignment.Where(t => t.AssignmentId == id && t.Course.CompanyId == CompanyId);
        }
        /// <summary>
        /// Applies the full role filter with its default deleted = false, so only non-deleted
        /// assignments the user may see are matched.
        /// </summary>
        public static IQueryable<Assignment> AssignmentFind(this TDb Db, IUserFilter filter, int id)
        {
            return Db.Assignment.UserFilter(filter).Where(t => t.AssignmentId == id);
        }

        /// <summary>
        /// Rows are kept only when Deleted equals the flag, so passing true yields only deleted
        /// assignments, not all of them. The role branches are exclusive, and any role that fails
        /// the earlier tests, such as 4 or 6, falls into the last branch. Every branch except the
        /// UnitsAll case reads filter.UserId.Value, so those callers need a UserId.
        /// </summary>
        public static IQueryable<Assignment> UserFilter(this IQueryable<Assignment> query, IUserFilter filter, bool deleted = false)
        {
            query = query.Where(d => d.Course.CompanyId == filter.CompanyId && d.Deleted == deleted);

            // Filtering
            if (filter.RoleId <= 2 || filter.RoleId == 5)
            {
                // With UnitsAll set, roles up to 2 and role 5 see every assignment of the company;
                // otherwise they see only courses whose unit lists the user as a unit manager.
                if (!filter.UnitsAll) // Filter by user units only
                    query = query.Where(v => v.Course.Unit.UnitManager.Any(c => c.UserId == filter.UserId.Value));
            }
            else if (filter.RoleId == 3) // TEACHER
            {
                // A teacher matches by either of two routes: teaching any group linked to the
                // assignment, or coordinating any group of the assignment's course, even a group
                // that is not linked to it.
                query = query.Where(v => v.AssignmentGroup.Any(vg => vg.Group.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value))
                                    || v.Course.Group.Any(g => g.GroupTeacher.Any(gt => gt.UserId == filter.UserId.Value && gt.Coordinator)));
            }
            else // Studant 
            {
                // Requires an enrollment of the user in a linked group whose Status is 2 and whose
                // Canceled value is anything other than true.
                query = query.Where(v => v.AssignmentGroup.Any(vg => vg.Group.Enrollment.Any(e => e.Group.Status == 2 && e.UserId == filter.UserId.Value && e.Canceled != true)));
            }

            return query;
        }


        /// <summary>
        /// Returns the EnrollmentId of the row it marked, or null when the ceid path finds no
        /// assignment. A positive EnrollmentId selects the row directly; null, 0 or a negative
        /// value falls to the lookup by UserId and ceid below.
        /// </summary>
        public static int? AssignmentAssign(this TDb Db, int AssignmentId, int GroupId, int UserId, int ceid, int? EnrollmentId, int AssignerId, string AssignerName)
        {
            if (EnrollmentId != null && EnrollmentId > 0)
            {
                // Matches on AssignmentId and EnrollmentId only; UserId, GroupId and ceid are not
                // checked against an existing row.
                var ee = Db.AssignmentEnrollment.FirstOrDefault(t => t.AssignmentId == AssignmentId && t.EnrollmentId == EnrollmentId.Value);
                if (ee != null)
                {
                    // Re-assigning overwrites the earlier date and assigner and leaves the excuse
                    // fields as they are.
                    ee.Assigned = true;
                    ee.AssignedDate = DateTime.Now;
                    ee.AssignerUId = AssignerId;
                    ee.AssignerUName = AssignerName;
                    Db.SaveChanges();
                    return ee.EnrollmentId;
                }
                else
                {
                    // When no row has this id, a new one is added, so the EnrollmentId passed in
                    // is not used as its key. CourseId is null when AssignmentId matches no
                    // assignment.
                    var e = new AssignmentEnrollment
                    {
                        CourseId = Db.Assignment.Where(a => a.AssignmentId == AssignmentId).Select(a => (int?)a.CourseId).FirstOrDefault(),
                        GroupId = GroupId,
                        UserId = UserId,
                        AssignmentId = AssignmentId,
                        CEId = ceid,
                        Assigned = true,
                        AssignedDate = DateTime.Now,
                        AssignerUId = AssignerId,
                        AssignerUName = AssignerName,
                        ExcuseRequest = false,
                        ExcuseAccepted = false,
                    };
                    Db.AssignmentEnrollment.Add(e);
                    Db.SaveChanges();
                    return e.EnrollmentId;
                }
            }
            else
            {
                // One query fetches the user's existing assignment row for ceid and the course
                // enrollment whose EnrollmentId equals ceid. ee is null when the assignment does
                // not exist, which leads to the null return.
                var ee = Db.Assignment.Where(co => co.AssignmentId == AssignmentId).Select(t => new
                {
                    Enrollment = t.AssignmentEnrollment.FirstOrDefault(ce => ce.UserId == UserId && ce.CEId == ceid),
                    CEnrollment = t.Course.Enrollment.FirstOrDefault(ce => ce.UserId == UserId && ce.EnrollmentId == ceid),
                    t.AssignmentId,
                    t.GroupId,
                    t.CourseId
                }).FirstOrDefault();
                if (ee != null)
                {
                    // A row whose EnrollmentId is 0 is treated as missing, so a new row is added
                    // instead.
                    if (ee.Enrollment == null || ee.Enrollment.EnrollmentId == 0)
                    {
                        // GroupId comes from the course enrollment. If the user has no course
                        // enrollment with EnrollmentId ceid, the caller's GroupId is used.
                        var e = new AssignmentEnrollment
                        {
                            CourseId = ee.CourseId,
                            GroupId = ee.CEnrollment != null ? ee.CEnrollment.GroupId : GroupId,
                            UserId = UserId,
                            AssignmentId = AssignmentId,
                            CEId = ceid,
                            Assigned = true,
                            AssignedDate = DateTime.Now,
                            AssignerUId = AssignerId,
                            AssignerUName = AssignerName,
                            ExcuseRequest = false,
                            ExcuseAccepted = false,
                        };
                        Db.AssignmentEnrollment.Add(e);
                        Db.SaveChanges();
                        return e.EnrollmentId;
                    }
                    else
                    {
                        ee.Enrollment.Assigned = true;
                        ee.Enrollment.AssignedDate = DateTime.Now;
                        ee.Enrollment.AssignerUId = AssignerId;
                        ee.Enrollment.AssignerUName = AssignerName;
                        Db.SaveChanges();
                        return ee.Enrollment.EnrollmentId;
                    }
                }
            }

            // Reached only when no positive EnrollmentId was given and AssignmentId matched no
            // assignment.
            return null;
        }

        /// <summary>
        /// Clears the assigned flag, date and assigner but keeps the row and its excuse fields;
        /// returns false when no row has this AssignmentId and EnrollmentId.
        /// </summary>
        public static bool AssignmentAssignCancel(this TDb Db, int AssignmentId, int EnrollmentId)
        {
            var ee = Db.AssignmentEnrollment.FirstOrDefault(t => t.AssignmentId == AssignmentId && t.EnrollmentId == EnrollmentId);
            if (ee != null)
            {
                ee.Assigned = false;
                ee.AssignedDate = null;
                ee.AssignerUId = null;
                ee.AssignerUName = null;
                Db.SaveChanges();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Follows the same two paths and null return as AssignmentAssign but sets the
        /// excuse-accepted fields, recording AssignerId and AssignerName as the accepter.
        /// </summary>
        public static int? AssignmentExcuseConfirm(this TDb Db, int AssignmentId, int GroupId, int UserId, int ceid, int? EnrollmentId, int AssignerId, string AssignerName)
        {
            if (EnrollmentId != null && EnrollmentId > 0)
            {
                var ee = Db.AssignmentEnrollment.FirstOrDefault(t => t.AssignmentId == AssignmentId && t.EnrollmentId == EnrollmentId.Value);
                if (ee != null)
                {
                    // Assigned is left unchanged on an existing row, so an assigned row can also
                    // carry an accepted excuse.
                    ee.ExcuseAccepted = true;
                    ee.ExcuseAcceptedDate = DateTime.Now;
                    ee.ExcuseAccepterUId = AssignerId;
                    ee.ExcuseAccepterUName = AssignerName;
                    Db.SaveChanges();
                    return ee.EnrollmentId;
                }
                else
                {
                    // New rows start with Assigned false, and unlike in AssignmentAssign,
                    // ExcuseRequest is not set here.
                    var e = new AssignmentEnrollment
                    {
                        CourseId = Db.Assignment.Where(a => a.AssignmentId == AssignmentId).Select(a => (int?)a.CourseId).FirstOrDefault(),
                        GroupId = GroupId,
                        UserId = UserId,
                        AssignmentId = AssignmentId,
                        CEId = ceid,
                        ExcuseAccepted = true,
                        ExcuseAcceptedDate = DateTime.Now,
                        ExcuseAccepterUId = AssignerId,
                        ExcuseAccepterUName = AssignerName,
                        Assigned = false,
                    };
                    Db.AssignmentEnrollment.Add(e);
                    Db.SaveChanges();
                    return e.EnrollmentId;
                }
            }
            else
            {
                var ee = Db.Assignment.Where(co => co.AssignmentId == AssignmentId).Select(t => new
                {
                    Enrollment = t.AssignmentEnrollment.FirstOrDefault(ce => ce.UserId == UserId && ce.CEId == ceid),
                    CEnrollment = t.Course.Enrollment.FirstOrDefault(ce => ce.UserId == UserId && ce.EnrollmentId == ceid),
                    t.AssignmentId,
                    t.GroupId,
                    t.CourseId
                }).FirstOrDefault();
                if (ee != null)
                {
                    if (ee.Enrollment == null || ee.Enrollment.EnrollmentId == 0)
                    {
                        // As in AssignmentAssign, the caller's GroupId is used if the user has no
                        // course enrollment with EnrollmentId ceid.
                        var e = new AssignmentEnrollment
                        {
                            CourseId = ee.CourseId,
                            GroupId = ee.CEnrollment != null ? ee.CEnrollment.GroupId : GroupId,
                            UserId = UserId,
                            AssignmentId = AssignmentId,
                            CEId = ceid,
                            ExcuseAccepted = true,
                            ExcuseAcceptedDate = DateTime.Now,
                            ExcuseAccepterUId = AssignerId,
                            ExcuseAccepterUName = AssignerName,
                            Assigned = false,
                        };
                        Db.AssignmentEnrollment.Add(e);
                        Db.SaveChanges();
                        return e.EnrollmentId;
                    }
                    else
                    {
                        ee.Enrollment.ExcuseAccepted = true;
                        ee.Enrollment.ExcuseAcceptedDate = DateTime.Now;
                        ee.Enrollment.ExcuseAccepterUId = AssignerId;
                        ee.Enrollment.ExcuseAccepterUName = AssignerName;
                        Db.SaveChanges();
                        return ee.Enrollment.EnrollmentId;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Resets only the excuse-accepted fields and leaves Assigned and the row itself in place;
        /// false means no row matched.
        /// </summary>
        public static bool AssignmentExcuseCancel(this TDb Db, int AssignmentId, int EnrollmentId)
        {
            var ee = Db.AssignmentEnrollment.FirstOrDefault(t => t.AssignmentId == AssignmentId && t.EnrollmentId == EnrollmentId);
            if (ee != null)
            {
                ee.ExcuseAccepted = false;
                ee.ExcuseAcceptedDate = null;
                ee.ExcuseAccepterUId = null;
                ee.ExcuseAccepterUName = null;
                Db.SaveChanges();
                return true;
            }

            return false;
        }

    }
}
