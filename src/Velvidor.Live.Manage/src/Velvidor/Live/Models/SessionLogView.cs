namespace Velvidor.Live.Models
{
	/// <summary>A session log row with the names of its session (BbbProfile maps it).</summary>
	public class SessionLogView
	{
		public int LogId { get; set; }
		public int CompanyId { get; set; }
		public int SessionId { get; set; }
		public DateTime LogDate { get; set; }
		public string LogType { get; set; }
		public string LogDesc { get; set; }
		public string LogData { get; set; }
		public string SessionName { get; set; }
		public string DepartmentName { get; set; }
		public string UnitName { get; set; }
		public string CourseName { get; set; }
		public int? ServerId { get; set; }
		public string ServerName { get; set; }
	}

	/// <summary>Address and secret of a BBB server.</summary>
	public class ServerBase
	{
		public int ServerId { get; set; }
		public string Name { get; set; }
		public string Url { get; set; }
		public string Secret { get; set; }
	}

	/// <summary>A room row with its names (BbbProfile maps it).</summary>
	public class RoomView
	{
		public int RoomId { get; set; }
		public string RoomName { get; set; }
		public Guid RoomKey { get; set; }
		public bool? Enable { get; set; }
		public bool? Record { get; set; }
		public string DepartmentName { get; set; }
		public string UnitName { get; set; }
		public string CourseName { get; set; }
		public int? ServerId { get; set; }
		public string ServerName { get; set; }
	}
}
