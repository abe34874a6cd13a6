/*
 * Hub override that attaches enrolled students to a course being synced. For each distinct course
 * among the course's lessons it asks the client for enrollments, assigns each student to the
 * lessons whose branch matches, and reports progress through CourseUpdate. Any failure is passed
 * to Error with the sync id. Nothing happens when the course has no SyncId.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using Velvidor.Campus.Sync.Hubs;
using Velvidor.Campus.Sync.Models;

namespace Velvidor.Campus.Sync.Welnevik
{
    [Authorize]
    public class WelnevikHub : SyncHub
    {
        private readonly ISyncClient Client;

        public WelnevikHub(ISyncClient client, ISyncLogger syncLogger, ILogger<WelnevikHub> logger) : base(syncLogger,
            logger)
        {
            Client = client;
        }

        public override void Students(SCourse course)
        {
            if (course.SyncId.HasValue)
            {
                try
                {
                    // Lessons that share CourseId and CourseKey need only one enrollment request;
                    // the result is then split among them by branch.
                    foreach (var courseLesson in course.Lessons.GroupBy(g => new { g.CourseId, g.CourseKey }))
                    {
                        EnrollmentImport result = new()
                        {
                            CourseId = courseLesson.Key.CourseId,
                            CourseKey = courseLesson.Key.CourseKey
                        };
                        // Blocks until the load finishes, so Items is complete before matching
                        // starts.
                        Client.EnrollmentAsync(result).Wait();

                        foreach (var lesson in courseLesson)
                        {
                            // A student is added only when its Branch equals this lesson's branch;
                            // students whose branch matches no lesson are never added.
                            foreach (var student in result.Items.Where(t => t.Branch == lesson.Branch))
                            {
                                student.SyncId = course.SyncId.Value;
                                student.CourseId = course.CourseId;
                                student.LessonId = lesson.LessonId;
                                if (lesson.GroupId.HasValue)
                                {
                                    student.GroupId = lesson.GroupId;
                                    student.GroupName = lesson.GroupName;
                                }
                                course.Students.Add(student);
                            }

                        }
                        // The count is cumulative across course groups, so each CourseUpdate
                        // reports the running total.
                        course.StudentsCount = course.Students.Count;
                        CourseUpdate("Student", course);
                    }

                }
                catch (Exception e)
                {
                    Error(course.SyncId.Value, e);
                }
            }
        }
        public override void CleanUp(int SyncId)
        {
        }
    }
}
