/*
 * Brings the record repository in line with the recording folders on disk. StartAsync scans the
 * status folders in a fixed order, then marks records whose folders sit under process or publish,
 * and ends with the published folder. For each status file, CheckState rewrites the record's stage
 * and step statuses from the folder and the file extension. CheckEvents fills meeting details from
 * the raw events.xml, and the record is then created or updated. Each scan writes to the same
 * records, so a later scan can overwrite what an earlier one set.
 */
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using Velvidor.DependencyInjection;

namespace Velvidor.Bbb.HttpApi;

public class ScanService : CynoLorervice, IScanService
{
    /// <summary>
    /// Each dependency is resolved through the lazy provider on every access.
    /// </summary>
    protected ILogger Logger => ServiceProvider.LazyGetService<ILogger<ScanService>>();
    protected IPathHelper PathService => ServiceProvider.LazyGetService<IPathHelper>();
    protected IRecordRepository Repository => ServiceProvider.LazyGetService<IRecordRepository>();
    public ScanService(ILazyServiceProvider serviceProvider) : base(serviceProvider)
    {

    }
    /// <summary>
    /// The published scan runs last, so a record with a published folder finishes in the Published
    /// state with every step Done.
    /// </summary>
    public async Task StartAsync()
    {
        Logger.LogInformation("bbb.scan.start");
        await ScanAsync(RecordState.Raw);
        await ScanAsync(RecordState.Recording);
        await ScanAsync(RecordState.Archived);
        await ScanAsync(RecordState.Sanity);
        await ScanProcessingAsync();
        await ScanPublishingAsync();
        await ScanPublishedAsync();
        Logger.LogInformation("bbb.scan.end");
    }

    public async Task ScanAsync(RecordState state)
    {
        // Maps the state to a folder name: Raw reads "ended", Recording reads "recorded", and any
        // other state uses its lower-cased name, so Archived reads "/recording/status/archived".
        string startPath = PathService.PathFind($"/recording/status/{state switch { RecordState.Raw => "ended", RecordState.Recording => "recorded", _ => state.ToString().ToLower() }}");
        Logger.LogInformation($"scan.{state} --> {startPath}");
        // If the folder is missing, GetFiles throws, and nothing here catches it.
        DirectoryInfo directory = new(startPath);
        // RecordId is the file name without extension and without "-presentation", and Result is
        // the extension without its dot. For example, "abc-presentation.done" gives RecordId "abc"
        // and Result "done"; a file with no extension gives "notfound".
        var files = directory.GetFiles().Select(t => new { State = state, RecordId = Path.GetFileNameWithoutExtension(t.FullName).Replace("-presentation", ""), FullName = directory.Name, Date = t.CreationTime, Result = string.IsNullOrEmpty(t.Extension) ? "notfound" : t.Extension.Replace(".", "") }).ToList();
        if (files.Count > 0)
        {
            Logger.LogInformation($"bbb.scan.{state.ToString().ToLower()}.files :  {files.Count}");
            // Two files that map to the same RecordId are handled one after the other, and the
            // later one's state is stored.
            foreach (var file in files)
            {
                // A null Data means no stored record, and a new one is built below.
                var record = (await Repository.EditAsync(file.RecordId)).Data;
                if (record == null)
                {
                    record = new RecordEdit
                    {
                        RecordId = file.RecordId,
                        Path = PathService.PublishedPath + file.RecordId,
                        State = state,
                        Message = "init",
                        StateChanged = true
                    };
                    // CheckState runs before CheckEvents; events.xml is read only while MeetingId
                    // is still empty.
                    CheckState(state, record, file.Result);
                    if (string.IsNullOrEmpty(record.MeetingId))
                    {
                        CheckEvents(record);
                    }
                    // Each flag is true when its folder no longer exists on disk.
                    record.RawDeleted = !Directory.Exists(PathService.PathFind($"/recording/raw/{record.RecordId}"));
                    record.PublishedDeleted = !Directory.Exists(PathService.PathFind($"/published/presentation/{record.RecordId}"));
                    // New records go through CreateKeyAsync and existing ones through UpdateAsync.
                    await Repository.CreateKeyAsync(record);
                    Logger.LogWarning("bbb.scan.record.added: " + record.RecordId);
                }
                else
                {
                    // CheckState resets every step status, so the values stored earlier are
                    // replaced by what this folder implies.
                    CheckState(state, record, file.Result);
                    if (string.IsNullOrEmpty(record.MeetingId))
                    {
                        CheckEvents(record);
                    }
                    record.RawDeleted = !Directory.Exists(PathService.PathFind($"/recording/raw/{record.RecordId}"));
                    record.PublishedDeleted = !Directory.Exists(PathService.PathFind($"/published/presentation/{record.RecordId}"));
                    await Repository.UpdateAsync(record);
                }

            }
        }
        else
        {
            // Empty ended and recorded folders pass silently, and only the later stages log that
            // they are empty.
            if (state != RecordState.Raw && state != RecordState.Recording)
            {
                Logger.LogInformation("bbb.scan." + state.ToString().ToLower() + ".empty");
            }
        }
    }

    public async Task ScanProcessingAsync()
    {
        // Each subfolder name is taken as a RecordId. Only Processed changes, and it is saved only
        // when it was not already Process.
        DirectoryInfo directory = new(PathService.PathFind($"/recording/process/presentation/"));
        var folders = directory.GetDirectories().Select(t => t.Name).ToList();
        foreach (var folder in folders)
        {
            var Record = await Repository.EditAsync(folder);
            if (Record.IsSuccess && Record.Data != null)
            {
                var record = Record.Data;
                if (record.Processed != StateStatus.Process)
                {
                    record.Processed = StateStatus.Process;
                    await Repository.UpdateAsync(record);
                }
            }
            else
            {
                // Unlike ScanAsync, an unknown folder here only logs a warning and creates no
                // record.
                Logger.LogWarning("bbb.scan.processing: " + folder + " not found in DB");
            }
        }
    }

    public async Task ScanPublishingAsync()
    {
        // Same pass as ScanProcessingAsync, but for the publish folder and the Published status.
        DirectoryInfo directory = new(PathService.PathFind($"/recording/publish/presentation/"));
        var folders = directory.GetDirectories().Select(t => t.Name).ToList();
        foreach (var folder in folders)
        {
            var Record = await Repository.EditAsync(folder);
            if (Record.IsSuccess && Record.Data != null)
            {
                var record = Record.Data;
                if (record.Published != StateStatus.Process)
                {
                    record.Published = StateStatus.Process;
                    await Repository.UpdateAsync(record);
                }
            }
            else
            {
                Logger.LogWarning("bbb.scan.publishing: " + folder + " not found in DB");
            }
        }
    }

    public async Task ScanPublishedAsync()
    {
        DirectoryInfo PublishinDir = new(PathService.PublishedPath);
        // A missing published folder is skipped, with no error.
        if (PublishinDir.Exists)
        {
            var publishedDir = PublishinDir.GetDirectories().ToList();
            foreach (var rdir in PublishinDir.GetDirectories())
            {
                // The per-folder try lets one failing folder be logged while the rest are still
                // scanned.
                try
                {
                    string RecordId = rdir.Name;
                    var Record = await Repository.EditAsync(RecordId);
                    // A successful lookup with no data creates a fully published record, and a
                    // failed lookup only logs a warning.
                    if (Record.IsSuccess)
                    {
                        var record = Record.Data;
                        if (record == null)
                        {
                            record = new RecordEdit()
                            {
                                RecordId = RecordId,
                                Path = rdir.FullName + (PathService.Windows ? "\\" : "/"),
                                State = RecordState.Published,
                                Recorded = StateStatus.Done,
                                Archived = StateStatus.Done,
                                Sanity = StateStatus.Done,
                                Processed = StateStatus.Done,
                                Published = StateStatus.Done,
                                Message = "init"
                            };
                            await Repository.CreateKeyAsync(record!);

                        }
                        else
                        {
                            // A record that is already Published is not written again.
                            if (record.State != RecordState.Published)
                            {
                                record.State = RecordState.Published;
                                record.Recorded = StateStatus.Done;
                                record.Archived = StateStatus.Done;
                                record.Sanity = StateStatus.Done;
                                record.Processed = StateStatus.Done;
                                record.Published = StateStatus.Done;
                                record.Message = "update";
                                await Repository.UpdateAsync(record);
                            }
                        }
                    }
                    else
                    {
                        Logger.LogWarning("scan.published.warning: " + RecordId + " not found in DB");
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError(e, "scan.published.error: " + rdir.FullName);
                }

            };
        }
    }

    /// <summary>
    /// Sets the stage to s, marks every step before it Done, gives the step for s the parsed
    /// status, and leaves later steps at Wait. For example, s = Archived with result "fail" gives
    /// Ended and Recorded Done, Archived Fail, and Sanity, Processed and Published Wait; Unknown
    /// leaves all steps at Wait.
    /// </summary>
    public void CheckState(RecordState s, RecordEdit record, string result)
    {
        var old = record.State;
        record.State = s;
        record.Status = StatusParse(result);
        record.Ended = StateStatus.Wait;
        record.Recorded = StateStatus.Wait;
        record.Archived = StateStatus.Wait;
        record.Sanity = StateStatus.Wait;
        record.Processed = StateStatus.Wait;
        record.Published = StateStatus.Wait;
        switch (s)
        {
            case RecordState.Raw:
                record.Ended = record.Status;
                break;
            case RecordState.Recording:
                record.Ended = StateStatus.Done;
                record.Recorded = record.Status;
                break;
            case RecordState.Archived:
                record.Ended = StateStatus.Done;
                record.Recorded = StateStatus.Done;
                record.Archived = record.Status;
                break;
            case RecordState.Sanity:
                record.Ended = StateStatus.Done;
                record.Recorded = StateStatus.Done;
                record.Archived = StateStatus.Done;
                record.Sanity = record.Status;
                break;
            case RecordState.Processed:
                record.Ended = StateStatus.Done;
                record.Recorded = StateStatus.Done;
                record.Archived = StateStatus.Done;
                record.Sanity = StateStatus.Done;
                record.Processed = record.Status;
                break;
            case RecordState.Published:
                record.Ended = StateStatus.Done;
                record.Recorded = StateStatus.Done;
                record.Archived = StateStatus.Done;
                record.Sanity = StateStatus.Done;
                record.Processed = StateStatus.Done;
                record.Published = record.Status;
                break;
            case RecordState.Unknown:
                break;
        }
        // The comparison uses the state from before the call. StateChanged is only ever set to
        // true here, never cleared.
        if (record.State != old)
        {
            record.StateChanged = true;
            Logger.LogInformation($"bbb.scan.state.changed: {old} --> {record.State} ");
        }
    }
    public void CheckEvents(RecordEdit record)
    {
        // The file is looked for at the raw path plus the RecordId plus "/events.xml".
        string eventXml = PathService.FixPath(PathService.RawPath + record.RecordId + $"/events.xml");
        if (File.Exists(eventXml))
        {
            // Parsing is skipped once both MeetingId and Name are set.
            if (string.IsNullOrEmpty(record.MeetingId) || string.IsNullOrEmpty(record.Name))
            {
                // Malformed XML and missing attributes are caught below, but the fields assigned
                // before the failure are kept.
                try
                {
                    // The root element must be "recording" with a bbb_version attribute and a
                    // meeting child carrying externalId, name and breakout. A missing element or
                    // attribute raises a NullReferenceException, which the catch below logs.
                    var root = XDocument.Parse(File.ReadAllText(eventXml)).Element("recording");
                    record.BbbVersion = root.Attribute("bbb_version").Value;
                    record.ExtId = root.Element("meeting").Attribute("externalId").Value;
                    // ExtId and MeetingId both take the same externalId value.
                    record.MeetingId = root.Element("meeting").Attribute("externalId").Value;
                    record.Name = root.Element("meeting").Attribute("name").Value;
                    record.IsBreakout = bool.Parse(root.Element("meeting").Attribute("breakout").Value);
                    Logger.LogInformation("CheckEvents: " + record.Name);
                }
                catch (Exception e)
                {
                    Logger.LogError(e, "bbb.scan.check.events.error");
                }

            }
        }
    }

    /// <summary>
    /// Turns a file extension into a step status by exact, case-sensitive match. Any other text,
    /// including "notfound", gives Wait.
    /// </summary>
    public StateStatus StatusParse(string result)
    {
        switch (result)
        {
            case "done":
                return StateStatus.Done;
            case "fail":
                return StateStatus.Fail;
            case "norecord":
                return StateStatus.NoRecord;
            default:
                return StateStatus.Wait;
        }
    }



}
