/*
 * Derives a display colour and message for virtual-class items. VClassStatus changes a
 * StudentContent in place from its content status, start time, duration and attendance count.
 * VClassLast queries the five most recent finished classes a user is enrolled in and then colours
 * each row from its event status in memory.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using Velvidor.Data;
using Velvidor.Campus.Student.Models;

namespace Velvidor.Campus.Student
{
    public static partial class VClassQuery
    {
        /// <summary>
        /// The checks run in sequence and later assignments overwrite earlier ones; a ContentStatus
        /// of 2, or any value not covered below, leaves StatusColor and StatusMessage as they were.
        /// </summary>
        public static void VClassStatus(StudentContent v)
        {
            if (v.ContentStatus < 2)
            {
                if (v.StartDate > DateTime.Now)
                {
                    v.StatusColor = "primary";
                    v.StatusMessage = v.StartDate.ToFDate(true);
                }
            }
            if (v.ContentStatus < 2)
            {
                // Live window check, e.g. start 10:00, duration 60, now 10:30 falls inside;
                // AttCount above zero picks the resume text, zero picks the live text. A null
                // StartDate fails this comparison before Value is read.
                if (v.StartDate <= DateTime.Now && v.StartDate.Value.AddMinutes(v.Duration.Value) > DateTime.Now)
                {
                    if (v.AttCount > 0)
                    {
                        v.StatusColor = "success";
                        v.StatusMessage = "Devam Et";
                    }
                    else
                    {
                        v.StatusColor = "success";
                        v.StatusMessage = "Canlı";
                    }
                }
                else if (!(v.StartDate > DateTime.Now))
                {
                    if (v.AttCount == 0)
                    {
                        v.StatusColor = "success";
                        v.StatusMessage = "İzle";
                    }
                    else
                    {
                        v.StatusColor = "warning";
                        v.StatusMessage = "Tekrar İzle";
                    }
                }
            }

            // Status 3 picks watch or rewatch from attendance alone, ignoring the dates.
            if (v.ContentStatus == 3)
            {
                if (v.AttCount == 0)
                {
                    v.StatusColor = "success";
                    v.StatusMessage = "İzle";
                }
                else
                {
                    v.StatusColor = "warning";
                    v.StatusMessage = "Tekrar İzle";
                }
            }
            else if (v.ContentStatus == 4 || v.ContentStatus == 5)
            {
                v.StatusColor = "default";
                v.StatusMessage = "Yapılmadı !";
            }
        }

        /// <summary>
        /// Extension on TDb; the query keeps enrollments of the user in enabled courses with group
        /// status 2 and not canceled, joined to published, undeleted classes of status 3 whose end
        /// time has passed and that target all groups, the enrollment's group directly, or it
        /// through VClassGroup.
        /// </summary>
        public static List<StudentEvent> VClassLast(this TDb Db, int UserId)
        {
            var r = (from e in Db.VClassEnrollment
                     join v in Db.VClass on e.VClassId equals v.VClassId
                     where
                     e.UserId == UserId &&
                     e.Course.Enable.Value &&
                     e.CE.Group.Status == 2 &&
                     e.CE.Canceled == false &&
                     v.Deleted == false &&
                     v.Publish == 1 &&
                     v.Status == 3 &&
                     v.StartDate.AddMinutes(v.Duration) < DateTime.Now &&
                     (v.GroupId == null || v.GroupId == e.CE.GroupId || v.VClassGroup.Any(vg => vg.GroupId == e.CE.GroupId))
                     orderby v.StartDate descending
                     select new StudentEvent
                     {
                         // Url joins the provider key and the enrollment id, e.g. key "x" and
                         // enrollment 42 give "x/details/42".
                         CourseId = e.CourseId,
                         CourseName = e.Course.Name,
                         GroupId = e.CE.GroupId,
                         GroupName = e.CE.Group.Name,
                         TypeId = 99,
                         TypeGroup = 5,
                         Name = v.Name,
                         EventStatus = v.Status,
                         EnrollStatus = e.Status,
                         DateStart = v.StartDate,
                         DateEnd = v.StartDate.AddMinutes(v.Duration),
                         Url = v.Provider.PKey + "/details/" + e.EnrollmentId
                     }).Take(5).ToList();

            // Colours are assigned after ToList, so this switch runs in memory on the five
            // materialized rows.
            foreach (var row in r)
            {
                switch (row.EventStatus)
                {
                    case 0:
                        row.StatusColor = "default";
                        row.StatusMessage = "Yapılmadı !";
                        break;
                    case 1:
                        // A positive enrollment status gets only a colour, leaving StatusMessage
                        // unset.
                        if(row.EnrollStatus > 0)
                        {
                            row.StatusColor = "primary";
                        }
                        else
                        {
                            row.StatusColor = "warning";
                            row.StatusMessage = "Katılmadınız";
                        }
                        break;
                    case 2:
                        row.StatusColor = "success";
                        break;
                    case 3:
                        row.StatusColor = "success";
                        break;
                    case 4:
                        row.StatusColor = "warning";
                        row.StatusMessage = "Yapılmadı !";
                        break;
                    case 5:
                        row.StatusColor = "danger";
                        row.StatusMessage = "Yapılmadı !";
                        break;
                    default:
                        row.StatusColor = "default";
                        row.StatusMessage = "!";
                        break;
                }
            }

            return r;
        }

    }
}
