using Velvidor.Data;

namespace Velvidor.Live.Manage.Workers
{
	/// <summary>The stats worker's name for the BbbMeeting status codes (same values as BbbMeeting.State).</summary>
	public static class BbbMeetingStatus
	{
		public const int Ended = BbbMeeting.State.Ended;
	}
}
