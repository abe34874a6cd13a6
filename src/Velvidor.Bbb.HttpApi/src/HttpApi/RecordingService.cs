/*
 * Keeps published recordings in sync with a per-recording "velvidor" folder. StartAsync picks
 * published records whose processing flags are incomplete and passes each one to Update. Update
 * runs the steps in a fixed order: copy events.xml, build participant statistics from it, move the
 * processing logs, then read metadata.xml. Each step sets its own flag on the Record, so a later
 * run repeats only the steps that are still unfinished, and Update saves all flag changes through
 * the repository in one write.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Velvidor;
using Velvidor.Bbb.Models;
using Velvidor.DependencyInjection;
using System.IO;
using System.Text.Json;
using System.Collections.Generic;

namespace Velvidor.Bbb.HttpApi
{
    /// <summary>
    /// Services are resolved through the lazy service provider passed to the base class, so each
    /// dependency is fetched only when a property is first read.
    /// </summary>
    public class RecordingService : CynoLorervice, IRecordingService
    {
        protected ILogger Logger => ServiceProvider.LazyGetService<ILogger<RecordingService>>();
        protected IOptions<VelvidorBbbOptions> Options => ServiceProvider.LazyGetService<IOptions<VelvidorBbbOptions>>();
        protected IPathHelper PathService => ServiceProvider.LazyGetService<IPathHelper>();

        protected IRecordRepository Repository => ServiceProvider.LazyGetService<IRecordRepository>();

        public RecordingService(ILazyServiceProvider serviceProvider) : base(serviceProvider)
        {

        }

        /// <summary>
        /// When clean is true, every published record is selected and its velvidor folder is
        /// rebuilt. Otherwise a record is selected only while at least one of its four completion
        /// flags is still false.
        /// </summary>
        public async Task StartAsync(bool clean=false)
        {
            Logger.LogInformation("recording.update-all.start");
            var q = Repository.Query()
                .Where(r =>r.State==RecordState.Published &&
                     (clean || !r.EventsCopy || !r.LogsCopy || !r.MetaCheck|| !r.EventsChecked));
         
            // ToList materialises the query before the loop, so each record is updated and saved
            // while no enumeration of the query is open. The per-record try/catch logs a failure
            // and moves on to the next record.
            foreach (var record in q.ToList())
            {
                try
                {
                    // The path ends with a slash, and the later steps build their file paths by
                    // appending to it.
                    record.Path = PathService.PathFind($"/published/presentation/{record.RecordId}/");
                    if (Directory.Exists(record.Path))
                    {
                        await Update(record, clean);
                    }
                    else
                    {
                        // A missing presentation directory marks the record as deleted. It is
                        // saved only on the first detection, which avoids a write on every later
                        // run.
                        if (!record.PublishedDeleted)
                        {
                           record.PublishedDeleted=true;
                            await Repository.UpdateEntityAsync(record);
                        }
                        Logger.LogWarning("recording.update.directorynotfound:{RecordId}", record.RecordId);

                    }
                }
                catch (Exception exc)
                {
                    Logger.LogError(exc, "recording.update.error:{RecordId}", record.RecordId);
                   
                }
            }
            Logger.LogInformation("recording.update-all.end");
        }

        public async Task Update(Record record,bool clean=false)
        {
           
            Logger.LogInformation("recording.update.start:" + record.Path);
            var toltekpath  = PathService.FixPath(record.Path + "velvidor/");
            // A clean run deletes the velvidor folder and resets every flag and the log list, so
            // all of the following steps run again from scratch.
            if (clean) {
                if (Directory.Exists(toltekpath)) {
                    Directory.Delete(toltekpath,true);
                }
                record.EventsCopy= false;
                record.LogsCopy= false;
                record.Logs=new List<string>();
                record.EventsChecked=false;
                record.MetaCheck=false;
            }
            if (!Directory.Exists(toltekpath))
            {
               Directory.CreateDirectory(toltekpath);
            }
            // EventsCopy must run before Events, because Events reads the copied file and relies
            // on EventsExist being set by the copy step.
            if (!record.EventsCopy)
            {
                EventsCopy(record);
            }
            if (record.EventsExist && !record.EventsChecked)
            {
                Events(record);
            }else{
                record.EventsChecked=true;
            }
            if (!record.LogsCopy)
            {
                LogsMove(record);
            }
            // Meta runs after Events, so the ParticipantCount read from metadata.xml replaces the
            // count computed from the events.
            if (!record.MetaCheck) 
            {
                Meta(record);
            }
            // Metadata is serialised from record.Data even when Meta was skipped, so it reflects
            // whatever Data the record already held.
            record.Metadata= JsonSerializer.Serialize(record.Data);
            var res = await Repository.UpdateEntityAsync(record);
            // A failed save is logged, not thrown. The flags already set in memory are then not
            // stored, so those steps run again on the next pass.
            if (!res.IsSuccess) {
                if (res.Exception!=null) {    
                    Logger.LogError(res.Exception,"recording.update.error:{RecordId} -> {Message}",record.RecordId,res.Message);
                }else{
                    Logger.LogWarning("recording.update.warning:{RecordId} -> {Message}",record.RecordId,res.Message);
                }
                
            }
            Logger.LogInformation("recording.update.end:" + record.RecordId);
            await Task.CompletedTask;
        }

        /// <summary>
        /// The flag is set first and reset only when the copy throws. A missing source file
        /// therefore still counts as done, with EventsExist false and a message on the record.
        /// </summary>
        public void EventsCopy(Record record)
        {
            record.EventsCopy = true;
            Logger.LogInformation("recording.eventscopy.start:" + record.RecordId);
            var dest = PathService.FixPath(record.Path + "/velvidor/events.xml");
            // An existing destination file is never overwritten and is treated as a successful
            // copy.
            if (!File.Exists(dest))
            {
                
                var orig = PathService.PathFind($"/recording/raw/{record.RecordId}/events.xml");
                if (File.Exists(orig))
                {
                    try
                    {
                        File.Copy(orig, dest, true);
                        record.EventsExist = true;
                        Logger.LogInformation("recording.eventscopy.success");
                    }
                    catch (Exception e)
                    {
                        Logger.LogError(e, "recording.eventscopy.error");
                        record.EventsCopy = false;
                    }
                }
                else
                {
                    record.EventsExist = false;
                    record.Message = "Events file not found";
                    Logger.LogInformation("recording.eventscopy.notfound");
                }
            }
            else
            {
                Logger.LogInformation("EventsCopy.Exist");
                record.EventsExist=true;
            }
            Logger.LogInformation($"EventsCopy.End:{record.EventsCopy}");
        }
        /// <summary>
        /// The archive log is looked up directly under the log root, while the process and publish
        /// logs use the default "/presentation" subfolder. LogsCopy becomes true whatever each move
        /// does, so logs that fail to move are not retried unless clean is set.
        /// </summary>
        public void LogsMove(Record record)
        {
            if (record.Logs == null)
            {
                record.Logs = new List<string>();
            }
            LogMove(record, "archive", "");
            LogMove(record, "process");
            LogMove(record, "publish");
            record.LogsCopy = true;
        }
        public void Events(Record record)
        {
            // The flag is set up front and reset in the catch, so a parse failure is retried on
            // the next run. Events without a timestampUTC or date element make Parse throw and end
            // up in that catch.
            record.EventsChecked = true;
            var path = PathService.FixPath(record.Path + "/velvidor/events.xml");
            Logger.LogInformation("recording.events: {EventsPath}", path);
            if (File.Exists(path))
            {
                try
                {
                   
                    var l=EventsXml(path, "ParticipantJoinEvent", "ParticipantLeftEvent", "EndAndKickAllEvent")
                        .Select(e => new 
                         { 
                             Module= e.Attribute("module").Value,
                             Event=e.Attribute("eventname").Value,
                             Timestamp=(e.Attribute("timestamp")==null)?(DateTime?)null: DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(e.Attribute("timestamp").Value)).ToLocalTime().DateTime,
                             Participant = e.Element("participant")?.Value,
                             Name = e.Element("name")?.Value,
                             Role = e.Element("role")?.Value,
                             ExternalUserId = e.Element("externalUserId")?.Value,
                             UserId = e.Element("userId")?.Value,
                             TimeStampUtc=DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(e.Element("timestampUTC").Value)).ToLocalTime().DateTime,
                             Date=DateTime.Parse(e.Element("date").Value),
                             Reason = e.Element("reason")?.Value
                         })
                        .ToList();
                    // The end-of-meeting event provides the end reason and serves as the fallback
                    // leave time for participants who have no leave event.
                    var end = l.FirstOrDefault(t => t.Event == "EndAndKickAllEvent");
                    if (end != null && end.Reason!=null)
                    {
                            record.EndedReasonCode=end.Reason;
                    }
                    var participantsList = new List<Participant>();
                    foreach (var join in l.Where(t=>t.Event=="ParticipantJoinEvent"))
                    {

                        var participant = new Participant
                        {
                            Name = join.Name,
                            UserId = join.UserId,
                            ExternalId = join.ExternalUserId   ,
                            Join = join.Date,
                            Role=join.Role,
                            Key=join.Participant
                        };
                        // A join is paired with the earliest later ParticipantLeftEvent that has
                        // the same UserId. For example, a join at 10:00 and a leave at 10:30 give
                        // a Duration of 1800 seconds. If neither a leave nor an end event exists,
                        // Leave stays unset and no duration is computed.
                        var leave = l.Where(t=>t.Date>join.Date && t.UserId==join.UserId &&( t.Event == "ParticipantLeftEvent"))                           .OrderBy(t => t.Date).FirstOrDefault(en=>en.Date>join.Date);
                        if (leave == null) {
                                leave=end;
                            }
                        if (leave != null)
                        {
                            participant.Leave = leave.Date;
                            participant.Duration = (int)(participant.Leave.Value - participant.Join.Value).TotalSeconds;
                        }
                        participantsList.Add(participant);

                    }
                    // Sessions are merged per ExternalId: durations are summed, and Role, Join,
                    // Name, Key and UserId come from the first session while Leave comes from the
                    // last. For example, two reconnects lasting 600 and 900 seconds become one
                    // participant with a Duration of 1500.
                    var l1 = participantsList.GroupBy(g => new { g.ExternalId }).Select(t => new Participant() { ExternalId= t.Key.ExternalId, Duration = t.Sum(s => s.Duration), Role= t.First().Role, Join=t.First().Join, Name = t.First().Name, Key = t.First().Key, UserId = t.First().UserId, Leave = t.Last().Leave }).ToList();
                    var data = JsonSerializer.Serialize(l1);
                    var toltekpath = PathService.FixPath(record.Path + "/velvidor/participants.json");
                    // participants.json is written only once. Later runs recompute the count but
                    // keep the existing file.
                    if (!File.Exists(toltekpath))
                    {

                        File.WriteAllText(toltekpath, data);
                    }

                    record.ParticipantCount = l1.Count();
                    Logger.LogInformation($"recording.events.end :  {record.ParticipantCount} participants");
                    record.EventsExist=true;
                }
                catch (Exception e)
                {
                    Logger.LogError(e, "recording.events.error : {Message}", e.Message?.SubstringX(100, "..."));
                    record.EventsChecked = false;
                }
            }
            else
            {
                record.EventsExist = false;
                Logger.LogInformation("recording.events.notfound");
            }
        }
        public void Meta(Record record)
        {
            // MetaCheck is set before anything is read and is never reset. A missing or
            // unparseable metadata.xml therefore still counts as checked until a clean run.
            record.MetaCheck = true;
            Logger.LogInformation("recording.meta:{RecordId}", record.RecordId);
            try
            {
                var path = (record.Path) + "metadata.xml";
                if (File.Exists(path))
                {
                    var text = File.ReadAllText(path);
                    XDocument doc = XDocument.Parse(text);
                    XElement root = doc.Element("recording");
                    // Timestamps have their own try block, so bad start or end values leave the
                    // dates unset but still let the name, meeting id and meta values load.
                    try
                    {
                        long start = long.Parse(root.Element("start_time").Value);
                        record.StartDate = DateTimeOffset.FromUnixTimeMilliseconds(start).UtcDateTime;
                        long end = long.Parse(root.Element("end_time").Value);
                        record.EndDate = DateTimeOffset.FromUnixTimeMilliseconds(end).UtcDateTime;
                        // Times are epoch milliseconds. For example, a start of 1,000,000 and an
                        // end of 1,600,000 give 600 seconds.
                        record.DurationInSeconds = ((object)(record.EndDate.Value - record.StartDate.Value).TotalSeconds).ToInt();
                    }
                    catch (Exception e)
                    {
                        Logger.LogError(e, "recording.meta.error:{Message}", e.Message?.SubstringX(100, "..."));
                    }
                    record.ParticipantCount = root.Element("participants").Value.ToInt(0);
                    record.Name = root.Element("meeting").Attribute("name").Value;
                     
                    record.MeetingId = root.Element("meeting").Attribute("externalId").Value;
                    record.Data = new Dictionary<string, string>();
                    // Data is rebuilt from the child elements of meta. If two children share a
                    // name, Add throws, the outer catch logs the error and record.json is not
                    // written.
                    foreach (var item in root.Element("meta").Elements())
                    {
                         record.Data.Add(item.Name.LocalName, item.Value);
                    }
                    record.MetaCheck = true;
                    // The whole record, including its current flags, is serialised. The file is
                    // written only if it does not already exist.
                    var data = JsonSerializer.Serialize(record);
                    var toltekpath = PathService.FixPath(record.Path + "/velvidor/record.json");
                    if (!File.Exists(toltekpath))
                    {

                        File.WriteAllText(toltekpath, data);
                    }
                    else
                    {
        

                        Logger.LogInformation("recording.meta.exist");
                    }
                }
                else
                {
                    Logger.LogInformation("recording.meta.notfound");
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e, "recording.meta.error:{Message}", e.Message?.SubstringX(100, "..."));
            }
        }

        /// <summary>
        /// The log file is moved, not copied, so the source disappears from the log folder and only
        /// its file name is kept in record.Logs.
        /// </summary>
        public void LogMove(Record record, string name, string path = "/presentation")
        {
            Logger.LogInformation("recording.log-move:{RecordId} -- {name}", record.RecordId, name);
            var logFile = PathService.FixPath(PathService.LogPath + $"{path}/{name}-{record.RecordId}.log");
            if (File.Exists(logFile))
            {
                var dest = PathService.FixPath(record.Path + $"/velvidor/{name}-{record.RecordId}.log");
                // If the destination already exists, the source log is left in place and nothing
                // is added to Logs.
                if (!File.Exists(dest))
                {
                    try
                    {
                        File.Move(logFile, dest);
                        record.Logs.Add(Path.GetFileName(dest));
                        Logger.LogInformation("recording.log-move.success");
                    }
                    catch (Exception e)
                    {
                        Logger.LogError(e, "recording.log-move.error:{Message}", e.Message?.SubstringX(100, "..."));

                    }
                }
                else
                {
                    Logger.LogInformation("recording.log-move.exist");
                    return;
                }
            }
            else
            {
                Logger.LogInformation("recording.log-move.notfound");
            }
        }
        /// <summary>
        /// The document is loaded immediately, but the filter is deferred until enumeration. An
        /// event without a module or eventname attribute throws at that point, inside the caller's
        /// try block.
        /// </summary>
        public IEnumerable<XElement> EventsXml(string path, params string[] names)
        {
            XDocument doc = XDocument.Load(path);
            XElement root = doc.Element("recording");

            var l = root.Elements("event").Where(e => e.Attribute("module").Value == "PARTICIPANT" && names.Contains(e.Attribute("eventname").Value));
            return l;
        }

 
    }
}
