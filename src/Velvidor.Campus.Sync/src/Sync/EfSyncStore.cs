/*
 * Reads and writes the campus sync database through one Entity Framework context, serving a sync
 * run with organisation lookups, course, group, lesson and enrollment snapshots, and user and
 * enrollment writes. The constructor builds a SQL Server context, and Load must then supply
 * SyncStoreOptions, because most queries filter on Options.CompanyId and user creation reads its
 * login template and audit ids. Snapshot methods such as Enrollments, Lessons and CGroups fill
 * lists on an SCourse. StatsLesson and StatsGroup then count against those lists and the caller's
 * Students, Added, Canceled, Changed, Returned and UnMapped lists. Most writes save at once per
 * call, and Rollback discards only pending adds and deletes still held by the change tracker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Velvidor;
using Velvidor.Campus;
using Velvidor.Campus.Sync;
using Velvidor.Campus.Sync.Models;
using Velvidor.Data;
using Velvidor.Extensions;
using Velvidor.Models;

namespace Velvidor.Campus.Sync
{
    /// <summary>
    /// One context instance lives as long as this object, so entities tracked by one call stay
    /// tracked in later calls, and any SaveChanges also persists changes left pending by earlier
    /// calls. StudentFindAdd, StudentGet, Enrollments, Lessons, CGroups and the empty EnrollmentBak
    /// hook are virtual, so a subclass can change how students are built and how snapshots are
    /// loaded.
    /// </summary>
    public class EfSyncStore : ISyncStore
    {
        public ILogger Logger;
        /// <summary>
        /// Stays null until Load is called; every method that reads Options.CompanyId,
        /// LoginTemplate or the audit ids fails before then.
        /// </summary>
        SyncStoreOptions Options;
        /// <summary>
        /// Public and shared by all calls; callers that reach into it share the same change tracker
        /// that Rollback inspects.
        /// </summary>
        public TDb Db;
        /// <summary>
        /// The connection string is read under the name "TDb". The context is created here rather
        /// than injected, so its lifetime is tied to this store.
        /// </summary>
        public EfSyncStore(IConfiguration configuration, ILogger<ISyncStore> logger)
        {
            Logger = logger;

            var optionsBuilder = new DbContextOptionsBuilder<TDb>();
            optionsBuilder.UseSqlServer(configuration.GetConnectionString("TDb"));
            Db = new TDb(optionsBuilder.Options);
        }

        /// <summary>
        /// Replaces the options wholesale, so calling it again switches the company that later
        /// queries are scoped to.
        /// </summary>
        public void Load(SyncStoreOptions storeOptions)
        {
            Options = storeOptions;
        }

        /// <summary>
        /// Returns null when no sync row matches in the current company. SyncType is always
        /// reported as "Brivovia", whatever is stored.
        /// </summary>
        public SyncObject ItemGet(int id)
        {
            // The stored int State is cast straight back to SyncState; a C# enum cast does not
            // validate, so an out-of-range stored value comes back as an unnamed enum value rather
            // than an error. CourseName is null-guarded so that a sync row with no course still
            // projects.
            return Db.SyncItem
                .Where(s => s.CompanyId == Options.CompanyId && s.SyncId == id)
                .Select(s => new SyncObject
                {
                    SyncId = s.SyncId,
                    CompanyId = s.CompanyId,
                    UnitId = s.UnitId,
                    UnitName = s.Unit.UnitName,
                    CourseId = s.CourseId,
                    CourseName = s.Course != null ? s.Course.Name : null,
                    CompletedDate = s.CompletedDate,
                    FileName = s.FileName,
                    FileUrl = s.FileUrl,
                    StartDate = s.StartDate,
                    SyncType = "Brivovia",
                    SyncUser = s.SyncUser,
                    State = (SyncState)s.State
                }).FirstOrDefault();
        }

        /// <summary>
        /// The row is found by SyncId alone, without the company filter ItemGet uses. When no row
        /// matches, nothing is written and no error is raised. Only state, message, completion date
        /// and the counters are copied; identity, unit, course and file fields stay as stored.
        /// </summary>
        public void ItemUpdate(SyncObject sync)
        {
            var item = Db.SyncItem.FirstOrDefault(t => t.SyncId == sync.SyncId);
            if (item != null)
            {
                // Stores the enum's hash code, which for an int-backed enum is its numeric value,
                // the same int that ItemGet casts back to SyncState.
                item.State = sync.State.GetHashCode();
                item.StateMessage = sync.StateMessage;
                item.CompletedDate = sync.CompletedDate;
                item.CoursesCount = sync.CoursesCount;
                item.GroupsCount = sync.GroupsCount;
                item.LessonsCount = sync.LessonsCount;
                item.UnMappedCount = sync.UnMappedCount;
                item.EnrollmentsCount = sync.EnrollmentsCount;
                item.StudentsCount = sync.StudentsCount;
                item.StudentAdded = sync.StudentAdded;
                item.StudentAddedError = sync.StudentAddedError;
                item.StudentCanceled = sync.StudentCanceled;
                item.StudentCanceledError = sync.StudentCanceledError;
                item.StudentChanged = sync.StudentChanged;
                item.StudentChangedError = sync.StudentChangedError;
                item.StudentReturned = sync.StudentReturned;
                item.StudentReturnedError = sync.StudentReturnedError;
                item.StudentDublicated = sync.StudentDublicated;
                item.UnMappedStudentCount = sync.UnMappedStudentCount;

                Db.SaveChanges();
            }
        }

        /// <summary>
        /// Scoped to the current company; returns null when the id belongs to another company or
        /// does not exist.
        /// </summary>
        public CalendarCore CalendarFind(int CalendarId)
        {
            var d = Db.Calendar
            .Where(t => t.CompanyId == this.Options.CompanyId && t.CalendarId == CalendarId)
            .Select(s => new CalendarCore
            {
                CalendarId = s.CalendarId,
                Name = s.Name,
            });
            return d.FirstOrDefault();
        }

        public IEnumerable<FacultyCore> FacultyList(int? FacultyId)
        {
            // Returns an unexecuted query, so each enumeration runs SQL again and needs the
            // context still alive. A null FacultyId drops the id filter and yields every enabled
            // faculty. There is no company filter here.
            return Db.Faculty
            .Where(t => (!FacultyId.HasValue || t.FacultyId == FacultyId) && t.Enable == true)
            .Select(s => new FacultyCore
            {
                FacultyId = s.FacultyId,
                FacultyCode = s.FacultyCode,
                FacultyName = s.FacultyName,
                ImportKey = s.ImportKey
            });
        }

        public IEnumerable<DepartmentCore> DepartmentList(int? FacultyId, int? DepartmentId)
        {
            // A department is returned only when both it and its faculty are enabled. Each null
            // argument drops its filter, so (null, null) lists every enabled department.
            return Db.Department
            .Include(i => i.Faculty)
            .Where(t =>
            (!FacultyId.HasValue || t.FacultyId == FacultyId)
            && (!DepartmentId.HasValue || t.DepartmentId == DepartmentId)
            && t.Faculty.Enable == true && t.Enable == true)
            .Select(s => new DepartmentCore
            {
                FacultyId = s.FacultyId,
                DepartmentId = s.DepartmentId,
                DepartmentName = s.DepartmentName,
                ImportKey = s.ImportKey,
            });
        }

        public IEnumerable<UnitCore> UnitList(int? FacultyId, int? DepartmentId, int? UnitId)
        {
            // All three levels must be enabled (faculty, department and unit). Faculty and
            // department names are projected, which the two-argument overload leaves out.
            return Db.Unit
            .Include(i => i.Department)
            .Include(i => i.Faculty)
            .Where(t =>
            (!FacultyId.HasValue || t.FacultyId == FacultyId)
            && (!DepartmentId.HasValue || t.DepartmentId == DepartmentId)
            && (!UnitId.HasValue || t.UnitId == UnitId)
            && t.Faculty.Enable == true
            && t.Department.Enable == true
            && t.Enable.Value == true
            )
            .Select(s => new UnitCore
            {
                FacultyId = s.FacultyId,
                FacultyName = s.Faculty.FacultyName,
                DepartmentId = s.DepartmentId,
                DepartmentName = s.Department.DepartmentName,
                UnitId = s.UnitId,
                UnitCode = s.UnitCode,
                UnitName = s.UnitName,
                ImportKey = s.ImportKey,
            });
        }

        /// <summary>
        /// Same enabled checks as the three-argument overload but with no department filter.
        /// FacultyName and DepartmentName are left unset in the projection.
        /// </summary>
        public IEnumerable<UnitCore> UnitList(int? FacultyId, int? UnitId)
        {
            return Db.Unit
            .Include(i => i.Department)
            .Include(i => i.Faculty)
            .Where(t =>
            (!FacultyId.HasValue || t.FacultyId == FacultyId)
            && (!UnitId.HasValue || t.UnitId == UnitId)
            && t.Faculty.Enable == true
            && t.Department.Enable == true
            && t.Enable.Value == true
            )
            .Select(s => new UnitCore
            {
                FacultyId = s.FacultyId,
                DepartmentId = s.DepartmentId,
                UnitId = s.UnitId,
                UnitCode = s.UnitCode,
                UnitName = s.UnitName,
                ImportKey = s.ImportKey
            });
        }

        public IEnumerable<UnitTerm> UnitTerms(int? FacultyId, int? DepartmentId, int? UnitId)
        {
            // Each unit is paired with its calendar's active term. Because the Where also requires
            // CalendarId, t is null only when the calendar has no active term, and then TermId,
            // Year and TermNo come back null. Besides company, unit and faculty must be enabled
            // with SyncMode greater than 1 and the unit must carry an ImportKey.
            var d = this.Db.Unit.Select(d => new
            {
                d = d,
                t = d.CalendarId.HasValue ? d.Calendar.ActiveTerm : null
            })
            .Where(h =>
                h.d.CompanyId == this.Options.CompanyId
                && h.d.Faculty.Enable
                && h.d.Faculty.SyncMode > 1
                && h.d.Enable.Value
                && h.d.SyncMode > 1
                && h.d.CalendarId.HasValue
                && h.d.ImportKey != null)
            .Select(s => new UnitTerm
            {
                UnitCode = s.d.UnitCode,
                UnitName = s.d.UnitName,
                FacultyId = s.d.FacultyId,
                FacultCode = s.d.Faculty.FacultyCode,
                FacultyKey = s.d.Faculty.ImportKey,
                FacultyName = s.d.Faculty.FacultyName,
                DepartmentId = s.d.DepartmentId,
                DepartmentKey = s.d.Department.ImportKey,
                DepartmentName = s.d.Department.DepartmentName,
                CalendarId = s.d.CalendarId,
                UnitId = s.d.UnitId,
                ImportKey = s.d.ImportKey,
                TermId = s.t != null ? s.t.TermId : null,
                Year = s.t != null ? s.t.Year : null,
                TermNo = s.t != null ? s.t.TermNo : null
            });

            // The optional filters compose onto the projected UnitTerm query and still translate
            // to SQL. For example, FacultyId 3 with the others null adds only "FacultyId == 3".
            if (FacultyId.HasValue)
                d = d.Where(t => t.FacultyId == FacultyId);
            if (DepartmentId.HasValue)
                d = d.Where(t => t.DepartmentId == DepartmentId);
            if (UnitId.HasValue)
                d = d.Where(t => t.UnitId == UnitId);

            // Materialised here, unlike the list methods above, so the result no longer depends on
            // the context.
            return d.ToList();
        }

        public IEnumerable<UnitTerm> UnitTermsWithCourses(int? FacultyId, int? UnitId)
        {
            // Starts from courses, so each unit appears once per qualifying course until Distinct.
            // The active term comes from the course's own calendar, while the CalendarId check is
            // on the course's unit. The course must have an ImportKey and belong to an enabled
            // faculty and an enabled unit, both with SyncMode greater than 1.
            var d = this.Db.Course.Select(d => new
            {
                d = d,
                t = d.Calendar.ActiveTerm
            })
            .Where(h =>
                h.d.CompanyId == this.Options.CompanyId
                && h.d.ImportKey != null
                && h.d.Faculty.Enable
                && h.d.Faculty.SyncMode > 1
                && h.d.Unit.Enable.Value
                && h.d.Unit.SyncMode > 1
                && h.d.Unit.CalendarId.HasValue
                && h.d.Unit.ImportKey != null)
            .Select(s => new UnitTerm
            {
                CompanyId = s.d.CompanyId,
                UnitCode = s.d.Unit.UnitCode,
                UnitName = s.d.Unit.UnitName,
                FacultyId = s.d.FacultyId,
                FacultCode = s.d.Faculty.FacultyCode,
                FacultyKey = s.d.Faculty.ImportKey,
                FacultyName = s.d.Faculty.FacultyName,
                DepartmentId = s.d.DepartmentId,
                DepartmentKey = s.d.Department.ImportKey,
                DepartmentName = s.d.Department.DepartmentName,
                CalendarId = s.d.CalendarId,
                UnitId = s.d.UnitId,
                ImportKey = s.d.Unit.ImportKey,
                TermId = s.t != null ? s.t.TermId : null,
                Year = s.t != null ? s.t.Year : null,
                TermNo = s.t != null ? s.t.TermNo : null
            });

            if (FacultyId.HasValue)
                d = d.Where(t => t.FacultyId == FacultyId);
            if (UnitId.HasValue)
                d = d.Where(t => t.UnitId == UnitId);

            // Distinct runs in SQL over the projected columns. Two courses of the same unit on the
            // same calendar collapse to one row, while courses of that unit on different calendars
            // give one row per calendar and term.
            return d.Distinct().ToList();
        }
        public IEnumerable<UnitTerm> UnitTerms(int? FacultyId, int? UnitId)
        {
            // Looser than the three-argument overload: only company, a calendar, an ImportKey and
            // an enabled unit are required, with no faculty Enable or SyncMode checks. CompanyId
            // is filled here but not in the three-argument version.
            var d = this.Db.Unit.Select(d => new
            {
                d = d,
                t = d.CalendarId.HasValue ? d.Calendar.ActiveTerm : null
            })
            .Where(h =>
                h.d.CompanyId == this.Options.CompanyId
                && h.d.CalendarId.HasValue
                && h.d.ImportKey != null
                && h.d.Enable.Value)
            .Select(s => new UnitTerm
            {
                CompanyId = s.d.CompanyId,
                UnitCode = s.d.UnitCode,
                UnitName = s.d.UnitName,
                FacultyId = s.d.FacultyId,
                FacultCode = s.d.Faculty.FacultyCode,
                FacultyKey = s.d.Faculty.ImportKey,
                FacultyName = s.d.Faculty.FacultyName,
                DepartmentId = s.d.DepartmentId,
                DepartmentKey = s.d.Department.ImportKey,
                DepartmentName = s.d.Department.DepartmentName,
                CalendarId = s.d.CalendarId,
                UnitId = s.d.UnitId,
                ImportKey = s.d.ImportKey,
                TermId = s.t != null ? s.t.TermId : null,
                Year = s.t != null ? s.t.Year : null,
                TermNo = s.t != null ? s.t.TermNo : null
            });

            if (FacultyId.HasValue)
                d = d.Where(t => t.FacultyId == FacultyId);
            if (UnitId.HasValue)
                d = d.Where(t => t.UnitId == UnitId);

            return d.ToList();
        }

        public IEnumerable<SCourse> CourseList(SyncObject sync)
        {
            // A course qualifies when it is in the current company, its faculty is enabled, it is
            // enabled and sync-enabled, and at least one of its groups has lessons in an active
            // term. Status is fixed at 1 and SyncId is copied from the sync into each row.
            var ctx = Db.Course
            .Where(t =>
            t.CompanyId == this.Options.CompanyId
            && t.Faculty.Enable == true
            && t.Enable == true
            && t.SyncEnable == true
            && t.Group.Any(g => g.Lesson.Count() > 0 && g.Term.IsActive)
            )
             .Select(t => new SCourse
             {
                 SyncId = sync.SyncId,
                 PUnitId = t.Unit != null ? t.Unit.ParentId : null,
                 PUnitName = t.Unit != null ? t.Unit.UnitName : null,
                 UnitId = t.UnitId,
                 UnitName = t.Unit.UnitName,
                 CourseId = t.CourseId,
                 CourseName = t.Name,
                 Status = 1,
                 GroupsCount = t.Group.Count(g => g.Status == 2),
             });

            // Matches the course's own unit or that unit's parent, covering one level of children.
            // With UnitId 10, a course in unit 12 whose ParentId is 10 is included, but a unit two
            // levels below 10 is not.
            if (sync.UnitId.HasValue)
                ctx = ctx.Where(t => t.UnitId == sync.UnitId || t.PUnitId == sync.UnitId);

            if (sync.CourseId.HasValue)
                ctx = ctx.Where(t => t.CourseId == sync.CourseId);

            // Returned unexecuted, so the filters and the projection run in SQL when the caller
            // enumerates.
            return ctx;
        }

        /// <summary>
        /// Matches an existing user by trimmed UName within the current company. When none exists,
        /// a user built by StudentGet is inserted with a role link of 4 and saved at once, so the
        /// generated Id is available. An existing user is re-enabled and gets name, surname,
        /// contact email, phone, identity number and gender overwritten from the student, then
        /// saved.
        /// </summary>
        public virtual int? StudentFindAdd(SStudent student)
        {
            var user = Db.User.FirstOrDefault(t => t.UName.Trim() == student.UName.Trim() && t.CompanyId == Options.CompanyId);
            if (user == null)
            {
                var u = StudentGet(student);
                u.UserRoles.Add(new UserRoles
                {
                    RoleId = 4,
                    UserId = u.Id
                });
                Db.User.Add(u);
                Db.SaveChanges();
                // student.UserId and UserKey are filled only when the insert produced a positive
                // Id. Otherwise the method returns whatever UserId the student already carried.
                if (u.Id > 0)
                {
                    student.UserId = u.Id;
                    student.UserKey = u.UserKey;
                }
            }
            else
            {
                if (!user.Enable.Value)
                    user.Enable = true;

                if (user.Name != student.Name)
                    user.Name = student.Name;

                if (user.Surname != student.Surname)
                    user.Surname = student.Surname;

                if (user.Email2 != student.Email)
                    user.Email2 = student.Email;

                if (user.PhoneNumber != student.PhoneNumber)
                    user.PhoneNumber = student.PhoneNumber;

                if (user.IdentityNo != student.IdentityNo)
                    user.IdentityNo = student.IdentityNo;

                if (user.Gender != student.Gender)
                    user.Gender = student.Gender;

                Db.SaveChanges();
                student.UserId = user.Id;
                student.UserKey = user.UserKey;
            }

            return student.UserId;
        }

        /// <summary>
        /// Mutates the incoming SStudent as well as building the User. UName and Email are trimmed,
        /// and a missing PhotoUrl gets the default image path. An empty Email becomes UName plus
        /// LoginTemplate, so " 2021001 " with no email yields "2021001" followed by the template.
        /// PasswordHash is copied unchanged from the student.
        /// </summary>
        public virtual User StudentGet(SStudent a)
        {
            a.UName = a.UName?.Trim();
            a.Email = a.Email?.Trim();
            if (String.IsNullOrEmpty(a.PhotoUrl))
            {
                a.PhotoUrl = "~/Files/Images/user.png";
            }
            if (a.Email == null || a.Email == String.Empty)
                a.Email = a.UName.Trim() + Options.LoginTemplate;

            var newUser = new User
            {
                CompanyId = Options.CompanyId,
                UserKey = Guid.NewGuid(),
                ImportKey = a.UserImportKey,
                UName = a.UName,
                IdentityNo = a.IdentityNo,
                StudentNo = a.StudentNo,
                Name = a.Name?.Trim(),
                Surname = a.Surname?.Trim(),
                Email2 = a.Email?.Trim(),
                Gender = a.Gender,
                PhoneNumber = a.PhoneNumber?.Trim(),
                PasswordHash = a.PasswordHash,
                SecurityStamp = Guid.NewGuid().ToString("D"),
                BirthDate = a.BirthDate,
                PhotoUrl = a.PhotoUrl,
                RoleId = 4,
                RolesCount = 1,
                Status = 0,
                Deleted = false,
                Enable = true,
                UnitsAll = false,
                EmailConfirmed = true,
                TwoFactorEnabled = false,
                LockoutEnabled = true,
                LoginOnline = false,
                PhoneNumberConfirmed = false,
                AccessFailedCount = 0,
                CDate = DateTime.Now,
                CUId = Options.UserId,
                CUName = Options.UserName,
                UDate = DateTime.Now,
                UUId = Options.UserId,
                UUName = Options.UserName,
                SyncId = a.SyncId
            };

            // A UName that already contains '@' is used as both login name and Email. Otherwise
            // LoginTemplate is appended to form both. Email2 keeps the source contact address,
            // separate from this login-derived Email.
            if (newUser.UName.Contains('@'))
            {
                newUser.UserName = a.UName;
                newUser.Email = newUser.UName;
            }
            else
            {
                newUser.UserName = newUser.UName + Options.LoginTemplate;
                newUser.Email = newUser.UName + Options.LoginTemplate;
            }

            return newUser;
        }

        /// <summary>
        /// A field counts as changed only when its Changed value is non-empty and, once trimmed,
        /// differs from the current untrimmed value. When none of the five differ, no query runs at
        /// all. Gender is copied only alongside another change.
        /// </summary>
        public void StudentUpdate(int SyncId, Velvidor.Campus.Sync.Models.SEnrollment item)
        {
            var nameChanged = !string.IsNullOrEmpty(item.ChangedName) && item.ChangedName.Trim() != item.Name;
            var surnameChanged = !string.IsNullOrEmpty(item.ChangedSurname) && item.ChangedSurname.Trim() != item.Surname;
            var emailChanged = !string.IsNullOrEmpty(item.ChangedEmail) && item.ChangedEmail.Trim() != item.Email;
            var phoneChanged = !string.IsNullOrEmpty(item.ChangedPhoneNumber) && item.ChangedPhoneNumber.Trim() != item.PhoneNumber;
            var photoChanged = !string.IsNullOrEmpty(item.ChangedPhoto) && item.ChangedPhoto.Trim() != item.Photo;
            if (nameChanged || surnameChanged || emailChanged || phoneChanged || photoChanged)
            {
                // The user must match StudentNo, IdentityNo, UName and company together, which is
                // stricter than the UName-only match in StudentFindAdd.
                var user = Db.User.FirstOrDefault(t => t.StudentNo == item.StudentNo && t.IdentityNo == item.IdentityNo && t.UName == item.UName && t.CompanyId == Options.CompanyId);
                if (nameChanged)
                    user.Name = item.ChangedName.Trim();
                if (surnameChanged)
                    user.Surname = item.ChangedSurname.Trim();
                if (emailChanged)
                    user.Email2 = item.ChangedEmail.Trim();
                if (phoneChanged)
                    user.PhoneNumber = item.ChangedPhoneNumber.Trim();
                if (photoChanged)
                    user.PhotoUrl = item.ChangedPhoto.Trim();

                if (item.Gender != user.Gender)
                    user.Gender = item.Gender;

                user.SyncId = SyncId;

                Db.SaveChanges();
            }
        }

        /// <summary>
        /// CourseId, GroupId and UserId must have values, because Nullable.Value throws
        /// InvalidOperationException otherwise. Payment, price and score start at zero. Each call
        /// saves on its own and returns the store-generated EnrollmentId.
        /// </summary>
        public int EnrollmentAdd(SStudent student)
        {
            var enrollment = new Enrollment
            {
                ImportKey = student.ImportKey,
                SyncId = student.SyncId,
                CourseId = student.CourseId.Value,
                GroupId = student.GroupId.Value,
                UserId = student.UserId.Value,
                LessonId = student.LessonId,
                EnrollDate = System.DateTime.Now,
                EnrollKey = Guid.NewGuid(),
                Active = true,
                Canceled = false,
                Completed = false,
                Control = false,
                Payment = 0m,
                PaymentConfirm = false,
                Price = 0m,
                Score = 0m,
                CDate = DateTime.Now,
                CUId = Options.UserId
            };
            Db.Enrollment.Add(enrollment);
            Db.SaveChanges();
            return enrollment.EnrollmentId;
        }

        /// <summary>
        /// Exam, virtual-class and content enrollments are loaded eagerly so they can be regrouped
        /// below. Nothing happens when the EnrollmentId is not found. ChangedGroupId must have a
        /// value.
        /// </summary>
        public void EnrollmentBackup(int SyncId, Velvidor.Campus.Sync.Models.SEnrollment item)
        {
            var enrollment = Db.Enrollment.Include(t => t.ExamEnrollment).Include(t => t.VClassEnrollment).Include(t => t.ContentEnrollment)
                .FirstOrDefault(t => t.EnrollmentId == item.EnrollmentId);

            if (enrollment != null)
            {
                // The hook runs before any field changes, so an override still sees the
                // enrollment's old GroupId and LessonId.
                EnrollmentBak(item, enrollment);

                enrollment.SyncId = SyncId;
                enrollment.GroupId = item.ChangedGroupId.Value;
                enrollment.Changed = true;
                enrollment.LessonId = item.LessonId;

                // The enrollment's own move is saved before its child records are regrouped. If
                // the second save fails, the enrollment stays in its new group with the children
                // saved under the old one.
                Db.SaveChanges();

                enrollment.ExamEnrollment.ForEach(ee =>
                {
                    ee.GroupId = item.ChangedGroupId.Value;
                    ee.ExamSession.ForEach(es => { ee.GroupId = item.ChangedGroupId.Value; });
                    ee.QuestionAnswer.ForEach(es => { ee.GroupId = item.ChangedGroupId.Value; });
                });
                enrollment.VClassEnrollment.ForEach(ee => { ee.GroupId = item.ChangedGroupId.Value; });
                enrollment.ContentEnrollment.ForEach(ee => { ee.GroupId = item.ChangedGroupId.Value; });

                Db.SaveChanges();
            }

        }

        /// <summary>
        /// A soft cancel: the row stays and only Canceled is set. The outcome is reported back
        /// through item.Success and item.Message rather than by an exception, and a missing row
        /// gets a fixed failure message.
        /// </summary>
        public void EnrollmentCancel(int SyncId, Velvidor.Campus.Sync.Models.SEnrollment item)
        {
            var enrollment = Db.Enrollment.FirstOrDefault(t => t.EnrollmentId == item.EnrollmentId);
            if (enrollment != null)
            {
                enrollment.SyncId = SyncId;
                enrollment.Canceled = true;
                Db.SaveChanges();
                item.Success = true;
            }
            else
            {
                item.Success = false;
                item.Message = "Kayıt bulunamadı";
            }
        }

        /// <summary>
        /// Reverses EnrollmentCancel and also rebinds the enrollment to the item's LessonId. The
        /// failure reporting is the same as for a cancel.
        /// </summary>
        public void EnrollmentReturn(int SyncId, Velvidor.Campus.Sync.Models.SEnrollment item)
        {
            var enrollment = Db.Enrollment.FirstOrDefault(t => t.EnrollmentId == item.EnrollmentId);
            if (enrollment != null)
            {
                enrollment.SyncId = SyncId;
                enrollment.Canceled = false;
                enrollment.LessonId = item.LessonId;
                Db.SaveChanges();
                item.Success = true;
            }
            else
            {
                item.Success = false;
                item.Message = "Kayıt bulunamadı";
            }
        }

        /// <summary>
        /// Empty in this class, so a group change takes no backup unless a subclass overrides it.
        /// </summary>
        public virtual void EnrollmentBak(Velvidor.Campus.Sync.Models.SEnrollment s, Enrollment e) { }

        public virtual void Enrollments(SCourse course)
        {
            // Loads every enrollment of the course in a group with Status 2, canceled ones
            // included, and the contact email is trimmed in SQL. The whole list is kept, but
            // EnrollmentsCount counts only active rows: 5 rows with 2 canceled give a list of 5
            // and a count of 3.
            var xe = Db.Enrollment.Where(t => t.CourseId == course.CourseId && t.Group.Status == 2)
            .Select(t => new Velvidor.Campus.Sync.Models.SEnrollment
            {
                FacultyName = t.Lesson.Faculty.FacultyName,
                DepartmentName = t.Lesson.Department.DepartmentName,
                LessonId = t.LessonId,
                LessonName = t.Lesson.LessonName,
                StudentNo = t.User.StudentNo,
                IdentityNo = t.User.IdentityNo,
                UName = t.User.UName,
                UserId = t.UserId,
                UserKey = t.User.UserKey,
                Name = t.User.Name,
                Surname = t.User.Surname,
                Email = t.User.Email2 != null ? t.User.Email2.Trim() : null,
                Gender = t.User.Gender,
                PhoneNumber = t.User.PhoneNumber,
                Photo = t.User.PhotoUrl,
                Canceled = t.Canceled,
                EnrollmentId = t.EnrollmentId,
                EnrollKey = t.EnrollKey,
                GroupId = t.GroupId,
                GroupKey = t.Group.UniqueKey,
                GroupName = t.Group.Name
            });
            course.Enrollments = xe.ToList();
            course.EnrollmentsCount = course.Enrollments.Count(t => t.Canceled == false);
        }

        public virtual void Lessons(SCourse course)
        {
            // Only lessons whose group belongs to the course, has Status 2 and is in an active
            // term are loaded. StudentsCountAlready holds the stored CountStudent so that
            // StatsLesson can skip writes when the count has not moved.
            var xl = Db.Lesson.Where(g => g.Group.CourseId == course.CourseId && g.Group.Status == 2 && g.Group.Term.IsActive)
            .Select(g => new SLesson
            {
                SyncId = course.SyncId,
                CourseId = g.Group.CourseId,
                CourseKey = g.CourseKey,
                GroupId = g.GroupId,
                GroupName = g.Group.Name,
                FacultyName = g.Faculty.FacultyName,
                DepartmentName = g.Department.DepartmentName,
                Year = g.Group.Term.Year,
                Term = g.Group.Term.TermNo,
                LessonId = g.LessonId,
                LessonCode = g.LessonCode,
                LessonKey = g.ImportKey,
                LessonName = g.LessonName,
                Branch = g.Branch,
                ImportKey = g.ImportKey,
                StudentsCountAlready = g.CountStudent
            });
            course.Lessons = xl.ToList();
            course.LessonsCount = course.Lessons.Count();
        }
        public virtual void CGroups(SCourse course)
        {
            // Unlike Lessons, the group's term is not checked, so groups with Status 2 in inactive
            // terms are included. LessonsCount and the non-canceled EnrollmentsCount are computed
            // in SQL per group.
            var xl = Db.Group.Where(g => g.CourseId == course.CourseId && g.Status == 2)
            .Select(g => new SGroup
            {
                SyncId = course.SyncId,
                CourseId = g.CourseId,
                GroupId = g.GroupId,
                GroupName = g.Name,
                LessonsCount = g.Lesson.Count(),
                EnrollmentsCount = g.Enrollment.Count(e => e.Canceled == false)
            });
            course.Groups = xl.ToList();
            course.GroupsCount = course.Groups.Count;
        }

        /// <summary>
        /// Same find-or-create flow as StudentFindAdd, with a role link of 3. teacher.UserId is set
        /// on both paths. Gender is not compared for existing users, since TeacherIV carries it as
        /// a string code that is converted only on creation.
        /// </summary>
        public int? TeacherFindAdd(TeacherIV teacher)
        {
            var user = Db.User.FirstOrDefault(t => t.UName.Trim() == teacher.UName.Trim() && t.CompanyId == Options.CompanyId);
            if (user == null)
            {
                var u = TeacherGet(teacher);
                u.UserRoles.Add(new UserRoles
                {
                    RoleId = 3,
                    UserId = u.Id
                });
                Db.User.Add(u);
                Db.SaveChanges();
                teacher.UserId = u.Id;
            }
            else
            {
                teacher.UserId = user.Id;
                if (!user.Enable.Value)
                    user.Enable = true;

                if (user.Name != teacher.Name)
                    user.Name = teacher.Name;

                if (user.Surname != teacher.Surname)
                    user.Surname = teacher.Surname;

                if (user.Email2 != teacher.Email)
                    user.Email2 = teacher.Email;

                if (user.PhoneNumber != teacher.PhoneNumber)
                    user.PhoneNumber = teacher.PhoneNumber;

                if (user.IdentityNo != teacher.IdentityNo)
                    user.IdentityNo = teacher.IdentityNo;

                Db.SaveChanges();
            }

            return teacher.UserId;
        }

        /// <summary>
        /// Gender "M" maps to 1 and any other value, null included, maps to 2. The password hash is
        /// derived from IdentityNo through CryptoHelper.EncryptHash. LoginTemplate is always
        /// appended to UName, even when UName contains '@'. Audit fields use fixed id 1 and "Sys"
        /// instead of the Options user, and ImportKey takes the teacher's UserKey.
        /// </summary>
        public User TeacherGet(TeacherIV a)
        {
            if (String.IsNullOrEmpty(a.PhotoUrl))
            {
                a.PhotoUrl = "~/Files/Images/user.png";
            }

            var user = new User
            {
                CompanyId = Options.CompanyId,
                UserKey = Guid.NewGuid(),
                ImportKey = a.UserKey,
                UName = a.UName,
                UserName = a.UName + Options.LoginTemplate,
                IdentityNo = a.IdentityNo,
                Name = a.Name.Trim(),
                Surname = a.Surname.Trim(),
                Email2 = a.Email?.Trim(),
                Email = a.UName + Options.LoginTemplate,
                Gender = a.Gender == "M" ? 1 : 2,
                PasswordHash = CryptoHelper.EncryptHash(a.IdentityNo),
                SecurityStamp = Guid.NewGuid().ToString("D"),
                PhotoUrl = a.PhotoUrl,
                PhoneNumber = a.PhoneNumber,
                StudentNo = a.StudentNo,
                RoleId = 3,
                RolesCount = 1,
                Status = 0,
                Deleted = false,
                Enable = true,
                UnitsAll = false,
                EmailConfirmed = true,
                TwoFactorEnabled = false,
                LockoutEnabled = true,
                LoginOnline = false,
                PhoneNumberConfirmed = false,
                AccessFailedCount = 0,
                CDate = DateTime.Now,
                CUId = 1,
                CUName = "Sys",
                UDate = DateTime.Now,
                UUId = 1,
                UUName = "Sys"
            };

            return user;
        }

        /// <summary>
        /// The non-canceled enrollment count is recomputed from the database rather than from the
        /// course's in-memory lists. It is saved only when a CourseStats row already exists, since
        /// none is created here.
        /// </summary>
        public void StatsCourse(SCourse course)
        {
            var cstats = Db.CourseStats.FirstOrDefault(t => t.CourseId == course.CourseId);
            if (cstats != null)
            {
                cstats.EnrollmentCount = Db.Enrollment.Count(t => t.CourseId == course.CourseId && t.Canceled == false);
                Db.SaveChanges();
            }
        }

        /// <summary>
        /// Needs course.UnMapped, Students, Lessons, Enrollments, Added, Canceled, Changed and
        /// Returned all non-null. One SaveChanges at the end persists the writes from both loops.
        /// </summary>
        public void StatsLesson(SCourse course)
        {
            var x = course.UnMapped.Where(t => !String.IsNullOrEmpty(t.LessonKey));
            foreach (var l in x)
            {
                // Unmapped lessons are matched to stored lessons by ImportKey alone, with one
                // query per item and no company filter, and their CountStudent is overwritten with
                // the number of students carrying that key.
                l.StudentsCount = course.Students.Count(t => t.LessonKey == l.LessonKey);
                var dl = Db.Lesson.FirstOrDefault(t => t.ImportKey == l.LessonKey);
                if (dl != null)
                {
                    dl.CountStudent = l.StudentsCount;
                }
            }
            foreach (var l in course.Lessons)
            {
                l.StudentsCount = course.Students.Count(t => t.LessonId == l.LessonId);
                // When filled by Enrollments, course.Enrollments includes canceled rows, so this
                // per-lesson count includes cancellations.
                l.EnrollmentsCount = course.Enrollments.Count(t => t.LessonId == l.LessonId);
                l.AddedCount = course.Added.Count(t => t.LessonId == l.LessonId);
                l.CanceledCount = course.Canceled.Count(t => t.LessonId == l.LessonId);
                l.ChangedCount = course.Changed.Count(t => t.LessonId == l.LessonId);
                l.ReturnedCount = course.Returned.Count(t => t.LessonId == l.LessonId);

                // The database is touched only when the count moved. For example, lesson 7 stored
                // at 30 with 32 matching students is reloaded and set to 32, while an unchanged 30
                // costs no query.
                if (l.StudentsCount != l.StudentsCountAlready)
                {
                    var cn = Db.Lesson.FirstOrDefault(t => t.LessonId == l.LessonId);
                    cn.CountStudent = l.StudentsCount;
                }
            }
            Db.SaveChanges();
        }

        /// <summary>
        /// Only the in-memory SGroup objects are updated. The EnrollmentsCount set by CGroups is
        /// replaced with a count from course.Enrollments, which may include canceled rows.
        /// </summary>
        public void StatsGroup(SCourse course)
        {
            foreach (var g in course.Groups)
            {
                g.StudentsCount = course.Students.Count(t => t.GroupId == g.GroupId);
                g.EnrollmentsCount = course.Enrollments.Count(t => t.GroupId == g.GroupId);
                g.AddedCount = course.Added.Count(t => t.GroupId == g.GroupId);
                g.CanceledCount = course.Canceled.Count(t => t.GroupId == g.GroupId);
                g.ChangedCount = course.Changed.Count(t => t.GroupId == g.GroupId);
                g.ReturnedCount = course.Returned.Count(t => t.GroupId == g.GroupId);
            }
            // No group entity is modified above, so this save persists whatever else is still
            // pending in the shared context.
            Db.SaveChanges();
        }

        public void Rollback()
        {
            // RollBackChanges
            var changedEntries = Db.ChangeTracker.Entries().Where(x => x.State != EntityState.Unchanged).ToList();
            foreach (var entry in changedEntries)
            {
                // Added entries are detached so the next SaveChanges will not insert them, and
                // Deleted entries revert to Unchanged. Entries in any other state, Modified
                // included, keep their state.
                switch (entry.State)
                {
                    case EntityState.Added:
                        entry.State = EntityState.Detached;
                        break;
                    case EntityState.Deleted:
                        entry.State = EntityState.Unchanged;
                        break;
                }
            }
        }

        public SyncOptions OptionsGet(int TenantId)
        {
            // Reads the SyncOptions stored for the current company, so Load must have been called
            // first.
            return TOptionsExtensions.OptionsGet<SyncOptions>(Db, Options.CompanyId);
        }

        public LessonInfo LessonInfo(int LessonId)
        {
            // Looks up by LessonId with no company filter and returns null when there is no match.
            // The course fields are null for a lesson with no group.
            return Db.Lesson
            .Where(t => t.LessonId == LessonId)
            .Select(t => new LessonInfo
            {
                FacultyId = t.FacultyId,
                FacultyName = t.Faculty.FacultyName,
                DepartmentId = t.DepartmentId,
                DepartmentName = t.Department.DepartmentName,
                UnitId = t.UnitId,
                UnitName = t.Unit.UnitName,
                CourseId = t.GroupId.HasValue ? t.Group.CourseId : null,
                CourseCode = t.GroupId.HasValue ? t.Group.Course.Code : null,
                CourseName = t.GroupId.HasValue ? t.Group.Course.Name : null,
                GroupId = t.GroupId,
                LessonId = t.LessonId,
                LessonCode = t.LessonCode,
                LessonKey = t.ImportKey,
                LessonName = t.LessonName,
                Branch = t.Branch,
                Year = t.Year,
                Term = t.Term,
                Teachers = t.Teachers
            }).FirstOrDefault();
        }

        public List<LessonInfo> LessonList(int? FacultyId, int? UnitId, int? CourseId, int? GroupId, int? LessonId, string lessonKey)
        {
            // Each non-null argument adds another AND condition, so passing all nulls returns
            // every lesson. An empty lessonKey is treated the same as null.
            var d = Db.Lesson.AsQueryable();

            if (FacultyId != null)
                d = d.Where(t => t.FacultyId == FacultyId);
            if (UnitId != null)
                d = d.Where(t => t.UnitId == UnitId);
            // Lessons without a group are excluded whenever CourseId is given. For example,
            // CourseId 5 keeps only lessons whose group belongs to course 5.
            if (CourseId != null)
                d = d.Where(t => t.GroupId != null && t.Group.CourseId == CourseId);
            if (GroupId != null)
                d = d.Where(t => t.GroupId == GroupId);
            if (LessonId != null)
                d = d.Where(t => t.LessonId == LessonId);
            if (!String.IsNullOrEmpty(lessonKey))
                d = d.Where(t => t.ImportKey == lessonKey);

            // Same projection as LessonInfo plus CourseKey, materialised into a list.
            return d.Select(t => new LessonInfo
            {
                FacultyId = t.FacultyId,
                FacultyName = t.Faculty.FacultyName,
                DepartmentId = t.DepartmentId,
                DepartmentName = t.Department.DepartmentName,
                UnitId = t.UnitId,
                CourseKey = t.CourseKey,
                UnitName = t.Unit.UnitName,
                CourseId = t.GroupId != null ? t.Group.CourseId : null,
                CourseCode = t.GroupId != null ? t.Group.Course.Code : null,
                CourseName = t.GroupId != null ? t.Group.Course.Name : null,
                GroupId = t.GroupId,
                LessonId = t.LessonId,
                LessonCode = t.LessonCode,
                LessonKey = t.ImportKey,
                LessonName = t.LessonName,
                Branch = t.Branch,
                Year = t.Year,
                Term = t.Term,
                Teachers = t.Teachers
            }).ToList();
        }
    }
}
