/*
 * Background worker that rebuilds each recording's stage and status from marker files and
 * published folders and writes them to the database. RunAsync first collects, per recording id,
 * the last stage found while walking Stages in order. It then compares each with its stored record
 * and saves only new or changed ones, filling meeting details from events.xml once.
 */
using System.Xml.Linq;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Velvidor.Bbb.Entity;

namespace Velvidor.Bbb.Api
{
    /// <summary>
    /// Every ScanInterval seconds: the state of each recording into Record, from the marker files of
    /// {bigbluebutton}/recording/status/{ended,recorded,archived,sanity,processed,published}/ (the latest stage wins) and the folders of published/presentation/.
    /// </summary>
    public class ScanService : BackgroundService
    {
        /// <summary>
        /// Order matters: later stages overwrite earlier ones in RunAsync, and each stage's index
        /// here is the position Step compares against.
        /// </summary>
        private static readonly RecordState[] Stages = { RecordState.Raw, RecordState.Recording, RecordState.Archived, RecordState.Sanity, RecordState.Processed, RecordState.Published };
        private readonly BbbDatabase Db;
        private readonly ApiSettings Settings;
        private readonly PathService PathService;
        private readonly ILogger Logger;

        public ScanService(BbbDatabase db, ApiSettings settings, PathService pathService, ILogger<ScanService> logger)
        {
            Db = db;
            Settings = settings;
            PathService = pathService;
            Logger = logger;
        }

        public async Task RunAsync()
        {
            var found = new Dictionary<string, (RecordState State, StateStatus Status)>();
            foreach (var state in Stages)
            {
                // Raw reads the ended folder and Recording the recorded folder; the rest use the
                // lower-cased stage name, for example Sanity gives sanity.
                var dir = new DirectoryInfo(PathService.PathFind("/recording/status/" + state switch { RecordState.Raw => "ended", RecordState.Recording => "recorded", _ => state.ToString().ToLower() }));
                if (!dir.Exists) continue;
                foreach (var file in dir.GetFiles())
                {
                    // Any extension other than done, fail or norecord, or none at all, counts as
                    // Wait.
                    var status = file.Extension.TrimStart('.') switch { "done" => StateStatus.Done, "fail" => StateStatus.Fail, "norecord" => StateStatus.NoRecord, _ => StateStatus.Wait };
                    // Stripping -presentation lets abc-presentation.done and abc.done land on the
                    // same id abc.
                    found[Path.GetFileNameWithoutExtension(file.Name).Replace("-presentation", "")] = (state, status);
                }
            }
            var published = new DirectoryInfo(PathService.PublishedPath);
            if (published.Exists)
            {
                // A published folder overrides any marker result with Published and Done.
                foreach (var dir in published.GetDirectories()) found[dir.Name] = (RecordState.Published, StateStatus.Done);
            }

            foreach (var (id, (state, status)) in found)
            {
                var record = await Db.RecordFind(id);
                var add = record == null;
                record ??= new RecordEntity { RecordId = id, Path = PathService.PublishedPath + id, Message = "init", State = RecordState.None };
                // An existing record whose stage and status are unchanged is not saved again.
                if (!add && record.State == state && record.Status == status) continue;
                // StateChanged is only ever set here, never cleared.
                record.StateChanged = record.StateChanged || record.State != state;
                record.State = state;
                record.Status = status;
                var stage = Array.IndexOf(Stages, state);
                // For Archived (index 2) with Fail: Ended and Recorded are Done, Archived is Fail,
                // and Sanity, Processed and Published are Wait.
                StateStatus Step(int i) => i < stage ? StateStatus.Done : i == stage ? status : StateStatus.Wait;
                (record.Ended, record.Recorded, record.Archived, record.Sanity, record.Processed, record.Published) = (Step(0), Step(1), Step(2), Step(3), Step(4), Step(5));
                record.RawDeleted = !Directory.Exists(PathService.RawPath + id);
                record.PublishedDeleted = !Directory.Exists(PathService.PublishedPath + id);
                Events(record);
                if (add) Db.RecordAdd(record); else await Db.RecordSave(record);
            }
        }

        /// <summary>Meeting id, name, breakout flag and BBB version from the recording's raw events.xml.</summary>
        private void Events(RecordEntity record)
        {
            var file = PathService.FixPath(PathService.RawPath + record.RecordId + "/events.xml");
            // Meeting details are read only once: a record that already has a MeetingId, or has no
            // events.xml, is left as is.
            if (!string.IsNullOrEmpty(record.MeetingId) || !File.Exists(file)) return;
            try
            {
                var root = XDocument.Load(file).Element("recording");
                var meeting = root.Element("meeting");
                // A missing attribute casts to null, so breakout falls back to false; a missing
                // element throws and is logged below.
                record.BbbVersion = (string)root.Attribute("bbb_version");
                record.MeetingId = (string)meeting.Attribute("externalId");
                record.Name = (string)meeting.Attribute("name");
                record.Breakout = (bool?)meeting.Attribute("breakout") ?? false;
            }
            catch (Exception e)
            {
                Logger.LogError(e, "scan.events.error: " + file);
            }
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            await Task.Delay(5000, stoppingToken);
            while (!stoppingToken.IsCancellationRequested)
            {
                // A failing run is logged, and the loop waits for the next interval instead of
                // ending.
                try { await RunAsync(); }
                catch (Exception e) { Logger.LogError(e, "scan.service.error"); }
                // ScanInterval is in seconds: 3600 waits 3600000 ms.
                await Task.Delay(Settings.ScanInterval * 1000, stoppingToken);
            }
        }
    }
}
