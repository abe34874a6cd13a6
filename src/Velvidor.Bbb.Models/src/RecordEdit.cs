/*
 * Editable form of a recording's state that implements IEdit<string>, using RecordId as its key.
 * Its fields largely match RecordView, but here Metadata is a single string, the duration is a
 * nullable count of whole seconds, and the breakout flag and external id use their own names.
 */
using System;

namespace Velvidor.Bbb
{
    public class RecordEdit : IEdit<string>
    {

        /// <summary>
        /// Key is read-only and reads RecordId on each access, so changing RecordId changes the
        /// key, and a null RecordId gives a null key.
        /// </summary>
        public string Key => RecordId;

        /// <summary>
        /// The overall RecordState sits alongside one StateStatus per stage; the class does not
        /// derive State from the stage statuses.
        /// </summary>
        public RecordState State { get; set; }
        public StateStatus Status { get; set; }
        public StateStatus Ended { get; set; }
        public StateStatus Recorded { get; set; }
        public StateStatus Archived { get; set; }
        public StateStatus Sanity { get; set; }
        public StateStatus Processed { get; set; }
        public StateStatus Published { get; set; }

        /// <summary>
        /// Plain booleans with no link to the status fields above, each false until set.
        /// </summary>
        public bool StateChanged { get; set; }
        public bool LogsCopy { get; set; }
        public bool MetaCheck { get; set; }
        public bool EventsChecked { get; set; }
        public bool EventsExist { get; set; }
        public bool EventsCopy { get; set; }

        public string Message { get; set; }
        public string Path { get; set; }
        public string BbbVersion { get; set; }

        public string RecordId { get; set; }
        public string MeetingId { get; set; }
        public string ExtId { get; set; }
        public string Name { get; set; }
        public bool IsBreakout { get; set; }
        public int ParticipantCount { get; set; }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string EndedReasonCode { get; set; }
        public string EndedBy { get; set; }

        /// <summary>
        /// Nullable, so a missing duration stays distinct from zero seconds.
        /// </summary>
        public int? DurationInSeconds { get; set; }
        public string Metadata { get; set; }

        public bool RawDeleted { get; set; }
        public bool PublishedDeleted { get; set; }

        /// <summary>
        /// Transfer details are independent fields: Transfered is not derived from TransferedUrl or
        /// TransferDate.
        /// </summary>
        public bool Transfered { get; set; }   
        public string TransferedUrl { get; set; }
        public DateTime? TransferDate { get; set; }
    }
}
