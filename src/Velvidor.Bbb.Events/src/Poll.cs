/*
 * One poll from the event log: its start and stop times, its answer options parsed from raw JSON
 * that is kept out of serialization, and the responses recorded for it.
 */
namespace Velvidor.Bbb.Events
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;


    public class Poll
    {

        public string PollId { get; set; }

        public DateTime? Started { get; set; }
        public DateTime? Stopped { get; set; }

        [JsonIgnore]
        public string AnswersRaw { get; set; }
        public List<PollAnswer> Answers { get; set; }

        public List<PollResponse> Responses { get; set; }

    }
}
