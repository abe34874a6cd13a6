/*
 * Checks the library rules directly, without a host. It covers the disk and write-permission
 * health checks against real folders, the file-based task result store in a temporary folder, and
 * how a DataTables request becomes a search. Each test makes and removes its own temporary folder.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Options;
using Velvidor.AspNetCore.HealthChecks;
using Velvidor.AspNetCore.Mvc;
using Velvidor.Bbb;
using Velvidor.Tasking;

namespace Velvidor.Tests.Libraries;

/// <summary>The rules the library jobs rest on: health status per check, the task result store, DataTables paging and order.</summary>
public class LibraryRuleTests
{
    /// <summary>
    /// Runs a check with a registration whose failure status is Unhealthy, since a check may read
    /// it from the context.
    /// </summary>
    private static async Task<HealthCheckResult> Check(IHealthCheck check)
        => await check.CheckHealthAsync(new HealthCheckContext { Registration = new HealthCheckRegistration("check", check, HealthStatus.Unhealthy, null) });

    [Fact]
    public async Task Disk_check_is_unhealthy_below_its_minimum_degraded_below_its_warning_and_degraded_for_a_missing_drive()
    {
        // Free space in MiB: shifting right by 20 divides by 1,048,576, so 5 GiB free gives 5120.
        var free = new DriveInfo("/").AvailableFreeSpace >> 20;
        Assert.Equal(HealthStatus.Healthy, (await Check(new VelvidorDiskStorageHealthCheck(new VelvidorDiskStorageOptions().AddDrive("/", 1, 2)))).Status);
        // AddDrive takes the minimum and then the warning in MiB; a warning 1000 above the free
        // space, with a minimum of 1, gives Degraded.
        Assert.Equal(HealthStatus.Degraded, (await Check(new VelvidorDiskStorageHealthCheck(new VelvidorDiskStorageOptions().AddDrive("/", 1, free + 1000)))).Status);
        // A minimum above the free space outranks the warning and gives Unhealthy.
        Assert.Equal(HealthStatus.Unhealthy, (await Check(new VelvidorDiskStorageHealthCheck(new VelvidorDiskStorageOptions().AddDrive("/", free + 1000, free + 2000)))).Status);
        var missing = await Check(new VelvidorDiskStorageHealthCheck(new VelvidorDiskStorageOptions().AddDrive("/no-such-drive", 1, 2)));
        Assert.Equal(HealthStatus.Degraded, missing.Status);
        Assert.Contains("is not present", missing.Description);
    }

    [Fact]
    public async Task Write_permission_check_needs_a_writable_folder()
    {
        var folder = Directory.CreateTempSubdirectory("velvidor-health-").FullName;
        Assert.Equal(HealthStatus.Healthy, (await Check(new VerifyWritePermissionsHealthCheck(folder))).Status);
        // The check leaves no file behind, which also lets the plain Delete below succeed on an
        // empty folder.
        Assert.Empty(Directory.GetFiles(folder));
        // A folder that does not exist fails the check as Unhealthy.
        Assert.Equal(HealthStatus.Unhealthy, (await Check(new VerifyWritePermissionsHealthCheck(Path.Combine(folder, "missing")))).Status);
        Directory.Delete(folder);
    }

    [Fact]
    public async Task File_result_store_finds_results_by_id_and_task_name_in_their_task_folders()
    {
        var folder = Directory.CreateTempSubdirectory("velvidor-tasks-").FullName;
        var store = new FileTaskResultStore(Options.Create(new VelvidorTaskingOptions { LogPath = folder }));
        var first = new TaskResult<int>(new TaskModel { Id = Guid.NewGuid(), TaskId = "count", TaskName = "Count" }) { Items = [1, 2] };
        var other = new TaskResult<int>(new TaskModel { Id = Guid.NewGuid(), TaskId = "sync", TaskName = "Sync" }) { Items = [3] };
        Assert.True((await store.SaveChangesAsync(first)).IsSuccess);
        Assert.True((await store.SaveChangesAsync(other)).IsSuccess);

        Assert.Equal([1, 2], (await store.FindMapAsync<int>(first.Id)).Items);
        // A search by "count" returns only the first result, and its Name is the task id "count",
        // not the task name "Count".
        Assert.Equal(["count"], (await store.Search(new TaskResultSearch { TaskName = "count" })).Items.Select(r => r.Name));
        // An unknown id gives a failed result, not an exception.
        Assert.False((await store.FindMapAsync<int>(Guid.NewGuid())).IsSuccess);
        // Recursive, since the store wrote into task subfolders.
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// With no direction, Order stays null, so the request carries only OrderDefault.
    /// </summary>
    private static DTableModel<MeetingSearch, MeetingView> Table(int start, int length, string dir = null, string column = "Name") => new()
    {
        Start = start, Length = length, Columns = [new DTColumn { Data = column }],
        Order = dir == null ? null : [new DTOrder { Column = 0, Dir = dir == "desc" ? DTOrderDir.DESC : DTOrderDir.ASC }],
        OrderDefault = "MeetingId",
    };

    [Fact]
    public void DataTables_request_without_order_or_length_takes_the_default_order_and_the_first_page()
    {
        // Paging and a sent order are taken through the host in HostJobTests.Meetings_table_pages_and_orders_the_meeting_search.
        var unordered = Table(0, 0).PrepareSearch();
        // Start 0 with length 0 yields page index 1, and with no order the default column
        // MeetingId is used.
        Assert.Equal((1, "MeetingId"), (unordered.PageIndex, unordered.OrderBy));
    }
}
