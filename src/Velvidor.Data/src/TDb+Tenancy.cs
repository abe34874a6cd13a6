using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public partial class TDb
    {
        // Tenancy:

        /// <summary>
        /// Get or sets a collection of <see cref="AppResource" /> entities.
        /// </summary>
        public virtual DbSet<AppResource> AppResource { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="CalType" /> entities.
        /// </summary>
        public virtual DbSet<CalType> CalType { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Calendar" /> entities.
        /// </summary>
        public virtual DbSet<Calendar> Calendar { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Category" /> entities.
        /// </summary>
        public virtual DbSet<Category> Category { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ColorSet" /> entities.
        /// </summary>
        public virtual DbSet<ColorSet> ColorSet { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Company" /> entities.
        /// </summary>
        public virtual DbSet<Company> Company { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="CompanySetting" /> entities.
        /// </summary>
        public virtual DbSet<CompanySetting> CompanySetting { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Container" /> entities.
        /// </summary>
        public virtual DbSet<Container> Container { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Content" /> entities.
        /// </summary>
        public virtual DbSet<Content> Content { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ContentMode" /> entities.
        /// </summary>
        public virtual DbSet<ContentMode> ContentMode { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ContentTitle" /> entities.
        /// </summary>
        public virtual DbSet<ContentTitle> ContentTitle { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ContentType" /> entities.
        /// </summary>
        public virtual DbSet<ContentType> ContentType { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Course" /> entities.
        /// </summary>
        public virtual DbSet<Course> Course { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="CourseType" /> entities.
        /// </summary>
        public virtual DbSet<CourseType> CourseType { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Department" /> entities.
        /// </summary>
        public virtual DbSet<Department> Department { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Device" /> entities.
        /// </summary>
        public virtual DbSet<Device> Device { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="EducationType" /> entities.
        /// </summary>
        public virtual DbSet<EducationType> EducationType { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Exam" /> entities.
        /// </summary>
        public virtual DbSet<Exam> Exam { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ExamCategory" /> entities.
        /// </summary>
        public virtual DbSet<ExamCategory> ExamCategory { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ExamTitle" /> entities.
        /// </summary>
        public virtual DbSet<ExamTitle> ExamTitle { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ExamWeight" /> entities.
        /// </summary>
        public virtual DbSet<ExamWeight> ExamWeight { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Faculty" /> entities.
        /// </summary>
        public virtual DbSet<Faculty> Faculty { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Faq" /> entities.
        /// </summary>
        public virtual DbSet<Faq> Faq { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="FileType" /> entities.
        /// </summary>
        public virtual DbSet<FileType> FileType { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Group" /> entities.
        /// </summary>
        public virtual DbSet<Group> Group { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="GroupTeacher" /> entities.
        /// </summary>
        public virtual DbSet<GroupTeacher> GroupTeacher { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="GroupWeek" /> entities.
        /// </summary>
        public virtual DbSet<GroupWeek> GroupWeek { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="GroupWeekScore" /> entities.
        /// </summary>
        public virtual DbSet<GroupWeekScore> GroupWeekScore { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="HelpDoc" /> entities.
        /// </summary>
        public virtual DbSet<HelpDoc> HelpDoc { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Info" /> entities.
        /// </summary>
        public virtual DbSet<Info> Info { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="InfoItem" /> entities.
        /// </summary>
        public virtual DbSet<InfoItem> InfoItem { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Language" /> entities.
        /// </summary>
        public virtual DbSet<Language> Language { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="LanguageResx" /> entities.
        /// </summary>
        public virtual DbSet<LanguageResx> LanguageResx { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Lecture" /> entities.
        /// </summary>
        public virtual DbSet<Lecture> Lecture { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Lesson" /> entities.
        /// </summary>
        public virtual DbSet<Lesson> Lesson { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="LessonArchive" /> entities.
        /// </summary>
        public virtual DbSet<LessonArchive> LessonArchive { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Question" /> entities.
        /// </summary>
        public virtual DbSet<Question> Question { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="QuestionAnswerArchive" /> entities.
        /// </summary>
        public virtual DbSet<QuestionAnswerArchive> QuestionAnswerArchive { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="QuestionCategory" /> entities.
        /// </summary>
        public virtual DbSet<QuestionCategory> QuestionCategory { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="QuestionChoice" /> entities.
        /// </summary>
        public virtual DbSet<QuestionChoice> QuestionChoice { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="QuestionContainer" /> entities.
        /// </summary>
        public virtual DbSet<QuestionContainer> QuestionContainer { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="QuestionType" /> entities.
        /// </summary>
        public virtual DbSet<QuestionType> QuestionType { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Role" /> entities.
        /// </summary>
        public virtual DbSet<Role> Role { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="SessionAudit" /> entities.
        /// </summary>
        public virtual DbSet<SessionAudit> SessionAudit { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Setting" /> entities.
        /// </summary>
        public virtual DbSet<Setting> Setting { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Social" /> entities.
        /// </summary>
        public virtual DbSet<Social> Social { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="SupportCategory" /> entities.
        /// </summary>
        public virtual DbSet<SupportCategory> SupportCategory { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="SupportTitle" /> entities.
        /// </summary>
        public virtual DbSet<SupportTitle> SupportTitle { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="SyncItem" /> entities.
        /// </summary>
        public virtual DbSet<SyncItem> SyncItem { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="TeacherWeek" /> entities.
        /// </summary>
        public virtual DbSet<TeacherWeek> TeacherWeek { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Term" /> entities.
        /// </summary>
        public virtual DbSet<Term> Term { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="TermWeek" /> entities.
        /// </summary>
        public virtual DbSet<TermWeek> TermWeek { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Title" /> entities.
        /// </summary>
        public virtual DbSet<Title> Title { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Unit" /> entities.
        /// </summary>
        public virtual DbSet<Unit> Unit { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="UnitManager" /> entities.
        /// </summary>
        public virtual DbSet<UnitManager> UnitManager { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="UserPermissions" /> entities.
        /// </summary>
        public virtual DbSet<UserPermissions> UserPermissions { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="UserProfile" /> entities.
        /// </summary>
        public virtual DbSet<UserProfile> UserProfile { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="UserRoles" /> entities.
        /// </summary>
        public virtual DbSet<UserRoles> UserRoles { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="UserSearch" /> entities.
        /// </summary>
        public virtual DbSet<UserSearch> UserSearch { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClass" /> entities.
        /// </summary>
        public virtual DbSet<VClass> VClass { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassFile" /> entities.
        /// </summary>
        public virtual DbSet<VClassFile> VClassFile { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassMessage" /> entities.
        /// </summary>
        public virtual DbSet<VClassMessage> VClassMessage { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassProvider" /> entities.
        /// </summary>
        public virtual DbSet<VClassProvider> VClassProvider { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassProviderUnits" /> entities.
        /// </summary>
        public virtual DbSet<VClassProviderUnits> VClassProviderUnits { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassSchedule" /> entities.
        /// </summary>
        public virtual DbSet<VClassSchedule> VClassSchedule { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassTitle" /> entities.
        /// </summary>
        public virtual DbSet<VClassTitle> VClassTitle { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VScheduleHour" /> entities.
        /// </summary>
        public virtual DbSet<VScheduleHour> VScheduleHour { get; set; }
    }
}
