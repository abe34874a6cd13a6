/*
 * Plain screen models for the live admin site, filled by mapping and read by views.
 * SessionCounters holds the live counters, and StatsModel and SessionView extend it. The record,
 * API and command screens all derive from SessionView, so every one of them carries the full
 * session row. The *Index classes wrap FilterIndex<T> with an empty DataModel of their row type
 * and a batch title. The server screens all derive from ServerItem, and only the create and API
 * models add a secret field.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Velvidor.Data;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Manage.Controllers;
using Velvidor.Live.Models;

namespace Velvidor.Live.Manage.ViewModels
{
	// Screen models of the admin site; members are those the controllers, hub and BbbProfile use.
	public class HomeIndex
	{
		/// <summary>
		/// Log rows shown on the home screen.
		/// </summary>
		public List<SessionLogView> Logs { get; set; }
	}
	public class SettingsIndex { }
	public class PerformanceIndex { }

	/// <summary>Live session counters of a session or a company.</summary>
	public class SessionCounters
	{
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
	}
	/// <summary>
	/// Site-wide figures: the inherited session counters plus totals of servers, rooms, meetings,
	/// records and sessions.
	/// </summary>
	public class StatsModel : SessionCounters
	{
		public int ServerCount { get; set; }
		public int RoomCount { get; set; }
		public int MeetingCount { get; set; }
		public int RecordCount { get; set; }
		public int SessionCount { get; set; }
	}

	public class DepartmentView
	{
		public int DepartmentId { get; set; }
		public string DepartmentName { get; set; }
		public bool? Enable { get; set; }
	}
	public class UnitView
	{
		public int UnitId { get; set; }
		public int? DepartmentId { get; set; }
		public string UnitName { get; set; }
		public string DepartmentName { get; set; }
		public bool? Enable { get; set; }
	}
	public class CourseView
	{
		public int CourseId { get; set; }
		public string CourseName { get; set; }
		public string DepartmentName { get; set; }
		public string UnitName { get; set; }
		public bool Enable { get; set; }
	}
	public class MeetingView
	{
		public int MeetingId { get; set; }
		public string MeetingName { get; set; }
		public DateTime StartDate { get; set; }
		public int Duration { get; set; }
		public int? Status { get; set; }
		public bool? Enable { get; set; }
		public string DepartmentName { get; set; }
		public string UnitName { get; set; }
		public string CourseName { get; set; }
		public int? ServerId { get; set; }
		public string ServerName { get; set; }
	}
	/// <summary>A session row with its names and live counters.</summary>
	public class SessionView : SessionCounters
	{
		public int SessionId { get; set; }
		public string SessionName { get; set; }
		public Guid SessionKey { get; set; }
		public string ImportKey { get; set; }
		public DateTime StartDate { get; set; }
		public int Duration { get; set; }
		public int? Status { get; set; }
		public bool? Record { get; set; }
		public string DepartmentName { get; set; }
		public string UnitName { get; set; }
		public string CourseName { get; set; }
		public int? ServerId { get; set; }
		public string ServerName { get; set; }
		public string ServerUrl { get; set; }
		public string Moderators { get; set; }
		/// <summary>When the live worker first saw the session running.</summary>
		public DateTime? CDate { get; set; }
		public string CUName { get; set; }
		/// <summary>
		/// Formats StartDate as day.month.year and 24-hour time, for example 05.03.2024 14:30.
		/// </summary>
		public string DateFormat => StartDate.ToString("dd.MM.yyyy HH:mm");
		/// <summary>
		/// Yields an empty string rather than null when CDate is not set, so views can print it
		/// directly.
		/// </summary>
		public string CDateFormat => CDate?.ToString("dd.MM.yyyy HH:mm") ?? "";
		/// <summary>Minutes until the planned end, 0 once it has passed.</summary>
		public int DurationLeft => Math.Max(0, (int)(StartDate.AddMinutes(Duration) - DateTime.Now).TotalMinutes);
		/// <summary>
		/// Counts only moderators, viewers and listeners. The cam, screen, voice and other stream
		/// counters are not added.
		/// </summary>
		public int ParticipantCount => ModeratorsCount + ViewerCount + ListenerCount;
	}
	public class SessionDetails : SessionView
	{
		/// <summary>
		/// The meeting details object from Velvidor.Bbb, shown together with the inherited session
		/// row.
		/// </summary>
		public Velvidor.Bbb.MeetingDetails Data { get; set; }
	}
	public class RecordDetails : SessionView
	{
		/// <summary>
		/// The session's log entries shown on the record details screen.
		/// </summary>
		public List<SessionLog> Logs { get; set; }
	}
	public class RecordPlay : SessionView { }
	public class RecordCommands : SessionView
	{
		/// <summary>
		/// Info rows listed on the command and API screens. SessionApi, RecordApi and RecordApiMate
		/// inherit this list.
		/// </summary>
		public List<InfoItem> Items { get; set; }
	}
	public class SessionApi : RecordCommands
	{
		/// <summary>
		/// The server secret is carried only by the API screen models, not by SessionView itself.
		/// </summary>
		public string ServerSecret { get; set; }
	}
	public class RecordApi : SessionApi { }
	public class RecordApiMate : SessionApi { }
	public class SessionAdd
	{
		public int ServerId { get; set; }
		public string ServerName { get; set; }
		/// <summary>
		/// Kept as a string here, while SessionView.SessionKey is a Guid.
		/// </summary>
		public string SessionKey { get; set; }
		public string Name { get; set; }
	}
	public class SessionServer
	{
		public int ServerId { get; set; }
		public string ServerName { get; set; }
	}
	public class RecordingServer
	{
		public int ServerId { get; set; }
		public string ServerName { get; set; }
	}

	public class DepartmentIndex : FilterIndex<DepartmentView>
	{
		/// <summary>
		/// Each index creates an empty row object as its DataModel.
		/// </summary>
		public DepartmentIndex() { DataModel = new DepartmentView(); }
		public override string BatchTitle => "Bölümler";
	}
	public class UnitIndex : FilterIndex<UnitView>
	{
		public UnitIndex() { DataModel = new UnitView(); }
		public override string BatchTitle => "Birimler";
	}
	public class CourseIndex : FilterIndex<CourseView>
	{
		public CourseIndex() { DataModel = new CourseView(); }
		public override string BatchTitle => "Dersler";
	}
	public class MeetingIndex : FilterIndex<MeetingView>
	{
		public MeetingIndex() { DataModel = new MeetingView(); }
		public override string BatchTitle => "Toplantılar";
		/// <summary>
		/// Options for the status filter, with the chosen value in Status; null leaves the status
		/// unfiltered.
		/// </summary>
		public SelectList StatusList { get; set; }
		public int? Status { get; set; }
	}
	public class SessionIndex : FilterIndex<SessionView>
	{
		public SessionIndex() { DataModel = new SessionView(); }
		public override string BatchTitle => "Oturumlar";
		public SelectList StatusList { get; set; }
		public int? Status { get; set; }
	}
	public class RecordIndex : SessionIndex
	{
		/// <summary>
		/// Reuses the session index, with its status filter and SessionView rows, and changes only
		/// the title.
		/// </summary>
		public override string BatchTitle => "Kayıtlar";
	}

	public class ServerIndex
	{
		/// <summary>
		/// One ServerView row per server.
		/// </summary>
		public List<ServerView> Items { get; set; }
	}
	/// <summary>The server fields the server screens show (no secret).</summary>
	public class ServerItem
	{
		public int ServerId { get; set; }
		public int CompanyId { get; set; }
		public int TenantId { get; set; }
		public string Name { get; set; }
		public string Url { get; set; }
		public string Version { get; set; }
		public string Description { get; set; }
		public bool? Enable { get; set; }
		public bool? Tracking { get; set; }
		public bool Shared { get; set; }
		public int Order { get; set; }
		public bool? UseApi { get; set; }
	}
	public class ServerDetailsVM : ServerItem
	{
		/// <summary>
		/// Adds server statistics and live data to the inherited server fields.
		/// </summary>
		public ServerStats Stats { get; set; }
		public ServerLive Live { get; set; }
	}
	public class ServerEdit : ServerItem
	{
		/// <summary>
		/// Choices for the company and tenant drop-downs on the edit form.
		/// </summary>
		public SelectList CompanyList { get; set; }
		public SelectList TenantList { get; set; }
	}
	public class ServerCreate : ServerEdit
	{
		/// <summary>
		/// Unlike ServerItem and ServerEdit, the create form also carries the secret and the
		/// UseFrame flag.
		/// </summary>
		public string Secret { get; set; }
		public bool UseFrame { get; set; }
	}
	public class ServerCommands : ServerItem
	{
		public List<InfoItem> Items { get; set; }
	}
	public class ServerFiles : ServerCommands
	{
		/// <summary>
		/// A file key added to the inherited command list.
		/// </summary>
		public string FileKey { get; set; }
	}
	public class ServerApi : ServerCommands
	{
		public string Secret { get; set; }
	}
	public class ServerApiMate : ServerItem
	{
		public string Secret { get; set; }
	}
	public class ServerLogs : ServerItem { }
	public class ServerReports : ServerItem { }
	public class ServerStatsView : ServerItem { }
}
