using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public partial class TDb
    {
        // Enrollment:

        /// <summary>
        /// Get or sets a collection of <see cref="ExamLog" /> entities.
        /// </summary>
        public virtual DbSet<ExamLog> ExamLog { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Assignment" /> entities.
        /// </summary>
        public virtual DbSet<Assignment> Assignment { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AssignmentDates" /> entities.
        /// </summary>
        public virtual DbSet<AssignmentDates> AssignmentDates { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AssignmentEnroll" /> entities.
        /// </summary>
        public virtual DbSet<AssignmentEnroll> AssignmentEnroll { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AssignmentEnrollment" /> entities.
        /// </summary>
        public virtual DbSet<AssignmentEnrollment> AssignmentEnrollment { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AssignmentExport" /> entities.
        /// </summary>
        public virtual DbSet<AssignmentExport> AssignmentExport { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AssignmentFile2" /> entities.
        /// </summary>
        public virtual DbSet<AssignmentFile2> AssignmentFile2 { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AssignmentGroup" /> entities.
        /// </summary>
        public virtual DbSet<AssignmentGroup> AssignmentGroup { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AssignmentMessage" /> entities.
        /// </summary>
        public virtual DbSet<AssignmentMessage> AssignmentMessage { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AssignmentSession" /> entities.
        /// </summary>
        public virtual DbSet<AssignmentSession> AssignmentSession { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AssignmentStats" /> entities.
        /// </summary>
        public virtual DbSet<AssignmentStats> AssignmentStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="AssignmentTitle" /> entities.
        /// </summary>
        public virtual DbSet<AssignmentTitle> AssignmentTitle { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="BbbMeeting" /> entities.
        /// </summary>
        public virtual DbSet<BbbMeeting> BbbMeeting { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="CalendarStats" /> entities.
        /// </summary>
        public virtual DbSet<CalendarStats> CalendarStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="CompanyStats" /> entities.
        /// </summary>
        public virtual DbSet<CompanyStats> CompanyStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="CompanyStatsLive" /> entities.
        /// </summary>
        public virtual DbSet<CompanyStatsLive> CompanyStatsLive { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ContentEnroll" /> entities.
        /// </summary>
        public virtual DbSet<ContentEnroll> ContentEnroll { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ContentEnrollment" /> entities.
        /// </summary>
        public virtual DbSet<ContentEnrollment> ContentEnrollment { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ContentFile" /> entities.
        /// </summary>
        public virtual DbSet<ContentFile> ContentFile { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ContentFileStats" /> entities.
        /// </summary>
        public virtual DbSet<ContentFileStats> ContentFileStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ContentGroup" /> entities.
        /// </summary>
        public virtual DbSet<ContentGroup> ContentGroup { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ContentSession" /> entities.
        /// </summary>
        public virtual DbSet<ContentSession> ContentSession { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ContentStats" /> entities.
        /// </summary>
        public virtual DbSet<ContentStats> ContentStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="CourseStats" /> entities.
        /// </summary>
        public virtual DbSet<CourseStats> CourseStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="DepartmentStats" /> entities.
        /// </summary>
        public virtual DbSet<DepartmentStats> DepartmentStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="EQuestion" /> entities.
        /// </summary>
        public virtual DbSet<EQuestion> EQuestion { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="Enrollment" /> entities.
        /// </summary>
        public virtual DbSet<Enrollment> Enrollment { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="EnrollmentStats" /> entities.
        /// </summary>
        public virtual DbSet<EnrollmentStats> EnrollmentStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="EventAttempt" /> entities.
        /// </summary>
        public virtual DbSet<EventAttempt> EventAttempt { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="EventNext" /> entities.
        /// </summary>
        public virtual DbSet<EventNext> EventNext { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="EventPast" /> entities.
        /// </summary>
        public virtual DbSet<EventPast> EventPast { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ExamEnroll" /> entities.
        /// </summary>
        public virtual DbSet<ExamEnroll> ExamEnroll { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ExamEnrollment" /> entities.
        /// </summary>
        public virtual DbSet<ExamEnrollment> ExamEnrollment { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ExamEnrollmentArchive" /> entities.
        /// </summary>
        public virtual DbSet<ExamEnrollmentArchive> ExamEnrollmentArchive { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ExamGroup" /> entities.
        /// </summary>
        public virtual DbSet<ExamGroup> ExamGroup { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ExamSession" /> entities.
        /// </summary>
        public virtual DbSet<ExamSession> ExamSession { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ExamSessionArchive" /> entities.
        /// </summary>
        public virtual DbSet<ExamSessionArchive> ExamSessionArchive { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="ExamStats" /> entities.
        /// </summary>
        public virtual DbSet<ExamStats> ExamStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="FacultyStats" /> entities.
        /// </summary>
        public virtual DbSet<FacultyStats> FacultyStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="GroupStats" /> entities.
        /// </summary>
        public virtual DbSet<GroupStats> GroupStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="QuestionAnswer" /> entities.
        /// </summary>
        public virtual DbSet<QuestionAnswer> QuestionAnswer { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="QuestionAnswerArchive2" /> entities.
        /// </summary>
        public virtual DbSet<QuestionAnswerArchive2> QuestionAnswerArchive2 { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="SessionStats" /> entities.
        /// </summary>
        public virtual DbSet<SessionStats> SessionStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="TermStats" /> entities.
        /// </summary>
        public virtual DbSet<TermStats> TermStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="TermWeekStats" /> entities.
        /// </summary>
        public virtual DbSet<TermWeekStats> TermWeekStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="UnitStats" /> entities.
        /// </summary>
        public virtual DbSet<UnitStats> UnitStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="UserStats" /> entities.
        /// </summary>
        public virtual DbSet<UserStats> UserStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassEnroll" /> entities.
        /// </summary>
        public virtual DbSet<VClassEnroll> VClassEnroll { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassEnrollment" /> entities.
        /// </summary>
        public virtual DbSet<VClassEnrollment> VClassEnrollment { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassGroup" /> entities.
        /// </summary>
        public virtual DbSet<VClassGroup> VClassGroup { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassParticipant" /> entities.
        /// </summary>
        public virtual DbSet<VClassParticipant> VClassParticipant { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassScheduleGroup" /> entities.
        /// </summary>
        public virtual DbSet<VClassScheduleGroup> VClassScheduleGroup { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassStats" /> entities.
        /// </summary>
        public virtual DbSet<VClassStats> VClassStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassUser" /> entities.
        /// </summary>
        public virtual DbSet<VClassUser> VClassUser { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="VClassUserStats" /> entities.
        /// </summary>
        public virtual DbSet<VClassUserStats> VClassUserStats { get; set; }

        /// <summary>
        /// Get or sets a collection of <see cref="DataImport" /> entities.
        /// </summary>
        public virtual DbSet<DataImport> DataImport { get; set; }

    }
}
