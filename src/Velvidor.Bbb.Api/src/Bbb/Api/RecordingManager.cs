/*
 * Keeps a JSON catalogue of published BigBlueButton recordings and builds a "velvidor" working
 * folder inside each one, holding copies of its events file and logs, a participant summary and
 * its metadata. ScanPublished loads the catalogue, finds or adds a RecordData for each subfolder
 * of the published folder, and runs Update on it; Update runs each step whose flag on the record
 * is still false. The catalogue is saved once, after every folder has been visited. Data is shared
 * by all calls and is read from disk only while it is still null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using Velvidor.Bbb.Models;

namespace Velvidor.Bbb.Api
{
    public class RecordingManager
    {
        public bool Windows { get; set; }
        public string BbbPath { get; set; }
        public string FilePath { get; set; }
        public string PublishedPath { get; set; }
        public string RawPath { get; set; }
        public string LogPath { get; set; }
        
        public RecordingData Data { get; set; }
        public Microsoft.Extensions.Logging.ILogger Logger;

        public RecordingManager(ApiSettings settings, Microsoft.Extensions.Logging.ILogger logger)
        {
            Windows = settings.Windows;
            // Both "bigbluebutton" and "log" entries must exist in settings.Paths: if one is
            // missing, FirstOrDefault returns null and reading .Path throws.
            BbbPath = settings.Paths.FirstOrDefault(t => t.Name == "bigbluebutton").Path;
            LogPath = settings.Paths.FirstOrDefault(t => t.Name == "log").Path;
            Logger = logger;

            // PathFind just appends to BbbPath, e.g. "/var/bigbluebutton" gives
            // "/var/bigbluebutton/published/presentation/", and on Windows "C:\bbb" gives
            // "C:\bbb\published\presentation\".
            PublishedPath = PathFind("bigbluebutton", "/published/presentation/");
            RawPath = PathFind("bigbluebutton", "/recording/raw/");


        }


        /// <summary>
        /// The catalogue file is read at most once per instance. Once Data is set, later calls keep
        /// the in-memory records even if recording.json changes on disk.
        /// </summary>
        public void Load()
        {
            if (Data == null)
            {
                // The empty catalogue is kept when recording.json does not exist yet, so a first
                // scan starts with no records.
                Data = new RecordingData() { CreatedDate = DateTime.Now, Records = new List<RecordData>() };
                string file = PathFind("bigbluebutton", "/recording.json");

                if (File.Exists(file))
                {
                    string json = File.ReadAllText(file);
                    Data = JsonSerializer.Deserialize<RecordingData>(json);
                }
            }

        }

        /// <summary>
        /// Overwrites recording.json with the whole in-memory catalogue.
        /// </summary>
        public void Save()
        {
            string file = PathFind("bigbluebutton", "/recording.json");
            string json = JsonSerializer.Serialize(Data);
            File.WriteAllText(file, json, Encoding.UTF8);

        }

        private string PathFind(string name, string dir)
        {
            string path = BbbPath + dir;
            if (Windows) { path = path.Replace("/", "\\"); }
            return path;

        }

        private string FixPath(string path)
        {
            // Doubled backslashes from joining a path that already ends in a separator with
            // "/velvidor/" are collapsed into one.
            if (Windows) { return path.Replace("/", "\\").Replace("\\\\", "\\"); }
            else
            {
                // On Unix a doubled "/" from joining paths is left in place, and the file system
                // reads it as one separator.
                return path.Replace("\\", "/");
            }
        }
        /// <summary>
        /// Each subfolder name is taken as a record id. With clean set, every record's working
        /// folder is rebuilt from scratch.
        /// </summary>
        public async Task ScanPublished(bool clean = false)
        {
            Load();
            var dir = new DirectoryInfo(PublishedPath);
            if (dir.Exists)
            {
                foreach (var rdir in dir.GetDirectories())
                {
                    try
                    {
                        string RecordId = rdir.Name;
                        var record = Data.Records.FirstOrDefault(t => t.RecordId == RecordId);
                        if (record == null)
                        {
                            // A folder not yet in the catalogue becomes a record in the Published
                            // state. Its Path ends with a separator, which Meta depends on when it
                            // appends "metadata.xml".
                            record = new RecordData()
                            {
                                RecordId = RecordId,
                                Path = rdir.FullName + (Windows ? "\\" : "/"),
                                State = "Published",
                                Recorded = true,
                                Archived = true,
                                Sanity = true,
                                Processed = true,
                                Published = true,
                                Message = "init"
                            };
                            Data.Records.Add(record);
                        }

                        await Update(record, clean);


                    }
                    catch (Exception exp)
                    {
                        // A failure on one recording is logged and the loop goes on, so one broken
                        // folder does not stop the rest of the scan.
                        Logger.LogError(exp,$"Error Record Update --> {rdir.FullName} ");
                    }

                }

                // Saved only after the loop, so flags set by Update on every record are written
                // together.
                Save();
            }
            else
            {
                // This message is only set in memory; Save is not called on this branch.
                Data.Message = "Published folder not found !";
            }
        }

        /// <summary>
        /// The order of the steps matters: the working folder must exist before anything is copied
        /// into it, and Events reads the events.xml copy, so it runs only after EventsCopy has
        /// succeeded.
        /// </summary>
        public async Task Update(RecordData record, bool clean = false)
        {

            //1-) /velvidor klasorunu duzenle
            string toltekpath = FixPath(record.Path + "/velvidor/");
            // With clean set, the working folder is rebuilt and the step flags on the record are
            // cleared, so every step runs again.
            if (clean)
            {
                if (Directory.Exists(toltekpath))
                {
                    Directory.Delete(toltekpath, true);
                }
                // Clearing these four flags makes each step below run again on this call.
                record.EventsCopy = record.LogsCopy = record.EventsCheck = record.MetaCheck = false;
            }

            if (!Directory.Exists(toltekpath))
            {
                Directory.CreateDirectory(toltekpath);
            }

            //2-)events.csv nin kopyalanmasi
            if (!record.EventsCopy)
            {
                EventsCopy(record);
            }


            //3-)loglarin kopyalanmasi
            if (!record.LogsCopy)
            {
                LogsCopy(record);
            }

            //4-) events.xml de participant listesinin cikarilmasi;
            if (!record.EventsCheck && record.EventsCopy)
            {
                Events(record);
            }


            //5-) metadata.xml bilgilerinin velvidor folder a yazilmasi
            if (!record.MetaCheck)
            {
                Meta(record);
            }


            // Every step is synchronous; the await only lets the method keep its Task signature.
            await Task.CompletedTask;

        }

        /// <summary>
        /// An existing copy is trusted and not copied again. If the raw events.xml is missing, the
        /// flag stays false and the message is set, so the next scan tries again.
        /// </summary>
        public void EventsCopy(RecordData record)
        {
            string eventPath = FixPath(record.Path + "/velvidor/events.xml");
            if (!File.Exists(eventPath))
            {
                Logger.LogInformation("Start copy events file : " + record.RecordId);
                string path = PathFind("bigbluebutton", "/recording/raw/" + record.RecordId + "/events.xml");

                if (File.Exists(path))
                {
                    File.Copy(path, eventPath, true);
                    Logger.LogInformation("End copy events file : " + record.RecordId);
                    record.EventsCopy = true;
                }
                else
                {
                    record.EventsCopy = false;
                    record.Message = "Events file not found";
                }
            }
            else
            {
                Logger.LogInformation("Events already transfered : " + record.RecordId);
                record.EventsCopy = true;
            }


        }

        /// <summary>
        /// The archive log is looked up directly under LogPath, while process and publish logs are
        /// looked up under "/presentation". For LogPath "/var/log/bbb" and id "abc" this gives
        /// "/var/log/bbb/archive-abc.log" and "/var/log/bbb/presentation/process-abc.log". The flag
        /// is set even when no log was found, so missing logs are not retried until a clean run.
        /// </summary>
        public void LogsCopy(RecordData record)
        {
            LogCopy(record, "archive", "");
            LogCopy(record, "process");
            LogCopy(record, "publish");
            record.LogsCopy = true;


        }

        public void Events(RecordData record)
        {

            string path = FixPath(record.Path + "/velvidor/events.xml");
            // Each event must have timestampUTC and date elements; if one is missing, Value on
            // null throws. The parsed date element is what pairs joins with leaves.
            var items = EventsXml(path, "ParticipantJoinEvent", "ParticipantLeftEvent", "EndAndKickAllEvent")
                .Select(e => new
                {
                    module = e.Attribute("module").Value,
                    Event = e.Attribute("eventname").Value,
                    Timestamp = e.Attribute("timestamp") == null ? null : (DateTime?)DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(e.Attribute("timestamp").Value)).LocalDateTime,
                    Key = e.Element("participant") == null ? null : e.Element("participant").Value,
                    Name = e.Element("name") == null ? null : e.Element("name").Value,
                    Role = e.Element("role") == null ? null : e.Element("role").Value,
                    ExternalId = e.Element("externalUserId") == null ? null : e.Element("externalUserId").Value,
                    UserId = e.Element("userId") == null ? null : e.Element("userId").Value,
                    TimestampUTC = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(e.Element("timestampUTC").Value)).LocalDateTime,
                    Date = DateTime.Parse(e.Element("date").Value),
                    Reason = e.Element("reason") == null ? null : e.Element("reason").Value,

                })
                .ToList();

            // The reason of the first end-of-meeting event becomes the record's EndType.
            var endsession = items.FirstOrDefault(t => t.Event == "EndAndKickAllEvent");
            if (endsession != null)
            {
                if (endsession.Reason != null)
                {
                    record.EndType = endsession.Reason;
                }
            }


            List<Participant> list = new List<Participant>();
            var joins = items.Where(t => t.Event == "ParticipantJoinEvent");
            foreach (var join in joins)
            {
                var person = new Participant()
                {
                    Name = join.Name,
                    UserId = join.UserId,
                    ExternalId = join.ExternalId,
                    Join = join.Date,
                    Role = join.Role,
                    Key = join.Key


                };
                // A join is paired with the earliest leave by the same UserId that comes after it.
                // For a join at 10:00:00 and a leave at 10:30:00, Duration is 1800 seconds.
                var left = items.Where(t => t.Date > join.Date && t.UserId == join.UserId && t.Event == "ParticipantLeftEvent")
                                .OrderBy(t => t.Date)
                                .FirstOrDefault();

                // With no matching leave, the end-of-meeting event closes the session. If there is
                // none, Leave and Duration are not set.
                if (left == null)
                {
                    left = endsession;
                }
                if (left != null)
                {
                    person.Leave = left.Date;
                    person.Duration = (int)(person.Leave.Value - person.Join.Value).TotalSeconds;
                }

                list.Add(person);

            }


            // Sessions are merged per ExternalId, so one user who rejoined counts once. Two
            // sessions of 600 and 300 seconds give one entry of 900. Name, role and join come from
            // the first session in file order, and Leave comes from the last one.
            var response = list.GroupBy(g => new
            {
                ExternalId = g.ExternalId

            }).Select(t => new Participant()
            {
                ExternalId = t.Key.ExternalId,
                Duration = t.Sum(s => s.Duration),
                Role = t.First().Role,
                Join = t.First().Join,
                Name = t.First().Name,
                Key = t.First().Key,
                UserId = t.First().UserId,
                Leave = t.Last().Leave
            }).ToList();

            var json = JsonSerializer.Serialize<List<Participant>>(response);
            string pathVsv = FixPath(record.Path + "/velvidor/participants.json");
            File.WriteAllText(pathVsv, json);
            record.EventsCheck = true;
            // ParticipantCount is the number of distinct ExternalId values, not the number of
            // joins.
            record.ParticipantCount = response.Count();
        }

        public void Meta(RecordData record)
        {
            // No separator is added here, so this relies on record.Path ending with one.
            string path = record.Path + "metadata.xml";
            if (File.Exists(path))
            {
                string xmldata = File.ReadAllText(path);
                var xml = XDocument.Parse(xmldata);
                var recording = xml.Element("recording");
                record.State = recording.Element("state").Value;
                try
                {
                    var time = long.Parse(recording.Element("start_time").Value);
                    // Start and end are milliseconds since the Unix epoch, read as UTC clock time.
                    // Duration is their difference in seconds.
                    record.StartDate = DateTimeOffset.FromUnixTimeMilliseconds(time).DateTime;
                    var time2 = long.Parse(recording.Element("end_time").Value);
                    record.EndDate = DateTimeOffset.FromUnixTimeMilliseconds(time2).DateTime;
                    record.Duration = (record.EndDate.Value - record.StartDate.Value).TotalSeconds;
                }
                catch (Exception exp)
                {

                }
                record.Participants = recording.Element("participants").Value.ToInt();
                record.Name = recording.Element("meeting").Attribute("name").Value;
                record.MeetingId = recording.Element("meeting").Attribute("externalId").Value;
                // The metadata map is rebuilt on each run. Two child elements of meta with the
                // same name would make Add throw.
                record.Metadata = new Dictionary<string, string>();
                foreach (var meta in recording.Element("meta").Elements())
                {
                    record.Metadata.Add(meta.Name.LocalName, meta.Value);
                }

                record.MetaCheck = true;

            }
            else
            {
                record.MetaCheck = false;
            }

            // record.json is written even when metadata.xml is missing, so it always reflects the
            // record's current flags.
            var json = JsonSerializer.Serialize<RecordData>(record);
            string jpath = FixPath(record.Path + "/velvidor/record.json");
            File.WriteAllText(jpath, json);
        }

        /// <summary>
        /// A log is copied only if the source exists and the copy does not. Its file name is added
        /// to record.Logs only when a copy is actually made, so repeated runs add no duplicates.
        /// </summary>
        public void LogCopy(RecordData record, string name, string path = "/presentation")
        {
            string fpaht = FixPath(LogPath + path + "/" + name + "-" + record.RecordId + ".log");
            if (File.Exists(fpaht))
            {
                string file = FixPath(record.Path + "/velvidor/" + name + "-" + record.RecordId + ".log");
                if (!File.Exists(file))
                {
                    File.Copy(fpaht, file);
                    record.Logs.Add(Path.GetFileName(file));
                }
            }
        }

        /// <summary>
        /// The file is loaded at once, but the filter runs only when the result is enumerated.
        /// Events with no module or eventname attribute cast to null and are skipped.
        /// </summary>
        public IEnumerable<XElement> EventsXml(string path, params string[] names)
        {
            var xml = XDocument.Load(path);
            var eventsPart =
                from e in xml.Element("recording").Elements("event")
                where
                    (string)e.Attribute("module") == "PARTICIPANT"
                    &&
                    names.Contains((string)e.Attribute("eventname"))
                select e;

            return eventsPart;
        }

        







    }
}
