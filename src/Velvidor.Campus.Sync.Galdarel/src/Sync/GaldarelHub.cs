/*
 * Pulls student rosters from the Galdarel service for a course being synced, turns each remote
 * record into an SStudent, adds it to the course and reports progress through CourseUpdate after
 * each lesson. Students is the entry point: it skips courses without a SyncId, sends courses
 * listed in CustomCourses (only when CompanyId is 4) to CustomCoursesLoad, and otherwise fetches
 * lesson by lesson through StudentList. Both paths map fields with StudentParse. A failure for a
 * whole course goes to Error with its sync id, while StudentList logs and returns whatever it
 * gathered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Velvidor.Campus.Galdarel;
using Velvidor.Campus.Sync.Hubs;
using Velvidor.Campus.Sync.Models;
using Microsoft.AspNetCore.Authorization;

namespace Velvidor.Campus.Sync
{

    [Authorize]
    public class GaldarelHub : SyncHub
    {
        /// <summary>
        /// Lesson lists keyed by CourseId for the custom path; the constructor leaves it empty, so
        /// every course takes the per-lesson path until entries are added.
        /// </summary>
        public Dictionary<int, List<CLesson>> CustomCourses;

        public override bool ComparePhoto => false;

        public GaldarelHub(ISyncLogger syncLogger, ILogger<GaldarelHub> logger)
            : base(syncLogger, logger)
        {
            CustomCourses = new Dictionary<int, List<CLesson>>();
        }

        public override void Students(SCourse course)
        {
            if (course.SyncId.HasValue)
            {
                try
                {
                    // The && short-circuits, so the dictionary is consulted only for company 4; a
                    // null CourseId throws here and is reported through Error below.
                    if (Options.CompanyId == 4 && CustomCourses.ContainsKey(course.CourseId.Value))
                    {
                        CustomCoursesLoad(course);
                        return;
                    }

                    foreach (var l in course.Lessons)
                    {
                        var students = StudentList(course, l);
                        course.Students.AddRange(students);
                        // Recomputed after every lesson so each CourseUpdate carries the running
                        // total, e.g. lessons of 30 and 25 students report 30, then 55.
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

        public void CustomCoursesLoad(SCourse course)
        {
            var lessons = CustomCourses[course.CourseId.Value];
            // An empty lesson list does nothing at all, not even the unmapped summary or a final
            // CourseUpdate.
            if (lessons.Count > 0)
            {
                foreach (var l in lessons)
                {
                    var prolizler = GaldarelHelper.ContentList<BrivoviaOgrenci>(GaldarelHelper.StudentUrl2(l.Code, l.Key)).ToList();
                    foreach (var sp in prolizler)
                    {
                        var student = StudentParse(sp);
                        student.SyncId = course.SyncId.Value;
                        student.CourseId = course.CourseId;
                        // The first lesson with the same faculty and department wins; the student
                        // takes its LessonId, and its group only when it has one.
                        var lesson = course.Lessons.FirstOrDefault(t => t.FacultyName == student.FacultyName && t.DepartmentName == student.DepartmentName);
                        if (lesson != null)
                        {
                            student.LessonId = lesson.LessonId;
                            if (lesson.GroupId.HasValue)
                            {
                                student.GroupId = lesson.GroupId;
                                student.GroupName = lesson.GroupName;
                            }
                        }
                        else
                        {
                            student.Success = false;
                            // Keeps the faculty and department pair that found no lesson, so the
                            // failure can be traced.
                            student.Message = $"{student.FacultyName} - {student.DepartmentName}";
                        }
                        course.Students.Add(student);
                    }
                    course.StudentsCount = course.Students.Count;
                    CourseUpdate("Student", course);
                }

                // UnMappedStudents
                var students2 = course.Students.Where(l => !l.GroupId.HasValue);
                // This counts every student without a GroupId, including matched students whose
                // lesson had no group and students already on the course; the lazy query is
                // enumerated twice.
                course.UnMappedStudentCount = students2.Count();
                // For example, three ungrouped students sharing faculty, department, lesson code
                // and name collapse into one SLesson with StudentsCount 3.
                course.UnMapped = students2
                    .GroupBy(g => new { g.FacultyName, g.DepartmentName, g.LessonCode, g.LessonName })
                    .Select(s => new SLesson()
                    {
                        FacultyName = s.Key.FacultyName,
                        DepartmentName = s.Key.DepartmentName,
                        LessonCode = s.Key.LessonCode,
                        LessonName = s.Key.LessonName,
                        StudentsCount = s.Count()
                    }).ToList();

                course.UnMappedCount = course.UnMapped.Count;
                course.StudentsCount = course.Students.Count;
                CourseUpdate("Student", course);
            }
        }

        public IEnumerable<SStudent> StudentList(SCourse course, SLesson lesson)
        {
            var students = new List<SStudent>();
            try
            {
                // A failure while fetching or parsing stops the loop, and the students added so
                // far are still returned.
                var prolizler = GaldarelHelper.ContentList<BrivoviaOgrenci>(GaldarelHelper.StudentUrl2(lesson.LessonCode, lesson.LessonKey)).ToList();

                foreach (var sp in prolizler)
                {
                    var student = StudentParse(sp);
                    student.SyncId = course.SyncId.Value;
                    student.CourseId = course.CourseId;
                    student.LessonId = lesson.LessonId;
                    if (lesson.GroupId.HasValue)
                    {
                        student.GroupId = lesson.GroupId;
                        student.GroupName = lesson.GroupName;
                    }

                    students.Add(student);
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e, "GaldarelHub.StudentList.Error");
            }

            return students;
        }

        public static SStudent StudentParse(BrivoviaOgrenci s)
        {
            // The password comes from the identity number if it has at least 5 characters, else
            // the student number under the same rule, else this fixed default; e.g. TCKIMLIKNO
            // "123" and OGR_NO "20190001" give "20190001".
            var pass = "12345";

            if (s.TCKIMLIKNO != null && s.TCKIMLIKNO != "" && s.TCKIMLIKNO.Length >= 5)
            {
                pass = s.TCKIMLIKNO;
            }
            else if (s.OGR_NO != null && s.OGR_NO != "" && s.OGR_NO.Length >= 5)
            {
                pass = s.OGR_NO;
            }

            // Gender is 2 only for "0" and 1 for any other value, null included; every student
            // gets the same birth date.
            return new SStudent
            {
                FacultyName = s.FAKULTE,
                DepartmentName = s.PROGRAM,
                LessonKey = s.DERS_HAR_ID,
                LessonCode = s.DERS_KOD,
                LessonName = s.DERS_AD,
                Branch = s.SUBE_KOD,
                StudentNo = s.OGR_NO,
                IdentityNo = s.TCKIMLIKNO,
                Name = s.ADI,
                Surname = s.SOYADI,
                Gender = (s.KIMLIK_CINSIYET_ID == "0") ? 2 : 1,
                Email = s.EPOSTA1,
                PasswordHash = CryptoHelper.EncryptHash(pass),
                UName = s.OGR_NO,
                BirthDate = new DateTime(1980, 1, 1),
                PhotoUrl = s.FOTO_URL,
                PhoneNumber = s.GSM1,
            };
        }

        /// <summary>
        /// Does nothing for any SyncId.
        /// </summary>
        public override void CleanUp(int SyncId)
        {

        }
    }

}
