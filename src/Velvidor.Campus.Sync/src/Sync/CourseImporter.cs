/*
 * Imports courses into the Course table from a DataImport record and reports the outcome of each
 * row. Load reads the import record and builds Result, either through DataService.ImportVM
 * (ImportType 1) or from distinct lessons of units with SyncMode 2. It then fills the company's
 * calendar and course lists. Import calls Load, then for each valid item runs Validate, Find and
 * either an add (after ValidateToAdd) or Check and Update, recording the outcome on the item. The
 * shared fields Entity, Result, CourseList and CalendarList are set by Load and read by every
 * later method, so Load must run before any of them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Velvidor.Campus;
using Velvidor.Data;

namespace Velvidor.Campus.Sync
{
    /// <summary>
    /// Course importer whose DataImport row moves through Status 1 while rows are processed, 2 when
    /// finished with counts, and 3 when nothing could be loaded.
    /// </summary>
    public class CourseImporter : CampusDataImporter<CourseIR, CourseIV>, ICourseImporter
    {
        readonly ILogger Logger;
        /// <summary>
        /// Supplies defaults for new courses (sync, mode, type and calendar type ids, term), the
        /// lookup mode used by Find, the case-insensitivity switch and the duplicate checks used by
        /// ValidateToAdd.
        /// </summary>
        readonly SyncOptions sync;

        /// <summary>
        /// The company's courses, limited to the import's faculty and unit when those are set.
        /// Import appends each new course and removes it again if saving fails; Find and
        /// ValidateToAdd query the database rather than this list.
        /// </summary>
        public List<Course> CourseList { get; set; }

        /// <summary>
        /// The company's calendars with their Term loaded; Validate resolves calendar ids and names
        /// against this list only.
        /// </summary>
        public List<Calendar> CalendarList { get; set; }

        /// <summary>
        /// Only stores its arguments; userId and user later fill the creator and updater audit
        /// fields of new courses.
        /// </summary>
        public CourseImporter(TDb db, SyncOptions options, ILogger logger, IImportService data, ISyncClient client, IImportLogger store, int companyId, int userId, string user) : base()
        {
            Logger = logger;
            this.Db = db;
            this.sync = options;
            Client = client;
            DataService = data;
            Store = store;
            CompanyId = companyId;
            UserId = userId;
            User = user;
        }

        /// <summary>
        /// Expects id to name an existing DataImport row, since Entity is read straight after the
        /// lookup.
        /// </summary>
        public void Load(int id)
        {
            Entity = this.Db.DataImport.FirstOrDefault(t => t.ImportId == id);
            Result = new CourseIR
            {
                ImportId = Entity.ImportId,
                FacultyId = Entity.FacultyId,
                UnitId = Entity.UnitId,
                FilePath = Entity.FilePath
            };

            // For ImportType 1, Result is filled by ImportVM, and this branch does not set Loaded
            // itself, so Import goes on only if ImportVM sets it. The meaning of the numeric
            // arguments isn't shown here.
            if (Entity.ImportType == 1)
            {
                {
                    DataService.ImportVM<CourseIR, CourseIV>(Result, 2, 1, 0); 
                }
            }
            else
            {
                // Takes lessons of units in SyncMode 2 that have no GroupId and aren't ignored,
                // and projects them to course rows. Distinct merges lessons whose projected fields
                // are all equal, so two sections sharing faculty, unit, code, name and CourseKey
                // become one item.
                var e = this.Db.Lesson.Where(l => l.Unit.SyncMode == 2 && l.GroupId == null && l.Ignored == false).Select(l => new CourseIV
                {
                    FacultyId = l.FacultyId,
                    FacultyKey = l.Faculty.ImportKey,
                    FacultyName = l.Faculty.FacultyName,
                    UnitId = l.UnitId,
                    UnitKey = l.Unit.ImportKey,
                    UnitName = l.Unit.UnitName,
                    CourseCode = l.LessonCode,
                    CourseName = l.LessonName,
                    ImportKey = l.CourseKey
                }).Distinct();


                // The query is still deferred, so these filters run in the same SQL statement as
                // the projection before ToList executes it.
                if (Result.FacultyId.HasValue)
                {
                    e = e.Where(t => t.FacultyId == Result.FacultyId);
                }
                if (Result.UnitId.HasValue)
                {
                    e = e.Where(t => t.UnitId == Result.UnitId);
                }
                Result.Items = e.ToList();
                Result.Loaded = true;
            }

            base.LoadLists();
            CalendarList = Db.Calendar.Include(i => i.Term).Where(t => t.CompanyId == CompanyId).ToList();
            // A null FacultyId or UnitId on the import record removes that filter, so an import
            // without a unit loads every course of the company in that faculty.
            CourseList = Db.Course.Where(t => t.CompanyId == CompanyId && (!Entity.FacultyId.HasValue || t.FacultyId == Entity.FacultyId) && (!Entity.UnitId.HasValue || t.UnitId == Entity.UnitId)).ToList();
        }

        /// <summary>
        /// Despite the async signature, all work is synchronous and the finished Result is wrapped
        /// at the end. CreateIfNotExists decides whether unmatched rows are added or only warned
        /// about.
        /// </summary>
        public async Task<CourseIR> Import(int id, bool CreateIfNotExists)
        {
            Load(id);
            if (Result.Loaded)
            {
                // Status 1 is saved before the loop so the import shows as running while rows are
                // processed.
                Entity.Status = 1;
                Db.SaveChanges();
                foreach (CourseIV iv in Result.Items.Where(t => t.Valid))
                {
                    try
                    {
                        // Validate fills the faculty, unit and calendar ids that Find and the new
                        // Course rely on; a row failing it is skipped with Valid false and is
                        // counted as a warning.
                        if (Validate(iv))
                        {
                            var item = Find(iv);
                            if (item == null)
                            {
                                if (CreateIfNotExists)
                                {
                                    // When this returns false, ValidateToAdd has already set the
                                    // Warn mode and message, so no branch here sets them.
                                    if (ValidateToAdd(iv))
                                    {
                                        // The UnitId.Value and CalendarId.Value reads depend on
                                        // Validate having required both. Fields missing from the
                                        // row fall back to true or to the option defaults.
                                        var course = new Course
                                        {
                                            CompanyId = CompanyId,
                                            FacultyId = iv.FacultyId,
                                            UnitId = iv.UnitId.Value,
                                            CalendarId = iv.CalendarId.Value,
                                            ImportKey = iv.ImportKey,
                                            Code = iv.CourseCode,
                                            Name = iv.CourseName,
                                            Enable = iv.Enable ?? true,
                                            AuditEnable = iv.AuditEnable ?? true,
                                            ScoringEnable = iv.ScoringEnable ?? true,
                                            SyncEnable = iv.SyncEnable ?? sync.EnableSync,
                                            CModeId = iv.CModeId ?? sync.CModeId,
                                            CTypeId = iv.CTypeId ?? sync.CTypeId,
                                            CalTypeId = iv.CalTypeId ?? sync.CalTypeId,
                                            IsActive = true,
                                            Paid = false,
                                            EnrollType = 1,
                                            UniqueKey = Guid.NewGuid(),
                                            Deleted = false,
                                            CUId = UserId,
                                            CDate = DateTime.Now,
                                            CUName = User,
                                            UUId = UserId,
                                            UDate = DateTime.Now,
                                            UUName = User
                                        };
                                        // Only a course whose CalTypeId is 3 gets a term, taken
                                        // from the row or else from the option default.
                                        if (course.CalTypeId == 3)
                                        {
                                            course.TermId = iv.TermId ?? sync.TermId;
                                        }
                                        Db.Course.Add(course);
                                        CourseList.Add(course);
                                        // Saving each course at once makes the generated CourseId
                                        // available below. On failure the entity is detached so
                                        // later SaveChanges calls don't retry the broken insert,
                                        // and the exception goes to the per-row catch, which marks
                                        // the row Error.
                                        try
                                        {
                                            Db.SaveChanges();
                                        }
                                        catch
                                        {
                                            Db.Entry(course).State = EntityState.Detached;
                                            CourseList.Remove(course);
                                            throw;
                                        }
                                        iv.CourseId = course.CourseId;
                                        iv.Import = ImportMode.Add;
                                        iv.ImportMessage = "Eklendi";
                                    }
                                }
                                else
                                {
                                    iv.Import = ImportMode.Warn;
                                    iv.ImportMessage = "Eğitim bulunamadı";
                                }
                            }
                            else
                            {
                                // Check true means the row differs from the stored course; Update
                                // then applies the changes and saves at once.
                                if (Check(iv, item))
                                {
                                    Update(iv, item);
                                    iv.Import = ImportMode.Update;
                                    iv.ImportMessage = "Güncellendi";
                                    iv.CourseId = item.CourseId;
                                }
                                else
                                {
                                    iv.Import = ImportMode.Say;
                                    iv.ImportMessage = "Zaten var";
                                    iv.CourseId = item.CourseId;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing row is recorded on the item with the exception message, and
                        // the loop continues with the next row.
                        iv.Import = ImportMode.Error;
                        iv.ImportMessage = "Hata Oluştu :" + ex.Message;

                    }

                }
                Db.SaveChanges();

                Entity.Status = 2;
                // Each count filters Result.Items again. Example: 10 rows, 2 invalid, 5 added, 1
                // error, 2 already present gives Added 5, Same 2, Warning 3. A valid row with any
                // other mode falls in no count.
                Entity.AddedCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Add);
                Entity.UpdatedCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Update);
                Entity.SameCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Say);
                Entity.WarningCount = Result.Items.Count(t => !t.Valid || t.Import == ImportMode.Error || t.Import == ImportMode.Warn);
                Db.SaveChanges();

                Result.Imported = true;
                Result.ImportMessage = "Yükleme başarıyla yapıldı !";

                // A failure to store the per-row results is only logged and changes the message;
                // the courses stay saved and Imported stays true.
                try
                {
                    Store.CourseAdd(Result);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, "course.import.saveresult.error");
                    Result.ImportMessage = "Sonuç kayıtları yapılamadı !";
                }

            }
            else
            {
                // Status 3 marks an import whose data never loaded.
                Entity.Status = 3;
                Db.SaveChanges();
                
                Logger.LogWarning("course.import.notloaded");

                Result.Imported = false;
                Result.ImportMessage = "Veriler yüklenemedi!";
            }

            return await Task.FromResult(Result);
        }

        /// <summary>
        /// Every mapping mode first tries an exact code-and-name match within the unit. Name mode
        /// falls back to a name-only match, Code mode to a code-only match, and any other mode uses
        /// only the combined match. Deleted courses are excluded. With several matches,
        /// FirstOrDefault without an ordering returns an unspecified one.
        /// </summary>
        public Course Find(CourseIV c)
        {
            Course item = null;
            if (sync.MappingType == LessonMapping.Name)
            {
                item = FindCodeAndName(c);
                if (item == null)
                {
                    // With MappingLower set, both sides are lower-cased inside the query so the
                    // comparison ignores case.
                    if (sync.MappingLower)
                    {
                        item = this.Db.Course.FirstOrDefault(t => t.UnitId == c.UnitId && t.Name.ToLower() == c.CourseName.ToLower() && !t.Deleted);
                    }
                    else
                    {
                        item = this.Db.Course.FirstOrDefault(t => t.UnitId == c.UnitId && t.Name == c.CourseName && !t.Deleted);
                    }
                }
            }
            else if (sync.MappingType == LessonMapping.Code)
            {
                item = FindCodeAndName(c);
                if (item == null)
                {
                    if (sync.MappingLower)
                    {
                        item = this.Db.Course.FirstOrDefault(t => t.UnitId == c.UnitId && t.Code.ToLower() == c.CourseCode.ToLower() && !t.Deleted);
                    }
                    else
                    {
                        item = this.Db.Course.FirstOrDefault(t => t.UnitId == c.UnitId && t.Code == c.CourseCode && !t.Deleted);
                    }
                }
            }
            else
            {
                item = FindCodeAndName(c);
            }
            return item;
        }

        /// <summary>
        /// Match on unit, code and name together; lower-cased on both sides when MappingLower is
        /// set.
        /// </summary>
        public Course FindCodeAndName(CourseIV c)
        {
            if (sync.MappingLower)
            {
                return this.Db.Course.FirstOrDefault(t => t.UnitId == c.UnitId && t.Code.ToLower() == c.CourseCode.ToLower() && t.Name.ToLower() == c.CourseName.ToLower() && !t.Deleted);
            }
            return this.Db.Course.FirstOrDefault(t => t.UnitId == c.UnitId && t.Code == c.CourseCode && t.Name == c.CourseName && !t.Deleted);
        }

        /// <summary>
        /// Resolves the faculty, then the unit, then the calendar, writing found ids back onto the
        /// row. It returns false when any of the three ids is still missing. Each lookup uses the
        /// id found before it, so this order must be kept.
        /// </summary>
        public bool Validate(CourseIV course)
        {
            course.Validate();
            Faculty faculty = null;
            Unit unit = null;
            Calendar calendar = null;
            if (course.FacultyId.HasValue)
            {
                faculty = FacultyList.FirstOrDefault(t => t.FacultyId == course.FacultyId);
            }
            else
            {
                // An empty FacultyKey matches any key, so only the name must agree; a key that is
                // present must also match.
                faculty = FacultyList.FirstOrDefault(t => (string.IsNullOrEmpty(course.FacultyKey) || t.ImportKey == course.FacultyKey) && (t.FacultyName == course.FacultyName));
            }
            if (faculty != null)
            {
                course.FacultyId = faculty.FacultyId;
            }

            if (course.UnitId.HasValue)
            {
                unit = UnitList.FirstOrDefault(t => t.UnitId == course.UnitId);
            }
            else
            {
                // Uses the FacultyId resolved just above, so a unit is only found under the
                // resolved faculty.
                unit = UnitList.FirstOrDefault(t => t.FacultyId == course.FacultyId && (string.IsNullOrEmpty(course.UnitKey) || t.ImportKey == course.UnitKey) && t.UnitName == course.UnitName);
            }
            if (unit != null)
            {
                course.UnitId = unit.UnitId;
            }

            // Precedence: explicit CalendarId, then CalendarName, then the unit's own calendar.
            if (course.CalendarId.HasValue)
            {
                calendar = CalendarList.FirstOrDefault(t => t.CalendarId == course.CalendarId);
            }
            else if (!string.IsNullOrEmpty(course.CalendarName))
            {
                calendar = CalendarList.FirstOrDefault(t => t.Name == course.CalendarName);
            }
            else if (unit != null)
            {
                calendar = CalendarList.FirstOrDefault(t => t.CalendarId == unit.CalendarId);
            }

            if (calendar != null)
            {
                course.CalendarId = calendar.CalendarId;
                course.CalendarName = calendar.Name;
            }
            else
            {
                // If the calendar isn't in CalendarList but the unit has one, that id is still
                // used. Example: no calendar given, unit calendar 7 missing from the company list
                // gives CalendarId 7 with CalendarName unchanged.
                if (unit != null && unit.CalendarId.HasValue)
                {
                    course.CalendarId = unit.CalendarId.Value;
                }
            }
            if (course.Valid && course.FacultyId.HasValue && course.UnitId.HasValue && course.CalendarId.HasValue)
            {
                // On success the stored faculty and unit names replace whatever the row carried.
                course.FacultyName = faculty.FacultyName;
                course.UnitName = unit.UnitName;
            }
            else
            {
                course.Valid = false;
                if (!course.FacultyId.HasValue)
                {
                    course.ValidMessages.Add(new ValidMessage { Key = "FacultyName", Message = "Fakülte Bulunamadı" });
                }

                if (!course.UnitId.HasValue)
                {
                    course.ValidMessages.Add(new ValidMessage { Key = "UnitName", Message = "Birim Bulunamadı" });
                }

                // The calendar message is added only when a unit was found without a calendar;
                // other calendar failures leave no calendar message.
                if (unit != null)
                {
                    if (!unit.CalendarId.HasValue)
                    {
                        course.ValidMessages.Add(new ValidMessage { Key = "CalendarName", Message = "Takvim Bulunamadı" });
                    }
                }
            }

            return course.Valid;
        }

        /// <summary>
        /// Checks whether a new course's code or name is already used in the same unit, each check
        /// only when its option is on. A disabled check counts as passed.
        /// </summary>
        public bool ValidateToAdd(CourseIV c)
        {
            var codeuse = true;
            var codename = true;
            if (sync.MappingCheckCode)
            {
                if (sync.MappingLower)
                {
                    codeuse = !this.Db.Course.Any(t => t.UnitId == c.UnitId && t.Code.ToLower() == c.CourseCode.ToLower() && !t.Deleted);
                }
                else
                {
                    codeuse = !this.Db.Course.Any(t => t.UnitId == c.UnitId && t.Code == c.CourseCode && !t.Deleted);
                }
            }
            if (sync.MappingCheckName)
            {
                if (sync.MappingLower)
                {
                    codename = !this.Db.Course.Any(t => t.UnitId == c.UnitId && t.Name.ToLower() == c.CourseName.ToLower() && !t.Deleted);
                }
                else
                {
                    codename = !this.Db.Course.Any(t => t.UnitId == c.UnitId && t.Name == c.CourseName && !t.Deleted);
                }
            }
            // Example: code check on and code taken, name free gives Warn with the code-in-use
            // message and a false result.
            if (!codeuse || !codename)
            {
                c.Import = ImportMode.Warn;
                if (!codeuse && !codename)
                {
                    c.ImportMessage = "Eğitim kodu ve adı kullanılıyor";
                }
                else if (codeuse && !codename)
                {
                    c.ImportMessage = "Eğitim adı kullanılıyor";
                }
                else if (!codeuse && codename)
                {
                    c.ImportMessage = "Eğitim kodu kullanılıyor";
                }
            }
            return codeuse && codename;
        }

        /// <summary>
        /// ImportType 1 rows compare every importable field. Nullable row fields compare unequal to
        /// a stored value when empty, so a row without Enable always counts as changed. Other rows
        /// compare only code and name. These comparisons are case-sensitive even when Find matched
        /// ignoring case.
        /// </summary>
        public bool Check(CourseIV iv, Course course)
        {
            if (Entity.ImportType == 1)
            {
                {
                    return (
                        iv.CourseCode != course.Code
                        || iv.CourseName != course.Name
                        || iv.Enable != course.Enable
                        || iv.CTypeId != course.CTypeId
                        || iv.CModeId != course.CModeId
                        || iv.CalTypeId != course.CalTypeId
                        || iv.SyncEnable != course.SyncEnable
                        || iv.AuditEnable != course.AuditEnable
                        || iv.ScoringEnable != course.ScoringEnable
                        || iv.ImportKey != course.ImportKey
                        );
                }
            }
            else
            {
                return iv.CourseCode != course.Code || iv.CourseName != course.Name;
            }
        }

        /// <summary>
        /// Code and name are overwritten only in Name mapping mode and only when their options
        /// allow it. A row can therefore be reported as updated without any change to those fields.
        /// </summary>
        public void Update(CourseIV iv, Course course)
        {

            if (sync.MappingType == LessonMapping.Name && sync.SyncUpdateCode)
            {
                course.Code = iv.CourseCode;
            }

            if (sync.MappingType == LessonMapping.Name && sync.SyncUpdateName)
            {
                course.Name = iv.CourseName;
            }


            // For file imports, only fields the row actually carries overwrite the course; an
            // empty ImportKey keeps the stored key.
            if (Entity.ImportType == 1)
            {


                if (!string.IsNullOrEmpty(iv.ImportKey))
                {
                    course.ImportKey = iv.ImportKey;
                }
                if (iv.Enable.HasValue)
                {
                    course.Enable = iv.Enable.Value;
                }
                if (iv.CTypeId.HasValue)
                {
                    course.CTypeId = iv.CTypeId.Value;
                }
                if (iv.CModeId.HasValue)
                {
                    course.CModeId = iv.CModeId.Value;
                }
                if (iv.CalTypeId.HasValue)
                {
                    course.CalTypeId = iv.CalTypeId.Value;
                }
                if (iv.SyncEnable.HasValue)
                {
                    course.SyncEnable = iv.SyncEnable.Value;
                }
                if (iv.AuditEnable.HasValue)
                {
                    course.AuditEnable = iv.AuditEnable.Value;
                }
                if (iv.ScoringEnable.HasValue)
                {
                    course.ScoringEnable = iv.ScoringEnable.Value;
                }


            }


            // Saves right away, so each update is stored even if a later row fails.
            Db.SaveChanges();
        }
    }
}
