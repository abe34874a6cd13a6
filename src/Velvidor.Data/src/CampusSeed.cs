/*
 * Seeds one company's campus into TDb from seed objects held in its properties: calendar and term
 * with optional weekly rows, then faculty, department and unit, then course and group, then users
 * with a role link, and finally GroupTeacher links and enrollments. Each step looks for a stored
 * row by name within its company or parent. A found row is reused; otherwise company, parent keys
 * and audit fields are stamped onto the seed object, which is then inserted. Either way the
 * property is replaced by the stored entity, so later steps read real keys and the call order in
 * CreateOrganization is binding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Velvidor.Data
{
    /// <summary>
    /// Campus Seed Implementation
    /// </summary>
    public class CampusSeed : CompanySeed
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="db"></param>
        /// <param name="seedPath"></param>
        /// <param name="company"></param>
        /// <param name="userId"></param>
        /// <param name="userFullName"></param>
        public CampusSeed(TDb db, string seedPath, CompanyModel company, int userId, string userFullName) : base(db, seedPath, company, userId, userFullName)
        {
        }

        /// <summary>
        /// Campus Calendar
        /// </summary>
        public Calendar Calendar { get; set; }

        /// <summary>
        /// Term
        /// </summary>
        public Term Term { get; set; }

        /// <summary>
        /// Faculty
        /// </summary>
        public Faculty Faculty { get; set; }

        /// <summary>
        /// Department
        /// </summary>
        public Department Department { get; set; }

        /// <summary>
        /// Unit
        /// </summary>
        public Unit Unit { get; set; }

        /// <summary>
        /// Course
        /// </summary>
        public Course Course { get; set; }

        /// <summary>
        /// Group
        /// </summary>
        public Group Group { get; set; }

        /// <summary>
        /// Users
        /// </summary>
        public List<User> Users { get; set; }

        /// <summary>
        /// Enrollments
        /// </summary>
        public List<Enrollment> Enrollment { get; set; }

        public void CreateDashboard()
        {
            var campus = JsonSerializer.Deserialize<CampusSeed>(File.ReadAllText(FilePath));
        }

        /// <summary>
        /// Create Campus Organization
        /// </summary>
        public void CreateOrganization(ITenancyOptions<LoginOptions> login)
        {
            // Seeding is skipped once any Faculty row exists in the database, for any company, so
            // a second run does nothing even for a company not yet seeded.
            if (!Db.Faculty.Any())
            {
                // Order matters: CreateUnit reads Calendar, CreateCourse reads Unit and Term,
                // CreateUsers reads Faculty, Department and Unit, and CreateEnrollments reads
                // Users and Group.
                CreateCalendar();
                CreateUnit();
                CreateCourse();
                CreateUsers(login);
                CreateEnrollments();
            }
        }

        /// <summary>
        /// Calender Creator
        /// </summary>
        public void CreateCalendar()
        {
            // Runs whenever a seed calendar is given; stored calendar and term rows with the same
            // names are reused, otherwise the seed values are inserted.
            if (Calendar != null)
            {
                // Lookup is by company and calendar name; on a match the stored row replaces the
                // seed object and the seed's other values are ignored.
                var calendar = Db.Calendar
                    .FirstOrDefault(t => t.CompanyId == CompanyId && t.Name == Calendar.Name);
                if (calendar != null)
                {
                    Calendar = calendar;
                }
                else
                {
                    // The seed object itself becomes the inserted entity, so after SaveChanges its
                    // CalendarId can be used for the term lookup below.
                    calendar = Calendar;
                    calendar.CompanyId = CompanyId;
                    calendar.CUId = UserId;
                    calendar.CUName = UserFullName;
                    calendar.CDate = DateTime.Now;
                    calendar.UUId = UserId;
                    calendar.UUName = UserFullName;
                    calendar.UDate = DateTime.Now;
                    Db.Calendar.Add(calendar);
                    Db.SaveChanges();
                }

                Calendar = calendar;

                // Terms are matched only within the resolved calendar, so the same term name may
                // exist under other calendars.
                var term = Db.Term
                    .FirstOrDefault(t => t.CalendarId == calendar.CalendarId && t.Name == Term.Name);
                if (term != null)
                {
                    Term = term;
                }
                else
                {
                    term = Term;
                    term.CalendarId = calendar.CalendarId;
                    term.CUId = UserId;
                    term.CUName = UserFullName;
                    term.CDate = DateTime.Now;
                    term.UUId = UserId;
                    term.UUName = UserFullName;
                    term.UDate = DateTime.Now;
                    Db.Term.Add(term);
                    Db.SaveChanges();

                    // Weekly must hold a value here; weeks are generated only for a newly inserted
                    // term with a positive WeeksCount, so a reused term keeps whatever weeks it
                    // already has.
                    if (term.Weekly.Value && term.WeeksCount > 0)
                    {
                        for (int i = 1; i <= term.WeeksCount; i++)
                        {
                            // Week i starts 7*(i-1) days after StartDate and ends six days later:
                            // with WeeksCount 3 the weeks cover days 0 to 6, 7 to 13 and 14 to 20
                            // after StartDate.
                            DateTime wStart = term.StartDate.AddDays(7 * (i - 1));
                            // WeekStart and WeekEnd both hold the week's ordinal, so each row
                            // spans exactly one week.
                            TermWeek week = new TermWeek
                            {
                                TermId = term.TermId,
                                WeekStart = i,
                                WeekEnd = i,
                                DateStart = wStart,
                                DateEnd = wStart.AddDays(6),
                            };

                            Db.TermWeek.Add(week);
                            // Saving once per week means a failure partway leaves the earlier
                            // weeks stored.
                            Db.SaveChanges();
                        }
                    }
                }

                Term = term;
            }
        }

        /// <summary>
        /// Create Unit
        /// </summary>
        public void CreateUnit()
        {
            // Faculty is matched by company and name; a new faculty takes its CalendarId from
            // Calendar, so CreateCalendar must have set it first.
            var faculty = Db.Faculty
                .FirstOrDefault(t => t.CompanyId == CompanyId && t.FacultyName == Faculty.FacultyName);
            if (faculty != null)
            {
                Faculty = faculty;
            }
            else
            {
                faculty = Faculty;
                faculty.CompanyId = CompanyId;
                faculty.CalendarId = Calendar.CalendarId;
                faculty.CUId = UserId;
                faculty.CUName = UserFullName;
                faculty.CDate = DateTime.Now;
                faculty.UUId = UserId;
                faculty.UUName = UserFullName;
                faculty.UDate = DateTime.Now;
                Db.Faculty.Add(faculty);
                Db.SaveChanges();
            }

            Faculty = faculty;

            // Department lookup is scoped to the resolved faculty; a new department copies
            // company, faculty and calendar from that faculty rather than from the seed.
            var department = Db.Department
                .FirstOrDefault(t => t.CompanyId == CompanyId && t.FacultyId == faculty.FacultyId && t.DepartmentName == Department.DepartmentName);
            if (department != null)
            {
                Department = department;
            }
            else
            {
                department = Department;
                department.CompanyId = faculty.CompanyId;
                department.FacultyId = faculty.FacultyId;
                department.CalendarId = faculty.CalendarId;
                department.CUId = UserId;
                department.CUName = UserFullName;
                department.CDate = DateTime.Now;
                department.UUId = UserId;
                department.UUName = UserFullName;
                department.UDate = DateTime.Now;
                Db.Department.Add(department);
                Db.SaveChanges();
            }

            Department = department;

            // Unit lookup uses company plus the faculty, department and name taken from the
            // resolved department.
            var unit = Db.Unit
                .FirstOrDefault(t => t.CompanyId == CompanyId && t.FacultyId == department.FacultyId && t.DepartmentId == department.DepartmentId && t.UnitName == Unit.UnitName);
            if (unit != null)
            {
                Unit = unit;
            }
            else
            {
                // A new unit inherits company, faculty, department and calendar keys from the
                // department.
                unit = Unit;
                unit.CompanyId = department.CompanyId;
                unit.FacultyId = department.FacultyId;
                unit.DepartmentId = department.DepartmentId;
                unit.CalendarId = department.CalendarId;
                Db.Unit.Add(unit);
                Db.SaveChanges();
            }

            Unit = unit;
        }

        /// <summary>
        /// Create Course
        /// </summary>
        public void CreateCourse()
        {
            // Unit must already be resolved by CreateUnit; its keys are copied onto a new course.
            var unit = Unit;

            var course = Db.Course
                .FirstOrDefault(t => t.CompanyId == CompanyId && t.UnitId == unit.UnitId && t.Name == Course.Name);
            if (course != null)
            {
                Course = course;
            }
            else
            {
                course = Course;
                course.CompanyId = unit.CompanyId;
                course.FacultyId = unit.FacultyId;
                course.DepartmentId = unit.DepartmentId;
                course.UnitId = unit.UnitId;
                // Unit.CalendarId is nullable while the course is given its Value, so the unit
                // must carry a calendar key when a course is inserted.
                course.CalendarId = unit.CalendarId.Value;
                course.CUId = UserId;
                course.CUName = UserFullName;
                course.CDate = DateTime.Now;
                course.UUId = UserId;
                course.UUName = UserFullName;
                course.UDate = DateTime.Now;
                Db.Course.Add(course);
                Db.SaveChanges();
            }
            this.Course = course;

            // Group is matched by company, course and name; a new group copies its hierarchy keys
            // from the course and its TermId from Term.
            var group = Db.Group
                .FirstOrDefault(t => t.CompanyId == CompanyId && t.CourseId == course.CourseId && t.Name == Group.Name);
            if (group != null)
            {
                Group = group;
            }
            else
            {
                group = Group;
                group.CompanyId = course.CompanyId;
                group.FacultyId = course.FacultyId;
                group.DepartmentId = course.DepartmentId;
                group.UnitId = course.UnitId;
                // Requires Term set by CreateCalendar.
                group.TermId = Term.TermId;
                group.CourseId = course.CourseId;
                group.CUId = UserId;
                group.CUName = UserFullName;
                group.CDate = DateTime.Now;
                group.UUId = UserId;
                group.UUName = UserFullName;
                group.UDate = DateTime.Now;
                Db.Group.Add(group);
                Db.SaveChanges();
            }

            this.Group = group;
        }

        /// <summary>
        /// Create Users
        /// </summary>
        public void CreateUsers(ITenancyOptions<LoginOptions> login)
        {
            var unit = Unit;

            var users = new List<User>();
            // Each seed user is matched by company and the seed's UserName as given; a match is
            // kept unchanged, including its role links.
            foreach (var u in Users)
            {
                var user = Db.User
                    .FirstOrDefault(t => t.CompanyId == CompanyId && t.UserName == u.UserName);
                if (user == null)
                {
                    user = u;
                    // The seed's PasswordHash field carries the value passed to
                    // CryptoHelper.EncryptHash, and the result replaces that field.
                    var pw = CryptoHelper.EncryptHash(u.PasswordHash);
                    // Email and login name are both UName followed by the tenant's LoginFormat, so
                    // they come out identical: UName "a" with LoginFormat "@x" gives "a@x" for
                    // both.
                    var mail = u.UName + login.Value.LoginFormat;
                    var userName = u.UName + login.Value.LoginFormat;

                    user.CompanyId = CompanyId;
                    user.FacultyId = Faculty.FacultyId;
                    user.DepartmentId = Department.DepartmentId;
                    user.UnitId = unit.UnitId;
                    user.CustomerId = Company.CustomerId;
                    user.UserName = userName;
                    user.Email = mail;
                    user.PasswordHash = pw;
                    // A fresh UserKey and SecurityStamp are generated for each inserted user; the
                    // stamp uses the hyphenated "D" Guid format.
                    user.UserKey = Guid.NewGuid();
                    user.SecurityStamp = Guid.NewGuid().ToString("D");
                    user.CUId = UserId;
                    user.CUName = UserFullName;
                    user.CDate = DateTime.Now;
                    user.UUId = UserId;
                    user.UUName = UserFullName;
                    user.UDate = DateTime.Now;

                    Db.User.Add(user);
                    Db.SaveChanges();

                    // The role link is added after the first SaveChanges so user.Id holds the
                    // stored key; it reuses the RoleId already on the seed user.
                    user.UserRoles.Add(new UserRoles
                    {
                        RoleId = user.RoleId,
                        UserId = user.Id
                    });
                    Db.SaveChanges();
                }

                // Found and inserted users alike are collected, and Users is replaced by the
                // stored entities so CreateEnrollments can use their Ids.
                users.Add(user);
            }

            Users = users;
        }

        /// <summary>
        /// Create Enrollments
        /// </summary>
        public void CreateEnrollments()
        {
            // Users with RoleId 3 are linked to the group as GroupTeacher rows marked Coordinator
            // with score 0; an existing row for the same group and user is left as is.
            foreach (var u in Users.Where(t => t.RoleId == 3))
            {
                var teacher = Db.GroupTeacher
                    .FirstOrDefault(t => t.GroupId == Group.GroupId && t.UserId == u.Id);
                if (teacher == null)
                {
                    teacher = new GroupTeacher
                    {
                        CourseId = Group.CourseId,
                        UserId = u.Id,
                        GroupId = Group.GroupId,
                        Score = 0,
                        Coordinator = true
                    };
                    Db.GroupTeacher.Add(teacher);
                    Db.SaveChanges();
                }
            }

            // Users with RoleId 4 get an active Enrollment in the group with zero price, payment
            // and score and no payment confirmation; users already enrolled there are skipped, and
            // users with other roles get neither link.
            foreach (var u in Users.Where(t => t.RoleId == 4))
            {
                var enroll = Db.Enrollment
                    .FirstOrDefault(t => t.GroupId == Group.GroupId && t.UserId == u.Id);
                if (enroll == null)
                {
                    enroll = new Enrollment
                    {
                        CourseId = Group.CourseId,
                        UserId = u.Id,
                        GroupId = Group.GroupId,
                        Changed = false,
                        Completed = false,
                        Control = false,
                        Active = true,
                        Canceled = false,
                        PaymentConfirm = false,
                        CDate = DateTime.Now,
                        CUId = UserId,
                        EnrollDate = DateTime.Now,
                        Price = 0,
                        Payment = 0,
                        Score = 0
                    };

                    Db.Enrollment.Add(enroll);
                    Db.SaveChanges();
                }
            }
        }
    }
}
