/*
 * Imports teacher rows for one stored import request and links each teacher to a class group,
 * creating user accounts where needed. Import and ImportUsers read the request, fill the shared
 * Result either from a file through DataService or from the remote Client, record progress on
 * Entity.Status, and persist per-row counts. Import then runs Save, which resolves each row's
 * faculty, unit, course and group through Check and adds GroupTeacher links. ImportUsers runs
 * SaveUsers, which only ensures the accounts exist. Both rely on LoadLists being called after
 * Entity and LessonBase are set, because the lookup lists are scoped by the request and Check
 * reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Velvidor.Data;

namespace Velvidor.Campus.Sync
{
    /// <summary>
    /// Holds one import run: Entity, Result, Db and the scope ids are instance state shared by all
    /// methods, so one instance should serve a single import at a time.
    /// </summary>
    public class TeacherImporter : CampusDataImporter<TeacherIR, TeacherIV>,ITeacherImporter
    {
        ILogger Logger;
        /// <summary>
        /// Its LoginFormat is appended to the trimmed user name to build the login name and the
        /// email of newly created users.
        /// </summary>
        private readonly LoginOptions Options;
        /// <summary>
        /// Lookup lists filled by LoadLists and read by Check; UserList also gains every user
        /// created during the run, so a later row with the same user name finds it in memory.
        /// </summary>
        public List<Course> CourseList { get; set; }
        public List<Group> GroupList { get; set; }
        public List<Lesson> LessonList { get; set; }
        /// <summary>
        /// True when the rows come from the remote client; Check then resolves the group from a
        /// lesson key, and LoadLists only loads LessonList in that case.
        /// </summary>
        public bool LessonBase { get; set; }
        public List<User> UserList { get; set; }
        public List<Role> RoleList { get; set; }
        /// <summary>
        /// Only stores its dependencies and run context; nothing is queried until Import or
        /// ImportUsers is called.
        /// </summary>
        public TeacherImporter(TDb db, LoginOptions options, ILogger logger, IImportService data, ISyncClient client, IImportLogger store, int companyId, int userId, string user)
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
        /// <summary>
        /// Calls the base loader first, then loads this importer's lists once per run so Check can
        /// match rows in memory instead of querying per row.
        /// </summary>
        public override void LoadLists()
        {
            base.LoadLists();


            RoleList = Db.Role.ToList();
            // Users are loaded with their roles included, because Save and SaveUsers test
            // user.UserRoles for role id 3 on users found here.
            UserList = Db.User.Include(i => i.UserRoles).Where(t => t.CompanyId == CompanyId).ToList();
            // Each optional scope on the request narrows the query only when set; for example,
            // with FacultyId 5 and no UnitId, every course of faculty 5 in the company is loaded.
            CourseList = Db.Course.Where(t => t.CompanyId == CompanyId &&
            (!Entity.FacultyId.HasValue ||t.FacultyId==Entity.FacultyId)&&
            (!Entity.UnitId.HasValue||t.UnitId==Entity.UnitId)).ToList();
            // Besides the request scope, only groups whose term is active are loaded, so a row
            // naming a group of an inactive term will not resolve in Check.
            GroupList = Db.Group.Where(t => t.CompanyId == CompanyId &&
            (!Entity.FacultyId.HasValue ||t.FacultyId==Entity.FacultyId)&&
            (!Entity.UnitId.HasValue||t.UnitId==Entity.UnitId)&&
            (!Entity.CourseId.HasValue||t.CourseId==Entity.CourseId)&&
            t.Term.IsActive).ToList();
            // Lessons are loaded with their Group because Check copies faculty, unit, course and
            // name from lesson.Group.
            if(LessonBase)
            {
                LessonList = Db.Lesson.Include(i => i.Group).Where(t => t.CompanyId == CompanyId &&
           (!Entity.FacultyId.HasValue || t.FacultyId == Entity.FacultyId) &&
           (!Entity.UnitId.HasValue || t.UnitId == Entity.UnitId)).ToList();

            }

        }
        /// <summary>
        /// Runs a full teacher-to-group import for the request with the given ImportId and returns
        /// the filled Result, which is also passed to Store.TeacherAdd.
        /// </summary>
        public async Task<TeacherIR> Import(int id)
        {
            // FirstOrDefault returns null for an unknown id, and the next statement reads Entity
            // without a check, so the id must exist.
            Entity = Db.DataImport.FirstOrDefault(t => t.ImportId == id);
            Result = new TeacherIR
            {
                ImportId = Entity.ImportId,
                FacultyId = Entity.FacultyId,
                UnitId = Entity.UnitId,
                CourseId = Entity.CourseId,
                GroupId = Entity.GroupId,
                FilePath = Entity.FilePath
            };
            // Import type 1 reads the rows through DataService; any other value fetches them
            // through Client and switches Check to lesson-based group matching.
            if(Entity.ImportType == 1)
            {
                LessonBase=false;
                DataService.ImportVM<TeacherIR, TeacherIV>(Result);
            }
            else{
                LessonBase=true;
            await Client.TeacherAsync(Result);
            }

            // Status is written in stages: 1 once rows are loaded, 2 after a save with at least
            // one valid row, and 3 when nothing could be loaded, no rows came back, or no row was
            // valid.
            if (Result.Loaded)
            {
                Entity.Status = 1;
                Db.SaveChanges();
                if (Result.Items.Count > 0)
                {
                    if (Result.Items.Any(t => t.Valid))
                    {
                        // Lists are loaded only here, after LessonBase is set and only when there
                        // is work, so requests without valid rows never query the lookup tables.
                        LoadLists();
                        Save();
                        Entity.Status = 2;
                        // Counts are taken after Save has rewritten each row's Valid and Import
                        // values; for example, two added, one unchanged and one invalid row give
                        // Added 2, Same 1, Warning 1.
                        Entity.AddedCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Add);
                        Entity.UpdatedCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Update);
                        Entity.SameCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Same);
                        // A row that failed inside Save keeps Valid true but has ImportMode.Error,
                        // so it is counted here and not in any of the three counts above.
                        Entity.WarningCount = Result.Items.Count(t => !t.Valid || t.Import == ImportMode.Error);
                        Db.SaveChanges();
                    }
                    else
                    {
                        Entity.WarningCount = Result.Items.Count(t => !t.Valid || t.Import == ImportMode.Error);
                        Entity.Status = 3;
                        Db.SaveChanges();
                        Result.Imported = true;
                        Result.ImportMessage = "Geçerli Kayıt bulunamadı !";
                    }
                }
                else
                {
                    Entity.Status = 3;
                    Db.SaveChanges();
                    Result.Imported = true;
                    Result.ImportMessage = "Kayıt bulunamadı !";
                }
            }
            else
            {
                Entity.Status = 3;
                Db.SaveChanges();
                Result.Imported = true;
                Result.ImportMessage = "Veriler yüklenemedi!";
            }
            // Store failures are logged and swallowed, so Result is still returned to the caller
            // even when it cannot be stored.
            try
            {
            Store.TeacherAdd(Result);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "StudentImporter.Import.Error");
            }
            return Result;
        }
        /// <summary>
        /// Follows the same loading, status and counting steps as Import but calls SaveUsers, so
        /// accounts are created or given role id 3 without resolving groups or adding GroupTeacher
        /// links.
        /// </summary>
        public async Task<TeacherIR> ImportUsers(int id)
        {
            Entity = Db.DataImport.FirstOrDefault(t => t.ImportId == id);
            Result = new TeacherIR
            {
                ImportId = Entity.ImportId,
                FacultyId = Entity.FacultyId,
                UnitId = Entity.UnitId,
                CourseId = Entity.CourseId,
                GroupId = Entity.GroupId,
                FilePath = Entity.FilePath
            };
            if (Entity.ImportType == 1)
            {
                LessonBase = false;
                DataService.ImportVM<TeacherIR, TeacherIV>(Result);
            }
            else
            {
                LessonBase = true;
                await Client.TeacherAsync(Result);
            }

            if (Result.Loaded)
            {
                Entity.Status = 1;
                Db.SaveChanges();
                if (Result.Items.Count > 0)
                {
                    if (Result.Items.Any(t => t.Valid))
                    {
                        LoadLists();
                        SaveUsers();
                        Entity.Status = 2;
                        Entity.AddedCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Add);
                        Entity.UpdatedCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Update);
                        Entity.SameCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Same);
                        Entity.WarningCount = Result.Items.Count(t => !t.Valid || t.Import == ImportMode.Error);
                        Db.SaveChanges();
                    }
                    else
                    {
                        Entity.WarningCount = Result.Items.Count(t => !t.Valid || t.Import == ImportMode.Error);
                        Entity.Status = 3;
                        Db.SaveChanges();
                        Result.Imported = true;
                        Result.ImportMessage = "Geçerli Kayıt bulunamadı !";
                    }
                }
                else
                {
                    Entity.Status = 3;
                    Db.SaveChanges();
                    Result.Imported = true;
                    Result.ImportMessage = "Kayıt bulunamadı !";
                }
            }
            else
            {
                Entity.Status = 3;
                Db.SaveChanges();
                Result.Imported = true;
                Result.ImportMessage = "Veriler yüklenemedi!";
            }
            try
            {
                Store.TeacherAdd(Result);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "StudentImporter.Import.Error");
            }
            return Result;
        }
        /// <summary>
        /// Processes every row still marked Valid, one at a time; each row gets its own try block
        /// so an exception marks only that row as Error and the loop goes on.
        /// </summary>
        public void Save()
        {
            // Tracks links added in this run so a second row for the same user and group becomes
            // Same instead of a duplicate link.
            var list = new List<GroupTeacher>();
            foreach (var val in Result.Items.Where(t => t.Valid))
            {
                try
                {
                    // User names are trimmed before matching, because UserList is compared by
                    // exact UName equality.
                    if (!string.IsNullOrEmpty(val.UName))
                    {
                        val.UName = val.UName.Trim();
                    }

                    // Check
                    if (Check(val))
                    {
                        // Existing users are matched by user name within the company; a missing
                        // user is created through TeacherFind only when the row passes
                        // ValidateUser.
                        var user = UserList.FirstOrDefault(t => t.CompanyId == CompanyId && t.UName == val.UName);
                        if (user == null)
                        {
                            if (val.ValidateUser())
                            {
                                user = TeacherFind(val);
                                if (user != null)
                                {
                                    UserList.Add(user);
                                }
                            }
                            else
                            {
                                val.Valid = false;
                                val.Import = ImportMode.Invalid;
                            }
                        }
                        else
                        {
                            // UserRoles eklendi mi kontrol et
                            if (!user.UserRoles.Any(r => r.RoleId == 3))
                            {
                                Db.UserRoles.Add(new Data.UserRoles
                                {
                                    RoleId = 3,
                                    UserId = user.Id
                                });
                                Db.SaveChanges();
                            }
                        }
                        if (user != null)
                        {
                            if (val.GroupId.HasValue)
                            {
                                // kayıtlı mı kontrol et
                                var teacher = Db.GroupTeacher.FirstOrDefault(t => t.UserId == user.Id && t.GroupId == val.GroupId);
                                if (teacher == null && !list.Any(t => t.UserId == user.Id && t.GroupId == val.GroupId.Value))
                                {
                                    teacher = new GroupTeacher
                                    {
                                        CourseId = val.CourseId.Value,
                                        GroupId = val.GroupId.Value,
                                        ImportId = Entity.ImportId,
                                        Coordinator = false,
                                        UserId = user.Id,
                                        VClassCount = 0,
                                        AnnounceCount = 0,
                                        AssignmentCount = 0,
                                        ContentCount = 0,
                                        DiscussionCount = 0,
                                        DurationLive = 0,
                                        DurationTotal = 0,
                                        ExamCount = 0,
                                        Score = 0
                                    };
                                    Db.GroupTeacher.Add(teacher);
                                    // Each link is saved right away, so a failure on a later row
                                    // cannot discard it.
                                    Db.SaveChanges();
                                    list.Add(teacher);
                                    val.Valid = true;
                                    val.Import = ImportMode.Add;
                                }
                                else
                                {
                                    val.Import = ImportMode.Same;
                                }
                            }
                            else
                            {
                                val.Valid = false;
                                val.Import = ImportMode.Invalid;
                                val.ValidMessages.Add(new ValidMessage
                                {
                                    Key = "GroupId",
                                    Message = "Şube bulunamadı !"
                                });
                            }
                        }
                        else
                        {
                            val.Valid = false;
                            val.Import = ImportMode.Invalid;
                            val.ValidMessages.Add(new ValidMessage
                            {
                                Key = "UName",
                                Message = "Öğretim Elemanı bulunamadı !"
                            });
                        }
                    }
                    else
                    {
                        val.Import = ImportMode.Invalid;
                    }




                }
                catch (Exception e)
                {
                    // After an exception, entities still in Added state are detached so the final
                    // SaveChanges does not retry the failing insert and the other rows can still
                    // be saved.
                    foreach (var entry in Db.ChangeTracker.Entries().Where(t => t.State == EntityState.Added).ToList())
                    {
                        entry.State = EntityState.Detached;
                    }
                    val.Import = ImportMode.Error;
                    // The full exception text, stack included, is kept in the row's message for
                    // the caller to show.
                    val.ImportMessage = "Hata Oluştu :" + e.ToString();

                }
            }
            // belge kaydet
            Db.SaveChanges();
            Result.Imported = true;
            Result.ImportMessage = "Yükleme başarıyla yapıldı !";
        }
        /// <summary>
        /// Account-only variant of Save: no group or scope checks, and every row that ends with a
        /// user, whether found or newly created, is marked Add.
        /// </summary>
        public void SaveUsers()
        {
            foreach (var val in Result.Items.Where(t => t.Valid))
            {
                try
                {
                    if (!string.IsNullOrEmpty(val.UName))
                    {
                        val.UName = val.UName.Trim();
                    }

                    // Unlike Save there is no Check call, so rows are matched only by trimmed user
                    // name within the company.
                    var user = UserList.FirstOrDefault(t => t.CompanyId == CompanyId && t.UName == val.UName);
                    if (user == null)
                    {
                        if (val.ValidateUser())
                        {
                            user = TeacherFind(val);
                            if (user != null)
                            {
                                UserList.Add(user);
                            }
                        }
                        else
                        {
                            val.Valid = false;
                            val.Import = ImportMode.Invalid;
                        }
                    }
                    else
                    {
                        // UserRoles eklendi mi kontrol et
                        if (!user.UserRoles.Any(r => r.RoleId == 3))
                        {
                            Db.UserRoles.Add(new Data.UserRoles
                            {
                                RoleId = 3,
                                UserId = user.Id
                            });
                            Db.SaveChanges();
                        }
                    }
                    if (user != null)
                    {
                        val.Valid = true;
                        val.Import = ImportMode.Add;
                    }
                    else
                    {
                        val.Valid = false;
                        val.Import = ImportMode.Invalid;
                        val.ValidMessages.Add(new ValidMessage
                        {
                            Key = "UName",
                            Message = "Öğretim Elemanı bulunamadı !"
                        });
                    }

                }
                catch (Exception e)
                {
                    foreach (var entry in Db.ChangeTracker.Entries().Where(t => t.State == EntityState.Added).ToList())
                    {
                        entry.State = EntityState.Detached;
                    }
                    val.Import = ImportMode.Error;
                    val.ImportMessage = "Hata Oluştu :" + e.ToString();

                }
            }
            // belge kaydet
            Db.SaveChanges();
            Result.Imported = true;
            Result.ImportMessage = "Yükleme başarıyla yapıldı !";
        }
        /// <summary>
        /// Fills a row's missing ids from the lookup lists and returns true only when faculty,
        /// unit, course and group are all found and the unit has a calendar; on the way it
        /// overwrites the row's names and Valid flag.
        /// </summary>
        public bool Check(TeacherIV teacher)
        {
            // In lesson mode the row's lesson key picks the lesson, and its group supplies all
            // four ids, so the name-based lookups below are skipped whenever the lesson has a
            // group.
            if (LessonBase)
            {
                var lesson = LessonList.FirstOrDefault(t => t.ImportKey == teacher.LessonKey);
                if (lesson != null)
                {
                    if (lesson.GroupId.HasValue)
                    {
                        teacher.FacultyId = lesson.Group.FacultyId;
                        teacher.UnitId = lesson.Group.UnitId;
                        teacher.CourseId = lesson.Group.CourseId;
                        teacher.GroupId = lesson.GroupId;
                        teacher.GroupName = lesson.Group.Name;
                    }
                    else
                    {
                        // A Valid set to false here can still be overwritten by the final result
                        // at the end of this method, which depends only on the four lookups and
                        // the calendar.
                        teacher.Valid = false;
                        teacher.ValidMessages.Add(new ValidMessage { Key = "LessonKey", Message = "Şube eşleştirilmemiş  !" });
                    }
                }
                else
                {
                    teacher.Valid = false;
                    teacher.ValidMessages.Add(new ValidMessage { Key = "LessonKey", Message = "Şube Bulunamadı  !" });
                }
            }

            // faculty
            Faculty faculty = null;
            Unit unit = null;
            Course course = null;
            Group group = null;
            // A given id is looked up directly; otherwise the name is matched, and the key too
            // when one is given; for example, an empty FacultyKey with name "Law" takes the first
            // faculty named "Law".
            if (teacher.FacultyId.HasValue)
            {
                faculty = FacultyList.FirstOrDefault(t => t.FacultyId == teacher.FacultyId);
            }
            else
            {
                faculty = FacultyList.FirstOrDefault(t => (string.IsNullOrEmpty(teacher.FacultyKey) || t.ImportKey == teacher.FacultyKey) && t.FacultyName == teacher.FacultyName);
                if (faculty != null)
                {
                    teacher.FacultyId = faculty.FacultyId;
                }
            }
            if (teacher.UnitId.HasValue)
            {
                unit = UnitList.FirstOrDefault(t => t.UnitId == teacher.UnitId);
            }
            else
            {
                // The unit is searched within the faculty resolved just above, so the
                // faculty-unit-course-group order is required: each level filters on the ids the
                // level before it filled.
                unit = UnitList.FirstOrDefault(t => (t.FacultyId == teacher.FacultyId) && (string.IsNullOrEmpty(teacher.UnitKey) || t.ImportKey == teacher.UnitKey) && t.UnitName == teacher.UnitName);
                if (unit != null)
                {
                    teacher.UnitId = unit.UnitId;
                }
            }
            if (teacher.CourseId.HasValue)
            {
                course = CourseList.FirstOrDefault(t => t.CourseId == teacher.CourseId);
            }
            else
            {
                // Course names are trimmed on both sides, and the code must also match exactly;
                // CourseName.Trim() throws if the row has no course name, and the row's catch in
                // Save then marks it as Error.
                course = CourseList.FirstOrDefault(t => (t.FacultyId == teacher.FacultyId) && (t.UnitId == teacher.UnitId) && (string.IsNullOrEmpty(teacher.CourseKey) || t.ImportKey == teacher.CourseKey) && (t.Code == teacher.CourseCode) && t.Name.Trim() == teacher.CourseName.Trim());
                if (course != null)
                {
                    teacher.CourseId = course.CourseId;
                }
            }
            if (teacher.GroupId.HasValue)
            {
                group = GroupList.FirstOrDefault(t => t.GroupId == teacher.GroupId);
            }
            else
            {
                // The group is matched by trimmed name within the resolved faculty, unit and
                // course, and only among groups of active terms.
                group = GroupList.FirstOrDefault(t => (t.FacultyId == teacher.FacultyId) && (t.UnitId == teacher.UnitId) && (t.CourseId == teacher.CourseId) && t.Name.Trim() == teacher.GroupName.Trim());
                if (group != null)
                {
                    teacher.GroupId = group.GroupId;
                }
            }


            if (faculty != null && unit != null && course != null && group != null)
            {
                // A unit without a calendar fails the row even when every level was found; the
                // matching message is added further below.
                if (unit.CalendarId.HasValue)
                {
                    // On success the stored names replace the row's input, so the result shows
                    // canonical names.
                    teacher.FacultyName = faculty.FacultyName;
                    teacher.UnitName = unit.UnitName;
                    teacher.CourseName = course.Name;
                    teacher.GroupName = group.Name;
                    teacher.Valid = true;
                    return true;
                }
            }
            teacher.Valid = false;
            // Messages are added only for ids that are still empty; an id given in the row but
            // missing from the lists leaves its level null and fails the row without its own
            // message.
            if (!teacher.FacultyId.HasValue)
            {
                teacher.ValidMessages.Add(new ValidMessage { Key = "FacultyName", Message = "Fakülte Bulunamadı" });
            }
            if (!teacher.UnitId.HasValue)
            {
                teacher.ValidMessages.Add(new ValidMessage { Key = "UnitName", Message = "Birim Bulunamadı" });
            }
            if (!teacher.CourseId.HasValue)
            {
                teacher.ValidMessages.Add(new ValidMessage { Key = "CourseName", Message = "Eğitim Bulunamadı" });
            }
            if (!teacher.GroupId.HasValue)
            {
                teacher.ValidMessages.Add(new ValidMessage { Key = "GroupName", Message = "Şube Bulunamadı" });
            }
            if (unit != null)
            {
                if (!unit.CalendarId.HasValue)
                {
                    teacher.ValidMessages.Add(new ValidMessage { Key = "UnitName", Message = "Takvim Bulunamadı" });
                }
            }
            return false;
        }
        /// <summary>
        /// Builds a new user from the row through TeacherGet, makes sure it holds role id 3, and
        /// saves it at once so the generated Id can be written back to the row.
        /// </summary>
        public virtual User TeacherFind(TeacherIV teacher)
        {
            var user = TeacherGet(teacher);
            // kayıt bulundu mu ? 
            if (user != null)
            {
                if(!user.UserRoles.Any(t=>t.RoleId==3))
                {
                    user.UserRoles.Add(new UserRoles{RoleId=3,UserId=user.Id});
                }
                // The user is always added as new; callers reach this only after the user name was
                // not found in UserList.
                Db.User.Add(user);
                Db.SaveChanges();
                // After SaveChanges a positive Id means the database assigned a key, and only then
                // are the row's UserId and UserKey filled.
                if (user.Id > 0)
                {
                    teacher.UserId = user.Id;
                    teacher.UserKey = user.ImportKey;
                }
            }
            return user;
        }
        /// <summary>
        /// Trims and fills the row's fields in place and returns an unsaved User; the caller
        /// decides whether it is added.
        /// </summary>
        public virtual User TeacherGet(TeacherIV a)
        {
            a.UName = a.UName?.Trim();
            if (!String.IsNullOrEmpty(a.StudentNo))
            {
                a.StudentNo = a.StudentNo?.Trim();
            }
            if (!String.IsNullOrEmpty(a.Name))
            {
                a.Name = a.Name?.Trim();
            }
            if (!String.IsNullOrEmpty(a.Surname))
            {
                a.Surname = a.Surname?.Trim();
            }
            // A missing email becomes the user name plus LoginFormat; for example, user name
            // "ayse" with format "@x" gives "ayse@x".
            if (String.IsNullOrEmpty(a.Email))
            {
                a.Email = a.UName + Options.LoginFormat;
            }
            else
            {
                a.Email = a.Email.Trim();
            }
            if (a.IdentityNo != null)
            {
                a.IdentityNo = a.IdentityNo?.Trim();
            }
            // An empty password falls back to IdentityNo, then StudentNo, then the user name, in
            // that order.
            if (String.IsNullOrEmpty(a.Password))
            {
                if (!String.IsNullOrEmpty(a.IdentityNo))
                {
                    a.Password = a.IdentityNo;
                }
                else if (!String.IsNullOrEmpty(a.StudentNo))
                {
                    a.Password = a.StudentNo;
                }
                else
                {
                    a.Password = a.UName;
                }
            }
            if (String.IsNullOrEmpty(a.PhotoUrl))
            {
                a.PhotoUrl = "~/Files/Images/user.png";
            }
            if (String.IsNullOrEmpty(a.Gender))
            {
                a.Gender = "Erkek";
            }
            var password = "";

            // Only the hash from CryptoHelper.EncryptHash is stored on the user, never the plain
            // password.
            if (!String.IsNullOrEmpty(a.Password)) // Parola var ise
            {
                password = Velvidor.CryptoHelper.EncryptHash(a.Password); // Hash olarak paralo şifrelenir
            }
            else if (!String.IsNullOrEmpty(a.IdentityNo)) // TC Kimlik Numarası varsa
            {
                password = Velvidor.CryptoHelper.EncryptHash(a.IdentityNo); // TC Kimlik Numarası hash olarak parola olarak  Şifrelenir
            }
            else // Kullanıcı adı 
            {
                password = Velvidor.CryptoHelper.EncryptHash(a.UName); // Kullanıcı adı hash olarak pola olarak şifrelenir 
            }
            // UserKey and SecurityStamp are new GUIDs each time, while ImportKey keeps the row's
            // own user key so later imports can match it; the row's email goes to Email2 and Email
            // is built from the user name.
            var user = new User
            {
                CompanyId = CompanyId,
                UserKey = Guid.NewGuid(),
                ImportKey = a.UserKey,
                UName = a.UName,
                UserName = a.UName + Options.LoginFormat, /// KRİTİK... Email Login değil Username Login
                IdentityNo = a.IdentityNo,
                Name = a.Name,
                Surname = a.Surname,
                Email2 = a.Email,
                Email = a.UName + Options.LoginFormat,
                Gender = 1,
                PasswordHash = password,
                SecurityStamp = Guid.NewGuid().ToString("D"),
                PhotoUrl = "~/Files/Images/user.png",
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
                CUId = UserId,
                CUName = User,
                UDate = DateTime.Now,
                UUId = UserId,
                UUName = User
            };
            return user;
        }
    }
}
