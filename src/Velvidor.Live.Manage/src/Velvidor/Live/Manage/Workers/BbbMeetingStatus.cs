namespace Velvidor.Live.Manage.Workers
{
	/// <summary>The stats worker's name for the BbbMeeting status it reads: 9, archived, set by ArchiveService once the meeting's files are at StoreUrl, where StatsService reads them.</summary>
	public static class BbbMeetingStatus
	{
		public const int Ended = 9;
	}
}
