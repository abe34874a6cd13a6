/*
 * Imports enrollment rows for a stored import record and enrolls each valid row's student in a
 * group, creating the student account when none matches. Import loads the record and the parsed
 * rows, then sets the record's status and counts from the outcome. In between, LoadLists caches
 * the reference data once, and Save walks the valid rows. For each row, Check resolves faculty,
 * unit, course and group ids against the caches. StudentFind and StudentGet create missing users,
 * and new enrollments are saved one by one. The Entity, Result, LessonBase and list caches are
 * shared state, so Import must set Entity and LessonBase before LoadLists runs.
 */
using Velvidor.Campus.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Velvidor.Data;
using Velvidor.Login.Services;

namespace Velvidor.Campus.Sync;

/// <summary>
/// Holds per-import state: the record being processed, its result rows and cached lookup lists for
/// one company, so one instance serves one import at a time.
/// </summary>
public class EnrollmentImporter : CampusDataImporter<EnrollmentIR, EnrollmentIV>, IEnrollmentImporter
{
    #region Property

    private readonly ILogger Logger;

    private readonly LoginOptions Options;

    public List<Course> CourseList { get; set; }

    public List<Group> GroupList { get; set; }

    public List<Lesson> LessonList { get; set; }

    /// <summary>
    /// When true, rows are matched to groups through a lesson import key rather than by course and
    /// group names; it also decides whether LoadLists fills LessonList.
    /// </summary>
    public bool LessonBase { get; set; }

    /// <summary>
    /// Grows during Save as users are created, so later rows with the same user name reuse the new
    /// user instead of creating it again.
    /// </summary>
    public List<User> UserList { get; set; }

    public List<Role> RoleList { get; set; }

    #endregion
    #region Constructor

    /// <summary>
    /// Stores the collaborators and the acting company and user; CompanyId scopes every lookup, and
    /// UserId and User are stamped on created rows.
    /// </summary>
    public EnrollmentImporter(TDb db, LoginOptions options, ILogger logger, IImportService data, ISyncClient client, IImportLogger store, int companyId, int userId, string user)
    {
        Logger = logger;
        Db = db;
        Options = options;
        Client = client;
        DataService = data;
        Store = store;
        CompanyId = companyId;
        UserId = userId;
        User = user;
    }

    #endregion
    #region Load

    /// <summary>
    /// Reads Entity's scope, so Import must set Entity before calling this; a null FacultyId,
    /// UnitId or CourseId on the record means that filter is skipped.
    /// </summary>
    public override void LoadLists()
    {
        base.LoadLists();
        RoleList = Db.Role.ToList();
        // UserRoles is included so Save can test for the student role without another query.
        UserList = Db.User.Include(i => i.UserRoles).Where(t => t.CompanyId == CompanyId).ToList();
        CourseList = Db.Course.Where(t => t.CompanyId == CompanyId && (Entity.FacultyId==null || t.FacultyId == Entity.FacultyId)&& (Entity.UnitId==null || t.UnitId == Entity.UnitId) && !t.Deleted).ToList();
        // Only groups in an active term whose course and group are not deleted are candidates, so
        // rows pointing at other groups fail Check.
        GroupList = Db.Group.Where(t => t.CompanyId == CompanyId && (Entity.FacultyId == null || t.FacultyId == Entity.FacultyId) && (Entity.UnitId == null || t.UnitId == Entity.UnitId) && (Entity.CourseId == null || t.CourseId == Entity.CourseId) && t.Term.IsActive && !t.Course.Deleted && !t.Deleted).ToList();
        // LessonList stays unset when LessonBase is false; Check reads it only under the same
        // flag.
        if (LessonBase)
        {
            LessonList = Db.Lesson.Include(i => i.Group).Where(t => t.CompanyId == CompanyId && (Entity.FacultyId == null || t.FacultyId == Entity.FacultyId) && (Entity.UnitId == null || t.UnitId == Entity.UnitId)).ToList();
        }
    }

    #endregion
    #region Import

    /// <summary>
    /// Always returns Result and always sets the record's status: Accepted when at least one row is
    /// valid, otherwise Cancel with a message.
    /// </summary>
    public async Task<EnrollmentIR> Import(int id)
    {
        Entity = Db.DataImport.FirstOrDefault(t => t.ImportId == id);

        EnrollmentIR importResult = new EnrollmentIR()
        {
            ImportId = Entity.ImportId,
            FacultyId = Entity.FacultyId,
            DepartmentId = Entity.DepartmentId,
            UnitId = Entity.UnitId,
            FilePath = Entity.FilePath
        };
        Result = importResult;
        // Only the enrollment import type asks the data service to fill Result; the lesson-based
        // type switches LessonBase on and relies on Result as built above.
        if (Entity.ImportType == (int)ImportType.Enrollment)
        {

            LessonBase = false;
            DataService.ImportVM(Result, (int)ExportType.Main, (int)ExportTable.Enrollment);
        }
        else
        {
            LessonBase = true;
        }
        if (Result.Loaded)
        {
            // Marked Added and saved before row processing, so a failure inside Save leaves the
            // record in that state rather than unmarked.
            Entity.Status = (int)ImportStatus.Added;
            Db.SaveChanges();
            if (Result.Items.Count > 0)
            {
                if (Result.Items.Any(t => t.Valid))
                {
                    LoadLists();
                    Save();
                    Entity.Status = (int)ImportStatus.Accepted;
                    // Counts are taken after Save, which can turn rows invalid or change their
                    // mode, so they reflect processing and not parsing. For example, five rows
                    // with three added and two rejected give AddedCount 3 and WarningCount 2.
                    Entity.AddedCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Add);
                    Entity.UpdatedCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Update);
                    Entity.SameCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Same);
                    // Invalid rows and rows whose save threw land in WarningCount together.
                    Entity.WarningCount = Result.Items.Count(t => !t.Valid || t.Import == ImportMode.Warning);
                    Db.SaveChanges();
                }
                else
                {
                    Entity.WarningCount = Result.Items.Count(t => !t.Valid || t.Import == ImportMode.Warning);
                    Entity.Status = (int)ImportStatus.Cancel;
                    Db.SaveChanges();
                    Result.Imported = true;
                    Result.ImportMessage = "Geçerli Kayıt bulunamadı !";
                }
            }
            else
            {
                Entity.Status = (int)ImportStatus.Cancel;
                Db.SaveChanges();
                Result.Imported= true;
                Result.ImportMessage = "Kayıt bulunamadı !";
            }
        }
        else
        {
            Entity.Status = (int)ImportStatus.Cancel;
            Db.SaveChanges();
            Result.Imported = true;
            Result.ImportMessage = "Veriler yüklenemedi!";
        }
        // The logging store gets the result in every outcome; its failure is logged and does not
        // change the returned result.
        try
        {
            Store.StudentAdd(Result);
        }
        catch (Exception e)
        {
            Logger.LogError(e, $"StudentImporter.Import.Error");
        }
        // Completes immediately, so the whole import runs synchronously on the caller.
        await Task.CompletedTask;
        return Result;
    }

    /// <summary>
    /// Each valid row is handled in its own try block, so one failing row does not stop the rest.
    /// </summary>
    public void Save()
    {
        // Enrollments added during this run, checked so two rows for the same user and group yield
        // one enrollment.
        List<Enrollment> adds = new List<Enrollment>();
        foreach (EnrollmentIV item in Result.Items.Where(t => t.Valid).ToList())
        {
            try
            {
                if (Check(item))
                {
                    // A user matches on UName, or on an email equal to the row's UName plus
                    // LoginFormat, which is the email StudentGet gives new users.
                    var user = UserList.FirstOrDefault(t => t.CompanyId == CompanyId && (t.UName == item.UName || t.Email == item.UName + Options.LoginFormat));
                    if (user== null) 
                    {
                        // Rows that fail ValidateUser get no account and fall into the error
                        // branch below with the user-record message.
                        if (item.ValidateUser()) {
                            user = StudentFind(item);
                            UserList.Add(user);
                        }
                        else
                        {
                            item.Valid= false;
                            item.Import = ImportMode.Error;
                        }
                    }
                    else if (!user.UserRoles.Any(r=>r.RoleId==(int)Roles.Student))
                    {
                        // An existing user without the student role gets it and is saved at once,
                        // before the enrollment is created.
                        user.UserRoles.Add(new UserRoles
                        {
                            UserId = user.Id,
                            RoleId = (int)Roles.Student
                        });
                        Db.SaveChanges();

                    }
                    if (user != null)
                    {
                        // Looks in the database for an existing enrollment of this user in the
                        // row's group; the row then counts as Same rather than being added twice.
                        var enrollment = Db.Enrollment.FirstOrDefault(t => t.UserId == user.Id && t.GroupId == item.GroupId);

                        if (enrollment == null && !adds.Any(t => t.UserId == user.Id && t.GroupId == item.GroupId.Value))
                        {
                            enrollment = new Enrollment()
                            {
                                CourseId = item.CourseId.Value,
                                GroupId = item.GroupId.Value,
                                UserId = user.Id,
                                ImportId = Entity.ImportId,
                                Active = true,
                                CDate = DateTime.Now,
                                CUId = UserId,
                            };
                            Db.Enrollment.Add(enrollment);
                            // Saved per row so a later failure rolls back only that row's pending
                            // changes in the catch block below.
                            Db.SaveChanges();
                            adds.Add(enrollment);
                            item.Valid = true;
                            item.Import = ImportMode.Add;
                        }
                        else
                        {
                            item.Import = ImportMode.Same;
                        }

                    }
                    else
                    {
                        item.Valid = false;
                        item.Import = ImportMode.Error;
                        item.ValidMessages.Add(new ValidMessage
                        {
                            Key = "UName",
                            Message = "Kullanıcı kaydı eklenemedi !"
                        });

                    }

                }
                else
                {
                    // Check has already set Valid to false and added its messages; only the mode
                    // is recorded here.
                    item.Import = ImportMode.Error;
                }
            }
            catch (Exception e)
            {
                // Detaches entities still marked Added so the next row's SaveChanges does not
                // retry the insert that just failed.
                foreach (var entry in Db.ChangeTracker.Entries().Where(t => t.State == EntityState.Added).ToList())
                {
                    entry.State = EntityState.Detached;
                }
                item.Import = ImportMode.Warning;
                item.ImportMessage = "Hata Oluştu :" + e.Message;
            }
        }
        // Set even when some rows failed; per-row outcomes live in the items' modes and messages.
        Result.Imported = true;
        Result.ImportMessage = "Yükleme başarıyla yapıldı !";
    }

    /// <summary>
    /// Trims the text fields, then resolves ids level by level. Each found id narrows the next
    /// lookup (unit by faculty; course by faculty and unit; group by all three). Returns true only
    /// when faculty, unit, course and group ids are all set and the unit has a calendar.
    /// </summary>
    public bool Check(EnrollmentIV student)
    {
        if (!string.IsNullOrEmpty(student.UName))
            student.UName = student.UName.Trim();
        if (!string.IsNullOrEmpty(student.StudentNo))
            student.StudentNo = student.StudentNo.Trim();
        if (!string.IsNullOrEmpty(student.Name))
            student.Name = student.Name.Trim();
        if (!string.IsNullOrEmpty(student.Surname))
            student.Surname = student.Surname.Trim();

        Faculty? faculty = null;
        Unit? unit = null;
        Course? course = null;
        Group? group = null;

        // A preset id is only looked up; name matching runs just when the id is missing, and an
        // empty import key matches any key.
        if (student.FacultyId != null)
        {
            faculty = FacultyList.FirstOrDefault(t => t.FacultyId == student.FacultyId);
        }
        else
        {
            faculty = FacultyList.FirstOrDefault(t =>
                        (string.IsNullOrEmpty(student.FacultyKey) || t.ImportKey == student.FacultyKey) &&
                        t.FacultyName == student.FacultyName);
            if (faculty != null)
            {
                student.FacultyId = faculty.FacultyId;
            }
        }


        if (student.UnitId != null)
        {
            unit = UnitList.FirstOrDefault(t => t.UnitId == student.UnitId);
        }
        else
        {
            unit = UnitList.FirstOrDefault(t =>
                      t.FacultyId == student.FacultyId &&
                         (string.IsNullOrEmpty(student.UnitKey) || t.ImportKey == student.UnitKey) &&
                         t.UnitName == student.UnitName);
            if (unit != null)
            {
                student.UnitId = unit.UnitId;
            }
        }
        // In lesson mode the lesson's group supplies CourseId and GroupId, which the course and
        // group steps below then take as preset ids.
        if (LessonBase)
        {
            var lesson = LessonList.FirstOrDefault(t => t.ImportKey == student.LessonKey);
            if (lesson != null)
            {
                // A lesson without a group marks the row invalid but keeps resolving, so the later
                // checks can add more messages.
                if (lesson.GroupId != null)
                {
                    student.CourseId = lesson.Group.CourseId;
                    student.GroupId = lesson.GroupId;
                    student.GroupName = lesson.Group.Name;
                }
                else
                {
                    student.Valid = false;
                    student.ValidMessages.Add(new ValidMessage
                    {
                        Key = "LessonKey",
                        Message = "Şube eşleştirilmemiş  !"
                    });
                }
            }
            else
            {
                student.Valid = false;
                student.ValidMessages.Add(new ValidMessage
                {
                    Key = "LessonKey",
                    Message = "Şube Bulunamadı  !"
                });
            }
        }


        if (student.CourseId != null)
        {
            course = CourseList.FirstOrDefault(t => t.CourseId == student.CourseId);
        }
        else
        {
            // Course matching needs the faculty and unit ids found above plus an exact code and
            // name match, so a missing unit id means no course is found.
            course = CourseList.FirstOrDefault(t =>
                t.FacultyId == student.FacultyId &&
                t.UnitId == student.UnitId &&
                (string.IsNullOrEmpty(student.CourseKey) || t.ImportKey == student.CourseKey) &&
                t.Code == student.CourseCode &&
                t.Name == student.CourseName);
            if (course != null)
            {
                student.CourseId = course.CourseId;
            }
        }

        if (student.GroupId != null)
        {
            group = GroupList.FirstOrDefault(t => t.GroupId == student.GroupId);
        }
        else
        {
            group = GroupList.FirstOrDefault(t =>
                t.FacultyId == student.FacultyId &&
                t.UnitId == student.UnitId &&
                t.CourseId == student.CourseId &&
                t.Name == student.GroupName);
            if (group != null)
            {
                student.GroupId = group.GroupId;
            }
        }

        if (student.FacultyId != null)
        {
            if (student.UnitId != null)
            {
                if (student.CourseId != null)
                {
                    if (student.GroupId != null)
                    {
                        // On success the row's names are replaced with the names from the cached
                        // lists, so output shows the matched records' spelling.
                        if (unit.CalendarId != null)
                        {
                            student.FacultyName = faculty.FacultyName;
                            student.UnitName = unit.UnitName;
                            student.CourseName = course.Name;
                            student.GroupName = group.Name;
                            student.Valid = true;
                            return true;
                        }

                    }

                }

            }

        }

        // Adds one message for each id still missing, so a row can carry several messages at once.
        student.Valid = false;
        if (student.FacultyId == null) { student.ValidMessages.Add(new ValidMessage { Key = "FacultyName", Message = "Fakülte Bulunamadı" }); }
        if (student.UnitId == null) { student.ValidMessages.Add(new ValidMessage { Key = "UnitName", Message = "Birim Bulunamadı" }); }
        if (student.CourseId == null) { student.ValidMessages.Add(new ValidMessage { Key = "CourseName", Message = "Eğitim Bulunamadı" }); }
        if (student.GroupId == null) { student.ValidMessages.Add(new ValidMessage { Key = "GroupName", Message = "Şube Bulunamadı" }); }
        // The calendar message needs a resolved unit, so it never appears alongside the
        // missing-unit message.
        if (unit != null)
        {
            if (unit.CalendarId == null) { student.ValidMessages.Add(new ValidMessage { Key = "UnitName", Message = "Takvim Bulunamadı" }); }
        }
        return false;
    }

    /// <summary>
    /// Saves the new user with its student role so the database assigns an Id, then copies that Id
    /// and the import key back onto the row.
    /// </summary>
    public virtual User StudentFind(EnrollmentIV student)
    {
       
        var user=StudentGet(student);

        user.UserRoles.Add(new UserRoles
        {
            RoleId = (int)Roles.Student,
            UserId= user.Id
        });
        Db.User.Add(user);
        Db.SaveChanges();
        // Guards the copy-back so an unassigned Id of zero is not written onto the row.
        if (user.Id>0)
        {
            student.UserId = user.Id;
            student.UserKey = user.ImportKey;
        }
        return user;
    }
    /// <summary>
    /// Builds an unsaved User from the row; the caller adds and saves it.
    /// </summary>
    public virtual User StudentGet(EnrollmentIV student)
    {
        student.UName = student.UName.Trim();
        student.StudentNo = student.StudentNo.Trim();
        student.Name = student.Name.Trim();
        student.Surname = student.Surname.Trim();
        // A blank email becomes UName plus LoginFormat. The row's email goes to Email2, while
        // Email and UserName are always UName plus LoginFormat, for example " 1234 " trimmed to
        // "1234" with the format appended.
        if (student.Email == null || student.Email == string.Empty) { student.Email = student.UName + Options.LoginFormat; } else { student.Email = student.Email.Trim(); }
        if (student.IdentityNo != null) student.IdentityNo = student.IdentityNo.Trim();
        // With no password given, the first non-empty value among IdentityNo, StudentNo and UName
        // is used, then hashed below.
        if (string.IsNullOrEmpty(student.Password))
        {
            if (!string.IsNullOrEmpty(student.IdentityNo))
            {
                student.Password = student.IdentityNo;
            }
            else if (!string.IsNullOrEmpty(student.StudentNo))
            {
                student.Password = student.StudentNo;
            }
            else
            {
                student.Password = student.UName;
            }
        }
        if (string.IsNullOrEmpty(student.PhotoUrl))
        {
            student.PhotoUrl = "~/Files/Images/user.png";
        }
        // A missing gender is filled with a fixed default; in the mapping below only "Kadın" gives
        // Gender.Woman, and any other text gives Gender.Man.
        if (string.IsNullOrEmpty(student.Gender))
        {
            student.Gender = "Erkek";
        }

        // Each new user gets a fresh UserKey and SecurityStamp. It starts with one role, the
        // student role, in Init status, and is stamped with the importing user for both creation
        // and update.
        User user = new User()
        {
            CompanyId = CompanyId,
            UserKey = Guid.NewGuid(),
            ImportKey = student.UserKey,
            UName = student.UName,
            UserName = student.UName + Options.LoginFormat,
            IdentityNo = student.IdentityNo,
            StudentNo = student.StudentNo,
            Name = student.Name,
            Surname = student.Surname,
            Email2 = student.Email,
            Email = student.UName + Options.LoginFormat,
            Gender = student.Gender == "Kadın" ? (int)Gender.Woman : (int)Gender.Man,
            PhoneNumber = student.PhoneNumber,
            PasswordHash = CryptoHelper.EncryptHash(student.Password),
            SecurityStamp = Guid.NewGuid().ToString("D"),
            PhotoUrl = student.PhotoUrl,
            RoleId = (int)Roles.Student,
            RolesCount = 1,
            Status = (int)Campus.Account.AccountStatus.Init,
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
            CUId = UserId,
            CUName = User,
            UDate = DateTime.Now,
            UUId = UserId,
            UUName = User
        };
        return user;
    }


    #endregion
}
