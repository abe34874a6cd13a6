/*
 * Defines the Entity Framework Core context for a SQL Server database; the getdate() and newid()
 * defaults in the mapping are SQL Server functions. It exposes one set per table or view, and
 * OnModelCreating configures keys, server-side defaults, a concurrency token and the foreign keys
 * that link companies, departments, units, courses, rooms, meetings, sessions, servers and their
 * logs and stats. EF Core builds the model from OnModelCreating before the first query or save, so
 * every rule there shapes the SQL the sets produce. Stored procedures are reached through a
 * LiveDbProcedures wrapper that is created on first use and holds this context.
 */
using Microsoft.EntityFrameworkCore;
using Velvidor.Live.Data.Entity;

namespace Velvidor.Live.Data;

public class LiveDb : DbContext
{
    /// <summary>
    /// Backing field for Procedures. It stays null until the getter first runs or a caller assigns
    /// an instance.
    /// </summary>
    private LiveDbProcedures _procedures;

    /// <summary>
    /// All configuration arrives through the options, usually from dependency injection, including
    /// the database provider and connection string. Nothing in this class chooses a provider.
    /// </summary>
    public LiveDb(DbContextOptions<LiveDb> options)
        : base(options)
    {
    }

    /// <summary>
    /// Each set below queries and tracks one mapped entity. The properties are virtual, so a
    /// derived class or a mock can replace them.
    /// </summary>
    public virtual DbSet<Company> Company { get; set; }

    public virtual DbSet<Course> Course { get; set; }

    public virtual DbSet<Department> Department { get; set; }

    public virtual DbSet<Group> Group { get; set; }

    public virtual DbSet<Meeting> Meeting { get; set; }

    public virtual DbSet<MeetingGroup> MeetingGroup { get; set; }

    public virtual DbSet<Metric> Metric { get; set; }

    public virtual DbSet<MetricData> MetricData { get; set; }

    public virtual DbSet<Room> Room { get; set; }

    public virtual DbSet<RoomFile> RoomFile { get; set; }

    public virtual DbSet<RoomGroup> RoomGroup { get; set; }

    public virtual DbSet<RoomSchedule> RoomSchedule { get; set; }

    public virtual DbSet<Server> Server { get; set; }

    public virtual DbSet<ServerApp> ServerApp { get; set; }

    public virtual DbSet<ServerInfo> ServerInfo { get; set; }

    public virtual DbSet<ServerLive> ServerLive { get; set; }

    public virtual DbSet<ServerLog> ServerLog { get; set; }

    public virtual DbSet<ServerRecording> ServerRecording { get; set; }

    public virtual DbSet<ServerStats> ServerStats { get; set; }

    public virtual DbSet<ServerTarget> ServerTarget { get; set; }

    public virtual DbSet<ServerToday> ServerToday { get; set; }

    public virtual DbSet<ServerType> ServerType { get; set; }

    public virtual DbSet<Service> Service { get; set; }

    public virtual DbSet<ServiceLog> ServiceLog { get; set; }

    public virtual DbSet<Session> Session { get; set; }

    public virtual DbSet<SessionAudit> SessionAudit { get; set; }

    public virtual DbSet<SessionFile> SessionFile { get; set; }

    public virtual DbSet<SessionGroup> SessionGroup { get; set; }

    public virtual DbSet<SessionLog> SessionLog { get; set; }

    public virtual DbSet<SessionPackage> SessionPackage { get; set; }

    public virtual DbSet<SessionParticipant> SessionParticipant { get; set; }

    public virtual DbSet<SessionSetting> SessionSetting { get; set; }

    public virtual DbSet<SessionStats> SessionStats { get; set; }

    public virtual DbSet<SessionType> SessionType { get; set; }

    public virtual DbSet<SessionViewer> SessionViewer { get; set; }

    public virtual DbSet<Tenant> Tenant { get; set; }

    public virtual DbSet<Unit> Unit { get; set; }


    /// <summary>
    /// Relationships here are set up on the dependent side with HasOne/WithMany or WithOne. Each
    /// named constraint must match the existing database constraint if migrations are compared
    /// against the schema.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Stores the database collation in the model (Turkish, case-insensitive,
        // accent-sensitive). Server-side string comparisons and ordering follow it, not .NET
        // culture rules.
        modelBuilder.HasAnnotation("Relational:Collation", "Turkish_CI_AS");

        modelBuilder.Entity<Company>(entity =>
        {
            // Company keys are never generated by the database, so callers must set CompanyId
            // before insert. Two new companies tracked with the same id make the context throw.
            entity.Property(e => e.CompanyId).ValueGeneratedNever();
            // With a SQL default, EF Core leaves the column out of the INSERT while the property
            // still holds its CLR default value, and the database writes 1 instead. The same rule
            // applies to every HasDefaultValueSql call below.
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");
        });

        modelBuilder.Entity<Course>(entity =>
        {
            entity.Property(e => e.CourseId).ValueGeneratedNever();

            // ClientSetNull only nulls CompanyId on dependents the context is already tracking
            // when a Company is deleted. The database does no cascade, so a delete fails while
            // untracked courses still reference the company.
            entity.HasOne(d => d.Company).WithMany(p => p.Course)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Course_Company");

            // No OnDelete is given here, so EF Core's convention applies: optional keys get
            // ClientSetNull and required keys get Cascade. Which one applies depends on whether
            // DepartmentId is nullable.
            entity.HasOne(d => d.Department).WithMany(p => p.Course)
                .HasForeignKey(d => d.DepartmentId)
                .HasConstraintName("FK_Course_Department");

            entity.HasOne(d => d.Unit).WithMany(p => p.Course)
                .HasForeignKey(d => d.UnitId)
                .HasConstraintName("FK_Course_Unit");
        });

        modelBuilder.Entity<Department>(entity =>
        {
            entity.Property(e => e.DepartmentId).ValueGeneratedNever();
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Company).WithMany(p => p.Department)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Department_Company");
        });

        modelBuilder.Entity<Group>(entity =>
        {
            entity.Property(e => e.GroupId).ValueGeneratedNever();
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");
        });

        modelBuilder.Entity<Meeting>(entity =>
        {
            entity.Property(e => e.MeetingId).ValueGeneratedNever();
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");
            // Meeting gets four server-side defaults of 1; each one is sent only when the property
            // was set away from its CLR default.
            entity.Property(e => e.GroupsAll).HasDefaultValueSql("((1))");
            entity.Property(e => e.Record).HasDefaultValueSql("((1))");
            entity.Property(e => e.Status).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Company).WithMany(p => p.Meeting)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Meeting_Company");

            entity.HasOne(d => d.Course).WithMany(p => p.Meeting)
                .HasForeignKey(d => d.CourseId)
                .HasConstraintName("FK_Meeting_Course");

            entity.HasOne(d => d.Department).WithMany(p => p.Meeting)
                .HasForeignKey(d => d.DepartmentId)
                .HasConstraintName("FK_Meeting_Department");

            entity.HasOne(d => d.Room).WithMany(p => p.Meeting)
                .HasForeignKey(d => d.RoomId)
                .HasConstraintName("FK_Meeting_Room");

            entity.HasOne(d => d.Server).WithMany(p => p.Meeting)
                .HasForeignKey(d => d.ServerId)
                .HasConstraintName("FK_Meeting_Server");

            entity.HasOne(d => d.Unit).WithMany(p => p.Meeting)
                .HasForeignKey(d => d.UnitId)
                .HasConstraintName("FK_Meeting_Unit");
        });

        modelBuilder.Entity<MeetingGroup>(entity =>
        {
            // The composite key allows one row per meeting and group pair. Adding the same pair
            // twice in one context throws before SQL is sent.
            entity.HasKey(e => new { e.MeetingId, e.GroupId });

            entity.HasOne(d => d.Group).WithMany(p => p.MeetingGroup)
                .HasForeignKey(d => d.GroupId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_MeetingGroup_Group");

            entity.HasOne(d => d.Meeting).WithMany(p => p.MeetingGroup)
                .HasForeignKey(d => d.MeetingId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_MeetingGroup_Meeting");
        });

        modelBuilder.Entity<Metric>(entity =>
        {
            // The primary key is ServerId, so Metric holds at most one row per server id. HasName
            // only sets the constraint name in the database and does not affect queries.
            entity.HasKey(e => e.ServerId).HasName("PK_ServerStats");

            entity.Property(e => e.ServerId).ValueGeneratedNever();
            // MetricDate is filled by the database clock at insert when the property is left at
            // its default, so it reflects server time, not client time.
            entity.Property(e => e.MetricDate).HasDefaultValueSql("(getdate())");
        });

        modelBuilder.Entity<MetricData>(entity =>
        {
            entity.HasKey(e => e.MetricId).HasName("PK_ServerMetric");

            entity.Property(e => e.MetricDate).HasDefaultValueSql("(getdate())");
        });

        modelBuilder.Entity<Room>(entity =>
        {
            entity.Property(e => e.RoomId).ValueGeneratedNever();
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");
            entity.Property(e => e.GroupsAll).HasDefaultValueSql("((1))");
            entity.Property(e => e.Record).HasDefaultValueSql("((1))");
            // RoomKey gets a fresh GUID from newid() when the entity leaves it unset. Rows that
            // supply their own key keep it.
            entity.Property(e => e.RoomKey).HasDefaultValueSql("(newid())");

            entity.HasOne(d => d.Company).WithMany(p => p.Room)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Room_Company");

            entity.HasOne(d => d.Course).WithMany(p => p.Room)
                .HasForeignKey(d => d.CourseId)
                .HasConstraintName("FK_Room_Course");

            entity.HasOne(d => d.Department).WithMany(p => p.Room)
                .HasForeignKey(d => d.DepartmentId)
                .HasConstraintName("FK_Room_Department");

            entity.HasOne(d => d.Server).WithMany(p => p.Room)
                .HasForeignKey(d => d.ServerId)
                .HasConstraintName("FK_Room_Server");

            entity.HasOne(d => d.Unit).WithMany(p => p.Room)
                .HasForeignKey(d => d.UnitId)
                .HasConstraintName("FK_Room_Unit");
        });

        modelBuilder.Entity<RoomFile>(entity =>
        {
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");
        });

        modelBuilder.Entity<RoomGroup>(entity =>
        {
            entity.HasKey(e => new { e.RoomId, e.GroupId });

            entity.HasOne(d => d.Group).WithMany(p => p.RoomGroup)
                .HasForeignKey(d => d.GroupId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_RoomGroup_Group");

            entity.HasOne(d => d.Room).WithMany(p => p.RoomGroup)
                .HasForeignKey(d => d.RoomId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_RoomGroup_Room");
        });

        modelBuilder.Entity<RoomSchedule>(entity =>
        {
            // Time is a rowversion column that the database rewrites on every update. SaveChanges
            // adds the originally read Time to the WHERE clause of updates and deletes, and throws
            // DbUpdateConcurrencyException when no row matches because another writer changed the
            // schedule first.
            entity.Property(e => e.Time).IsRowVersion().IsConcurrencyToken();

            entity.HasOne(d => d.Company).WithMany(p => p.RoomSchedule)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_RoomSchedule_Company");

            entity.HasOne(d => d.Room).WithMany(p => p.RoomSchedule)
                .HasForeignKey(d => d.RoomId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_RoomSchedule_Room");
        });

        modelBuilder.Entity<Server>(entity =>
        {
            entity.Property(e => e.ServerId).ValueGeneratedNever();
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");
            // Licence is generated by newid() on insert unless a value is supplied.
            entity.Property(e => e.Licence).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Order).HasDefaultValueSql("((1))");
            entity.Property(e => e.Tracking).HasDefaultValueSql("((1))");
            entity.Property(e => e.UseApi).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Company).WithMany(p => p.Server)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Server_Company");

            entity.HasOne(d => d.Tenant).WithMany(p => p.Server)
                .HasForeignKey(d => d.TenantId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Server_Tenant");
        });

        // ServerId backs both navigations below, so a single value has to satisfy both named
        // constraints when a ServerApp row is saved.
        modelBuilder.Entity<ServerApp>(entity =>
        {
            entity.HasOne(d => d.Server).WithMany(p => p.ServerApp)
                .HasForeignKey(d => d.ServerId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ServerApp_Company");

            entity.HasOne(d => d.ServerNavigation).WithMany(p => p.ServerApp)
                .HasForeignKey(d => d.ServerId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ServerApp_Server");
        });

        modelBuilder.Entity<ServerInfo>(entity =>
        {
            entity.Property(e => e.ServerId).ValueGeneratedNever();

            // Shared primary key: ServerInfo.ServerId is both its key and the foreign key to
            // Server. A server can have at most one info row, and its id must already exist in
            // Server. ServerLive and ServerStats below follow the same pattern.
            entity.HasOne(d => d.Server).WithOne(p => p.ServerInfo)
                .HasForeignKey<ServerInfo>(d => d.ServerId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ServerInfo_Server");
        });

        modelBuilder.Entity<ServerLive>(entity =>
        {
            entity.Property(e => e.ServerId).ValueGeneratedNever();

            entity.HasOne(d => d.Server).WithOne(p => p.ServerLive)
                .HasForeignKey<ServerLive>(d => d.ServerId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ServerLive_Server");
        });

        modelBuilder.Entity<ServerRecording>(entity =>
        {
            entity.Property(e => e.ServerId).ValueGeneratedNever();
        });

        modelBuilder.Entity<ServerStats>(entity =>
        {
            // The key constraint name differs from Metric's, since both tables sit in the same
            // database and constraint names there must be unique.
            entity.HasKey(e => e.ServerId).HasName("PK_ServerStats_1");

            entity.Property(e => e.ServerId).ValueGeneratedNever();

            entity.HasOne(d => d.Server).WithOne(p => p.ServerStats)
                .HasForeignKey<ServerStats>(d => d.ServerId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ServerStats_Server1");
        });

        modelBuilder.Entity<ServerTarget>(entity =>
        {
            // The key is the triple of ServerId, FacultyId and UnitId, so the same server, faculty
            // and unit combination can appear only once.
            entity.HasKey(e => new { e.ServerId, e.FacultyId, e.UnitId });

            // TargetId is not part of the key, but the database generates it on insert, and EF
            // Core reads it back into the entity after SaveChanges.
            entity.Property(e => e.TargetId).ValueGeneratedOnAdd();
        });

        modelBuilder.Entity<ServerToday>(entity =>
        {
            // ServerToday maps to the ServerToday view in the Live schema. Migrations do not
            // create a table for it, and its rows come from whatever the view computes at query
            // time.
            entity.ToView("ServerToday", "Live");
        });

        modelBuilder.Entity<ServerType>(entity =>
        {
            entity.Property(e => e.ServerTypeId).ValueGeneratedNever();
        });

        modelBuilder.Entity<Service>(entity =>
        {
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");
            // Interval defaults to 600 on insert when the property is left at its CLR default.
            entity.Property(e => e.Interval).HasDefaultValueSql("((600))");
        });

        modelBuilder.Entity<ServiceLog>(entity =>
        {
            entity.Property(e => e.LogId).ValueGeneratedNever();

            entity.HasOne(d => d.Service).WithMany(p => p.ServiceLog)
                .HasForeignKey(d => d.ServiceId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ServiceLog_ServiceLog");
        });

        modelBuilder.Entity<Session>(entity =>
        {
            // Index on ImportKey with fill factor 90, which leaves about 10 percent free space in
            // each leaf page for later inserts.
            entity.HasIndex(e => e.ImportKey, "missing_index_14885").HasFillFactor(90);

            entity.Property(e => e.SessionId).ValueGeneratedNever();
            entity.Property(e => e.GroupsAll).HasDefaultValueSql("((1))");
            entity.Property(e => e.Record).HasDefaultValueSql("((1))");
            entity.Property(e => e.Status).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Company).WithMany(p => p.Session)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Session_Company");

            entity.HasOne(d => d.Course).WithMany(p => p.Session)
                .HasForeignKey(d => d.CourseId)
                .HasConstraintName("FK_Session_Course");

            entity.HasOne(d => d.Department).WithMany(p => p.Session)
                .HasForeignKey(d => d.DepartmentId)
                .HasConstraintName("FK_Session_Department");

            entity.HasOne(d => d.Meeting).WithMany(p => p.Session)
                .HasForeignKey(d => d.MeetingId)
                .HasConstraintName("FK_Session_Meeting");

            entity.HasOne(d => d.Server).WithMany(p => p.Session)
                .HasForeignKey(d => d.ServerId)
                .HasConstraintName("FK_Session_Server");

            entity.HasOne(d => d.Unit).WithMany(p => p.Session)
                .HasForeignKey(d => d.UnitId)
                .HasConstraintName("FK_Session_Unit");
        });

        modelBuilder.Entity<SessionAudit>(entity =>
        {
            entity.Property(e => e.SessionId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SessionFile>(entity =>
        {
            entity.Property(e => e.FileId).ValueGeneratedNever();
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Company).WithMany(p => p.SessionFile)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_SessionFile_Company");
        });

        modelBuilder.Entity<SessionGroup>(entity =>
        {
            // Composite key in GroupId, SessionId order, so one row per group and session pair.
            // Column order affects how the key index serves lookups by GroupId first.
            entity.HasKey(e => new { e.GroupId, e.SessionId });
        });

        modelBuilder.Entity<SessionLog>(entity =>
        {
            entity.HasOne(d => d.Session).WithMany(p => p.SessionLog)
                .HasForeignKey(d => d.SessionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_SessionLog_Session");
        });

        modelBuilder.Entity<SessionPackage>(entity =>
        {
            entity.Property(e => e.SessionId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SessionParticipant>(entity =>
        {
            // Participants are keyed by ParticipantId, which callers must supply because value
            // generation is off on the next line.
            entity.HasKey(e => e.ParticipantId).HasName("PK_Participant");

            entity.Property(e => e.ParticipantId).ValueGeneratedNever();
            // The audit columns default on insert to the database time, the value 1 and the text
            // System for both creation and update fields. An update does not refresh UDate or
            // UUName unless the code sets them.
            entity.Property(e => e.CDate).HasDefaultValueSql("(getdate())");
            entity.Property(e => e.CUId).HasDefaultValueSql("((1))");
            entity.Property(e => e.CUName).HasDefaultValueSql("('System')");
            entity.Property(e => e.UDate).HasDefaultValueSql("(getdate())");
            entity.Property(e => e.UUId).HasDefaultValueSql("((1))");
            entity.Property(e => e.UUName).HasDefaultValueSql("('System')");
        });

        modelBuilder.Entity<SessionSetting>(entity =>
        {
            entity.Property(e => e.SessionId).ValueGeneratedNever();
        });

        modelBuilder.Entity<SessionStats>(entity =>
        {
            entity.HasKey(e => e.SessionId).HasName("PK_RecordStats");

            entity.Property(e => e.SessionId).ValueGeneratedNever();

            // SessionStats shares its key with Session, giving at most one stats row per session,
            // and that row must point to an existing session.
            entity.HasOne(d => d.Session).WithOne(p => p.SessionStats)
                .HasForeignKey<SessionStats>(d => d.SessionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_SessionStats_Session");
        });

        modelBuilder.Entity<SessionType>(entity =>
        {
            entity.Property(e => e.TypeId).ValueGeneratedNever();

            // No OnDelete here, so deleting a Company follows EF Core's convention for this
            // relationship, which depends on whether CompanyId is nullable.
            entity.HasOne(d => d.Company).WithMany(p => p.SessionType)
                .HasForeignKey(d => d.CompanyId)
                .HasConstraintName("FK_SessionType_Company");
        });

        modelBuilder.Entity<SessionViewer>(entity =>
        {
            entity.Property(e => e.ViewerId).ValueGeneratedNever();
        });

        modelBuilder.Entity<Tenant>(entity =>
        {
            entity.Property(e => e.Order).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Company).WithMany(p => p.Tenant)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Tenant_Company");
        });

        modelBuilder.Entity<Unit>(entity =>
        {
            entity.Property(e => e.UnitId).ValueGeneratedNever();
            entity.Property(e => e.Enable).HasDefaultValueSql("((1))");

            entity.HasOne(d => d.Company).WithMany(p => p.Unit)
                .HasForeignKey(d => d.CompanyId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Unit_Company");

            entity.HasOne(d => d.Department).WithMany(p => p.Unit)
                .HasForeignKey(d => d.DepartmentId)
                .HasConstraintName("FK_Unit_Department");
        });
    }

    /// <summary>
    /// Gives access to stored-procedure calls that run through this context's connection.
    /// </summary>
    public LiveDbProcedures Procedures
    {
        // Created on first read and cached, so every later read returns the same wrapper bound to
        // this context.
        get { return _procedures ?? (_procedures = new LiveDbProcedures(this)); }
        // Lets a caller swap in another instance. Assigning null makes the next read create a new
        // wrapper.
        set { _procedures = value; }
    }

    public LiveDbProcedures GetProcedures()
    {
        // Goes through the property, so it shares the same lazily created instance.
        return Procedures;
    }
}
