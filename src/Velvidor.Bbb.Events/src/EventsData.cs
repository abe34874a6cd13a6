/*
 * Turns a recording's XML event log into a summary of its metadata, start and end, participants
 * and their joins, polls, camera and screen shares, talk time, chat and presentation counts, plus
 * aggregate stats. Load reads the document, keeps the "recording" root in Xel, then runs the Load
 * steps in a fixed order. The order matters because later steps read what earlier ones set: joins,
 * cams and screens fall back to EndDate from LoadDates, and polls, voices and messages map user
 * ids through Participants. Every lookup goes through the two Events helpers, and each step adds
 * its own counters to Stats.
 */
namespace Velvidor.Bbb.Events
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json.Serialization;
    using System.Xml.Linq;

    public class EventsData
    {

        [JsonIgnore]
        public XDocument XDoc;

        /// <summary>
        /// The "recording" root element. Every Load step and both Events overloads read from it, so
        /// it must be set by Load before any of them run.
        /// </summary>
        [JsonIgnore]
        public XElement Xel;

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Whole seconds from StartDate to EndDate, truncated by the cast; 0 when either is
        /// missing. Example: start 10:00:00, end 10:45:30 gives 2730.
        /// </summary>
        public int Duration
        {
            get
            {
                if (this.EndDate.HasValue && this.StartDate.HasValue)
                    return (int)(this.EndDate.Value - this.StartDate.Value).TotalSeconds;
                return 0;
            }
        }

        /// <summary>
        /// The "reason" text of the first EndAndKickAllEvent; null when there is none.
        /// </summary>
        public string? EndType { get; set; }





        public EventsMeta Meta { get; set; }

        public EventsStats Stats { get; set; }





        public List<Poll> Polls { get; set; }



        public List<Participant> Participants { get; set; }

        /// <summary>
        /// Unlike the lists set in the constructor, Cams and Screens stay null until LoadCams and
        /// LoadScreens run.
        /// </summary>
        public List<Cam> Cams { get; set; }

        public List<Screen> Screens { get; set; }

        public List<string> Moderators { get; set; }





        public string? Url { get; set; }

        /// <summary>
        /// Becomes true only after every step in Load has returned; an exception in any step leaves
        /// it false.
        /// </summary>
        [JsonIgnore]
        public bool Loaded { get; set; }


        /// <summary>
        /// Starts with empty collections, so reading them before Load finds empty lists rather than
        /// null.
        /// </summary>
        public EventsData()
        {

            this.Stats = new EventsStats();

            this.Meta = new EventsMeta();

            this.Participants = new List<Participant>();

            this.Moderators = new List<string>();

            this.Polls = new List<Poll>();

        }


        public void Load(string url)
        {


            this.Url = url;

            // XDocument.Load accepts a file path or a URI string.
            this.XDoc = XDocument.Load(this.Url);

            // The root must be named "recording"; the later steps dereference Xel without checking
            // it.
            this.Xel = this.XDoc.Element("recording");


            // LoadDates must run before LoadParticipants, LoadCams and LoadScreens, and
            // LoadParticipants before LoadPolls, LoadVoices and LoadMessages.
            this.LoadMeta();
            this.LoadDates();

            this.LoadParticipants();

            this.LoadPolls();

            this.LoadCams();
            this.LoadScreens();

            this.LoadVoices();
            this.LoadMessages();
            this.LoadPresentations();


            this.Loaded = true;
        }




        public void LoadDates()
        {

            // The first ParticipantJoinEvent in document order marks the start, and that event
            // needs a date element because of .Value.
            XElement? join = this.Events("PARTICIPANT", "ParticipantJoinEvent").FirstOrDefault();
            if (join != null)
                this.StartDate = join.ElementDate("date").Value;

            // With no EndAndKickAllEvent, EndDate stays null. Duration is then 0, and joins with
            // no leave event get no Stop.
            XElement? end = this.Events("PARTICIPANT", "EndAndKickAllEvent").FirstOrDefault();
            if (end != null)
            {
                this.EndDate = end.ElementDate("date");
                this.EndType = end.ElementValue("reason");
            }
        }

        /// <summary>
        /// Builds a fresh EventsMeta from attributes of the root, its meeting child and its
        /// metadata child, then replaces Meta as a whole.
        /// </summary>
        public void LoadMeta()
        {
            EventsMeta md = new EventsMeta();

            md.BbbVersion = this.Xel.AttributeValue("bbb_version");

            XElement m = this.Xel.Element("meeting");
            md.MeetingId = m.AttributeValue("id");
            md.MeetingKey = m.AttributeValue("externalId");
            md.MeetingName = m.AttributeValue("name");

            XElement? d = this.Xel.Element("metadata");
            md.CompanyId = d.AttributeValue("companyid").ToInt();
            md.CompanyName = d.AttributeValue("companyname");

            md.CourseName = d.AttributeValue("coursename");
            md.CourseId = d.AttributeValue("courseid").ToInt();

            md.VClassId = d.AttributeValue("vclassid").ToInt();
            md.IsBreakout = d.AttributeValue("isBreakout").ToBoolean();

            md.ReadyUrl = d.AttributeValue("bbb-recording-ready-url");
            md.EndUrl = d.AttributeValue("endcallbackurl");

            md.CDate = d.AttributeDate("cdate");

            md.CUName = d.AttributeValue("cuname");
            md.CUId = d.AttributeValue("cuid").ToInt();

            this.Meta = md;
        }



        public void LoadParticipants()
        {


            // One ParticipantJoin per join event. UserKey falls back to userId when the event has
            // no externalUserId element.
            List<ParticipantJoin> joins = this.Events("PARTICIPANT", "ParticipantJoinEvent")
                .Select(s => new ParticipantJoin
                {
                    Name = s.ElementValue("name"),
                    Role = s.ElementValue("role"),
                    Start = s.ElementDate("date").Value,
                    UserId = s.ElementValue("userId"),
                    UserKey = s.ElementHas("externalUserId") ? s.ElementValue("externalUserId") : s.ElementValue("userId"),
                })
                .ToList();

            // Groups joins by UserKey, and the first join in document order supplies FirstId, Name
            // and FirstRole. Example: key "u7" joining twice as w_1 then w_2 gives one Participant
            // with FirstId w_1 and two Joins.
            this.Participants = joins
                .GroupBy(g => g.UserKey)
                .Select(s => new Participant
                {
                    UserKey = s.Key,
                    FirstId = s.FirstOrDefault().UserId,
                    Name = s.FirstOrDefault().Name,
                    FirstRole = s.FirstOrDefault().Role,
                    Joins = s.ToList()
                })
                .ToList();



            foreach (Participant p in this.Participants)
            {
                foreach (ParticipantJoin j in p.Joins)
                {

                    // Closes a join with the first ParticipantLeftEvent for the same userId dated
                    // after the join began. Events rescans the whole log for each join.
                    XElement left = this.Events("PARTICIPANT", "ParticipantLeftEvent", "userId", j.UserId)
                        .FirstOrDefault(e => e.ElementDate("date") > j.Start);

                    if (left != null)
                        j.Stop = left.ElementDate("date");
                    else
                        j.Stop = this.EndDate;
                }
                p.Duration = p.Joins.Sum(t => t.Duration);
            }

            // A participant counts as a moderator if any of their joins had the MODERATOR role, so
            // someone who joined once as viewer and once as moderator is included.
            this.Moderators = this.Participants
                .Where(p => p.Joins.Any(j => j.Role == "MODERATOR"))
                .Select(s => s.Name)
                .ToList();



            // "Att" counts join events per role, and "Count" counts distinct participants.
            // Example: one moderator joining twice gives ModeratorsAtt 2 and ModeratorsCount 1.
            this.Stats.ModeratorsAtt = joins.Count(t => t.Role == "MODERATOR");
            this.Stats.ModeratorsCount = this.Moderators.Count;
            this.Stats.ViewersAtt = joins.Count(t => t.Role == "VIEWER");
            this.Stats.ViewersCount = this.Participants.Count(p => p.Joins.Any(j => j.Role == "VIEWER"));

        }


        public void LoadCams()
        {

            // Camera times come from timestampUTC as Unix milliseconds, not from the date element.
            // Start needs that value to parse because of .Value.
            this.Cams = this.Events("bbb-webrtc-sfu", "StartWebRTCShareEvent")
                .Select(s => new Cam
                {
                    Start = s.ElementUnixDate("timestampUTC").Value,
                    CamKey = s.ElementValue("filename")
                })
                .ToList();

            foreach (Cam cam in this.Cams)
            {

                // A share is closed by the first stop event with the same filename after its
                // start. Without one it falls back to EndDate; if that is also null, Stop stays
                // unset and Duration is 0.
                XElement stop = this.Events("bbb-webrtc-sfu", "StopWebRTCShareEvent", "filename", cam.CamKey)
                    .FirstOrDefault(e => e.ElementUnixDate("timestampUTC") > cam.Start);

                if (stop != null)
                    cam.Stop = stop.ElementUnixDate("timestampUTC");
                else if (this.EndDate.HasValue)
                    cam.Stop = this.EndDate.Value;
            }

            this.Stats.CamCount = this.Cams.Count;
        }


        /// <summary>
        /// Mirrors LoadCams, using the desktop share start and stop events.
        /// </summary>
        public void LoadScreens()
        {
            this.Screens = this.Events("bbb-webrtc-sfu", "StartWebRTCDesktopShareEvent")
                .Select(s => new Screen
                {
                    Start = s.ElementUnixDate("timestampUTC").Value,
                    ScreenKey = s.ElementValue("filename")
                })
                .ToList();

            foreach (Screen scr in this.Screens)
            {

                XElement stop = this.Events("bbb-webrtc-sfu", "StopWebRTCDesktopShareEvent", "filename", scr.ScreenKey)
                    .FirstOrDefault(e => e.ElementUnixDate("timestampUTC") > scr.Start);

                if (stop != null)
                    scr.Stop = stop.ElementUnixDate("timestampUTC");
                else if (this.EndDate.HasValue)
                    scr.Stop = this.EndDate.Value;
            }

            this.Stats.ScreenCount = this.Screens.Count;

        }


        public void LoadPolls()
        {

            // The answers element holds a JSON array whose id and key fields map onto PollAnswer.
            this.Polls = this.Events("POLL", "PollStartedRecordEvent")
                .Select(s => new Poll
                {
                    PollId = s.ElementValue("pollId"),
                    Started = s.ElementDate("date"),
                    AnswersRaw = s.ElementValue("answers")
                })
                .ToList();

            foreach (Poll poll in this.Polls)
            {

                // Malformed JSON in the answers element makes the deserializer throw, which aborts
                // the whole Load.
                poll.Answers = System.Text.Json.JsonSerializer.Deserialize<List<PollAnswer>>(poll.AnswersRaw);

                poll.Responses = this.Events("POLL", "UserRespondedToPollRecordEvent", "pollId", poll.PollId)
                    .Select(s => new PollResponse
                    {
                        PollId = s.ElementValue("pollId"),
                        UserId = s.ElementValue("userId"),
                        AnswerId = s.ElementValue("answerId").ToInt(0),
                        Date = s.ElementDate("date")
                    })
                    .ToList();


                foreach (PollResponse r in poll.Responses)
                {
                    // Finds the response's answer text by matching its AnswerId against the poll's
                    // parsed options.
                    r.AnswerKey = poll.Answers.FirstOrDefault(f => f.AnswerId == r.AnswerId).AnswerKey;

                    // Matches the response's userId against any join of any participant to get the
                    // stable UserKey and name; without a match both stay null.
                    Participant p = this.Participants.FirstOrDefault(u => u.Joins.Any(j => j.UserId == r.UserId));
                    if (p != null)
                    {
                        r.UserKey = p.UserKey;
                        r.User = p.Name;
                    }
                }

                // Takes the first stop event after Started. If Started is null the lifted
                // comparison is always false, so Stopped stays null.
                XElement stop = this.Events("POLL", "PollStoppedRecordEvent", "pollId", poll.PollId)
                    .FirstOrDefault(e => e.ElementDate("date") > poll.Started);

                if (stop != null)
                    poll.Stopped = stop.ElementDate("date");

            }

            this.Stats.PollCount = this.Polls.Count;
        }


        public void LoadVoices()
        {


            // Each ParticipantTalkingEvent with talking "true" opens one interval; the participant
            // element holds the voice user id.
            List<Voices> tlk = this.Events("VOICE", "ParticipantTalkingEvent", "talking", "true")
                .Select(s => new Voices
                {
                    UserId = s.ElementValue("participant"),
                    Start = s.ElementDate("date").Value,
                })
                .ToList();

            foreach (Voices v in tlk)
            {
                // Closes an interval with the first "false" event for the same participant after
                // its start. Repeated "true" events share that close: true at 10:00, true at 10:01
                // and false at 10:02 give intervals of 120 and 60 seconds.
                XElement stop = this.Events("VOICE", "ParticipantTalkingEvent", "participant", v.UserId)
                    .FirstOrDefault(e => e.ElementIs("talking", "false") && e.ElementDate("date") > v.Start);

                if (stop != null)
                    v.Stop = stop.ElementDate("date");


                // Maps the voice user id to a participant through any of their join ids; unmatched
                // intervals keep a null UserKey.
                Participant p = this.Participants.FirstOrDefault(u => u.Joins.Any(j => j.UserId == v.UserId));
                if (p != null)
                    v.UserKey = p.UserKey;
            }

            // Sums interval seconds per UserKey into that participant's VoiceDuration.
            foreach (var gro in tlk.GroupBy(g => g.UserKey).ToList())
            {
                Participant p = this.Participants.FirstOrDefault(t => t.UserKey == gro.Key);
                if (p != null)
                    p.VoiceDuration = gro.Sum(s => s.Duration);
            }

            // VoiceAtt counts intervals. VoiceCount counts distinct UserKeys, with all unmapped
            // intervals forming one null-key group.
            this.Stats.VoiceAtt = tlk.Count();
            this.Stats.VoiceCount = tlk.GroupBy(v => v.UserKey).Count();

        }


        public void LoadMessages()
        {

            // Reuses Voices only to hold each message's sender id and time; Stop is never set.
            List<Voices> msg = this.Events("CHAT", "PublicChatEvent")
                .Select(s => new Voices
                {
                    UserId = s.ElementValue("senderId"),
                    Start = s.ElementDate("date").Value,
                })
                .ToList();

            this.Stats.MessageCount = msg.Count;


            foreach (Participant p in this.Participants)
            {
                // Credits a message to a participant when its sender id equals any of their join
                // ids.
                p.MessageCount = msg.Count(t => p.Joins.Any(j => j.UserId == t.UserId));
            }
        }

        public void LoadPresentations()
        {
            this.Stats.PresentationCount = this.Events("PRESENTATION", "SharePresentationEvent").Count();
        }







        /// <summary>
        /// A lazy filter over the root's direct event children, matched on both attributes in
        /// document order; it is evaluated again on each enumeration.
        /// </summary>
        public IEnumerable<XElement> Events(string module, string eventname)
        {
            return this.Xel.Elements("event")
                .Where(e => e.AttributeIs("module", module) && e.AttributeIs("eventname", eventname));
        }

        /// <summary>
        /// Also requires the child element named by key to have exactly the given text.
        /// </summary>
        public IEnumerable<XElement> Events(string module, string eventname, string key, string value)
        {
            return this.Xel.Elements("event")
                .Where(e => e.AttributeIs("module", module) && e.AttributeIs("eventname", eventname) && e.ElementIs(key, value));
        }
    }
}
