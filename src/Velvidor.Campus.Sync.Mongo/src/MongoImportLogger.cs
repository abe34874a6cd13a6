/*
 * Keeps a record of imported items in MongoDB, one collection per kind of item, and lets callers
 * add records, look them up or delete them by import id, and query them. Every kind follows the
 * same pattern: a collection property, an IQueryable over it, an Add that stamps a new ObjectId
 * before inserting, and Find and Delete keyed on ImportId. The constructor merges non-empty
 * settings into the tenant options. Client and Database are built from those options on first use,
 * and every collection access goes through Database.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using System.Linq;

namespace Velvidor.Campus.Sync
{
    public class MongoImportLogger : IImportLogger
    {
        /// <summary>
        /// Holds the provider, database name and connection string. The constructor's overrides
        /// land here before Client or Database can be read, and both are built once from these
        /// values and then kept.
        /// </summary>
        private readonly Velvidor.Services.Import.ImportsOptions Options;

        /// <summary>
        /// Backing field for Client. It is null until Client is first read and holds the cached
        /// client afterwards.
        /// </summary>
        protected IMongoClient _client;
        /// <summary>
        /// Backing field for Database, filled lazily from Client and the configured database name.
        /// </summary>
        protected IMongoDatabase _database;

        /// <summary>
        /// The driver translates LINQ written against this into a query on the QuestionImports
        /// collection and runs it when the result is enumerated.
        /// </summary>
        public IQueryable<QuestionIR> QuestionQuery =>  this.Question.AsQueryable();

        /// <summary>
        /// Any _id already on the record is overwritten with a fresh ObjectId. Adding the same
        /// object twice therefore inserts two documents instead of failing on a duplicate key.
        /// ImportId is not checked for uniqueness.
        /// </summary>
        public void QuestionAdd(QuestionIR result)
        {
            result._id = ObjectId.GenerateNewId();
            Question.InsertOne(result);
        }

        /// <summary>
        /// Returns the first document whose ImportId matches, or null when none does. If several
        /// documents share the id, the server decides which one comes first.
        /// </summary>
        public QuestionIR QuestionFind(int id) => this.Question.AsQueryable().FirstOrDefault(t => t.ImportId == id);

        /// <summary>
        /// The collection name is the property name plus Imports, giving QuestionImports.
        /// GetCollection is called on every access, and MongoDB creates the collection on the first
        /// insert.
        /// </summary>
        public IMongoCollection<QuestionIR> Question => Database.GetCollection<QuestionIR>(nameof(Question) + "Imports");

        /// <summary>
        /// DeleteOne removes at most one matching document, so with duplicate ImportIds the
        /// remaining ones stay. Returns false when nothing matched.
        /// </summary>
        public bool QuestionDelete(int id) => Question.DeleteOne(t=>t.ImportId == id).DeletedCount > 0;

        /// <summary>
        /// Same pattern as for questions, backed by VScheduleImports.
        /// </summary>
        public IQueryable<VScheduleIR> VScheduleQuery { get => this.VSchedule.AsQueryable(); }

        public void VScheduleAdd(VScheduleIR group)
        {
            group._id = ObjectId.GenerateNewId();
            VSchedule.InsertOne(group);
        }

        public VScheduleIR VScheduleFind(int id) => this.VSchedule.AsQueryable().FirstOrDefault(t => t.ImportId == id);
        public bool VScheduleDelete(int id) => VSchedule.DeleteOne(t => t.ImportId == id).DeletedCount > 0;

        /// <summary>
        /// nameof(VSchedule) plus Imports gives VScheduleImports. Renaming the property would move
        /// reads and writes to a different collection.
        /// </summary>
        public IMongoCollection<VScheduleIR> VSchedule => Database.GetCollection<VScheduleIR>(nameof(VSchedule) + "Imports");

        public IQueryable<VClassIR> VClassQuery => this.VClass.AsQueryable();

        public void VClassAdd(VClassIR group)
        {
            group._id = ObjectId.GenerateNewId();
            VClass.InsertOne(group);
        }
        public VClassIR VClassFind(int id) => this.VClass.AsQueryable().FirstOrDefault(t => t.ImportId == id);
        /// <summary>
        /// Resolves to VClassImports.
        /// </summary>
        public IMongoCollection<VClassIR> VClass => Database.GetCollection<VClassIR>(nameof(VClass) + "Imports");

        public bool VClassDelete(int id) => VClass.DeleteOne(t => t.ImportId == id).DeletedCount > 0;
        
        public IQueryable<ContentIR> ContentQuery => this.Content.AsQueryable();

        public void ContentAdd(ContentIR group)
        {
            group._id = ObjectId.GenerateNewId();
            Content.InsertOne(group);
        }
        public ContentIR ContentFind(int id) => this.Content.AsQueryable().FirstOrDefault(t => t.ImportId == id);
        /// <summary>
        /// Resolves to ContentImports.
        /// </summary>
        public IMongoCollection<ContentIR> Content => Database.GetCollection<ContentIR>(nameof(Content) + "Imports");

        public bool ContentDelete(int id) => Content.DeleteOne(t => t.ImportId == id).DeletedCount > 0;

        public IQueryable<FacultyIR> FacultyQuery => this.Faculty.AsQueryable();

        public IMongoCollection<FacultyIR> Faculty => Database.GetCollection<FacultyIR>(nameof(Faculty) + "Imports");

        public void FacultyAdd(FacultyIR faculty)
        {
            faculty._id = ObjectId.GenerateNewId();
            Faculty.InsertOne(faculty);
        }

        public FacultyIR FacultyFind(int id) => this.Faculty.AsQueryable().FirstOrDefault(t => t.ImportId == id);

        public bool FacultyDelete(int id) => Faculty.DeleteOne(t => t.ImportId == id).DeletedCount > 0;

        public IQueryable<DepartmentIR> DepartmentQuery => this.Department.AsQueryable();

        public IMongoCollection<DepartmentIR> Department => Database.GetCollection<DepartmentIR>(nameof(Department) + "Imports");

        public void DepartmentAdd(DepartmentIR department)
        {
            department._id = ObjectId.GenerateNewId();
            Department.InsertOne(department);
        }

        public DepartmentIR DepartmentFind(int id) => this.Department.AsQueryable().FirstOrDefault(t => t.ImportId == id);

        public bool DepartmentDelete(int id) => Department.DeleteOne(t => t.ImportId == id).DeletedCount > 0;

        public IQueryable<UnitIR> UnitQuery => this.Unit.AsQueryable();

        /// <summary>
        /// Resolves to UnitImports.
        /// </summary>
        public IMongoCollection<UnitIR> Unit => Database.GetCollection<UnitIR>(nameof(Unit) + "Imports");

        public void UnitAdd(UnitIR unit)
        {
            unit._id = ObjectId.GenerateNewId();
            Unit.InsertOne(unit);
        }

        public UnitIR UnitFind(int id) => this.Unit.AsQueryable().FirstOrDefault(t => t.ImportId == id);

        public bool UnitDelete(int id) => Unit.DeleteOne(t => t.ImportId == id).DeletedCount > 0;
       

        public IQueryable<CourseIR> CourseQuery => this.Course.AsQueryable();

        /// <summary>
        /// Resolves to CourseImports.
        /// </summary>
        public IMongoCollection<CourseIR> Course => Database.GetCollection<CourseIR>(nameof(Course) + "Imports");

        public void CourseAdd(CourseIR course)
        {
            course._id = ObjectId.GenerateNewId();
            Course.InsertOne(course);
        }

        public CourseIR CourseFind(int id) => this.Course.AsQueryable().FirstOrDefault(t => t.ImportId == id);

        public bool CourseDelete(int id) => Course.DeleteOne(t => t.ImportId == id).DeletedCount > 0;

        /// <summary>
        /// Resolves to GroupImports.
        /// </summary>
        public IMongoCollection<GroupIR> Group => Database.GetCollection<GroupIR>(nameof(Group) + "Imports");

        public IQueryable<GroupIR> GroupQuery { get => this.Group.AsQueryable(); }

        public void GroupAdd(GroupIR group)
        {
            group._id = ObjectId.GenerateNewId();
            Group.InsertOne(group);
        }

        public GroupIR GroupFind(int id) =>  this.Group.AsQueryable().FirstOrDefault(t=>t.ImportId==id);
        public bool GroupDelete(int id) => Group.DeleteOne(t=>t.ImportId==id).DeletedCount > 0;

        public IQueryable<LessonIR> LessonQuery => this.Lesson.AsQueryable();

        /// <summary>
        /// Resolves to LessonImports.
        /// </summary>
        public IMongoCollection<LessonIR> Lesson => Database.GetCollection<LessonIR>(nameof(Lesson) + "Imports");

        public void LessonAdd(LessonIR lesson)
        {
            lesson._id = ObjectId.GenerateNewId();
            Lesson.InsertOne(lesson);
        }

        public LessonIR LessonFind(int id) => this.Lesson.AsQueryable().FirstOrDefault(t => t.ImportId == id);

        public bool LessonDelete(int id) => Lesson.DeleteOne(t => t.ImportId == id).DeletedCount > 0;

        

        
        public void TeacherAdd(TeacherIR result)
        {
            result._id = ObjectId.GenerateNewId();
            Teacher.InsertOne(result);
        }
        /// <summary>
        /// Goes through TeacherQuery, which is the same AsQueryable call the other Find methods
        /// make inline, so the lookup behaves the same.
        /// </summary>
        public TeacherIR TeacherFind(int id) => TeacherQuery.FirstOrDefault(t => t.ImportId == id);

        public bool TeacherDelete(int id) => Teacher.DeleteOne(t=>t.ImportId == id).DeletedCount > 0;

        public IQueryable<TeacherIR> TeacherQuery => this.Teacher.AsQueryable();

        /// <summary>
        /// Resolves to TeacherImports.
        /// </summary>
        public IMongoCollection<TeacherIR> Teacher => Database.GetCollection<TeacherIR>(nameof(Teacher) + "Imports");

        public void UserAdd(UserIR result)
        {
            result._id = ObjectId.GenerateNewId();
            User.InsertOne(result);
        }
        public UserIR UserFind(int id) => UserQuery.FirstOrDefault(t => t.ImportId == id);
        public IQueryable<UserIR> UserQuery => this.User.AsQueryable();

        /// <summary>
        /// Resolves to UserImports.
        /// </summary>
        public IMongoCollection<UserIR> User => Database.GetCollection<UserIR>(nameof(User) + "Imports");
        public bool UserDelete(int id) => User.DeleteOne(t => t.ImportId == id).DeletedCount > 0;

        /// <summary>
        /// Student records are EnrollmentIR documents kept in StudentImports. The method names
        /// follow the collection, not the record type.
        /// </summary>
        public void StudentAdd(EnrollmentIR result)
        {
            result._id = ObjectId.GenerateNewId();
            Student.InsertOne(result);
        }

        public EnrollmentIR StudentFind(int id) => StudentQuery.FirstOrDefault(t => t.ImportId == id);

        public IQueryable<EnrollmentIR> StudentQuery => this.Student.AsQueryable();

        public IMongoCollection<EnrollmentIR> Student => Database.GetCollection<EnrollmentIR>(nameof(Student) + "Imports");

        public bool StudentDelete(int id) => Student.DeleteOne(t => t.ImportId == id).DeletedCount > 0;
        
        public IQueryable<MapIR> MapQuery => this.Map.AsQueryable();

        /// <summary>
        /// Resolves to MapImports.
        /// </summary>
        public IMongoCollection<MapIR> Map => Database.GetCollection<MapIR>(nameof(Map) + "Imports");

        public void MapAdd(MapIR map)
        {
            map._id = ObjectId.GenerateNewId();
            Map.InsertOne(map);
        }

        public MapIR MapFind(int id) => this.Map.AsQueryable().FirstOrDefault(t => t.ImportId == id);

        public bool MapDelete(int id) => Map.DeleteOne(t => t.ImportId == id).DeletedCount > 0;

        /// <summary>
        /// Here the name comes from the property itself, which already ends in Imports. The
        /// collection is still called ActivityAssignImports, in line with the others.
        /// </summary>
        public IMongoCollection<ActivityAssignIR> ActivityAssignImports => Database.GetCollection<ActivityAssignIR>(nameof(ActivityAssignImports));

        public IQueryable<ActivityAssignIR> ActivityAssignQuery => this.ActivityAssignImports.AsQueryable();

        public void ActivityAssignAdd(ActivityAssignIR assign)
        {
            assign._id = ObjectId.GenerateNewId();
            ActivityAssignImports.InsertOne(assign);
        }

        public ActivityAssignIR ActivityAssignFind(int id) => this.ActivityAssignImports.AsQueryable().FirstOrDefault(t => t.ImportId == id);

        public bool ActivityAssignDelete(int id) => ActivityAssignImports.DeleteOne(t => t.ImportId == id).DeletedCount > 0;

        /// <summary>
        /// Starts from the tenant's options and lets each non-empty setting replace the matching
        /// option. Null settings, or null or empty strings, keep the tenant value. For example,
        /// settings with only Database set keep the tenant's connection string but switch the
        /// database name.
        /// </summary>
        public MongoImportLogger(Velvidor.Services.Import.ImportsSettings settings, Velvidor.ITenancyOptions<Velvidor.Services.Import.ImportsOptions> options)
        {
            this.Options = options.Value;

            if (settings != null)
            {
                if (!string.IsNullOrEmpty(settings.Provider))
                    Options.Provider = settings.Provider;

                if (!string.IsNullOrEmpty(settings.Database))
                    Options.Database = settings.Database;

                if (!string.IsNullOrEmpty(settings.Connection))
                    Options.Connection = settings.Connection;
            }
        }

        /// <summary>
        /// Created on the first read from Options.Connection and reused afterwards. Once a client
        /// exists, later changes to Options.Connection have no effect.
        /// </summary>
        public IMongoClient Client
        {
            get
            {
                if (_client is null)
                {
                    this._client = new MongoClient(Options.Connection);
                }

                return this._client;
            }
        }

        /// <summary>
        /// Resolved on the first read through Client, so the first collection access triggers both
        /// client creation and the database lookup. Options.Database is read only at that moment.
        /// </summary>
        public IMongoDatabase Database
        {
            get
            {
                if (_database is null)
                {
                    _database = Client.GetDatabase(Options.Database);
                }

                return this._database;
            }
        }

    }
}
