namespace Velvidor.Campus.Sync.Models;

/// <summary>
/// Lifecycle of a sync, stored as its int value, so the existing members must keep their order.
/// </summary>
public enum SyncState
{
    None,
    Loading,
    Loaded,
    Checking,
    Checked,
    Started,
    Paused,
    Completed,
    Archived,
    Archiving,
    Error,
    // The names SyncHub uses for the same states.
    CheckStarted = Checking,
    CheckCompleted = Checked,
    SyncStarted = Started,
    SyncCompleted = Completed
}
