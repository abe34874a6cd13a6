/*
 * Defines the interval and poll records that EventsData builds from the event log. Voices, Cam,
 * Screen and ParticipantJoin each have a Start and an optional Stop, and their Duration gives
 * whole seconds between them, or 0 while Stop is unset. EventsData sums these durations into
 * participant totals. PollAnswer maps the id and key fields of a poll's JSON answers, and
 * PollResponse links one vote to its answer and, when it can be resolved, to a participant.
 */
namespace Velvidor.Bbb.Events
{
    using System;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Used both for talking intervals and, with Stop left unset, for chat messages.
    /// </summary>
    public class Voices 
    {
        public string UserKey { get; set; }
        public string User { get; set; }
        public string UserId { get; set; }
        public DateTime Start { get; set; }
        public DateTime? Stop { get; set; }

        /// <summary>
        /// The cast truncates toward zero: Start 10:00:00.0 and Stop 10:01:30.9 give 90.
        /// </summary>
        public int Duration
        {
            get
            {
                if (this.Stop.HasValue)
                    return (int)(this.Stop.Value - this.Start).TotalSeconds;
                return 0;
            }
        }
    }


    public class Cam
    {
        public string CamKey { get; set; }
        public DateTime Start { get; set; }
        public DateTime? Stop { get; set; }

        public int Duration
        {
            get
            {
                if (this.Stop.HasValue)
                    return (int)(this.Stop.Value - this.Start).TotalSeconds;
                return 0;
            }
        }
    }

    public class Screen
    {
        public string ScreenKey { get; set; }
        public DateTime Start { get; set; }
        public DateTime? Stop { get; set; }

        public int Duration
        {
            get
            {
                if (this.Stop.HasValue)
                    return (int)(this.Stop.Value - this.Start).TotalSeconds;
                return 0;
            }
        }
    }



    public class ParticipantJoin
    {
        public string UserId { get; set; }
        /// <summary>
        /// The externalUserId when present, otherwise the userId; joins sharing it are grouped into
        /// one Participant.
        /// </summary>
        public string UserKey { get; set; }
        public string Name { get; set; }
        public DateTime Start { get; set; }
        public DateTime? Stop { get; set; }

        public string? Role { get; set; }

        public int Duration
        {
            get
            {
                if (this.Stop.HasValue)
                    return (int)(this.Stop.Value - this.Start).TotalSeconds;
                return 0;
            }
        }
    }


    public class PollAnswer
    {
        [JsonPropertyName("id")]
        public int AnswerId { get; set; }

        [JsonPropertyName("key")]
        public string AnswerKey { get; set; }
    }

    public class PollResponse
    {
        public string UserKey { get; set; }

        public string User { get; set; }

        public string UserId { get; set; }

        public string PollId { get; set; }
        public int AnswerId { get; set; }

        public string AnswerKey { get; set; }
        

        public DateTime? Date { get; set; }
    }

}
