/*
 * Hub that fills a course's student list from enrollment data for each of its lessons. For each
 * lesson it builds an enrollment request, waits for the client, keeps only entries whose branch
 * matches the lesson, stamps them with the course's sync, course, lesson and group identifiers,
 * and adds them to the course. After each lesson it sends a progress update, and any failure is
 * reported through the base hub's error handling.
 */
using System;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using Velvidor.Campus.Sync.Hubs;
using Velvidor.Campus.Sync.Models;

namespace Velvidor.Campus.Sync
{
    /// <summary>
    /// Only authenticated callers can connect to the hub.
    /// </summary>
    [Authorize]
    public class ZenroniaHub : SyncHub
    {
        private readonly ISyncClient Client;
        public ZenroniaHub(ISyncClient client, ISyncLogger syncLogger,   ILogger<ZenroniaHub> logger) : base(syncLogger, logger)
        {
            Client = client;
        }

        public override void Students(SCourse course)
        {
            // Without a SyncId nothing is imported and no update or error is sent.
            if (course.SyncId.HasValue)
            {
                try
                {
                    foreach (SLesson lesson in course.Lessons)
                    {
                        var all = new EnrollmentImport { LessonKey = lesson.LessonKey, Year = lesson.Year, Term = lesson.Term };
                        // Blocks until the call completes; the code then reads all.Items from this
                        // same object. A failure arrives wrapped in an AggregateException.
                        Client.EnrollmentAsync(all).Wait();
                        // The enrollment is requested for the whole lesson, so entries from other
                        // branches are dropped here.
                        foreach (var enrollment in all.Items.Where(t => t.Branch == lesson.Branch))
                        {
                            enrollment.SyncId = course.SyncId.Value;
                            enrollment.CourseId = course.CourseId;
                            enrollment.LessonId = lesson.LessonId;
                            // Group fields are copied only when the lesson has a group; otherwise
                            // the entry keeps its own values.
                            if (lesson.GroupId.HasValue)
                            {
                                enrollment.GroupId = lesson.GroupId;
                                enrollment.GroupName = lesson.GroupName;
                            }
                            course.Students.Add(enrollment);
                        }
                        // Running total: after the second of two lessons with 3 and 4 matching
                        // entries, the count is 7.
                        course.StudentsCount = course.Students.Count;
                        CourseUpdate("Student", course);
                    }
                }
                catch (Exception ex)
                {
                    // One failure stops the remaining lessons; students already added stay on the
                    // course.
                    Error(course.SyncId.Value, ex);
                }

            }
        }

        /// <summary>
        /// No cleanup is done for a sync.
        /// </summary>
        public override void CleanUp(int SyncId)
        {
        }
    }
}
