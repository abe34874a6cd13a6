/*
 * Entity Framework Core entities for the Live schema. They cover an organisational tree of
 * Company, Department, Unit and Course; the Room, Meeting and Session records that point into it;
 * the Server rows that host them, with their live counts, logs and statistics; and background
 * Service settings. Most types map a table by [Table], while ServerToday is keyless. Keys come
 * from [Key], from EF Core's TypeNameId convention, or, where neither applies, must be configured
 * on the model. Collection navigations start as empty HashSets, and nullable foreign keys mark
 * optional links.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

// The tables of LiveDb (schema Live), shaped from LiveDb's model and the Live.Manage code that reads them.
namespace Velvidor.Live.Data.Entity;

[Table("Company", Schema = "Live")]
public class Company
{
    /// <summary>
    /// CompanyId is the key by EF Core convention (type name plus Id); the same holds for most
    /// entities here that have no [Key].
    /// </summary>
    public int CompanyId { get; set; }
    public string CompanyName { get; set; }
    /// <summary>
    /// Copied by ServerController.Index into each server view as CompanyOrder.
    /// </summary>
    public int OrderIndex { get; set; }
    /// <summary>
    /// Nullable, unlike Course.Enable, so code reading it has to handle null as well as true and
    /// false.
    /// </summary>
    public bool? Enable { get; set; }
    /// <summary>
    /// Initialised to an empty HashSet so that Add works on a new Company before it is loaded or
    /// saved; every collection navigation below follows the same pattern.
    /// </summary>
    public virtual ICollection<Course> Course { get; set; } = new HashSet<Course>();
    public virtual ICollection<Department> Department { get; set; } = new HashSet<Department>();
    public virtual ICollection<Meeting> Meeting { get; set; } = new HashSet<Meeting>();
    public virtual ICollection<Room> Room { get; set; } = new HashSet<Room>();
    public virtual ICollection<RoomSchedule> RoomSchedule { get; set; } = new HashSet<RoomSchedule>();
    public virtual ICollection<Server> Server { get; set; } = new HashSet<Server>();
    public virtual ICollection<ServerApp> ServerApp { get; set; } = new HashSet<ServerApp>();
    public virtual ICollection<Session> Session { get; set; } = new HashSet<Session>();
    public virtual ICollection<SessionFile> SessionFile { get; set; } = new HashSet<SessionFile>();
    public virtual ICollection<SessionType> SessionType { get; set; } = new HashSet<SessionType>();
    public virtual ICollection<Tenant> Tenant { get; set; } = new HashSet<Tenant>();
    public virtual ICollection<Unit> Unit { get; set; } = new HashSet<Unit>();
}

[Table("Department", Schema = "Live")]
public class Department
{
    public int DepartmentId { get; set; }
    /// <summary>
    /// Required: every department belongs to a company, while the department and unit links of Unit
    /// and Course are nullable.
    /// </summary>
    public int CompanyId { get; set; }
    public string DepartmentName { get; set; }
    public bool? Enable { get; set; }
    public virtual Company Company { get; set; }
    public virtual ICollection<Course> Course { get; set; } = new HashSet<Course>();
    public virtual ICollection<Meeting> Meeting { get; set; } = new HashSet<Meeting>();
    public virtual ICollection<Room> Room { get; set; } = new HashSet<Room>();
    public virtual ICollection<Session> Session { get; set; } = new HashSet<Session>();
    public virtual ICollection<Unit> Unit { get; set; } = new HashSet<Unit>();
}

[Table("Unit", Schema = "Live")]
public class Unit
{
    public int UnitId { get; set; }
    public int CompanyId { get; set; }
    /// <summary>
    /// Optional: a unit can sit directly under a company with no department.
    /// </summary>
    public int? DepartmentId { get; set; }
    public string UnitName { get; set; }
    public bool? Enable { get; set; }
    public virtual Company Company { get; set; }
    public virtual Department Department { get; set; }
    public virtual ICollection<Course> Course { get; set; } = new HashSet<Course>();
    public virtual ICollection<Meeting> Meeting { get; set; } = new HashSet<Meeting>();
    public virtual ICollection<Room> Room { get; set; } = new HashSet<Room>();
    public virtual ICollection<Session> Session { get; set; } = new HashSet<Session>();
}

[Table("Course", Schema = "Live")]
public class Course
{
    public int CourseId { get; set; }
    public int CompanyId { get; set; }
    /// <summary>
    /// Department and unit are both optional, so a course may hang directly off the company.
    /// </summary>
    public int? DepartmentId { get; set; }
    public int? UnitId { get; set; }
    public string CourseName { get; set; }
    /// <summary>
    /// Non-nullable, unlike the Enable flags of the other organisational entities.
    /// </summary>
    public bool Enable { get; set; }
    public virtual Company Company { get; set; }
    public virtual Department Department { get; set; }
    public virtual Unit Unit { get; set; }
    public virtual ICollection<Meeting> Meeting { get; set; } = new HashSet<Meeting>();
    public virtual ICollection<Room> Room { get; set; } = new HashSet<Room>();
    public virtual ICollection<Session> Session { get; set; } = new HashSet<Session>();
}

[Table("Group", Schema = "Live")]
public class Group
{
    /// <summary>
    /// Only the key and Enable are mapped here; groups are joined to meetings and rooms through
    /// MeetingGroup and RoomGroup.
    /// </summary>
    public int GroupId { get; set; }
    public bool? Enable { get; set; }
    public virtual ICollection<MeetingGroup> MeetingGroup { get; set; } = new HashSet<MeetingGroup>();
    public virtual ICollection<RoomGroup> RoomGroup { get; set; } = new HashSet<RoomGroup>();
}

[Table("Meeting", Schema = "Live")]
public class Meeting
{
    public int MeetingId { get; set; }
    public int CompanyId { get; set; }
    public int? CourseId { get; set; }
    public int? DepartmentId { get; set; }
    public int? RoomId { get; set; }
    public int? ServerId { get; set; }
    public int? UnitId { get; set; }
    public string MeetingName { get; set; }
    [Column(TypeName = "datetime")] public DateTime StartDate { get; set; }
    /// <summary>
    /// Minutes: MeetingController computes the end as StartDate.AddMinutes(Duration), so a meeting
    /// starting at 10:00 with a Duration of 90 ends at 11:30.
    /// </summary>
    public int Duration { get; set; }
    /// <summary>
    /// MeetingController matches this against a requested status; its status filter 4 also takes
    /// rows with Status 0 whose end has passed.
    /// </summary>
    public int? Status { get; set; }
    /// <summary>
    /// Soft delete: the row stays, and MeetingController lists it only when its status filter is 9.
    /// </summary>
    public bool Deleted { get; set; }
    public bool? Enable { get; set; }
    public bool? GroupsAll { get; set; }
    public bool? Record { get; set; }
    public virtual Company Company { get; set; }
    public virtual Course Course { get; set; }
    public virtual Department Department { get; set; }
    public virtual Room Room { get; set; }
    public virtual Server Server { get; set; }
    public virtual Unit Unit { get; set; }
    public virtual ICollection<MeetingGroup> MeetingGroup { get; set; } = new HashSet<MeetingGroup>();
    public virtual ICollection<Session> Session { get; set; } = new HashSet<Session>();
}

[Table("MeetingGroup", Schema = "Live")]
public class MeetingGroup
{
    /// <summary>
    /// Pure join row between Meeting and Group; its two ids form no conventional key, so the
    /// composite key must be configured on the model.
    /// </summary>
    public int MeetingId { get; set; }
    public int GroupId { get; set; }
    public virtual Group Group { get; set; }
    public virtual Meeting Meeting { get; set; }
}

[Table("Metric", Schema = "Live")]
public class Metric
{
    /// <summary>
    /// Neither property matches EF Core's key convention (MetricId or Id), so the key has to be
    /// configured on the model.
    /// </summary>
    public int ServerId { get; set; }
    [Column(TypeName = "datetime")] public DateTime MetricDate { get; set; }
}

[Table("MetricData", Schema = "Live")]
public class MetricData
{
    /// <summary>
    /// MetricId is not the conventional key for MetricData, whose convention name would be
    /// MetricDataId, so the key is configured on the model.
    /// </summary>
    public int MetricId { get; set; }
    public int ServerId { get; set; }
    [Column(TypeName = "datetime")] public DateTime MetricDate { get; set; }
}

[Table("Room", Schema = "Live")]
public class Room
{
    public int RoomId { get; set; }
    public int CompanyId { get; set; }
    public int? CourseId { get; set; }
    public int? DepartmentId { get; set; }
    public int? ServerId { get; set; }
    public int? UnitId { get; set; }
    public string RoomName { get; set; }
    public Guid RoomKey { get; set; }
    /// <summary>
    /// Soft-delete flag, like Meeting.Deleted.
    /// </summary>
    public bool Deleted { get; set; }
    public bool? Enable { get; set; }
    public bool? GroupsAll { get; set; }
    public bool? Record { get; set; }
    public virtual Company Company { get; set; }
    public virtual Course Course { get; set; }
    public virtual Department Department { get; set; }
    public virtual Server Server { get; set; }
    public virtual Unit Unit { get; set; }
    public virtual ICollection<Meeting> Meeting { get; set; } = new HashSet<Meeting>();
    public virtual ICollection<RoomGroup> RoomGroup { get; set; } = new HashSet<RoomGroup>();
    public virtual ICollection<RoomSchedule> RoomSchedule { get; set; } = new HashSet<RoomSchedule>();
}

[Table("RoomFile", Schema = "Live")]
public class RoomFile
{
    /// <summary>
    /// RoomId has no navigation here, so EF Core treats it as a plain column unless a relationship
    /// is configured.
    /// </summary>
    [Key] public int FileId { get; set; }
    public int RoomId { get; set; }
    public bool? Enable { get; set; }
}

[Table("RoomGroup", Schema = "Live")]
public class RoomGroup
{
    /// <summary>
    /// Join row between Room and Group, like MeetingGroup.
    /// </summary>
    public int RoomId { get; set; }
    public int GroupId { get; set; }
    public virtual Group Group { get; set; }
    public virtual Room Room { get; set; }
}

[Table("RoomSchedule", Schema = "Live")]
public class RoomSchedule
{
    /// <summary>
    /// Marked [Key] explicitly because the convention would look for RoomScheduleId.
    /// </summary>
    [Key] public int ScheduleId { get; set; }
    public int CompanyId { get; set; }
    public int RoomId { get; set; }
    public byte[] Time { get; set; }
    public virtual Company Company { get; set; }
    public virtual Room Room { get; set; }
}

[Table("Server", Schema = "Live")]
public class Server
{
    public int ServerId { get; set; }
    public int CompanyId { get; set; }
    /// <summary>
    /// Required, so every server belongs to one Tenant as well as one Company; ServerController
    /// reads the tenant's Name and Order.
    /// </summary>
    public int TenantId { get; set; }
    public string Name { get; set; }
    public string Url { get; set; }
    public string Secret { get; set; }
    public string Version { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// Nullable; ServerController.Index reads Enable.Value into both Enable and Frame, and reads
    /// Tracking.Value the same way.
    /// </summary>
    public bool? Enable { get; set; }
    public bool? Tracking { get; set; }
    public bool Shared { get; set; }
    public int Order { get; set; }
    public Guid Licence { get; set; }
    public bool? UseApi { get; set; }
    public int? HookId { get; set; }
    public virtual Company Company { get; set; }
    public virtual Tenant Tenant { get; set; }
    /// <summary>
    /// ServerInfo and ServerLive use ServerId as their own [Key], so a server has at most one row
    /// of each.
    /// </summary>
    public virtual ServerInfo ServerInfo { get; set; }
    public virtual ServerLive ServerLive { get; set; }
    public virtual ServerStats ServerStats { get; set; }
    public virtual ICollection<ServerApp> ServerApp { get; set; } = new HashSet<ServerApp>();
    public virtual ICollection<Meeting> Meeting { get; set; } = new HashSet<Meeting>();
    public virtual ICollection<Room> Room { get; set; } = new HashSet<Room>();
    public virtual ICollection<Session> Session { get; set; } = new HashSet<Session>();
}

/// <summary>An application on a server; its ServerId points at the server and, by the scaffolded key name, at a company.</summary>
[Table("ServerApp", Schema = "Live")]
public class ServerApp
{
    [Key] public int AppId { get; set; }
    public int ServerId { get; set; }
    /// <summary>
    /// Despite its name, this navigation is typed Company; the Server row is reached through
    /// ServerNavigation.
    /// </summary>
    public virtual Company Server { get; set; }
    public virtual Server ServerNavigation { get; set; }
}

[Table("ServerInfo", Schema = "Live")]
public class ServerInfo
{
    /// <summary>
    /// Shared primary key: ServerId is both the key and the link to Server, which makes this
    /// relationship one-to-one.
    /// </summary>
    [Key] public int ServerId { get; set; }
    public virtual Server Server { get; set; }
}

/// <summary>The live counts of a server, as the last check found them.</summary>
[Table("ServerLive", Schema = "Live")]
public class ServerLive
{
    /// <summary>
    /// Keyed by ServerId, so there is one row per server; ServerLog holds the same counts under its
    /// own LogId and can hold many rows per server.
    /// </summary>
    [Key] public int ServerId { get; set; }
    public int CompanyId { get; set; }
    public int SessionCount { get; set; }
    public int ModeratorsCount { get; set; }
    public int ViewerCount { get; set; }
    public int ListenerCount { get; set; }
    public int CamCount { get; set; }
    public int ScreenCount { get; set; }
    public int VoiceCount { get; set; }
    public int PresentationCount { get; set; }
    public int MessageCount { get; set; }
    public int PollCount { get; set; }
    public int MediaCount { get; set; }
    public bool Checked { get; set; }
    [Column(TypeName = "datetime")] public DateTime? CheckedDate { get; set; }
    public string CheckedMessage { get; set; }
    public virtual Server Server { get; set; }
}

/// <summary>One check of a server's live counts.</summary>
[Table("ServerLog", Schema = "Live")]
public class ServerLog
{
    /// <summary>
    /// Has its own LogId key and no navigation to Server, so rows are linked to a server only by
    /// the ServerId value.
    /// </summary>
    [Key] public int LogId { get; set; }
    public int ServerId { get; set; }
    public int CompanyId { get; set; }
    public int SessionCount { get; set; }
    public int ModeratorsCount { get; set; }
    public int ViewerCount { get; set; }
    public int ListenerCount { get; set; }
    public int CamCount { get; set; }
    public int ScreenCount { get; set; }
    public int VoiceCount { get; set; }
    public int PresentationCount { get; set; }
    public int MessageCount { get; set; }
    public int PollCount { get; set; }
    public int MediaCount { get; set; }
    public bool Checked { get; set; }
    [Column(TypeName = "datetime")] public DateTime? CheckedDate { get; set; }
    public string CheckedMessage { get; set; }
}

[Table("ServerRecording", Schema = "Live")]
public class ServerRecording
{
    /// <summary>
    /// At most one row per server; no navigation back to Server is declared.
    /// </summary>
    [Key] public int ServerId { get; set; }
}

[Table("ServerStats", Schema = "Live")]
public class ServerStats
{
    /// <summary>
    /// No [Key] and no ServerStatsId, so the key comes from the model configuration;
    /// Server.ServerStats treats it as a single row per server.
    /// </summary>
    public int ServerId { get; set; }
    public virtual Server Server { get; set; }
}

[Table("ServerTarget", Schema = "Live")]
public class ServerTarget
{
    /// <summary>
    /// No property matches the key convention, so the key is configured on the model; FacultyId and
    /// UnitId carry no navigations.
    /// </summary>
    public int ServerId { get; set; }
    public int FacultyId { get; set; }
    public int UnitId { get; set; }
    public int TargetId { get; set; }
}

/// <summary>Today's session counts of a server (view Live.ServerToday).</summary>
[Keyless]
public class ServerToday
{
    /// <summary>
    /// ServerController.Index inner-joins servers on this ServerId, so a server missing from this
    /// view is not listed; being keyless, its rows are read-only to EF Core.
    /// </summary>
    public int ServerId { get; set; }
    public int SessionCount { get; set; }
}

[Table("ServerType", Schema = "Live")]
public class ServerType
{
    /// <summary>
    /// ServerTypeId is the key by convention; no other column is mapped.
    /// </summary>
    public int ServerTypeId { get; set; }
}

/// <summary>A background worker: whether it runs, its pause (s) and start delay (ms).</summary>
[Table("Service", Schema = "Live")]
public class Service
{
    /// <summary>
    /// String primary key; ServiceLog rows refer to it through their own string ServiceId.
    /// </summary>
    [Key] public string ServiceId { get; set; }
    public bool? Enable { get; set; }
    public int Interval { get; set; }
    public int Delay { get; set; }
    public virtual ICollection<ServiceLog> ServiceLog { get; set; } = new HashSet<ServiceLog>();
}

[Table("ServiceLog", Schema = "Live")]
public class ServiceLog
{
    [Key] public int LogId { get; set; }
    /// <summary>
    /// Foreign key to Service.ServiceId; a service can have many log rows.
    /// </summary>
    public string ServiceId { get; set; }
    public virtual Service Service { get; set; }
}

[Table("Session", Schema = "Live")]
public class Session
{
    public int SessionId { get; set; }
    public int CompanyId { get; set; }
    public int? CourseId { get; set; }
    public int? DepartmentId { get; set; }
    /// <summary>
    /// Optional: a session can exist without a Meeting.
    /// </summary>
    public int? MeetingId { get; set; }
    public int? ServerId { get; set; }
    public int? UnitId { get; set; }
    public string SessionName { get; set; }
    public Guid SessionKey { get; set; }
    public string ImportKey { get; set; }
    [Column(TypeName = "datetime")] public DateTime StartDate { get; set; }
    public int Duration { get; set; }
    public int? Status { get; set; }
    /// <summary>
    /// Soft-delete flag, as on Meeting.
    /// </summary>
    public bool Deleted { get; set; }
    public bool? GroupsAll { get; set; }
    public bool? Record { get; set; }
    public virtual Company Company { get; set; }
    public virtual Course Course { get; set; }
    public virtual Department Department { get; set; }
    public virtual Meeting Meeting { get; set; }
    public virtual Server Server { get; set; }
    public virtual Unit Unit { get; set; }
    public virtual SessionStats SessionStats { get; set; }
    public virtual ICollection<SessionLog> SessionLog { get; set; } = new HashSet<SessionLog>();
}

[Table("SessionAudit", Schema = "Live")]
public class SessionAudit
{
    /// <summary>
    /// SessionAudit, SessionPackage and SessionSetting each use SessionId as [Key], so a session
    /// has at most one row in each; none of them declares a navigation to Session.
    /// </summary>
    [Key] public int SessionId { get; set; }
}

[Table("SessionFile", Schema = "Live")]
public class SessionFile
{
    [Key] public int FileId { get; set; }
    /// <summary>
    /// Required company link; no mapped column ties the file to a session.
    /// </summary>
    public int CompanyId { get; set; }
    public bool? Enable { get; set; }
    public virtual Company Company { get; set; }
}

[Table("SessionGroup", Schema = "Live")]
public class SessionGroup
{
    /// <summary>
    /// Join of Group and Session with no navigations and no conventional key, unlike MeetingGroup
    /// and RoomGroup; its key is set on the model.
    /// </summary>
    public int GroupId { get; set; }
    public int SessionId { get; set; }
}

/// <summary>An event of a session (ended, recording ready …) with the data it came with.</summary>
[Table("SessionLog", Schema = "Live")]
public class SessionLog
{
    [Key] public int LogId { get; set; }
    public int CompanyId { get; set; }
    /// <summary>
    /// Each log row names its session, and CompanyId is repeated here rather than read through
    /// Session.
    /// </summary>
    public int SessionId { get; set; }
    [Column(TypeName = "datetime")] public DateTime LogDate { get; set; }
    public string LogType { get; set; }
    public string LogDesc { get; set; }
    /// <summary>
    /// Stored as plain strings; nothing here limits LogType to a fixed set of values.
    /// </summary>
    public string LogData { get; set; }
    public virtual Session Session { get; set; }
}

[Table("SessionPackage", Schema = "Live")]
public class SessionPackage
{
    [Key] public int SessionId { get; set; }
}

[Table("SessionParticipant", Schema = "Live")]
public class SessionParticipant
{
    /// <summary>
    /// ParticipantId does not match the SessionParticipantId convention, so the key is configured
    /// on the model.
    /// </summary>
    public int ParticipantId { get; set; }
    /// <summary>
    /// CDate/CUId/CUName and UDate/UUId/UUName are two trios of a date, a user id and a user name,
    /// and both dates are stored as datetime.
    /// </summary>
    [Column(TypeName = "datetime")] public DateTime CDate { get; set; }
    public int CUId { get; set; }
    public string CUName { get; set; }
    [Column(TypeName = "datetime")] public DateTime UDate { get; set; }
    public int UUId { get; set; }
    public string UUName { get; set; }
}

[Table("SessionSetting", Schema = "Live")]
public class SessionSetting
{
    [Key] public int SessionId { get; set; }
}

/// <summary>The measured counts and durations of a session.</summary>
[Table("SessionStats", Schema = "Live")]
public class SessionStats
{
    /// <summary>
    /// No [Key] and no SessionStatsId, so the key is set on the model; Session.SessionStats is a
    /// single reference to this entity.
    /// </summary>
    public int SessionId { get; set; }
    /// <summary>
    /// CompanyId is held here as well as on Session, so a company filter needs no join.
    /// </summary>
    public int CompanyId { get; set; }
    public string Moderators { get; set; }
    public int ModeratorsCount { get; set; }
    public int ListenerCount { get; set; }
    public int ViewerCount { get; set; }
    public int CamCount { get; set; }
    public int ScreenCount { get; set; }
    public int VoiceCount { get; set; }
    public int PresentationCount { get; set; }
    public int PollCount { get; set; }
    public int MessageCount { get; set; }
    public int MediaCount { get; set; }
    public int CamDuration { get; set; }
    public int Duration { get; set; }
    public int DurationRecord { get; set; }
    public int ScreenDuration { get; set; }
    [Column(TypeName = "datetime")] public DateTime? SDateStart { get; set; }
    [Column(TypeName = "datetime")] public DateTime? SDateEnd { get; set; }
    public int StatsCheck { get; set; }
    public int ModeratorsAtt { get; set; }
    public int ViewerAtt { get; set; }
    public virtual Session Session { get; set; }
}

[Table("SessionType", Schema = "Live")]
public class SessionType
{
    [Key] public int TypeId { get; set; }
    /// <summary>
    /// Nullable: a session type may belong to no company.
    /// </summary>
    public int? CompanyId { get; set; }
    public virtual Company Company { get; set; }
}

[Table("SessionViewer", Schema = "Live")]
public class SessionViewer
{
    [Key] public int ViewerId { get; set; }
}

[Table("Tenant", Schema = "Live")]
public class Tenant
{
    /// <summary>
    /// TenantId is the key by convention; Name and Order are copied into ServerController.Index's
    /// views as Tenant and TenantOrder.
    /// </summary>
    public int TenantId { get; set; }
    public int CompanyId { get; set; }
    public string Name { get; set; }
    public int Order { get; set; }
    public virtual Company Company { get; set; }
    public virtual ICollection<Server> Server { get; set; } = new HashSet<Server>();
}
