/*
 * Wraps one MongoDB database for a meeting server and exposes its collections as typed properties.
 * Each property resolves through Db, which creates the client and database from Settings on first
 * use and then reuses them. Higher-level operations cover several areas: a single-entry server
 * document and a single current metric snapshot, a growing metric history that can be archived to
 * daily JSON files, record state statistics and paged lists, and meeting views enriched with
 * per-meeting counts. Methods returning ApiData, ApiList or ApiResponse catch exceptions and
 * report them through SetError instead of rethrowing. The metric methods fill a MetricEntity
 * passed in by the caller.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Text.Json;
using System.Threading.Tasks;

namespace Velvidor.Bbb.Entity
{
    public class BbbDatabase
    {

        private IMapper Mapper;
        /// <summary>
        /// Supplies Connection for the trace line and the client, and Database for the database
        /// name.
        /// </summary>
        private MongoSettings Settings;

        public BbbDatabase(IMapper mapper, MongoSettings settings)
        {
            // MongoUrl.Create parses the connection string, so a malformed one throws here at
            // construction rather than on the first query. Only the server part is traced.
            Trace.WriteLine("Mongo:" + MongoUrl.Create(settings.Connection).Server);
            Mapper = mapper;
            Settings = settings;
        }

        /// <summary>
        /// The Server collection is always emptied. With all set, the two metric collections and
        /// the Record collection are emptied too. Meeting, user and other live collections are
        /// never touched here.
        /// </summary>
        public async Task CleanUp(bool all = false)
        {

            await Server.DeleteManyAsync(Builders<ServerEntity>.Filter.Empty);
            if (all)
            {
                await ServerMetric.DeleteManyAsync(Builders<MetricEntity>.Filter.Empty);
                await Metrics.DeleteManyAsync(Builders<MetricEntity>.Filter.Empty);
                await Records.DeleteManyAsync(Builders<RecordEntity>.Filter.Empty);
            }
        }



        #region SERVER ( Info, Stats))


        /// <summary>
        /// Both stay null until the Client and Db getters first run, and those getters then cache
        /// them here.
        /// </summary>
        protected IMongoClient _client;
        protected IMongoDatabase db;
        
    /// <summary>
    /// Each collection property calls GetCollection through Db on every access. Whichever property
    /// is used first triggers creation of the client and database.
    /// </summary>
    public IMongoCollection<ServerEntity> Server => Db.GetCollection<ServerEntity>("Server");
      
       
        /// <summary>
        /// Returns the first document whose ServerId matches, or null when there is none.
        /// </summary>
        public async Task<ServerEntity> ServerFind(string ServerId)
        {
            return (await Server.FindAsync(t => t.ServerId == ServerId)).FirstOrDefault();
        }

        /// <summary>
        /// Inserts synchronously and returns the same instance, typed as ServerInfo.
        /// </summary>
        public ServerInfo ServerAdd(ServerEntity info)
        {
            Server.InsertOne(info);
            return info;
        }


        /// <summary>
        /// Reuses the Id of the first stored server document whatever its ServerId, so this
        /// collection is treated as holding a single server entry. The replace matches on that Id
        /// and, with the driver's default options, returns the document as it was before
        /// replacement.
        /// </summary>
        public async Task<ServerEntity> ServerSave(ServerEntity info)
        {
            var m = await Server.AsQueryable().FirstOrDefaultAsync();
            if (m != null)
            {

                info.Id = m.Id;
                return await Server.FindOneAndReplaceAsync(t => t.Id == info.Id, info);

            }

            info.Id = ObjectId.GenerateNewId().ToString();
            await Server.InsertOneAsync(info);
            // The insert path returns the new instance. The replace path above returns the
            // document as it was before replacement.
            return info;
        }

        /// <summary>
        /// Both collections hold MetricEntity. ServerMetric holds the one current snapshot kept by
        /// ServerMetricUpdate, while Metrics is the history appended by MetricAdd and archived by
        /// MetricsArchive.
        /// </summary>
        public IMongoCollection<MetricEntity> ServerMetric => Db.GetCollection<MetricEntity>("ServerMetric");
        public IMongoCollection<MetricEntity> Metrics => Db.GetCollection<MetricEntity>("Metrics");

        public async Task<List<MetricEntity>> MetricList()
        {
            // Loads the whole Metrics history into memory with no filter or ordering.
            return await Metrics.AsQueryable().ToListAsync();
        }

        public async Task MetricsClean()
        {
            await ServerMetric.DeleteManyAsync(Builders<MetricEntity>.Filter.Empty);
            await Metrics.DeleteManyAsync(Builders<MetricEntity>.Filter.Empty);
        }

        /// <summary>
        /// A fresh Guid string becomes MetricId so that MetricSave can later find this document by
        /// it. MetricSaved is set before the insert, so the stored copy has it true. A failure is
        /// not rethrown; it is only recorded on the passed object as MetricSaved false plus a
        /// message.
        /// </summary>
        public async Task MetricAdd(MetricEntity metric)
        {
            try
            {
                metric.MetricId = Guid.NewGuid().ToString();
                metric.MetricSaved = true;
                await Metrics.InsertOneAsync(metric);
            }
            catch (Exception e)
            {
                metric.MetricSaved = false;
                metric.MetricMessage = "Error : " + e.Message;
            }

        }
        /// <summary>
        /// Matches on MetricId. With the driver's default options, a MetricId that matches nothing
        /// replaces nothing and raises no error, so MetricSaved remains true.
        /// </summary>
        public async Task MetricSave(MetricEntity metric)
        {
            try
            {
                metric.MetricSaved = true;
                await Metrics.FindOneAndReplaceAsync(t => t.MetricId == metric.MetricId, metric);
            }
            catch (Exception e)
            {
                metric.MetricSaved = false;
                metric.MetricMessage = "Error : " + e.Message;
            }

        }

        /// <summary>
        /// Same single-document pattern as ServerSave: the Id of the first stored metric is copied,
        /// then the replace matches on that Id. An empty collection gets a new ObjectId and an
        /// insert.
        /// </summary>
        public async Task ServerMetricUpdate(MetricEntity metric)
        {

            var m = await ServerMetric.AsQueryable().FirstOrDefaultAsync();
            if (m != null)
            {

                metric.Id = m.Id;
                await ServerMetric.FindOneAndReplaceAsync(t => t.Id == metric.Id, metric);

            }
            else
            {
                // Here Id takes an ObjectId value directly, whereas ServerSave stores the string
                // form of one.
                metric.Id = ObjectId.GenerateNewId();
                await ServerMetric.InsertOneAsync(metric);
            }

        }

        public async Task MetricMeetings(MetricEntity metric)
        {
            // Counts span all meetings. MeetingCount covers meetings not marked ended, and the
            // user counts include only users whose ConnectionStatus is "online". ParticipantCount
            // has no role filter, so with 2 online moderators and 5 online viewers it is at least
            // 7. Each long count is cast to int.
            metric.MeetingCount = (int)Meetings.CountDocuments(Builders<MeetingEntity>.Filter.Where(o => o.MeetingEnded == false));
            metric.ModeratorCount = (int)Users.CountDocuments(Builders<UserEntity>.Filter.Where(o => o.Role == "MODERATOR" && o.ConnectionStatus == "online"));
            metric.ViewerCount = (int)Users.CountDocuments(Builders<UserEntity>.Filter.Where(o => o.Role == "VIEWER" && o.ConnectionStatus == "online"));
            metric.ParticipantCount = (int)Users.CountDocuments(Builders<UserEntity>.Filter.Where(o => o.ConnectionStatus == "online"));
            // Unlike the other counts, this one counts only video streams that join to a stored
            // meeting; see VideoCount.
            metric.VideoCount = VideoCount();
            // These five counts take every document in their collection, whether or not its
            // meeting has ended.
            metric.ScreenCount = (int)Screenshares.CountDocuments(Builders<ScreenshareEntity>.Filter.Empty);
            metric.VoiceCount = (int)VoiceUsers.CountDocuments(Builders<VoiceUsersEntity>.Filter.Empty);
            metric.PresentationCount = (int)Presentations.CountDocuments(Builders<PresentationEntity>.Filter.Empty);
            metric.PollCount = (int)Polls.CountDocuments(Builders<PollsEntity>.Filter.Empty);
            metric.MessageCount=(int) GroupChatMsgs.CountDocuments(Builders<GroupChatMsgEntity>.Filter.Empty);
            await Task.CompletedTask;
        }
        public async Task MetricRecording(MetricEntity metric)
        {

            // Only State and Status are fetched, for every record in one query. All the counts
            // below are then done in memory over that list.
            var result = Records.AsQueryable().Select(t => new { t.State, t.Status }).ToList();
            metric.RecordTotal = result.Count();
            // RecordEnded is the number of records in the Raw state.
            metric.RecordEnded = result.Count(t => t.State == RecordState.Raw);
            metric.RecordRecorded = result.Count(t => t.State == RecordState.Recording);
            metric.RecordArchived = result.Count(t => t.State == RecordState.Archived);
            metric.RecordSanity = result.Count(t => t.State == RecordState.Sanity);
            // RecordProcessing counts only the Processed records still running (status Process),
            // while RecordProcessed counts every Processed record whatever its status. For example, 3 running and 2
            // done give 3 and 5. The same applies to the publishing pair.
            metric.RecordProcessing = result.Count(t => t.State == RecordState.Processed && t.Status == StateStatus.Process);
            metric.RecordProcessed = result.Count(t => t.State == RecordState.Processed);
            metric.RecordPublishing=result.Count(t => t.State == RecordState.Published && t.Status == StateStatus.Process);
            metric.RecordPublished = result.Count(t => t.State == RecordState.Published);
            metric.RecordUnpublished = result.Count(t => t.State == RecordState.Unpublished);
            metric.RecordDeleted = result.Count(t => t.State == RecordState.Deleted);

            await Task.CompletedTask;
        }

        /// <summary>
        /// The file name is built by plain concatenation, so path must end with a directory
        /// separator. Without one, for example "arch", files land beside the directory as "arch"
        /// followed by the day and ".json".
        /// </summary>
        public async Task MetricsArchive(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // DateTime.Today is local midnight, so every metric from an earlier day is archived
            // and today's stay in the collection.
            var date = DateTime.Today;
            var result = Metrics.AsQueryable().Where(t => t.MetricDate < date).ToList();
            if (result.Count > 0)
            {
                // One entry per distinct calendar day among the metrics read.
                var days = result.GroupBy(t => t.MetricDate.Date).Select(t => t.Key).ToList();
                foreach (var day in days)
                {
                    var fname = path + day.ToString("yyyy_MM_dd") + ".json";
                    // Each day's metrics are serialized as one JSON array. File.WriteAllText
                    // replaces any existing file with that day's name.
                    var data = JsonSerializer.Serialize(result.Where(t => t.MetricDate.Date == day.Date));

                    File.WriteAllText(fname, data);
                }
                // The delete uses the same cutoff as the read and runs only after all files are
                // written. A failed write therefore throws before anything is deleted.
                Metrics.DeleteMany(Builders<MetricEntity>.Filter.Lt(t => t.MetricDate, date));
            }

            await Task.CompletedTask;

        }

        #endregion

        #region RERCORDS
        public  IMongoCollection<RecordEntity> Records => Db.GetCollection<RecordEntity>("Record");

        public async Task<ApiData<RecordingStats>> RecordingStats()
        {
            ApiData<RecordingStats> res = new("recording.stats");
            try
            {
                res.Data = new RecordingStats();
                // Groups in memory by State, so a state with no records gets no entry. For
                // example, 4 Processed records with 1 Fail and 3 Done give State Processed, Total
                // 4, Fail 1 and Done 3.
                var result = Records.AsQueryable().Select(t => new { t.State, t.Status }).ToList();
                res.Data.States = result.GroupBy(g => new { g.State }).Select(s => new StateStats
                {
                    State = s.Key.State,
                    Total = s.Count(),
                    Wait = s.Count(g => g.Status == StateStatus.Wait),
                    NoRecord = s.Count(g => g.Status == StateStatus.NoRecord),
                    Process = s.Count(g => g.Status == StateStatus.Process),
                    Fail = s.Count(g => g.Status == StateStatus.Fail),
                    Done = s.Count(g => g.Status == StateStatus.Done)
                }).ToList();

                // Total comes from a separate server-side count rather than from the list above.
                res.Data.Total = (int)Records.CountDocuments(Builders<RecordEntity>.Filter.Empty);
          
                res.SetSuccess();
                await Task.CompletedTask;
            }
            catch (Exception e)
            {
                res.SetError(e);

            }

            return res;
        }

        public async Task<ApiList<RecordStateView>> RecordStates(RecordState state)
        {
            ApiList<RecordStateView> response = new("recording.states");
            try
            {
                // Projects to RecordStateView first. The State filter below then applies to the
                // projected field and is still translated into the server query.
                var r = Records.AsQueryable().Select(t => new RecordStateView
                {
                    MeetingId = t.MeetingId,
                    RecordId = t.RecordId,
                    Name = t.Name,
                    State = t.State,
                    Status = t.Status
                });

                // None acts as "all states" and applies no filter.
                if (state != RecordState.None)
                {
                    r = r.Where(t => t.State == state);
                }

                // Count and ToList each run their own query against the collection.
                response.Total = r.Count();
                response.Data = r.ToList();
                response.SetSuccess();

                await Task.CompletedTask;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }
            return response;
        }


        public async Task<ApiList<Record>> RecordList(RecordState state = RecordState.None, int page = 1, int size = 10)
        {
            ApiList<Record> response = new("records.list")
            {
                Page = page,
                Size = size
            };
            try
            {
                var r = Records.AsQueryable().Select(r => r);
                if (state != RecordState.None)
                {
                    r = r.Where(t => t.State == state);
                }
                response.Total = r.Count();
                // Page is 1-based. For page 3 and size 10 this skips 20 and takes 10, and a page
                // of 0 or below acts as page 1. No sort is applied, so page contents follow the
                // server's natural order.
                var l = r.Skip(Math.Max(page - 1, 0) * Math.Max(size, 0)).Take(size).ToList();
                var o = Mapper.Map<List<Record>>(l);

                response.Data = o;
                response.SetSuccess();

                await Task.CompletedTask;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }
            return response;
        }

        public async Task<ApiList<Record>> RecordChanged()
        {
            ApiList<Record> response = new("records.changed");
            try
            {
                // Returns every record flagged StateChanged, then clears the flag below so a
                // change is reported only once.
                var query = Records.AsQueryable().Where(r => r.StateChanged);

                response.Total = query.Count();
                var l = query.ToList();
                var o = Mapper.Map<List<Record>>(l);

                response.Data = o;
                response.SetSuccess();
                try
                {

                    // The reset runs as a single UpdateMany over all documents still flagged, not
                    // over the specific records just read.
                    var filter = Builders<RecordEntity>.Filter.Eq(p => p.StateChanged, true);
                    var update = Builders<RecordEntity>.Update.Set(p => p.StateChanged, false);

                    var updates = new List<WriteModel<RecordEntity>>();
                    updates.Add(new UpdateManyModel<RecordEntity>(filter, update));

                    await Records.BulkWriteAsync(updates);


                }
                catch (Exception e)
                {
                    // If the reset fails, the response is marked as an error but still carries the
                    // records already loaded into Data.
                    response.SetError(e);
                }

                await Task.CompletedTask;

            }
            catch (Exception e)
            {
                response.SetError(e);
            }
            return response;
        }

        /// <summary>
        /// With None every record is deleted; otherwise only records in the given state are
        /// deleted.
        /// </summary>
        public async Task<ApiResponse> RecordClean(RecordState state = RecordState.None)
        {
            ApiResponse response = new("records.clean");
            try
            {

                await Records.DeleteManyAsync(t => state == RecordState.None || t.State == state);

            }
            catch (Exception e)
            {
                response.SetError(e);
            }
            return response;
        }

        /// <summary>
        /// A missing record gives a warning rather than an error, and Data is left unset.
        /// </summary>
        public async Task<ApiData<Record>> RecordDetails(string RecordId)
        {
            ApiData<Record> response = new("record.details");
            try
            {
                var r = Records.AsQueryable().Where(r => r.RecordId == RecordId).FirstOrDefault();
                if (r != null)
                {
                    response.Data = await Task.FromResult(Mapper.Map<Record>(r));
                    response.SetSuccess();
                }
                else
                {
                    response.SetWarning("record not found");
                }


                await Task.CompletedTask;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }
            return response;
        }
        /// <summary>
        /// Returns null when no record has this RecordId.
        /// </summary>
        public async Task<RecordEntity> RecordFind(string RecordId)
        {
            return (await Records.FindAsync(t => t.RecordId == RecordId)).FirstOrDefault();
        }
        public RecordEntity RecordAdd(RecordEntity rec)
        {

            Records.InsertOne(rec);
            return rec;
        }

        public async Task<RecordEntity> RecordSave(RecordEntity r)
        {
            // Replaces by RecordId. With default driver options it returns the previous document,
            // or null when none matched, and nothing is inserted.
            return await Records.FindOneAndReplaceAsync(t => t.RecordId == r.RecordId, r);
        }
        #endregion

        #region MEETINGS
        public IMongoCollection<MeetingEntity> Meetings => Db.GetCollection<MeetingEntity>("meetings");


        public async Task<ApiList<Meeting>> MeetingList()
        {

            ApiList<Meeting> response = new("meeting.list");
            try
            {
                // Ended meetings are included, and Total counts them all. LoadMeeting then runs
                // its count queries once per meeting.
                var data = Meetings.AsQueryable().ToList();
                response.Total = data.Count;
                response.Data = Mapper.Map<List<Meeting>>(data);
                foreach (var m in response.Data)
                {
                    LoadMeeting(m);
                }
                response.SetSuccess();
                await Task.CompletedTask;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }
            return response;
        }

        public async Task<ApiList<MeetingDetails>> MeetingListDetails()
        {
            

            ApiList<MeetingDetails> response = new("meeting.listdetails");
            try
            {
                // ProjectTo builds the projection from the AutoMapper configuration so it runs in
                // the query. Total is not set here, unlike in MeetingList.
                response.Data = Meetings.AsQueryable().ProjectTo<MeetingDetails>(Mapper.ConfigurationProvider).ToList();
                foreach (var d in response.Data)
                {
                    LoadDetails(d);
                }
                response.SetSuccess();
                await Task.CompletedTask;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }
            return response;
        }





        /// <summary>
        /// Returns null when no meeting has this MeetingId. Counts and details are loaded only for
        /// a found meeting.
        /// </summary>
        public async Task<MeetingDetails> MeetingDetails(string MeetingId)
        {
            var m = Meetings.AsQueryable().Where(t => t.MeetingId == MeetingId).ProjectTo<MeetingDetails>(Mapper.ConfigurationProvider).FirstOrDefault();
            if (m != null)
            {
                LoadDetails(m);
            }
            return await Task.FromResult(m);
        }

         public async Task<MeetingDetails> MeetingExternal(string ExternalId)
        {
            // Matches on the nested MeetingProp.ExtId instead of MeetingId.
            var m = Meetings.AsQueryable().Where(t => t.MeetingProp.ExtId == ExternalId).ProjectTo<MeetingDetails>(Mapper.ConfigurationProvider).FirstOrDefault();
            if (m != null)
            {
                LoadDetails(m);
            }
            return await Task.FromResult(m);
        }

        public async Task<bool> MeetingIsRunning(string MeetingId)
        {
            var m = await Meetings.Find(Builders<MeetingEntity>.Filter.Where(o => o.MeetingId == MeetingId)).FirstOrDefaultAsync();
            // False both when no meeting exists and when the meeting is marked ended.
            return m != null && !m.MeetingEnded;
        }


        public void LoadMeeting(MeetingView m, RecordMeetingsEntity record = null)
        {

            // All counts here are scoped to one meeting. Role and status match the exact strings
            // "MODERATOR", "VIEWER" and "online".
            var rm = (int)Users.CountDocuments(Builders<UserEntity>.Filter.Where(o => o.MeetingId == m.MeetingId && o.Role == "MODERATOR" && o.ConnectionStatus == "online"));
            m.ModeratorsCount = rm;
            m.ListenerCount = (int)Users.CountDocuments(Builders<UserEntity>.Filter.Where(o => o.MeetingId == m.MeetingId && o.Role == "VIEWER" && o.ConnectionStatus == "online"));
            m.ParticipantCount = (int)Users.CountDocuments(Builders<UserEntity>.Filter.Where(o => o.MeetingId == m.MeetingId && o.ConnectionStatus == "online"));
            // Counts streams by MeetingId directly, without the join used by VideoCount.
            m.VideoCount = (int)VideoStreams.CountDocuments(Builders<VideoStreamEntity>.Filter.Where(t => t.MeetingId == m.MeetingId));
            m.ScreenCount = (int)Screenshares.CountDocuments(Builders<ScreenshareEntity>.Filter.Where(t => t.MeetingId == m.MeetingId));
            m.VoiceCount = (int)VoiceUsers.CountDocuments(Builders<VoiceUsersEntity>.Filter.Where(t => t.MeetingId == m.MeetingId));
            m.PresentationCount = (int)Presentations.CountDocuments(Builders<PresentationEntity>.Filter.Where(t => t.MeetingId == m.MeetingId));
            m.PollCount = (int)Polls.CountDocuments(Builders<PollsEntity>.Filter.Where(t => t.MeetingId == m.MeetingId));
            m.MessageCount = (int)GroupChatMsgs.CountDocuments(Builders<GroupChatMsgEntity>.Filter.Where(t => t.MeetingId == m.MeetingId));
            // True only while at least one user of the meeting is online, not if someone joined
            // earlier and has since left.
            m.HasUserJoined = m.ParticipantCount > 0;
        }
        public void LoadDetails(MeetingDetails m)
        {
            LoadMeeting(m);
            // Takes the first record-meetings document for the meeting. Recording is set only when
            // one exists.
            var rec = MeetingRecords.AsQueryable().Where(t => t.MeetingId == m.MeetingId).FirstOrDefault();
            if (rec != null)
            {
                m.Recording = rec.Record;
            }
            // Mapping runs even when rec is null. By AutoMapper's default, RecordingProps is then
            // null.
            m.RecordingProps = Mapper.Map<MeetingRecording>(rec);
            // Attendees include every user stored with this MeetingId whatever their connection
            // status, unlike the online-only counts above.
            m.Attendees = Users.AsQueryable().Where(t => t.MeetingId == m.MeetingId).Select(t => new Attendee
            {
                FullName = t.Name,
                UserId = t.UserId,
                Role = t.Role,
                ClientType = t.clientType,
                MeetingId = t.MeetingId,
                IsGuest = t.Guest,
                IsPresenter = t.Presenter,
                HasVideo = t.HasVideo,
                IsListeningOnly = t.IsListeningOnly
            }).ToList();
        }
        protected int VideoCount()
        {
            // Join yields one row per matching stream and meeting pair. Streams whose MeetingId
            // has no meeting document are dropped, and a stream matching two meeting documents
            // counts twice. The Ids are fetched and then counted in memory.
            var m = VideoStreams.AsQueryable().Join(Meetings.AsQueryable(), s => s.MeetingId, m => m.MeetingId, (s, m) => s.Id).ToList().Count();

            return m;
        }

        #endregion

        #region  USERS

        public IMongoCollection<UserEntity> Users => Db.GetCollection<UserEntity>("users");
        #endregion

        #region VIDEO STREAMS

        public IMongoCollection<VideoStreamEntity> VideoStreams => Db.GetCollection<VideoStreamEntity>("video-streams");
        #endregion

        #region GROUP CHAT

        public IMongoCollection<GroupChatEntity> GroupChats => Db.GetCollection<GroupChatEntity>("group-chat");
        #endregion

        #region SCREEN SHARE
        public IMongoCollection<ScreenshareEntity> Screenshares => Db.GetCollection<ScreenshareEntity>("screenshare");
        #endregion

        #region VOICE USERS
        public IMongoCollection<VoiceUsersEntity> VoiceUsers => Db.GetCollection<VoiceUsersEntity>("voiceUsers");
        #endregion

        #region PRESENTATIONS
        public IMongoCollection<PresentationEntity> Presentations => Db.GetCollection<PresentationEntity>("presentations");
        #endregion

        #region POLLS
        public IMongoCollection<PollsEntity> Polls => Db.GetCollection<PollsEntity>("polls");
        #endregion

        #region GROUP CHAT MESSAGES
        public IMongoCollection<GroupChatMsgEntity> GroupChatMsgs => Db.GetCollection<GroupChatMsgEntity>("group-chat-msg");
        #endregion

        #region RECORD MEETINGS

        public IMongoCollection<RecordMeetingsEntity> MeetingRecords => Db.GetCollection<RecordMeetingsEntity>("record-meetings");

        #endregion



        public IMongoClient Client
        {
            get
            {

                // Created from Settings.Connection on first access and reused for every later
                // call.
                if (_client == null)
                {
                    _client = new MongoClient(Settings.Connection);

                }
                return _client;
            }
        }



        public IMongoDatabase Db
        {

            get
            {
                // Opened by name from Settings.Database through Client, and cached like the
                // client.
                if (db == null)
                {

                    db = Client.GetDatabase(Settings.Database);
                }
                return db;
            }
        }
    }
}
