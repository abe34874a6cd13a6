/*
 * Event ids for archive, record and stat log entries, grouped in blocks of ten with the id ending
 * in 9 used for each block's error.
 */
namespace Velvidor.Live.Manage;

public class BbbEvents
{
    //Archive
    public const int Archives = 50001;
    public const int Archived = 50002;
    public const int ArchivedNotFound = 50003;
    public const int ArchivedError = 50009;
    //Record
    public const int Records = 50010;
    public const int RecordPublished = 50011;
    public const int RecordNotRecorded = 50012;
    public const int RecordNotFound = 50013;
    public const int RecordError = 50019;
    //Stat
    public const int StatsUpdated = 50020;
    public const int StatError = 50029;
}
