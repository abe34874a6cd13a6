using Microsoft.AspNetCore.SignalR;
using Velvidor.Campus.Sync.Models;

namespace Velvidor.Campus.Sync.Hubs;

/// <summary>The methods a sync hub calls on its clients; each client method is named after the helper.</summary>
public static class SyncHubProxy
{
    public static Task Loaded(IClientProxy clients, SyncObject sync, List<SCourse> courses) => clients.SendAsync(nameof(Loaded), sync, courses);
    public static Task StateChanged(IClientProxy clients, SyncState state) => clients.SendAsync(nameof(StateChanged), state);
    public static Task OnError(IClientProxy clients, string message) => clients.SendAsync(nameof(OnError), message);
    public static Task Paused(IClientProxy clients, SyncObject sync) => clients.SendAsync(nameof(Paused), sync);
    public static Task CourseUpdated(IClientProxy clients, SCourseCore course) => clients.SendAsync(nameof(CourseUpdated), course);
    public static Task CourseProgress(IClientProxy clients, SCourseCore course) => clients.SendAsync(nameof(CourseProgress), course);
}

/// <summary>What a browser calls on a sync hub: load a sync, check it, start it, pause it.</summary>
public interface ISyncHub
{
    Task Load(SyncStoreOptions storeOptions);
    void Check(int id);
    void Start(int id);
    void Pause(int id);
}
